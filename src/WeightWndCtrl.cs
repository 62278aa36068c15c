/*
 * Asks for the player's body weight and stores it. Opening the window locks the main menu and
 * gameplay buttons and pre-fills the input with ExerHeartData.Weight. Evt_Change_Weight filters
 * each edit and enables OK only while some text remains. OK unlocks the buttons, marks the
 * first-run question as answered in DataManager and saves the parsed weight.
 */
using UnityEngine;

public class WeightWndCtrl : MonoBehaviour
{
    [Header( "Reperence Class" )]
    public MainMenuCtrl m_cMainMenuCtrl;
    public GamePlayCtrl m_cGamePlayCtrl;
    public SoundManager m_cSoundManager;

    [Header( "GUI Objects" )]
    public UIButton m_btnOK;
    public UILabel m_LbWeight;
    public UILabel m_LbOK;
    public UIInput m_TbWeight;

    public void Initialize ()
    {
        gameObject.SetActive( false );
        Init_Language();
    }

    public void Init_Language ()
    {
        m_LbWeight.text = "몸무게를 \n입력하여 주세요.";
        m_LbOK.text = "확인";
    }

    public void Req_Activate_Ctrl ()
    {
        m_cMainMenuCtrl.Evt_Wnd_Activate();
        m_cGamePlayCtrl.Evt_Wnd_Activate();

        // OK stays disabled until the weight in use (the loaded one, or the default before any is
        // saved) has been put in the input.
        m_btnOK.isEnabled = false;

        gameObject.SetActive( true );

        m_TbWeight.text = ExerHeartData.Weight.ToString();
        if ( m_TbWeight.text.Length >= 1 )
        {
            m_btnOK.isEnabled = true;
        }
    }

    /*********************************************
     * 버튼 이벤트
     *********************************************/
    public void Evt_Btn_WeightOK ()
    {
        m_cMainMenuCtrl.Evt_Wnd_Deactivate();
        m_cGamePlayCtrl.Evt_Wnd_Deactivate();

        gameObject.SetActive( false );

        // 소리 나오기
        m_cSoundManager.Req_Play_Sound( SoundManager.SOUND.BTN );

        // Setting and saving this flag is what lets the main menu's Load_IsFirst check skip the
        // weight prompt later.
        DataManager.m_bIsFirst = true;
        DataManager.Save_IsFirst();

        // OK is enabled only while the filtered input is non-empty, so this conversion receives
        // the digits kept by Evt_Change_Weight.
        ExerHeartData.Weight = System.Convert.ToInt32( m_TbWeight.text );
        DataManager.Save_Weight();
    }

    /*********************************************
     * 이벤트
     *********************************************/
    public void Evt_Change_Weight ()
    {
        string str = string.Empty;
        char ch;

        string strOrg = m_TbWeight.text;
        for ( int i = 0; i < strOrg.Length; i++ )
        {
            ch = strOrg[i];
            // Codes 48 to 57 are the characters '0' to '9', so digits are kept and code 8 is
            // skipped. Any other character is appended and then removed, so it is dropped; "6a5"
            // becomes "65".
            if ( ( ch >= 48 ) && ( ch <= 57 ) )
            {
                str += ch;
            }
            else
            {
                if ( ch == 8 )
                {
                    continue;
                }
                else
                {
                    str += ch;
                    str = str.Remove( str.Length - 1 );
                }

            }
        }


        m_TbWeight.text = str;

        if ( m_TbWeight.text.Length >= 1 )
        {
            m_btnOK.isEnabled = true;
        }
        else
        {
            m_btnOK.isEnabled = false;
        }
    }
}

/*
 * Runs the settings window: music and sound toggles that save at once, plus links to the weight,
 * help, credit and balance screens. Opening it locks the main menu and gameplay buttons. Close
 * unlocks them, while the weight and help buttons leave them locked for the window they open to
 * unlock. Toggle presses are recorded in m_strHiddenString, and a set sequence of presses opens
 * the balance panel.
 */
using UnityEngine;

public class SetupWndCtrl : MonoBehaviour
{
    [Header( "Reperence Class" )]
    public WeightWndCtrl m_cWeightWndCtrl;
    public MainMenuCtrl m_cMainMenuCtrl;
    public GamePlayCtrl m_cGamePlayCtrl;
    public HelpWndCtrl m_cHelpWndCtrl;
    public SoundManager m_cSoundManager;
    public BalanceCtrl m_cBalanceCtrl;

    [Header( "GUI Objects" )]
    public GameObject m_objMusicOff;
    public GameObject m_objSoundOff;
    public GameObject m_objSetup;
    public GameObject m_objCredit;

    public UILabel m_lbWeight;
    public UILabel m_lbHelp;
    public UILabel m_lbCredit;
    public UILabel m_lbCopyright;

    /// <summary>
    /// Record of toggle presses since the window last opened: "1" for each music press and "2" for
    /// each sound press. Req_Activate_Ctrl and a successful match both reset it to empty.
    /// </summary>
    string m_strHiddenString;

    public void Initialize ()
    {
        gameObject.SetActive( false );
        Init_Language();
    }

    public void Init_Language ()
    {
        m_lbWeight.text = "몸무게 입력";
        m_lbHelp.text = LanguageManager.STR_GUI_HELP;
        m_lbCredit.text = LanguageManager.STR_GUI_CREDIT;
    }

    private void Update ()
    {
        // This is checked every frame while the window is active; music, sound, music, sound gives
        // "1212" and opens BalanceCtrl. The match must be exact, so any extra press before the
        // sequence blocks it until the window is reopened.
        if ( m_strHiddenString.Equals( "1212" ) == true )
        {
            m_cBalanceCtrl.Req_Activate_Ctrl();
            m_strHiddenString = string.Empty;

            gameObject.SetActive( false );
        }
    }

    // 윈도우 호출
    public void Req_Activate_Ctrl ()
    {
        m_cMainMenuCtrl.Evt_Wnd_Activate();
        m_cGamePlayCtrl.Evt_Wnd_Activate();

        m_lbCopyright.text = "Copyright ⓒ 2017. Example Studio \n all rights reserved\nVer " + Application.version.ToString();

        // Each open starts on the settings page, not on the credit page left from the last visit.
        m_objSetup.SetActive( true );
        m_objCredit.SetActive( false );

        gameObject.SetActive( true );

        Change_OFF_Image();

        m_strHiddenString = string.Empty;
    }


    /*********************************************
     * 버튼 이벤트
     *********************************************/
    // 음악 설정 버튼
    public void Evt_Btn_Music ()
    {
        DataManager.m_bMusicOn = !DataManager.m_bMusicOn;
        Change_OFF_Image();
        // When music turns on, the track matches the current game state; in any other state, such
        // as GAME_OVER, nothing starts.
        if ( DataManager.m_bMusicOn == true )
        {
            if ( DataManager.m_nGameState == DataManager.GAME_STATE.MAIN_MENU )
            {
                m_cSoundManager.Req_Play_Music( SoundManager.MUSIC.MAIN );
            }
            else if ( DataManager.m_nGameState == DataManager.GAME_STATE.PLAY )
            {
                m_cSoundManager.Req_Play_Music( SoundManager.MUSIC.GAME );
            }
        }
        else
        {
            m_cSoundManager.Req_Stop_Music();
        }

        // 소리 나오기
        m_cSoundManager.Req_Play_Sound( SoundManager.SOUND.BTN );

        // The setting is saved on each press, not when the window closes.
        DataManager.Save_Music();

        m_strHiddenString += "1";
    }

    // 효과음 설정 버튼
    public void Evt_Btn_Sound ()
    {
        DataManager.m_bSoundOn = !DataManager.m_bSoundOn;
        Change_OFF_Image();

        // 소리 나오기
        m_cSoundManager.Req_Play_Sound( SoundManager.SOUND.BTN );

        DataManager.Save_Sound();

        m_strHiddenString += "2";
    }

    // 몸무게 버튼
    public void Evt_Btn_Weight ()
    {
        m_cWeightWndCtrl.Req_Activate_Ctrl();
        // This window hides without unlocking the other screens; the weight window's OK unlocks
        // them.
        gameObject.SetActive( false );

        // 소리 나오기
        m_cSoundManager.Req_Play_Sound( SoundManager.SOUND.BTN );
    }

    // 도움말 버튼 이벤트
    public void Evt_Btn_Help ()
    {
        m_cHelpWndCtrl.Req_Activate_Ctrl();
        gameObject.SetActive( false );
        // 소리 나오기
        m_cSoundManager.Req_Play_Sound( SoundManager.SOUND.BTN );
    }

    // 크레딧 버튼 이벤트
    public void Evt_Btn_Credit ()
    {
        // Credit is a page swap inside this window; Close hides the whole window whichever page is
        // showing.
        m_objSetup.SetActive( false );
        m_objCredit.SetActive( true );

        // 소리 나오기
        m_cSoundManager.Req_Play_Sound( SoundManager.SOUND.BTN );
    }

    // 닫기 버튼 이벤트
    public void Evt_Btn_Close ()
    {
        m_cMainMenuCtrl.Evt_Wnd_Deactivate();
        m_cGamePlayCtrl.Evt_Wnd_Deactivate();
        gameObject.SetActive( false );
        // 소리 나오기
        m_cSoundManager.Req_Play_Sound( SoundManager.SOUND.BTN );
    }

    /*********************************************
     * 기타 함수
     *********************************************/
    // 소리 관련 On/Off 이미지 변환
    private void Change_OFF_Image ()
    {
        if ( DataManager.m_bMusicOn == true )
        {
            m_objMusicOff.SetActive( false );
        }
        else
        {
            m_objMusicOff.SetActive( true );
        }

        if ( DataManager.m_bSoundOn == true )
        {
            m_objSoundOff.SetActive( false );
        }
        else
        {
            m_objSoundOff.SetActive( true );
        }
    }
}

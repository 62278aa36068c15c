/*
 * Shows the help window, with its text from LanguageManager, in a landscape or portrait layout.
 * Opening it locks the buttons of both the main menu and the gameplay HUD. Closing it unlocks them
 * again, so they stay locked until Evt_Btn_Close runs.
 */
using UnityEngine;

public class HelpWndCtrl : MonoBehaviour
{
    [Header( "Reperence Class" )]
    public MainMenuCtrl m_cMainMenuCtrl;
    public GamePlayCtrl m_cGamePlayCtrl;
    public SoundManager m_cSoundManager;

    [Header( "GUI Objects" )]
    public GameObject m_objLand;
    public GameObject m_objPor;

    public UILabel m_lbHelp_Run;
    public UILabel m_lbHelp_Jump;
    public UILabel m_lbHelp_Climb;
    public UILabel m_lbHelp_Climb_2;
    public UILabel m_lbHelp_Enemy;
    public UILabel m_lbHelp_Arcon;

    public void Initialize ()
    {
        gameObject.SetActive( false );
        Init_Language();
    }

    public void Init_Language ()
    {
        m_lbHelp_Run.text = LanguageManager.STR_HELP_RUN;
        m_lbHelp_Jump.text = LanguageManager.STR_HELP_JUMP;
        m_lbHelp_Climb.text = LanguageManager.STR_HELP_CLIMB;
        m_lbHelp_Climb_2.text = LanguageManager.STR_HELP_CLIMB_2;
        m_lbHelp_Enemy.text = LanguageManager.STR_HELP_ENEMY;
        m_lbHelp_Arcon.text = LanguageManager.STR_HELP_ARCON;
    }

    // 윈도우 호출
    public void Req_Activate_Ctrl ()
    {
        m_cMainMenuCtrl.Evt_Wnd_Activate();
        m_cGamePlayCtrl.Evt_Wnd_Activate();
        // The layout is chosen only when the window opens; if the orientation changes while it is
        // showing, Req_Change_ScreenState has to be called again.
        Req_Change_ScreenState();
        gameObject.SetActive( true );
    }

    public void Req_Change_ScreenState ()
    {
        if ( DataManager.m_nScreenState == DataManager.SCREEN_STATE.LANDSCAPE )
        {
            m_objLand.SetActive( true );
            m_objPor.SetActive( false );
        }
        else if ( DataManager.m_nScreenState == DataManager.SCREEN_STATE.PORTRAIT )
        {
            m_objLand.SetActive( false );
            m_objPor.SetActive( true );
        }
    }

    public void Evt_Btn_Close ()
    {
        // Both screens are unlocked whichever one opened the window, since opening locked both.
        m_cMainMenuCtrl.Evt_Wnd_Deactivate();
        m_cGamePlayCtrl.Evt_Wnd_Deactivate();
        gameObject.SetActive( false );
        // 소리 나오기
        m_cSoundManager.Req_Play_Sound( SoundManager.SOUND.BTN );
    }
}

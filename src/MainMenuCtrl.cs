/*
 * Runs the main menu. It shows the title art for the current language, sets the shared game state
 * to MAIN_MENU and starts GameManager's menu mode. It also asks for the player's weight on first
 * launch and plays the menu music. Start hands over to GamePlayCtrl and hides the menu, and other
 * windows lock and unlock the Start and exercise buttons through Evt_Wnd_Activate and
 * Evt_Wnd_Deactivate.
 */
using UnityEngine;

public class MainMenuCtrl : MonoBehaviour
{
    [Header( "Reperence Class" )]
    public GameManager m_cGameManager;
    public GamePlayCtrl m_cGamePlayCtrl;
    public WeightWndCtrl m_cWeightWndCtrl;
    public SoundManager m_cSoundManager;

    [Header( "GUI Objects" )]
    public UIButton m_btnStart;
    public UIButton m_btnExercise;

    public GameObject m_objTitle_K;
    public GameObject m_objTitle_J;
    public GameObject m_objTitle_C;
    public GameObject m_objTitle_E;

    public GameObject m_objTitlePor;

    [Header( "Labels" )]
    public UILabel m_LbTitle;
    public UILabel m_LbStart;
    public UILabel m_LbExercise;

    public void Initialize ()
    {
        gameObject.SetActive( false );

        Init_Language();
    }

    public void Init_Language ()
    {
        m_LbTitle.text = "달려라 \n 다람쥐!";
        m_LbStart.text = LanguageManager.STR_GUI_START;
        m_LbExercise.text = "나의 운동 보기";

        // All four title images are hidden first, so each of the four listed languages ends with
        // exactly one shown; any other value leaves none shown.
        m_objTitle_K.SetActive( false );
        m_objTitle_C.SetActive( false );
        m_objTitle_J.SetActive( false );
        m_objTitle_E.SetActive( false );

        switch ( LanguageManager.m_nLocalize )
        {
            case LanguageManager.LOCALIZE.KOREAN:
                m_objTitle_K.SetActive( true );
                break;
            case LanguageManager.LOCALIZE.CHINEES:
                m_objTitle_C.SetActive( true );
                break;
            case LanguageManager.LOCALIZE.JAPNEES:
                m_objTitle_J.SetActive( true );
                break;
            case LanguageManager.LOCALIZE.ENGLISH:
                m_objTitle_E.SetActive( true );
                break;
        }
    }

    /*********************************************
     * 메인메뉴 GUI를 호출하는 함수
     *********************************************/
    public void Req_Activate_Ctrl ()
    {
        // The exercise button is hidden on every activation, though Evt_Wnd_Activate and
        // Evt_Wnd_Deactivate still toggle its enabled state.
        m_btnExercise.gameObject.SetActive( false );

        DataManager.m_nGameState = DataManager.GAME_STATE.MAIN_MENU;

        // GameManager switches to menu mode before the first-launch check, which may open the
        // weight window over the menu.
        m_cGameManager.Req_Activate_Game_By_MainMenu();

        // The stored flag is false until the weight window's OK saves it, so the first launch
        // asks for the weight; the flag in memory follows the stored one.
        if ( DataManager.Load_IsFirst() == false )
        {
            DataManager.m_bIsFirst = false;
            m_cWeightWndCtrl.Req_Activate_Ctrl();
        }

        // The menu is shown even when the weight window opens, and that window keeps the menu's
        // buttons locked until its OK is pressed.
        gameObject.SetActive( true );

        m_cSoundManager.Req_Play_Music( SoundManager.MUSIC.MAIN );
    }

    // 화면 비율 변경에 따른 GUI변경
    public void Req_Change_ScreenState ()
    {
        if ( DataManager.m_nScreenState == DataManager.SCREEN_STATE.LANDSCAPE )
        {
        }
        else if ( DataManager.m_nScreenState == DataManager.SCREEN_STATE.PORTRAIT )
        {
        }
    }

    /*********************************************
     * 버튼 이벤트
     *********************************************/
    // 시작 버튼 이벤트
    public void Evt_Btn_Start ()
    {
        // Play starts before the menu hides, so GamePlayCtrl sets the game state to PLAY before
        // this panel goes away.
        m_cGamePlayCtrl.Req_Activate_Ctrl();
        Disable_Ctrl();

        // 소리 나오기
        m_cSoundManager.Req_Play_Sound( SoundManager.SOUND.BTN );
    }

    /*********************************************
     * 윈도우 이벤트
     *********************************************/
    // 윈도우가 실행될 경우
    public void Evt_Wnd_Activate ()
    {
        m_btnStart.isEnabled = false;
        m_btnExercise.isEnabled = false;
    }

    // 윈도우가 닫힐 경우
    public void Evt_Wnd_Deactivate ()
    {
        m_btnStart.isEnabled = true;
        m_btnExercise.isEnabled = true;
    }
    /*********************************************
     * 기타 함수
     *********************************************/
    // GUI비활성화
    private void Disable_Ctrl ()
    {
        gameObject.SetActive( false );
    }
}

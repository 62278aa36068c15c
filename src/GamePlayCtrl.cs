/*
 * Runs the in-game HUD, which has landscape and portrait copies, plus the pause window and the
 * hand-offs from play to other screens. Req_Activate_Ctrl sets the shared game state to PLAY and
 * starts GameManager before showing the HUD; Req_GameOver hands over to GameOverCtrl. Pausing sets
 * Time.timeScale to zero and raises DataManager.m_bPause, and both pause exits undo them. Other
 * windows call Evt_Wnd_Activate and Evt_Wnd_Deactivate to lock and unlock the setup and pause
 * buttons while they are open.
 */
using UnityEngine;

public class GamePlayCtrl : MonoBehaviour
{
    [Header( "Reperence Class" )]
    public MainMenuCtrl m_cMainMenuCtrl;
    public GameManager m_cGameManager;
    public GameOverCtrl m_cGameOverCtrl;
    public SetupWndCtrl m_cSetupWndCtrl;
    public SoundManager m_cSoundManager;

    [Header( "Landscape GUI Object" )]
    public GameObject m_objLandGUI;
    public GameObject m_objWolfTex_Land;
    public GameObject m_objTigerTex_Land;

    public UIButton m_btnSetup_Land;
    public UIButton m_btnPause_Land;
    public UILabel m_lbScore_Land;
    public UILabel m_lbKcal_Land;

    [Header( "Potrait GUI Object" )]
    public GameObject m_objPorGUI;
    public GameObject m_objWolfTex_Por;
    public GameObject m_objTigerTex_Por;

    public UIButton m_btnSetup_Por;
    public UIButton m_btnPause_Por;
    public UILabel m_lbScore_Por;
    public UILabel m_lbKcal_Por;

    [Header( "Pause GUI Object" )]
    public GameObject m_objPauseWnd;

    public UILabel m_lbPuase;
    public UILabel m_lbOK;
    public UILabel m_lbCancel;

    /*********************************************
     * 초기화 함수들
     *********************************************/
    public void Initialize ()
    {
        // Enemy indicators start hidden; within this class, only Req_Enemy_State turns them on.
        gameObject.SetActive( false );

        m_objWolfTex_Land.SetActive( false );
        m_objTigerTex_Land.SetActive( false );

        m_objWolfTex_Por.SetActive( false );
        m_objTigerTex_Por.SetActive( false );

        Init_Language();
    }

    public void Init_Language ()
    {
        m_lbPuase.text = LanguageManager.STR_GUI_BACK_MAIN;
        m_lbOK.text = LanguageManager.STR_GUI_OK;
        m_lbCancel.text = LanguageManager.STR_GUI_CANCEL;
    }

    /********************************************
     * 게임화면 관련 함수
     ********************************************/
    public void Req_Activate_Ctrl ()
    {
        // The landscape calorie label is hidden on every start of play; only the score labels are
        // refreshed further down.
        m_lbKcal_Land.gameObject.SetActive( false );
        DataManager.m_nGameState = DataManager.GAME_STATE.PLAY;
        m_cGameManager.Req_Activate_Game_By_GamePlay();

        // Indicators left on from the previous round are cleared, so a new or resumed round starts
        // with none shown.
        m_objWolfTex_Land.SetActive( false );
        m_objTigerTex_Land.SetActive( false );

        m_objWolfTex_Por.SetActive( false );
        m_objTigerTex_Por.SetActive( false );

        m_objPauseWnd.SetActive( false );
        Req_Update_LabelsData();

        gameObject.SetActive( true );

        m_cSoundManager.Req_Play_Music( SoundManager.MUSIC.GAME );
    }

    // 화면 비율 변경에 따른 GUI변경
    public void Req_Change_ScreenState ()
    {
        if ( DataManager.m_nScreenState == DataManager.SCREEN_STATE.LANDSCAPE )
        {
            m_objLandGUI.SetActive( true );
            m_objPorGUI.SetActive( false );
        }
        else if ( DataManager.m_nScreenState == DataManager.SCREEN_STATE.PORTRAIT )
        {
            m_objLandGUI.SetActive( false );
            m_objPorGUI.SetActive( true );
        }
    }

    // 게임 오버
    public void Req_GameOver ()
    {
        // Game over is shown first. Closing the setup window then re-enables the HUD buttons it
        // may have locked, because its close handler calls Evt_Wnd_Deactivate here; it also plays
        // the button sound.
        m_cGameOverCtrl.Req_Activate_Ctrl();
        m_cSetupWndCtrl.Evt_Btn_Close();
        Disable_Ctrl();
    }

    // 적 상태 변화
    public void Req_Enemy_State ( DataManager.ENEMY_KIND nKind, bool Move )
    {
        // Move true shows the indicator in both layouts and false hides it; kinds other than WOLF
        // and TIGER change nothing.
        if ( nKind == DataManager.ENEMY_KIND.WOLF )
        {
            m_objWolfTex_Land.SetActive( Move );
            m_objWolfTex_Por.SetActive( Move );
        }
        else if ( nKind == DataManager.ENEMY_KIND.TIGER )
        {
            m_objTigerTex_Land.SetActive( Move );
            m_objTigerTex_Por.SetActive( Move );
        }
    }

    // 레이블 타이틀 변경
    public void Req_Update_LabelsData ()
    {
        // Both layouts get the same text; a score of 7 reads "X 7".
        m_lbScore_Land.text = "X " + DataManager.m_nNowScore.ToString();
        m_lbScore_Por.text = "X " + DataManager.m_nNowScore.ToString();
    }

    /********************************************
     * 버튼 클릭 Event
     ********************************************/
    public void Evt_Btn_Setup ()
    {
        // 설정 창 호출하기
        m_cSetupWndCtrl.Req_Activate_Ctrl();

        // 소리 나오기
        m_cSoundManager.Req_Play_Sound( SoundManager.SOUND.BTN );
    }

    public void Evt_Btn_Pause ()
    {
        // A timeScale of 0 halts time-scaled updates and scaled Invoke delays until a resume sets
        // it back to 1.
        Time.timeScale = 0.0f;

        DataManager.m_bPause = true;

        // Locking setup and pause keeps a second window or a second pause from opening over the
        // pause window.
        Evt_Wnd_Activate();

        m_objPauseWnd.SetActive( true );

        // 소리 나오기
        m_cSoundManager.Req_Play_Sound( SoundManager.SOUND.BTN );
    }

    public void Evt_Btn_MainOK ()
    {
        // timeScale and the pause flag are restored before leaving; otherwise the main menu would
        // run with time stopped.
        Time.timeScale = 1.0f;

        DataManager.m_bPause = false;

        Evt_Wnd_Deactivate();

        m_objPauseWnd.SetActive( false );

        // Round data is reset before the main menu activates, the same reset that replay uses.
        DataManager.Init_Replay();
        m_cMainMenuCtrl.Req_Activate_Ctrl();
        Disable_Ctrl();

        // 소리 나오기
        m_cSoundManager.Req_Play_Sound( SoundManager.SOUND.BTN );
    }

    public void Evt_Btn_PauseCancel ()
    {
        // Resuming undoes exactly the fields that Evt_Btn_Pause set.
        Time.timeScale = 1.0f;

        DataManager.m_bPause = false;

        Evt_Wnd_Deactivate();

        m_objPauseWnd.SetActive( false );

        // 소리 나오기
        m_cSoundManager.Req_Play_Sound( SoundManager.SOUND.BTN );
    }

    public void Evt_Btn_Jump ()
    {
        // Input is only forwarded here; GameManager decides what a jump or climb does.
        m_cGameManager.Evt_Btn_Jump();
    }

    public void Evt_Btn_Climb ()
    {
        m_cGameManager.Evt_Btn_Climb();
    }

    /********************************************
     * 이벤트 함수
     ********************************************/
    // 윈도우가 실행될 경우
    public void Evt_Wnd_Activate ()
    {
        // Both layout copies are locked together, so changing orientation cannot expose an enabled
        // button.
        m_btnSetup_Land.isEnabled = false;
        m_btnSetup_Por.isEnabled = false;

        m_btnPause_Land.isEnabled = false;
        m_btnPause_Por.isEnabled = false;
    }

    // 윈도우가 닫힐 경우
    public void Evt_Wnd_Deactivate ()
    {
        m_btnSetup_Land.isEnabled = true;
        m_btnSetup_Por.isEnabled = true;

        m_btnPause_Land.isEnabled = true;
        m_btnPause_Por.isEnabled = true;
    }


    /********************************************
     * 기타 함수
     ********************************************/
    // GUI비활성화
    private void Disable_Ctrl ()
    {
        gameObject.SetActive( false );
    }
}

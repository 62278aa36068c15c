/*
 * Drives the game-over screen, which has landscape and portrait layouts. Req_Activate_Ctrl sets
 * the shared game state to GAME_OVER and tells GameManager. It then fills the score and calorie
 * labels, picks the layout and shows the panel one second later. Replay and continue both hand
 * control back to GamePlayCtrl and hide this panel, but only replay first resets round data
 * through DataManager.Init_Replay. The continue button itself only asks ADManager for a rewarded
 * ad.
 */
using UnityEngine;

public class GameOverCtrl : MonoBehaviour
{
    [Header( "Reperence Class" )]
    public GameManager m_cGameManager;
    public GamePlayCtrl m_cGamePlayCtrl;
    public SoundManager m_cSoundManager;

    [Header( "Landscape GUI Object" )]
    public GameObject m_objLandGUI;
    public GameObject m_objExerBtn;

    public UILabel m_lbBestScore_Land;
    public UILabel m_lbNowScore_Land;
    public UILabel m_lbTodayExer_Land;
    public UILabel m_lbPlayExer_Land;

    public UILabel m_lbReplay_Land;
    public UILabel m_lbContinue_Land;
    public UILabel m_lbExer_Land;

    [Header( "Potrait GUI Object" )]
    public GameObject m_objPorGUI;

    public UILabel m_lbBestScore_Por;
    public UILabel m_lbNowScore_Por;
    public UILabel m_lbTodayExer_Por;
    public UILabel m_lbPlayExer_Por;

    public UILabel m_lbReplay_Por;
    public UILabel m_lbExer_Por;

    /*********************************************
     * 초기화 함수들
     *********************************************/
    public void Initialize ()
    {
        gameObject.SetActive( false );
        Init_Language();
    }

    public void Init_Language ()
    {
        // Only the landscape replay and continue labels come from LanguageManager; the other
        // labels get fixed text.
        m_lbReplay_Land.text = LanguageManager.STR_GUI_REPLAY;
        m_lbContinue_Land.text = LanguageManager.STR_GUI_CONTINUE;
        m_lbExer_Land.text = "나의 운동 보기";

        m_lbReplay_Por.text = "다시 하기";
        m_lbExer_Por.text = "나의 운동 보기";
    }

    /*********************************************
     * 게임오버 GUI를 호출하는 함수
     *********************************************/
    public void Req_Activate_Ctrl ()
    {
        // The interstitial ad is requested as soon as the game ends, before the panel appears.
        ADManager.instance.LoadIntersTitial();

        // These are hidden on every activation, and nothing in this class shows them again, though
        // Update_Data still fills the labels' text.
        m_objExerBtn.SetActive( false );
        m_lbTodayExer_Land.gameObject.SetActive( false );
        m_lbPlayExer_Land.gameObject.SetActive( false );
        DataManager.m_nGameState = DataManager.GAME_STATE.GAME_OVER;
        m_cGameManager.Req_GameOver();

        Update_Data();
        Req_Change_ScreenState();

        // Invoke looks the method up by name, so renaming Invoke_Activate_Ctrl silently stops the
        // delayed show; the one-second delay runs on scaled time.
        Invoke( "Invoke_Activate_Ctrl", 1.0f );
        m_cSoundManager.Req_Stop_Music();
    }

    // 화면 비율 변경에 따른 GUI변경
    public void Req_Change_ScreenState ()
    {
        // A screen state matching neither value leaves both layouts as they were.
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

    /*********************************************
     * 버튼 이벤트
     *********************************************/
    // 다시하기 버튼 이벤트
    public void Evt_Btn_Replay ()
    {
        m_cSoundManager.Req_Play_Sound( SoundManager.SOUND.BTN );
        // 다시 시작하기
        Req_Replay();
    }

    // 이어하기 버튼 이벤트
    public void Evt_Btn_Continue ()
    {
        m_cSoundManager.Req_Play_Sound( SoundManager.SOUND.BTN );

        // The button only shows the rewarded ad; the actual resume is done by Req_Continue.
        ADManager.instance.ShowRewardedAd();
    }

    /*********************************************
     * 이벤트
     *********************************************/
    // 다시 하기
    public void Req_Replay ()
    {
        // Round data is reset before GamePlayCtrl activates, because its activation refreshes the
        // score label from that data.
        DataManager.Init_Replay();
        m_cGamePlayCtrl.Req_Activate_Ctrl();
        Disable_Ctrl();
    }

    // 이어하기
    public void Req_Continue ()
    {
        // Unlike Req_Replay, this does not call DataManager.Init_Replay before play resumes.
        m_cGamePlayCtrl.Req_Activate_Ctrl();
        Disable_Ctrl();
    }

    public void Evt_Wnd_Activate ()
    {

    }

    public void Evt_Wnd_Deactivate ()
    {

    }
    /*********************************************
     * 기타 함수
     *********************************************/
    // GUI비활성화
    private void Disable_Ctrl ()
    {
        gameObject.SetActive( false );
    }

    private void Update_Data ()
    {
        // Each score label puts a heading on the first line and the number on the second. Calories
        // show one decimal place, so 12.34 reads as 12.3.
        m_lbBestScore_Land.text = LanguageManager.STR_GUI_BEST_SCORE + "\n" + DataManager.m_nBestScore.ToString();
        m_lbNowScore_Land.text = LanguageManager.STR_GUI_PLAY_SCORE + "\n" + DataManager.m_nNowScore.ToString();

        m_lbBestScore_Por.text = "최고 점수\n" + DataManager.m_nBestScore.ToString();
        m_lbNowScore_Por.text = "이번게임 점수\n" + DataManager.m_nNowScore.ToString();

        m_lbTodayExer_Land.text = "오늘 운동량 : " + ExerHeartData.Today_Cal.ToString( "0.0" ) + "Kcal";
        m_lbPlayExer_Land.text = "이번게임 운동량 : " + ExerHeartData.ThisGame_Cal.ToString( "0.0" ) + "Kcal";

        m_lbTodayExer_Por.text = "오늘 운동량 : " + ExerHeartData.Today_Cal.ToString( "0.0" ) + "Kcal";
        m_lbPlayExer_Por.text = "이번게임 운동량 : " + ExerHeartData.ThisGame_Cal.ToString( "0.0" ) + "Kcal";
    }

    private void Invoke_Activate_Ctrl ()
    {
        gameObject.SetActive( true );
    }
}

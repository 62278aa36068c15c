/*
 * Forwards UI requests to the screen and window controllers. Initialize initializes each
 * controller and then opens the main menu. Req_Change_ScreenState passes an orientation change to
 * the main menu, play, game over, help and graph screens; the weight, setup and balance windows
 * are not notified. The two button handlers open the exercise graph with a click sound or show the
 * leaderboard.
 */
using UnityEngine;

public class GUIManager : MonoBehaviour
{
	#region = [Reperence Class] =
	[Header("Reperence Class")]
	public MainMenuCtrl		m_cMainMenuCtrl;
	public GamePlayCtrl		m_cGamePlayCtrl;
	public GameOverCtrl		m_cGameOverCtrl;

	public WeightWndCtrl	m_cWeightWndCtrl;
	public SetupWndCtrl		m_cSetupWndCtrl;
	public HelpWndCtrl		m_cHelpWndCtrl;
	public GraphCtrl		m_cGraphCtrl;
	public SoundManager		m_cSoundManager;
	public LBManager		m_cLBManager;
	public BalanceCtrl		m_cBalanceCtrl;
	#endregion
	
	///<Summary>
	///초기화
	///</Summary>
	public void Initialize()
	{
		m_cMainMenuCtrl.Initialize();
		m_cGamePlayCtrl.Initialize();
		m_cGameOverCtrl.Initialize();

		m_cWeightWndCtrl.Initialize();
		m_cSetupWndCtrl.Initialize();
		m_cHelpWndCtrl.Initialize();
		m_cGraphCtrl.Initialize();
		m_cBalanceCtrl.Initialize();

		m_cMainMenuCtrl.Req_Activate_Ctrl();
	}

	///<Summary>
	///화면 변경
	///</Summary>
	public void Req_Change_ScreenState()
	{
		m_cMainMenuCtrl.Req_Change_ScreenState();
		m_cGamePlayCtrl.Req_Change_ScreenState();
		m_cGameOverCtrl.Req_Change_ScreenState();
		m_cHelpWndCtrl.Req_Change_ScreenState();
		m_cGraphCtrl.Req_Change_ScreenState();
	}

	///<Summary>
	///운동량 확인 버튼
	///</Summary>	
	public void Evt_Btn_Excercise()
	{	
		m_cGraphCtrl.ActiveReq_Activate_Ctrl();
		m_cSoundManager.Req_Play_Sound(SoundManager.SOUND.BTN);
	}

	///<Summary>
	///게임센터 버튼
	///</Summary>	
	public void Evt_Btn_Gamecenter()
	{
		m_cLBManager.ShowLeaderBoard();
	}
}

/*
 * Drives the gameplay objects: it initializes the background, clouds, effects, player and both
 * enemies, and it starts or parks them when the main menu or a play session begins. Evt_GameOver,
 * which Wolf_Ctrl calls when an enemy catches the mouse, plays the matching reaction, stops every
 * enemy timer and hands off to GamePlayCtrl. Req_GameOver ends exercise tracking and the
 * background. During play, Update reads touches each frame and turns them into one player action.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	#region = [MainCamera] =
	[Header("MainCamera")]
	public Camera m_MainCamera;
	#endregion

	#region = [Reperence Class] =
	[Header("Reperence Class")]
	public GamePlayCtrl		m_cGamePlayCtrl;
	public ExerHeartManager m_cExerHeartManager;
	public CloudCtrl		m_cCloudCtrl;
	public EffectCtrl		m_cEffectCtrl;
	public BackCtrl			m_cBackCtrl;
	public MouseCtrl		m_cMouseCtrl;
	public Wolf_Ctrl		m_cWolfCtrl;
	/// <summary>
	/// Both enemies use Wolf_Ctrl; what each one does depends on its own m_nKind.
	/// </summary>
	public Wolf_Ctrl		m_cTigerCtrl;
	#endregion

	private string m_strJimVal;

	///<Summary>
	///초기화
	///</Summary>
	public void Initialize()
	{
		m_cEffectCtrl.Initialize();
		m_cWolfCtrl.Initialize();
		m_cTigerCtrl.Initialize();
		m_cMouseCtrl.Initialize();
		m_cBackCtrl.Initialize();
		m_cCloudCtrl.Initialize();

		m_strJimVal = string.Empty;
	}	

	///<Summary>
	///배경 활성화
	///</Summary>
	public void Req_Activate_Game_By_MainMenu()
	{
		m_cBackCtrl.Req_Activate_Ctrl();
		// Cancels pending invokes on the player and both enemies, then hides them while the menu
		// shows the background.
		m_cMouseCtrl.Req_GameOver();
		m_cWolfCtrl.Req_GameOver();
		m_cTigerCtrl.Req_GameOver();

		m_cMouseCtrl.gameObject.SetActive(false);
		m_cWolfCtrl.gameObject.SetActive(false);
		m_cTigerCtrl.gameObject.SetActive(false);
	}

	///<Summary>
	///게임 활성화
	///</Summary>
	public void Req_Activate_Game_By_GamePlay()
	{
		m_strJimVal = string.Empty;

		m_cBackCtrl.Req_Activate_Ctrl();
		m_cMouseCtrl.Req_Activate_Ctrl();
		m_cWolfCtrl.Req_Activate_Ctrl();
		m_cTigerCtrl.Req_Activate_Ctrl();
	}

	///<Summary>
	///게임 오버
	///</Summary>
	public void Req_GameOver()
	{
		m_strJimVal = string.Empty;

		m_cExerHeartManager.Req_GameOver();
		
		m_cBackCtrl.Req_GameOver();
	}

	///<Summary>
	///적 터치(배경 혹은 마우스)
	///</Summary>
	public void Evt_GameOver(DataManager.ENEMY_KIND nGameOver)
	{
		// MUD means the player ran into mud, so neither enemy attacks; on a wolf or tiger catch,
		// that enemy plays its attack and the other stops.
		switch(nGameOver)
		{
			case DataManager.ENEMY_KIND.MUD:
				m_cMouseCtrl.Req_Mud();

				m_cWolfCtrl.Req_Stop();
				m_cTigerCtrl.Req_Stop();
			break;
			case DataManager.ENEMY_KIND.WOLF:
				m_cMouseCtrl.Req_Hit();
				m_cWolfCtrl.Req_Attack();

				m_cTigerCtrl.Req_Stop();
			break;
			case DataManager.ENEMY_KIND.TIGER:
				m_cMouseCtrl.Req_Hit();
				m_cTigerCtrl.Req_Attack();
				
				m_cWolfCtrl.Req_Stop();
			break;
		}
		
		// After the reaction is chosen, the repeating invokes are cancelled so the enemies stop
		// moving.
		m_cMouseCtrl.Req_GameOver();
		m_cWolfCtrl.Req_GameOver();
		m_cTigerCtrl.Req_GameOver();
		
		m_cGamePlayCtrl.Req_GameOver();
	}

	#region = [Evt_Btn] =
	private void Update()
	{
		// Touches over objects tagged GUI belong to the buttons, so gameplay ignores them this
		// frame.
		if(UICamera.hoveredObject != null
		&& UICamera.hoveredObject.tag == "GUI")
		{
			return;
		}
		
		if(DataManager.m_bPause)
		{
			return;
		}
	
		if(DataManager.m_nGameState == DataManager.GAME_STATE.PLAY)
		{
			//터치
			int nTouchDownLeft = 0;
			int nTouchDownCenter = 0;
			int nTouchDownRight = 0;
			
			// Only touches that began this frame count; y is in pixels from the bottom, so on a
			// 900-pixel screen, 0 to 299 counts as Left, 300 to 599 as Center, and 600 or more as
			// Right.
			float fHeight = Screen.height / 3.0f;
			foreach(Touch touch in Input.touches)
			{
				if(touch.phase == TouchPhase.Began)
				{
					if(touch.position.y < fHeight)
					{
						nTouchDownLeft++;
					}
					else if(touch.position.y >= fHeight && touch.position.y < fHeight*2.0f)
					{
						nTouchDownCenter++;
					}
					else if(touch.position.y >= fHeight*2.0f)
					{
						nTouchDownRight++;
					}
				}
			}
												
			// One action per frame: Right (climb) wins over Center (jump), which wins over Left
			// (move), whatever the counts are.
			if(nTouchDownRight > 0)
			{
				m_cMouseCtrl.Req_Climb();
			}
			else if(nTouchDownCenter > 0)
			{	
				m_cMouseCtrl.Req_Jump();
			}
			else if(nTouchDownLeft > 0)
			{
				m_cBackCtrl.Req_Move();
				m_cMouseCtrl.Req_Move();
			}

			// Runs whenever any touch exists, in any phase, after the chosen action.
			if(Input.touches.Length > 0)
			{
				m_cMouseCtrl.Req_Down();
			}
		}
	}

	///<Summary>
	///점프 버튼
	///</Summary>
	public void Evt_Btn_Jump()
	{
		// Calls Req_Down after the jump, as the touch path does.
		m_cMouseCtrl.Req_Jump();
		m_cMouseCtrl.Req_Down();
	}

	///<Summary>
	///오르기 버튼
	///</Summary>
	public void Evt_Btn_Climb()
	{
		m_cMouseCtrl.Req_Climb();
	}
	#endregion	
}

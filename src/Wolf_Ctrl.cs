/*
 * Runs one chasing enemy, a wolf or a tiger chosen by m_nKind. Req_Activate_Ctrl calls
 * Restart_Enemy, which parks the enemy at its start position and schedules Invoke_Enemy_Ready on a
 * level-based timer. Ready calls Enemy_Move, which turns physics on and repeats Invoke_Enemy_Move
 * about 60 times a second. Each move tick checks for the mouse, the screen edges and mud, then
 * hops gaps and steps right. Leaving the screen or falling below -20 restarts the cycle, and
 * catching the mouse calls GameManager.Evt_GameOver. m_nState selects which of four child objects
 * is shown.
 */
using UnityEngine;

public class Wolf_Ctrl : MonoBehaviour
{
	private enum ENEMY_STATE{
		STOP,
		RUN,
		MUD,
		ATTACK
	}
	[Header("Eenymy Kind")]
	public DataManager.ENEMY_KIND m_nKind;
	
	[Header("MainCamera")]
	public Camera m_MainCamera;

	[Header("Reperence Class")]
	public BackCtrl m_cBackCtrl;
	public MouseCtrl m_cMouseCtrl;
	public GameManager m_cGameManager;
	public GamePlayCtrl m_cGamePlayCtrl;
	public EffectCtrl m_cEffectCtrl;

	[Header("Enemy Object")]
	public BoxCollider2D m_colWolf;
	public Rigidbody2D m_rbWolf;
	public GameObject m_objEnemy_Stop;
	public GameObject m_objEnemy_Attack;
	public GameObject m_objEnemy_Mud;
	public GameObject m_objEnemy_Run;
	public Animator m_aniEnemy_Run;
	
	/// <summary>
	/// Stays true from a jump until ground is found ahead again, so one gap gives one push.
	/// </summary>
	private bool m_bJump;
	/// <summary>
	/// Set on each tick by Check_Mud; while it is true, a wolf neither steps forward nor can catch
	/// the mouse.
	/// </summary>
	private bool m_bMud;

	private Vector3 m_vecStartPos;
	private ENEMY_STATE m_nState;
	///<Summary>
	///초기화
	///</Summary>
	public void Initialize()
	{
		gameObject.SetActive(false);

		// Captured once here; each restart puts the enemy back at this position.
		m_vecStartPos = gameObject.transform.position;

		m_objEnemy_Stop.SetActive(false);
		m_objEnemy_Attack.SetActive(false);
		m_objEnemy_Mud.SetActive(false);
		m_objEnemy_Run.SetActive(false);

		m_bJump = false;
		m_bMud = false;

		// Kinematic until Enemy_Move, so gravity and forces do not act while the enemy waits.
		m_rbWolf.isKinematic = true;

		m_nState = ENEMY_STATE.STOP;
		Change_Ani();
	}

	///<Summary>
	///게임 시작(게임에서 요청)
	///</Summary>
	public void Req_Activate_Ctrl()
	{
		gameObject.SetActive(true);
		
		Restart_Enemy();
	}
	
	///<Summary>
	///게임 오버(게임에서 요청)
	///</Summary>
	public void Req_GameOver()
	{
		CancelInvoke();
	}

	///<Summary>
	///멈춤 상태(게임에서 요청) - 게임 오버
	///</Summary>
	public void Req_Stop()
	{
		// A wolf stuck in mud keeps its mud animation at game over.
		if(m_nKind == DataManager.ENEMY_KIND.WOLF && m_nState == ENEMY_STATE.MUD)
		{
			return;
		}

		m_nState = ENEMY_STATE.STOP;
		Change_Ani();
	}

	///<Summary>
	///공격 상태(게임에서 요청) - 게임 오버
	///</Summary>
	public void Req_Attack()
	{
		m_nState = ENEMY_STATE.ATTACK;
		Change_Ani();
	}
	
	///<Summary>
	///적 움직이기 - 실제 움직임 실행
	///</Summary>
	void Enemy_Move()
	{		
		// Ready is cancelled so no second move loop starts while this one runs; Restart_Enemy
		// schedules it again.
		CancelInvoke("Invoke_Enemy_Ready");
		m_rbWolf.isKinematic = false;

		InvokeRepeating("Invoke_Enemy_Move", 0.0f, DataManager.INVOKE_FPS_60);
		m_cGamePlayCtrl.Req_Enemy_State(m_nKind, true);
		m_nState = ENEMY_STATE.RUN;
		Change_Ani();
	}

	///<Summary>
	///늑대 점프
	///</Summary>
	void Wolf_Jump()
	{
		// Probes one point half a collider width past the right edge and 1 unit below the feet,
		// where no ground means a gap ahead; for example, bounds x from 2 to 4 put the probe at x
		// 5.
		Vector2 vecTempStart = new Vector2(m_colWolf.bounds.max.x + (m_colWolf.bounds.size.x/2.0f), m_colWolf.bounds.min.y - 1.0f);
		Collider2D colHit = Physics2D.OverlapPoint(vecTempStart, 1 << DataManager.LAYER_NUM_GROUND);
		if(colHit == null)
		{
			if(m_bJump == false)
			{
				m_bJump = true;
				
				// Vertical force only; forward motion comes from the position steps in
				// Invoke_Enemy_Move.
				m_rbWolf.AddForce(new Vector3(0.0f, DataManager.WOLF_JUMP, 0.0f));		
			}
		}
		else
		{
			if(m_bJump)
			{
				m_bJump = false;
			}
		}
	}
	
	///<Summary>
	///화면 밖 체크
	///</Summary>
	void Check_OutScreen()
	{
		// A wolf in mud stops advancing, so it is reset once it is one collider width past the
		// left edge; otherwise both kinds reset once they are that far past the right edge.
		if(m_nKind == DataManager.ENEMY_KIND.WOLF)
		{
			if(m_bMud)
			{
				float fLeftScreenX = m_MainCamera.ScreenToWorldPoint(new Vector3(0.0f, 0.0f, 0.0f)).x - m_colWolf.bounds.size.x;
				// -20 is a fixed world y; an enemy that falls below it is also reset.
				if(m_colWolf.bounds.max.x < fLeftScreenX || m_colWolf.bounds.min.y < -20.0f)
				{
					Restart_Enemy();
				}
			}
			else
			{
				float fRightScreenX = m_MainCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0.0f, 0.0f)).x + m_colWolf.bounds.size.x;
				if(m_colWolf.bounds.min.x >= fRightScreenX || m_colWolf.bounds.min.y < -20.0f)
				{
					Restart_Enemy();
				}
			}
		}
		else if(m_nKind == DataManager.ENEMY_KIND.TIGER)
		{
			float fRightScreenX = m_MainCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0.0f, 0.0f)).x + m_colWolf.bounds.size.x;
			if(m_colWolf.bounds.min.x >= fRightScreenX || m_colWolf.bounds.min.y < -20.0f)
			{
				Restart_Enemy();
			}
		}
	}

	///<Summary>
	///진흙 체크
	///</Summary>
	void Check_Mud()
	{
		m_bMud = false;

		// Samples 0.1 below the bottom centre; only a ground-layer collider tagged MUD_GROUND
		// counts.
		Vector2 vecTempStart = new Vector2(m_colWolf.bounds.center.x, m_colWolf.bounds.min.y - 0.1f);
		Collider2D colHit = Physics2D.OverlapPoint(vecTempStart, 1 << DataManager.LAYER_NUM_GROUND);
		if(colHit != null && colHit.gameObject.tag == "MUD_GROUND")
		{
			m_bMud = true;
			// Only a wolf changes state and spawns a mud effect, and only when it enters mud; a
			// tiger just gets m_bMud, which makes it jump in Invoke_Enemy_Move.
			if(m_nKind == DataManager.ENEMY_KIND.WOLF
			&& m_nState != ENEMY_STATE.MUD)
			{
				m_nState = ENEMY_STATE.MUD;
				Change_Ani();

				m_cEffectCtrl.Req_Create_MudEffect(m_rbWolf.transform.position.x);
			}
		}
	}

	///<Summary>
	///마우스 충돌 체크
	///</Summary>
	bool Check_Mouse()
	{
		// No catch is possible while the mouse climbs or while this enemy is in mud.
		if(m_cMouseCtrl.Req_IsClimb() || m_bMud)
		{
			return false;
		}

		// Tests the whole collider box against the mouse layer.
		Collider2D colHit = Physics2D.OverlapArea(m_colWolf.bounds.min, m_colWolf.bounds.max, 1 << DataManager.LAYER_NUM_MOUSE);
		if(colHit != null && colHit.gameObject.tag == "MOUSE")
		{
			m_cGameManager.Evt_GameOver(m_nKind);
			
			return true;
		}

		return false;
	}
	
	///<Summary>
	///적 다시 시작
	///</Summary>
	void Restart_Enemy()
	{
		CancelInvoke("Invoke_Enemy_Move");

		m_bMud = false;
		m_bJump = false;

		m_rbWolf.isKinematic = true;

		gameObject.transform.position = m_vecStartPos;
		if(m_nKind == DataManager.ENEMY_KIND.WOLF)
		{
			int nWolf_Timing = DataManager.WOLF_TIMING - DataManager.m_nLevel;
			if(nWolf_Timing < DataManager.WOLF_TIMING_MIN)
			{
				nWolf_Timing = DataManager.WOLF_TIMING_MIN;
			}
			// The first try waits the level-reduced delay, and later tries keep the full base
			// period; for example, a level 3 tiger waits 27 s, then tries again every 30 s.
			InvokeRepeating("Invoke_Enemy_Ready", nWolf_Timing, DataManager.WOLF_TIMING);
		}
		else if(m_nKind == DataManager.ENEMY_KIND.TIGER)
		{
			int nTiger_Timing = DataManager.TIGER_TIMING - DataManager.m_nLevel;
			if(nTiger_Timing < DataManager.TIGER_TIMING_MIN)
			{
				nTiger_Timing = DataManager.TIGER_TIMING_MIN;
			}
			InvokeRepeating("Invoke_Enemy_Ready", nTiger_Timing, DataManager.TIGER_TIMING);
		}
		// Tells GamePlayCtrl this enemy is inactive; Enemy_Move reports true.
		m_cGamePlayCtrl.Req_Enemy_State(m_nKind, false);

		m_nState = ENEMY_STATE.STOP;
		Change_Ani();
	}

	///<Summary>
	///에니메이션 바꾸기
	///</Summary>
	void Change_Ani()
	{
		switch(m_nState)
		{
			case ENEMY_STATE.STOP:
				m_objEnemy_Stop.SetActive(true);
				m_objEnemy_Attack.SetActive(false);
				m_objEnemy_Mud.SetActive(false);
				m_objEnemy_Run.SetActive(false);
			break;
			case ENEMY_STATE.RUN:	
				m_objEnemy_Stop.SetActive(false);
				m_objEnemy_Attack.SetActive(false);
				m_objEnemy_Mud.SetActive(false);
				m_objEnemy_Run.SetActive(true);

				// Layer -1 with normalized time 0 restarts the named state from its first frame
				// each time the state is entered.
				m_aniEnemy_Run.Play("same state you are", -1, 0.0f);
			break;
			case ENEMY_STATE.MUD:
				m_objEnemy_Stop.SetActive(false);
				m_objEnemy_Attack.SetActive(false);
				m_objEnemy_Mud.SetActive(true);
				m_objEnemy_Run.SetActive(false);

				// The mud animation runs at 1.5 times normal speed.
				m_objEnemy_Mud.GetComponent<Animator>().speed = 1.5f;
				m_objEnemy_Mud.GetComponent<Animator>().Play("same state you are", -1, 0.0f);
			break;
			case ENEMY_STATE.ATTACK:
				m_objEnemy_Stop.SetActive(false);
				m_objEnemy_Attack.SetActive(true);
				m_objEnemy_Mud.SetActive(false);
				m_objEnemy_Run.SetActive(false);

				m_objEnemy_Attack.GetComponent<Animator>().Play("same state you are", -1, 0.0f);
			break;
		}	
	}

	/// <summary>
	/// Scales the run animation by the background's total speed divided by MOVE_SPEED_MIN: a total
	/// of 0.15 gives 1.5; a wolf is clamped to 1 to 2, a tiger to 1.5 to 2.5, and any other kind
	/// gets 0.
	/// </summary>
	float Get_Ani_Speed()
	{
		float fAni_Speed = 0.0f;
		if(m_nKind == DataManager.ENEMY_KIND.WOLF)
		{
			fAni_Speed = m_cBackCtrl.Req_Get_Speed_Total()/ DataManager.MOVE_SPEED_MIN;
			if(fAni_Speed < 1.0f)
			{
				fAni_Speed = 1.0f;
			}
			else if(fAni_Speed > 2.0f)
			{
				fAni_Speed = 2.0f;
			}
		}
		else if(m_nKind == DataManager.ENEMY_KIND.TIGER)
		{
			fAni_Speed = m_cBackCtrl.Req_Get_Speed_Total()/ DataManager.MOVE_SPEED_MIN;
			if(fAni_Speed < 1.5f)
			{
				fAni_Speed = 1.5f;
			}
			else if(fAni_Speed > 2.5f)
			{
				fAni_Speed = 2.5f;
			}
		}

		return fAni_Speed;
	}

	///<Summary>
	///인보크 - 준비
	///</Summary>
	public void Invoke_Enemy_Ready()
	{
		if(m_nKind == DataManager.ENEMY_KIND.WOLF)
		{
			// A wolf starts only when the area under its feet, 1 unit deep, overlaps a collider
			// tagged GROUND; otherwise it waits for the next repeat, while a tiger starts at once.
			Vector2 vecTempStart = new Vector2(m_colWolf.bounds.min.x, m_colWolf.bounds.min.y);
			Vector2 vecTempEnd = new Vector2(m_colWolf.bounds.max.x, m_colWolf.bounds.min.y - 1.0f);

			Collider2D colHit = Physics2D.OverlapArea(vecTempStart, vecTempEnd, 1 << DataManager.LAYER_NUM_GROUND);

			if(colHit != null && colHit.gameObject.tag == "GROUND")
			{
				Enemy_Move();
			}
		}
		else if(m_nKind == DataManager.ENEMY_KIND.TIGER)
		{
			Enemy_Move();
		}
	}


	///<Summary>
	///인보크 - 이동
	///</Summary>
	public void Invoke_Enemy_Move()
	{
		if(m_nKind == DataManager.ENEMY_KIND.WOLF)
		{
			if(Check_Mouse())
			{
				// Stops this tick after a catch; Evt_GameOver has already cancelled this object's
				// invokes.
				return;
			}

			Check_OutScreen();	
			Check_Mud();
			if(m_bMud == false)
			{
				Wolf_Jump();
			
				// A faster background gives a smaller step: a total of 0.03 moves the wolf 0.02
				// per tick, and 0.04 or more clamps it to 0.01.
				float fSpeed = DataManager.WOLF_SPEED_MAX - m_cBackCtrl.Req_Get_Speed_Total();
				if(fSpeed < DataManager.WOLF_SPEED_MIN)
				{
					fSpeed = DataManager.WOLF_SPEED_MIN;
				}
														
				Vector3 vecPos = gameObject.transform.position;
				vecPos.x += fSpeed;
				gameObject.transform.position = vecPos;

				m_aniEnemy_Run.speed = Get_Ani_Speed();
			}
		}
		else if(m_nKind == DataManager.ENEMY_KIND.TIGER)
		{
			if(Check_Mouse())
			{
				return;
			}

			Check_OutScreen();
			Check_Mud();

			if(m_bMud)
			{
				// A tiger in mud gets an upward push on every tick instead of stepping forward.
				m_rbWolf.AddForce(new Vector3(0.0f, DataManager.TIGER_JUMP, 0.0f));
			}
			else
			{
				Wolf_Jump();

				// The tiger subtracts Req_Get_Speed, whereas the wolf subtracts
				// Req_Get_Speed_Total.
				float fSpeed = DataManager.TIGER_SPEED_MAX - m_cBackCtrl.Req_Get_Speed();
				if(fSpeed < DataManager.TIGER_SPEED_MIN)
				{
					fSpeed = DataManager.TIGER_SPEED_MIN;
				}
														
				Vector3 vecPos = gameObject.transform.position;
				vecPos.x += fSpeed;
				gameObject.transform.position = vecPos;

				m_aniEnemy_Run.speed = Get_Ani_Speed();
			}
		}
	}
}

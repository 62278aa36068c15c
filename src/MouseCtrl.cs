/*
 * Controls the player mouse using flags for jumping and climbing, a Rigidbody2D for jumps and
 * falls, and one child object per animation state. Req_Activate_Ctrl starts a repeating poll,
 * Invoke_Check_Colliders, that checks mud, landings and acorn pickups until Req_GameOver cancels
 * it. Req_Jump pushes the body up and arms landing detection after a delay. Req_Climb makes the
 * body kinematic and steps it up the tree through Invoke_Climb until TREE_CLIMB_MAX. After that,
 * Req_Climb or Req_Down lets it fall, and Check_ClimeEnd ends the climb on ground. State changes
 * are passed on to BackCtrl and EffectCtrl.
 */
using UnityEngine;

public class MouseCtrl : MonoBehaviour
{
	#region Private Variables

	/// <summary>
	/// Change_Ani maps each state to one child object. RUN_R and RUN_L alternate in Evt_AniEnd to
	/// loop the run.
	/// </summary>
	enum MOUSE_STATE
	{
		STOP = 0,
		RUN_R,
		RUN_L,
		JUMP,
		CLIMB,
		MUD,
		HIT,
	}

	#endregion
	#region Public Variables

	[Header("Reperence Class")]
	public BackCtrl m_cBackCtrl;
	public GameManager m_cGameManager;
	public EffectCtrl m_cEffectCtrl;
	public GamePlayCtrl m_cGamePlayCtrl;
	public LBManager m_cLBManager;

	[Header("Mouse Object")]
	public BoxCollider2D m_colMouse;
	public Rigidbody2D m_rbMouse;
	public GameObject m_objMouse_Stop;
	public GameObject m_objMouse_Run_R;
	public GameObject m_objMouse_Run_L;
	public GameObject m_objMouse_Jump;
	public GameObject m_objMouse_Climb;
	public GameObject m_objMouse_Mud;
	public GameObject m_objMouse_Hit;

	#endregion
	#region Private Variables

	/// <summary>
	/// m_bJump and m_bClimb block a new jump or climb while either is in progress.
	/// </summary>
	private bool m_bJump;
    private bool m_bClimb;
    /// <summary>
    /// Set 0.2 s after a jump so the landing check is skipped while the feet are still on the
    /// ground at takeoff; without the delay the first poll would end the jump at once.
    /// </summary>
    private bool m_bJumpEndCheck;
	/// <summary>
	/// True once the climb reaches the top. It lets Req_Climb and Req_Down release the body and
	/// lets Check_ClimeEnd look for ground.
	/// </summary>
	private bool m_bClimbEndCheck;

    /// <summary>
    /// Captured in Initialize and restored on every Req_Activate_Ctrl.
    /// </summary>
    private Vector3 m_vecStartPos;
	private MOUSE_STATE m_nState;
    
    #endregion
    // Use this for initialization

    public void Initialize()
    {
        // The mouse stays hidden until Req_Activate_Ctrl.
        gameObject.SetActive(false);

        m_objMouse_Stop.SetActive(false);
        m_objMouse_Run_R.SetActive(false);
        m_objMouse_Run_L.SetActive(false);
        m_objMouse_Jump.SetActive(false);
        m_objMouse_Climb.SetActive(false);
        m_objMouse_Mud.SetActive(false);
		m_objMouse_Hit.SetActive(false);
		m_vecStartPos = gameObject.transform.position;

        m_bJump = false;
		m_bClimb = false;
		m_bJumpEndCheck = false;
		m_bClimbEndCheck = false;

		m_nState = MOUSE_STATE.STOP;
		Change_Ani();
	}

    public void Req_Activate_Ctrl()
    {
        gameObject.SetActive(true);

        gameObject.transform.position = m_vecStartPos;

        // The poll keeps running until Req_GameOver calls CancelInvoke.
        InvokeRepeating("Invoke_Check_Colliders", 0f, DataManager.INVOKE_FPS_60);

		m_nState = MOUSE_STATE.STOP;
		Change_Ani();
    }
    public void Req_Move()
	{
		// Run input is ignored mid-jump or mid-climb. Only STOP switches to RUN_R, so an
		// alternating run animation is left running undisturbed.
		if (!m_bJump && !m_bClimb)
		{
			if (m_nState == MOUSE_STATE.STOP)
			{
				m_nState = MOUSE_STATE.RUN_R;
				Change_Ani();
			}

			m_cEffectCtrl.Req_Create_RunEffect();
		}
	}
	public void Req_Jump()
	{
		// 점프
		if (!m_bJump && !m_bClimb)
		{
			m_bJump = true;
			Debug.Log("JUMP START");
			m_cBackCtrl.Req_SetJump(m_bJump);
			m_rbMouse.AddForce(new Vector3(0f, DataManager.MOVE_JUMP, 0f));

			// Delays landing detection; see m_bJumpEndCheck.
			Invoke("Invoke_Check_JumpEnd", 0.2f);

            m_nState = MOUSE_STATE.JUMP;
            Change_Ani();

			m_cEffectCtrl.Req_Create_JumpEffect();
		}
	}
    public void Req_Climb()
    {
        // A press after the top has been reached drops the mouse. Otherwise, if it is not climbing
        // and overlaps a tree, a climb starts.
        if (m_bClimbEndCheck)
        {
            m_rbMouse.isKinematic = false;
        } else if (!m_bClimb)
        {
            GameObject Obj_Tree = Check_Tree();

            if(Obj_Tree != null)
            {
				// A jump in progress is cancelled and BackCtrl is told, because the climb takes
				// over the vertical movement.
				if (m_bJump)
				{
					CancelInvoke("Invoke_Check_JumpEnd");
					m_bJump = false;
					Debug.Log("JUMP END");
					m_cBackCtrl.Req_SetJump(m_bJump);
				}

				m_bClimb = true;

				float top = Obj_Tree.GetComponent<TreeMaker>().Req_Climb();
				m_cEffectCtrl.Req_Create_TreeEffect(top - 4f);

				float fGap = m_rbMouse.gameObject.transform.position.x - Obj_Tree.transform.position.x; //나무와 나의 중앙 사이 거리
				m_cBackCtrl.Req_SetClimb(m_bClimb, fGap);

                // Kinematic during the climb so gravity doesn't fight the position steps in
                // Invoke_Climb; a jump's speed is dropped so it doesn't carry past the climb.
                m_rbMouse.isKinematic = true;
                m_rbMouse.velocity = new Vector2(0f, 0f);

                // Climb steps begin 0.2 s later and repeat at the same rate as the collider poll.
                InvokeRepeating("Invoke_Climb", 0.2f, DataManager.INVOKE_FPS_60);

                m_nState = MOUSE_STATE.CLIMB;
                Change_Ani();
            }
        }
    }
    /// <summary>
    /// Does nothing until the top of the climb is reached; then it hands the body back to gravity.
    /// </summary>
    public void Req_Down()
    {
        if( m_bClimbEndCheck)
        {
            m_rbMouse.isKinematic = false;
        }
    }

	// 습지 접촉
	public void Req_Mud()
	{
		// Changes only the animation and effect; the jump and climb flags are untouched. The
		// device vibrates only when the sound setting is on.
		m_nState = MOUSE_STATE.MUD;
		Change_Ani();
        m_cEffectCtrl.Req_Create_MudEffect(m_rbMouse.transform.position.x);
        
        if(DataManager.m_bSoundOn)
             Handheld.Vibrate();
	}

	// 곤충 충돌
	public void Req_Hit()
	{
		m_nState = MOUSE_STATE.HIT;
		Change_Ani();
    }

	/// <summary>
	/// CancelInvoke with no argument stops every pending Invoke on this component: the poll, the
	/// climb steps and the jump-end timer.
	/// </summary>
	public void Req_GameOver()
	{
		Debug.Log("GAME OVER");
		m_bJump = false;
		m_bClimb = false;
		m_bJumpEndCheck = false;
		m_bClimbEndCheck = false;
		m_rbMouse.isKinematic = false;
		CancelInvoke();
	}

    public bool Req_IsClimb()
    {
        return m_bClimb;
    }

    /// <summary>
    /// Top centre of the mouse collider, with z fixed at 0.
    /// </summary>
    public Vector3 Req_Top_Pos()
    {
        Vector3 temp_Top = new Vector3(transform.position.x, m_colMouse.bounds.max.y, 0f);

        return temp_Top;
    }

	/// <summary>
	/// Above the speed threshold, running flips between R and L each time an animation ends, and
	/// jump or climb falls back to RUN_R. STOP, MUD and HIT keep their state and replay. At or
	/// below the threshold the mouse stops.
	/// </summary>
	public void Evt_AniEnd()
	{
        if (m_cBackCtrl.Req_Get_Speed() > DataManager.MOVE_FRIC*60f /3f )
		{
			if (m_nState == MOUSE_STATE.RUN_R)
			{
				m_nState = MOUSE_STATE.RUN_L;
			} else if (m_nState == MOUSE_STATE.RUN_L)
			{
				m_nState = MOUSE_STATE.RUN_R;
			}
			else if (m_nState == MOUSE_STATE.JUMP)
			{
				m_nState = MOUSE_STATE.RUN_R;
			}
			else if (m_nState == MOUSE_STATE.CLIMB)
			{
				m_nState = MOUSE_STATE.RUN_R;
			}
		} else
		{
			m_nState = MOUSE_STATE.STOP;
		}

		Change_Ani();
	}

    public bool Check_Ground(string strTag)
    {
        // Probes one point 0.1 below the bottom centre of the collider, on the ground layer only.
        // True only if the collider found there has the given tag.
        Vector2 temp_Overlap = new Vector2(m_colMouse.bounds.center.x, m_colMouse.bounds.min.y - 0.1f);
		Collider2D col = Physics2D.OverlapPoint(temp_Overlap, 1 << (DataManager.LAYER_NUM_GROUND));

		if(col != null)
		{
			if(col.gameObject.tag == strTag)
			{
                return true;
			}
		}

        return false;
    }
    // 나무 체크
    public GameObject Check_Tree()
	{
		// OverlapArea returns a single collider, so if that one is not tagged TREE the result is
		// null.
		Collider2D col = Physics2D.OverlapArea(m_colMouse.bounds.min, m_colMouse.bounds.max,  1 << (DataManager.LAYER_NUM_TREE));

		if (col != null)
		{
            if (col.gameObject.tag == "TREE")
            {
                return col.gameObject;
			}
		}

		return null;
	}

    public void Check_Acorn()
    {
		// Acorn colliders sit on a child object, so the parent is what gets destroyed.
		Collider2D col = Physics2D.OverlapArea(m_colMouse.bounds.min, m_colMouse.bounds.max, 1 << (DataManager.LAYER_NUM_GROUND_OBJECTS));

		if (col != null)
		{
			if (col.gameObject.tag == "ACORN")
			{
				// The score is updated before the labels so they show the new value.
				Update_Score();
				m_cGamePlayCtrl.Req_Update_LabelsData();
                m_cEffectCtrl.Req_Create_AcornEffect(col.gameObject.transform.parent.position);
				Destroy(col.gameObject.transform.parent.gameObject);
			}
		}
	}

	public void Update_Score()
    {
        DataManager.m_nNowScore++;
        // The best score is saved and sent to the leaderboard only when it is beaten.
        if (DataManager.m_nNowScore > DataManager.m_nBestScore)
        {
            DataManager.m_nBestScore = DataManager.m_nNowScore;
			DataManager.Save_BestScore();
			m_cLBManager.Req_Update_BestScore(DataManager.m_nBestScore);
        }

        // Integer division. For example, LEVEL_ACORN 10 and score 25 give level 2, which shrinks
        // the ground range in GroundCtrl.Create_Ground.
        DataManager.m_nLevel = DataManager.m_nNowScore / DataManager.LEVEL_ACORN;
	}

	// 습지에 있으면 무조건 게임 오버
	public void Check_In_MudGround()
    {
        // Ends the game whenever the feet are over MUD_GROUND, whatever the current state.
        if(Check_Ground("MUD_GROUND"))
        {
			m_cGameManager.Evt_GameOver(DataManager.ENEMY_KIND.MUD);
		}
	}

    // 점프 후 착지 확인
    public void Check_JumpEnd()
    {
        if (m_bJumpEndCheck)
		{
            if (Check_Ground("GROUND"))
            {
				m_bJump = false;
				m_bJumpEndCheck = false;
				Debug.Log("JUMP END");
				m_cBackCtrl.Req_SetJump(m_bJump);
                // Evt_AniEnd then chooses running or stopping from the current speed.
                Evt_AniEnd();
            }
		}
    }
    // 나무타기  착지 확인
    public void Check_ClimeEnd()
    {
        if (m_bClimbEndCheck)
        {
            if (Check_Ground("GROUND"))
            {
                m_bClimb = false;
                m_bClimbEndCheck = false;
                Debug.Log("CLIMB END");
                m_cBackCtrl.Req_SetClimb(m_bClimb, 0f);
                Evt_AniEnd();
            }
        }
    }

    // Ani 변경
    private void Change_Ani()
	{
		// Activates exactly one child. For animated states, toggling the Animator, calling Rebind
		// and playing at normalized time 0 restarts the clip from its first frame. Run clips play
		// at Get_Ani_Speed and the others at 1.
		switch (m_nState)
		{
			case MOUSE_STATE.STOP:
				{
					m_objMouse_Stop.SetActive(true);
					m_objMouse_Run_R.SetActive(false);
					m_objMouse_Run_L.SetActive(false);
					m_objMouse_Jump.SetActive(false);
					m_objMouse_Climb.SetActive(false);
					m_objMouse_Mud.SetActive(false);
					m_objMouse_Hit.SetActive(false);
				}
				break;
			case MOUSE_STATE.RUN_R:
				{
					m_objMouse_Stop.SetActive(false);
					m_objMouse_Run_R.SetActive(true);
					m_objMouse_Run_L.SetActive(false);
					m_objMouse_Jump.SetActive(false);
					m_objMouse_Climb.SetActive(false);
					m_objMouse_Mud.SetActive(false);
					m_objMouse_Hit.SetActive(false);

					m_objMouse_Run_R.GetComponent<Animator>().enabled = false;
					m_objMouse_Run_R.GetComponent<Animator>().enabled = true;
					m_objMouse_Run_R.GetComponent<Animator>().Rebind();
					m_objMouse_Run_R.GetComponent<Animator>().speed = 0f;
					m_objMouse_Run_R.GetComponent<Animator>().Play("same state you are", -1, 0f);
					m_objMouse_Run_R.GetComponent<Animator>().speed = Get_Ani_Speed();
                }
				break;
			case MOUSE_STATE.RUN_L:
				{
					m_objMouse_Stop.SetActive(false);
					m_objMouse_Run_R.SetActive(false);
					m_objMouse_Run_L.SetActive(true);
					m_objMouse_Jump.SetActive(false);
					m_objMouse_Climb.SetActive(false);
					m_objMouse_Mud.SetActive(false);
					m_objMouse_Hit.SetActive(false);

					m_objMouse_Run_L.GetComponent<Animator>().enabled = false;
					m_objMouse_Run_L.GetComponent<Animator>().enabled = true;
					m_objMouse_Run_L.GetComponent<Animator>().Rebind();
					m_objMouse_Run_L.GetComponent<Animator>().speed = 0f;
					m_objMouse_Run_L.GetComponent<Animator>().Play("same state you are", -1, 0f);
					m_objMouse_Run_L.GetComponent<Animator>().speed = Get_Ani_Speed();
                }
				break;
			case MOUSE_STATE.JUMP:
				{
					m_objMouse_Stop.SetActive(false);
					m_objMouse_Run_R.SetActive(false);
					m_objMouse_Run_L.SetActive(false);
					m_objMouse_Jump.SetActive(true);
					m_objMouse_Climb.SetActive(false);
					m_objMouse_Mud.SetActive(false);
					m_objMouse_Hit.SetActive(false);

					m_objMouse_Jump.GetComponent<Animator>().enabled = false;
					m_objMouse_Jump.GetComponent<Animator>().enabled = true;
					m_objMouse_Jump.GetComponent<Animator>().Rebind();
					m_objMouse_Jump.GetComponent<Animator>().speed = 0f;
					m_objMouse_Jump.GetComponent<Animator>().Play("same state you are", -1, 0f);
					m_objMouse_Jump.GetComponent<Animator>().speed = 1f;
				}
				break;
			case MOUSE_STATE.CLIMB:
				{
					m_objMouse_Stop.SetActive(false);
					m_objMouse_Run_R.SetActive(false);
					m_objMouse_Run_L.SetActive(false);
					m_objMouse_Jump.SetActive(false);
					m_objMouse_Climb.SetActive(true);
					m_objMouse_Mud.SetActive(false);
					m_objMouse_Hit.SetActive(false);

					m_objMouse_Climb.GetComponent<Animator>().enabled = false;
					m_objMouse_Climb.GetComponent<Animator>().enabled = true;
					m_objMouse_Climb.GetComponent<Animator>().Rebind();
					m_objMouse_Climb.GetComponent<Animator>().speed = 0f;
					m_objMouse_Climb.GetComponent<Animator>().Play("same state you are", -1, 0f);
					m_objMouse_Climb.GetComponent<Animator>().speed = 1f;
                }
				break;
			case MOUSE_STATE.MUD:
				{
					m_objMouse_Stop.SetActive(false);
					m_objMouse_Run_R.SetActive(false);
					m_objMouse_Run_L.SetActive(false);
					m_objMouse_Jump.SetActive(false);
					m_objMouse_Climb.SetActive(false);
					m_objMouse_Mud.SetActive(true);
					m_objMouse_Hit.SetActive(false);


					m_objMouse_Mud.GetComponent<Animator>().enabled = false;
					m_objMouse_Mud.GetComponent<Animator>().enabled = true;
					m_objMouse_Mud.GetComponent<Animator>().Rebind();
					m_objMouse_Mud.GetComponent<Animator>().speed = 0f;
					m_objMouse_Mud.GetComponent<Animator>().Play("same state you are", -1, 0f);
					m_objMouse_Mud.GetComponent<Animator>().speed = 1f;
                }
				break;
			case MOUSE_STATE.HIT:
				{
					m_objMouse_Stop.SetActive(false);
					m_objMouse_Run_R.SetActive(false);
					m_objMouse_Run_L.SetActive(false);
					m_objMouse_Jump.SetActive(false);
					m_objMouse_Climb.SetActive(false);
					m_objMouse_Mud.SetActive(false);
					m_objMouse_Hit.SetActive(true);

					m_objMouse_Hit.GetComponent<Animator>().enabled = false;
					m_objMouse_Hit.GetComponent<Animator>().enabled = true;
					m_objMouse_Hit.GetComponent<Animator>().Rebind();
					m_objMouse_Hit.GetComponent<Animator>().speed = 0f;
					m_objMouse_Hit.GetComponent<Animator>().Play("same state you are", -1, 0f);
					m_objMouse_Hit.GetComponent<Animator>().speed = 1f;
                }
				break;
		}
    }

    /// <summary>
    /// Total speed divided by MOVE_SPEED_MIN, clamped to 1..2. For example, a ratio of 1.5 stays
    /// 1.5, while a ratio of 3 becomes 2.
    /// </summary>
    private float Get_Ani_Speed()
    {
        float temp_Speed = m_cBackCtrl.Req_Get_Speed_Total() / (DataManager.MOVE_SPEED_MIN);

        if (temp_Speed < 1f)
        {
            temp_Speed = 1f;
        } else if (temp_Speed > 2f)
        {
            temp_Speed = 2f;
        }

        return temp_Speed;
    }

    // 점프 후 착지 확인
    public void Invoke_Check_JumpEnd()
    {
        m_bJumpEndCheck = true;
	}

    /// <summary>
    /// Each tick runs all four checks in this order.
    /// </summary>
    public void Invoke_Check_Colliders()
    {
        Check_In_MudGround();
        Check_JumpEnd();
        Check_ClimeEnd();
        Check_Acorn();
    }

    // 나무 타기
    public void Invoke_Climb()
    {
        Vector3 temp_vecPos = m_rbMouse.gameObject.transform.position;

        // The transform is moved directly because the body is kinematic during the climb.
        temp_vecPos.y += (DataManager.TREE_CLIMB_SPEED);
        m_rbMouse.gameObject.transform.position = temp_vecPos;

        // At the top the climb animation freezes and the steps stop. The body stays kinematic
        // until Req_Climb or Req_Down.
        if(m_rbMouse.gameObject.transform.position.y >= DataManager.TREE_CLIMB_MAX)
        {
            m_objMouse_Climb.GetComponent<Animator>().enabled = false;
            m_bClimbEndCheck = true;
            CancelInvoke("Invoke_Climb");
        }
    }
}

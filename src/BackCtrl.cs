/*
 * Scrolls the ground strip left at a speed made of a base speed plus stacked acceleration. The
 * movement is driven by a repeating Invoke_Move started in Req_Activate_Ctrl. Each tick applies
 * friction, caps the total at MOVE_SPEED_MAX and shifts this object left by the total. It then
 * drops a ground piece that has left the screen, adds pieces up to two screen widths ahead, and
 * passes the total to the effect, mud and cloud controllers. Req_Move builds speed while the
 * player is neither jumping nor climbing, and Req_SetClimb stops movement.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class BackCtrl : MonoBehaviour {

	#region Member
	[Header("MainCamera")]
	public Camera				m_MainCamera;

	[Header("Reperence Class")]
	public GameObject			m_objGrounds;
	public GroundCtrl			m_cGroundCtrl;
	public EffectCtrl			m_cEffectCtrl;
	public MudCtrl				m_cMudCtrl;
	public CloudCtrl			m_cCloudCtrl;

	[Header("GUI Object")]
	public UILabel				m_lbSpeed;

	/// <summary>
	/// Ground pieces ordered left to right: index 0 is the next to scroll off, and new pieces
	/// attach after the last entry.
	/// </summary>
	private List<GroundCtrl>	m_lstGrounds;
	/// <summary>
	/// m_fSpeed is the base speed and m_fAccer the extra speed built up by repeated Req_Move calls.
	/// Their sum, capped at MOVE_SPEED_MAX, is the distance moved each tick.
	/// </summary>
	private float				m_fSpeed;
	private float				m_fAccer;

	private bool				m_bJump;
	private bool				m_bClimb;
	private string				m_strMoveKey;
	#endregion

	#region Function

	/// <summary>
	/// Must run before Req_Activate_Ctrl, which uses the list created here. The object stays hidden
	/// until activation.
	/// </summary>
	public void Initialize () {
		this.gameObject.SetActive(false);

		m_lstGrounds = new List<GroundCtrl>();

		m_fSpeed = 0.0f;
		m_fAccer = 0.0f;

		m_bJump = false;
		m_bClimb = false;

		m_strMoveKey = string.Empty;
	}

	public void Init_Data()
	{
		base.CancelInvoke("Invoke_Move");

		m_fSpeed = 0.0f;
		m_fAccer = 0.0f;

		m_bJump = false;
		m_bClimb = false;
		

		m_strMoveKey = string.Empty;
	}

	#region Req_Function

	/// <summary>
	/// Clears state and old ground, shows the object and lays ground out to two screen widths. It
	/// then starts Invoke_Move at DataManager.INVOKE_FPS_60 with no delay.
	/// </summary>
	public void Req_Activate_Ctrl()
	{
		Init_Data();

		Destroy_Grounds();

		this.gameObject.SetActive(true);

		Create_GroundList();

		base.InvokeRepeating("Invoke_Move", 0.0f, DataManager.INVOKE_FPS_60);
	}

	/// <summary>
	/// Ignored while jumping or climbing. Each call resets the base speed to MOVE_SPEED_MIN and
	/// stacks another MOVE_ACCER on top.
	/// </summary>
	public void Req_Move()
	{
		if(m_bJump == false && m_bClimb == false) {			
			m_fSpeed = DataManager.MOVE_SPEED_MIN;
			m_fAccer += DataManager.MOVE_ACCER;
		}
	}

	public void Req_SetJump(bool bJump)
	{
		m_bJump = bJump;
	}

	/// <summary>
	/// Entering a climb stops all movement and shifts the background by Offset_X in one step;
	/// leaving a climb only clears the flag.
	/// </summary>
	public void Req_SetClimb(bool bClimb, float Offset_X)
	{
		m_bClimb = bClimb;
		if(m_bClimb) {
			m_fSpeed = 0.0f;
			m_fAccer = 0.0f;

			Vector3 vPos = this.gameObject.transform.position;
			vPos.x += Offset_X;
			this.gameObject.transform.position = vPos;
		}
	}

	public void Req_GameOver()
	{
		Init_Data();
		base.CancelInvoke("Invoke_Move");
	}
	
	/// <summary>
	/// Clamps only the returned value; the stored speed and acceleration stay unchanged.
	/// </summary>
	public float Req_Get_Speed_Total()
	{
		float fTotal = m_fSpeed + m_fAccer;
		if(fTotal >= DataManager.MOVE_SPEED_MAX)
			fTotal = DataManager.MOVE_SPEED_MAX;

		return fTotal;
	}
	
	public float Req_Get_Speed()
	{
		return m_fSpeed;
	}

	#endregion

	#region Ground
	private void Create_GroundList()
	{
		// An empty list gets its first piece at the world x of the screen's left edge.
		if(m_lstGrounds.Count <= 0) {
			int nPosX = 0;
			Vector3 vScreenPos = new Vector3(nPosX, 0, 0);
			Vector3 vWorldPos = m_MainCamera.ScreenToWorldPoint(vScreenPos);

			Create_Ground(vWorldPos.x, true);
		}

		int nDirection = Screen.width * 2;
		Vector3 vDirection = new Vector3(nDirection, 0, 0);
		Vector3 vDirectionToWorld = m_MainCamera.ScreenToWorldPoint(vDirection);

		// Appends pieces until the last one's right edge passes the world x of two screen widths.
		// The gap after the first piece is a fifth of its width. Later gaps are random between
		// MUD_GROUND_SIZE_MIN and MUD_GROUND_SIZE_MAX + 1.
		while(true)
		{
			if (m_lstGrounds[m_lstGrounds.Count - 1].Req_GetGroundInfo().Right <= vDirectionToWorld.x) {
				float fNextX = m_lstGrounds[m_lstGrounds.Count - 1].Req_GetGroundInfo().Right;

				if(m_lstGrounds.Count == 1) {
					fNextX += (m_lstGrounds[m_lstGrounds.Count - 1].Req_GetGroundInfo().Width / 5.0f);
				}else {
					fNextX += UnityEngine.Random.Range(DataManager.MUD_GROUND_SIZE_MIN, DataManager.MUD_GROUND_SIZE_MAX + 1);
				}

				Create_Ground(fNextX, false);
			}else {
				break;
			}
		}
	}

	/// <summary>
	/// Removes at most one piece per tick: the leftmost, once its right edge lies a full screen
	/// width left of the screen.
	/// </summary>
	private void Destroy_GroundList()
	{
		int nDirection = 0 - Screen.width;
		Vector3 vDirection = new Vector3(nDirection, 0, 0);
		Vector3 vDirectionToWorld = m_MainCamera.ScreenToWorldPoint(vDirection);

		if(m_lstGrounds[0].Req_GetGroundInfo().Right < vDirectionToWorld.x) {
			Destroy(m_lstGrounds[0].gameObject);
			m_lstGrounds.RemoveAt(0);

			DataManager.Clear_Memory();
		}
	}

	/// <summary>
	/// The template is enabled only for the Instantiate call, so the clone is created active, then
	/// disabled again. Centering the piece at Start_X + Width / 2 puts its left edge at Start_X.
	/// </summary>
	private void Create_Ground(float Start_X, bool bFirst)
	{
		m_cGroundCtrl.gameObject.SetActive(true);
		GroundCtrl cGround = Instantiate(m_cGroundCtrl);

		cGround.Initialize(bFirst);
		cGround.transform.parent = m_objGrounds.transform;

		Vector3 vPos = cGround.transform.position;
		vPos.x = Start_X + cGround.Req_GetGroundInfo().Width / 2.0f;
		cGround.transform.position = vPos;
		
		cGround.gameObject.SetActive(true);
		m_lstGrounds.Add(cGround);

		m_cGroundCtrl.gameObject.SetActive(false);
	}

	private void Destroy_Grounds()
	{
		for(int i = 0; i < m_lstGrounds.Count; i++) {
			Destroy(m_lstGrounds[i].gameObject);
		}

		m_lstGrounds.RemoveRange(0, m_lstGrounds.Count);

		DataManager.Clear_Memory();
	}
	#endregion
	#endregion

	#region Move
	/// <summary>
	/// While jumping or on the main menu, the base speed is held at MOVE_SPEED_MIN and no friction
	/// applies. Otherwise both terms lose MOVE_FRIC per tick.
	/// </summary>
	private void Invoke_Move()
	{
		float fTotal = 0.0f;
		if(m_bJump || DataManager.m_nGameState == DataManager.GAME_STATE.MAIN_MENU) {
			m_fSpeed = DataManager.MOVE_SPEED_MIN;
		}else {
			m_fSpeed -= DataManager.MOVE_FRIC;
			m_fAccer -= DataManager.MOVE_FRIC;
		}
			
		if(m_fAccer <= 0.0f)
			m_fAccer = 0.0f;

		// Once the base speed runs out everything stops, but the clouds are still called with 0 so
		// they keep drifting.
		if(m_fSpeed <= 0.0f) {
			m_fSpeed = 0.0f;
			m_fAccer = 0.0f;
		}else {
            fTotal = m_fSpeed + m_fAccer;
            // The label shows the total before the cap is applied.
            m_lbSpeed.text = "Speed: " + fTotal;

			// At the cap, acceleration is reset to MAX - MIN. With the base speed at MIN, the
			// stored sum then equals the cap instead of growing past it.
			if(fTotal >= DataManager.MOVE_SPEED_MAX) {
				fTotal = DataManager.MOVE_SPEED_MAX;
				m_fAccer = DataManager.MOVE_SPEED_MAX - DataManager.MOVE_SPEED_MIN;
			}

			Vector3 vPos = this.gameObject.transform.position;
			vPos.x -= fTotal;
			this.gameObject.transform.position = vPos;

			Destroy_GroundList();
			Create_GroundList();

			m_cEffectCtrl.Req_Move_Effect(fTotal);
			m_cMudCtrl.Req_Move_Mud(fTotal);
		}

		m_cCloudCtrl.Req_Move_Cloud(fTotal);		
	}
	#endregion
}

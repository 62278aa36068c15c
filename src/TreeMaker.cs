/*
 * Builds one randomised tree: a head sprite at a random height and two arm sprites placed below
 * it. Each part gets a random sprite from Resources, a random scale and a random animation speed.
 * Initialize must call Set_Head first, because both arms are placed relative to m_nHead_Y.
 * Req_Climb moves the head onto the mouse layer and sorting layer with a high order, then returns
 * the head height.
 */
using UnityEngine;
using System;


public class TreeMaker : MonoBehaviour {

	#region Member
	[Header("Tree Objects")]
	public Animator		      m_aniTree_Head;
	public SpriteRenderer	m_sprTree_Head;
	public SpriteRenderer	m_sprTree_Arm_R;
	public SpriteRenderer	m_sprTree_Arm_L;
	
	/// <summary>
	/// Head y position in world units, 5 or 6. The arms are placed relative to it, and Req_Climb
	/// returns it.
	/// </summary>
	private int m_nHead_Y;
	#endregion

	#region Function
	#region Initialize
	public void Initialize()
	{
		Set_Head();
		Set_Arm_R();
		Set_Arm_L();
	}
	#endregion

	#region Climbing
	public int Req_Climb()
	{
		m_sprTree_Head.gameObject.layer = DataManager.LAYER_NUM_MOUSE;
		m_sprTree_Head.sortingLayerName = "MOUSE";
		m_sprTree_Head.sortingOrder = 1000;
		return m_nHead_Y;
	}
	#endregion

	#region Set Objects
	private void Set_Head()
	{
		// Integer ranges exclude the upper bound. This gives three head sprites, a height of 5 or
		// 6, and a scale of 7 to 9 tenths, that is 0.7 to 0.9.
		int nObject = UnityEngine.Random.Range(0, 3);
		m_nHead_Y = UnityEngine.Random.Range(5, 7);
		int nScale = UnityEngine.Random.Range(7, 10);
		float fScale = nScale / 10.0f;

      float fAni_Speed = UnityEngine.Random.Range(0.3f, 0.6f);
		m_aniTree_Head.speed = fAni_Speed;

		string strPath = "Images/Game/BackGround/Tree/Tree_Head_" + nObject;
		m_sprTree_Head.sprite = Resources.Load<Sprite>(strPath);
		m_sprTree_Head.transform.localScale = new Vector3(fScale, fScale, fScale);

		Vector3 vPos = m_aniTree_Head.transform.position;
		vPos.y = m_nHead_Y;
		m_aniTree_Head.transform.position = vPos;
	}

	private void Set_Arm_R()
	{
		int nObject = UnityEngine.Random.Range(0, 6);
		// Both bounds are negative and the value is divided by 10, so the arm sits a fraction of a
		// unit below the head. The arm sprite index runs from 0 to 5.
		int nOffset = UnityEngine.Random.Range(-12, -26);
		float fOffset = nOffset / 10.0f;

		int nScale = UnityEngine.Random.Range(7, 10);
		float fScale = nScale / 10.0f;

      float fAni_Speed = UnityEngine.Random.Range(0.2f, 0.5f);
		m_sprTree_Arm_R.gameObject.GetComponent<Animator>().speed = fAni_Speed;

		string strPath = "Images/Game/BackGround/Tree/Tree_Arm_" + nObject;
		Set_Object(strPath, m_nHead_Y + fOffset, fScale, m_sprTree_Arm_R);
	}

	private void Set_Arm_L()
	{
		int nObject = UnityEngine.Random.Range(0, 6);
		int nOffset = UnityEngine.Random.Range(-12, -26);
		float fOffset = nOffset / 10.0f;

		int nScale = UnityEngine.Random.Range(7, 10);
		float fScale = nScale / 10.0f;

      float fAni_Speed = UnityEngine.Random.Range(0.2f, 0.5f);
		m_sprTree_Arm_L.gameObject.GetComponent<Animator>().speed = fAni_Speed;

		string strPath = "Images/Game/BackGround/Tree/Tree_Arm_" + nObject;
		Set_Object(strPath, m_nHead_Y + fOffset, fScale, m_sprTree_Arm_L);
	}

	/// <summary>
	/// Sets the sprite, a uniform scale and the world y, keeping the object's current x and z.
	/// </summary>
	private void Set_Object(string Path, float Y, float Size, SpriteRenderer sprObject)
	{
		sprObject.sprite = Resources.Load<Sprite>(Path);
		sprObject.transform.localScale = new Vector3(Size, Size, Size);

		Vector3 vPos = sprObject.transform.position;
		vPos.y = Y;
		sprObject.transform.position = vPos;
	}
	#endregion
	#endregion
}

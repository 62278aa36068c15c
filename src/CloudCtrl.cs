/*
 * Recycles three background clouds. Initialize places each one off-screen to the right with a
 * random height, size and animation speed. BackCtrl calls Req_Move_Cloud every tick, which moves
 * each cloud left by the background speed plus a small random wind. A cloud is placed on the right
 * again once it passes half a screen width beyond the left edge.
 */
using UnityEngine;
using System;

public class CloudCtrl : MonoBehaviour {

	#region Member
	[Header("MainCamera")]
	public Camera				m_MainCamera;

	[Header("Clouds Objects")]
	public GameObject	      m_objCloud_1;
	public GameObject		   m_objCloud_2;
	public GameObject		   m_objCloud_3;

	public Animator		   m_aniCloud_1;
	public Animator		   m_aniCloud_2;
	public Animator		   m_aniCloud_3;
	#endregion

	#region Function
	public void Initialize()
	{
		Set_Start_Pos(m_objCloud_1, m_aniCloud_1);
		Set_Start_Pos(m_objCloud_2, m_aniCloud_2);
		Set_Start_Pos(m_objCloud_3, m_aniCloud_3);
	}

	public void Req_Move_Cloud(float Speed)
	{
		Set_Move_Pos(m_objCloud_1, m_aniCloud_1, Speed);
		Set_Move_Pos(m_objCloud_2, m_aniCloud_2, Speed);
		Set_Move_Pos(m_objCloud_3, m_aniCloud_3, Speed);
	}

	/// <summary>
	/// Starts 1.5 screen widths to the right plus up to 20 extra units, at a y between -2 and 3.5,
	/// with a scale of 0.3 to 0.5.
	/// </summary>
	private void Set_Start_Pos(GameObject objCloud, Animator aniCloud)
	{
      float fOffsetX = UnityEngine.Random.Range(0.0f, 20.0f);

		Vector3 vFirstPosToWorld = m_MainCamera.ScreenToWorldPoint(new Vector3(Screen.width * 1.5f, 0, 0));
		float X = vFirstPosToWorld.x + fOffsetX;
      float Y = UnityEngine.Random.Range(-2.0f, 3.5f);
      float fSize = UnityEngine.Random.Range(0.3f, 0.5f);
		Vector3 vScale = new Vector3(fSize, fSize, fSize);
		Vector3 vStartPos = new Vector3(X, Y, 0.0f);
		objCloud.transform.position = vStartPos;
		objCloud.transform.localScale = vScale;
		
      float fAni_Speed = UnityEngine.Random.Range(0.1f, 0.2f);
		aniCloud.speed = fAni_Speed;
	}

	/// <summary>
	/// The 0.02 to 0.04 wind term keeps a cloud moving even when Speed is 0.
	/// </summary>
	private void Set_Move_Pos(GameObject objCloud, Animator aniCloud, float Speed)
	{
      float fWind = UnityEngine.Random.Range(0.02f, 0.04f);
		Vector3 vBeforePos = objCloud.transform.position;
		vBeforePos.x -= (Speed + fWind);
		objCloud.transform.position = vBeforePos;

		Vector3 vSecondPosToWorld = m_MainCamera.ScreenToWorldPoint(new Vector3(0.0f - Screen.width / 2.0f, 0, 0));
		float X = vSecondPosToWorld.x;
		if(objCloud.transform.position.x < X)
			Set_Start_Pos(objCloud, aniCloud);
	}
	#endregion
}

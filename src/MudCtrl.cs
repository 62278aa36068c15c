/*
 * Scrolls the mud segments left by Speed. Once the second passes x 0, the first is moved a fixed
 * distance past the third and the array rotates.
 */
using UnityEngine;

public class MudCtrl : MonoBehaviour
{
	#region Public Variables
	[Header("Mud Objects")]
	public Transform[] m_arrMud;
	#endregion

	public void Req_Move_Mud(float Speed)
	{
		for (int i = 0; i < m_arrMud.Length; i++)
		{
			if (m_arrMud[i] != null)
			{
				Vector3 temp_Pos = m_arrMud[i].position;
				temp_Pos.x -= Speed;
				m_arrMud[i].position = temp_Pos;
			}
		}

		// 그라운드 넘어가면 순서 교체
		if (m_arrMud[1].position.x < 0f)
		{
			float newPos = m_arrMud[2].transform.position.x + 20.48f;
			Vector3 temp_pos = m_arrMud[0].position;
			temp_pos.x = newPos;
			m_arrMud[0].position = temp_pos;


			GameObject temp_First = m_arrMud[0].gameObject;
			GameObject temp_Second = m_arrMud[1].gameObject;
			GameObject temp_Third = m_arrMud[2].gameObject;

			m_arrMud[0] = temp_Second.transform;
			m_arrMud[1] = temp_Third.transform;
			m_arrMud[2] = temp_First.transform;
		}
	}
}

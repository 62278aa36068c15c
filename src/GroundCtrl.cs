/*
 * Builds one randomly sized stretch of ground and fills it with cloned trees, grass and acorns.
 * Initialize hides the template objects and then calls Create_Ground. Create_Ground stretches the
 * middle collider to a tile count, moves the left and right caps onto its edges, and stores the
 * start x and width. Create_Trees, Create_Grasses and Create_Arcon then read those values to space
 * their clones in evenly sized cells. Req_GetGroundInfo reports the outer edges once Initialize
 * has run.
 */
using UnityEngine;

public class GroundCtrl : MonoBehaviour
{
	#region Public Variables

	[Header("Ground Objects")]
	public BoxCollider2D m_colGround_Left;
	public BoxCollider2D m_colGround_Middle;
	public BoxCollider2D m_colGround_Right;
	public GameObject m_objMiddle_Sprite;
	[Header("Objects")]
	public BoxCollider2D m_colTree;
	public GrassMaker m_cGrassMaker;
	public GameObject m_objAcorn;
	#endregion

	#region Private Variables

	/// <summary>
	/// Distance between the two cap positions, which equals the stretched middle's width. Every
	/// placement method divides this into cells.
	/// </summary>
	private float m_fGroundWidth;
	/// <summary>
	/// X of the middle collider's left edge. Every clone's x is offset from here.
	/// </summary>
	private float m_fGroundStart;
	private float m_fGroundHeight;
	/// <summary>
	/// When true, Create_Ground uses a fixed tile count instead of the level-based random range.
	/// </summary>
	private bool m_bFirst;
	private float m_fMiddleImage_Width;
	#endregion
	// Use this for initialization
	public void Initialize(bool bFirst = false)
	{
		m_bFirst = bFirst;

		m_fGroundWidth = 1f;
		m_fMiddleImage_Width = m_colGround_Middle.bounds.max.x-m_colGround_Middle.bounds.min.x;

		// The templates stay inactive, so each Instantiate clone starts inactive too and is
		// switched on individually.
		m_cGrassMaker.gameObject.SetActive(false); //원본은 꺼 둠
		m_colTree.gameObject.SetActive(false); // 원본은 꺼둠
		m_objMiddle_Sprite.SetActive(false); //원본은 꺼둠
		m_objAcorn.SetActive(false);

		// Create_Ground must run first because the other three read the width and start it sets.
		Create_Ground();
		Create_Trees();
		Create_Grasses();
		Create_Arcon();

	}
	/// <summary>
	/// Left comes from the left cap's min x and Right from the right cap's max x, so this width
	/// includes both caps, unlike m_fGroundWidth.
	/// </summary>
	public DataManager.GroundInfo Req_GetGroundInfo()
	{
		DataManager.GroundInfo temp_Info = default(DataManager.GroundInfo);

		temp_Info.Left = m_colGround_Left.bounds.min.x;
		temp_Info.Right = m_colGround_Right.bounds.max.x;
		temp_Info.Width = temp_Info.Right - temp_Info.Left;

		return temp_Info;
	}

	private void Create_Ground()
	{
		Vector3 temp_vecSize = m_colGround_Middle.transform.localScale;

		int Cnt = 0;
		if (m_bFirst)
		{
			Cnt = 20;
		}
		else
		{
			// Higher levels shrink the range. For example, MIN 10, MAX 15 and level 3 give 7..12,
			// and both ends are then floored at GROUND_SIZE_MAX_LEVEL.
			int min_size = DataManager.GROUND_SIZE_MIN - DataManager.m_nLevel;
			int max_size = DataManager.GROUND_SIZE_MAX - DataManager.m_nLevel;

			if (min_size < DataManager.GROUND_SIZE_MAX_LEVEL)
				min_size = DataManager.GROUND_SIZE_MAX_LEVEL;

			if (max_size < DataManager.GROUND_SIZE_MAX_LEVEL)
				max_size = DataManager.GROUND_SIZE_MAX_LEVEL;

			// The integer Random.Range excludes its upper bound, so the +1 makes max_size
			// reachable.
			Cnt = Random.Range(min_size, max_size + 1);
		}

		// The middle's x scale is the tile count, which Create_Middle_Sprite also uses as its
		// sprite count.
		temp_vecSize.x = Cnt;
		m_colGround_Middle.transform.localScale = temp_vecSize;

		Vector3 temp_vecPosLeft = m_colGround_Left.transform.position;
		Vector3 temp_vecPosRight = m_colGround_Right.transform.position;
		// The caps' positions are placed on the middle's left and right edges.
		temp_vecPosLeft.x = m_colGround_Middle.bounds.min.x;
		temp_vecPosRight.x = m_colGround_Middle.bounds.max.x;

		m_colGround_Left.transform.position = temp_vecPosLeft;
		m_colGround_Right.transform.position = temp_vecPosRight;

		m_fGroundStart = m_colGround_Middle.bounds.min.x;
		m_fGroundWidth = temp_vecPosRight.x - temp_vecPosLeft.x;
		m_fGroundHeight = m_colGround_Middle.bounds.max.y - m_colGround_Middle.bounds.min.y;

		Create_Middle_Sprite(Cnt);
	}
	private void Create_Trees()
	{
		// The largest spacing gives the fewest trees. For example, width 30, TREE_RANGE_MAX 10 and
		// TREE_RANGE_MIN 5 give 3..5, which yields 3 or 4 because the upper bound is excluded.
		int min_Cnt = (int)(m_fGroundWidth / DataManager.TREE_RANGE_MAX);
		int max_Cnt = (int)(m_fGroundWidth / DataManager.TREE_RANGE_MIN);

		int Cnt = Random.Range(min_Cnt, max_Cnt);

		// At least one tree is always placed.
		if (Cnt <= 0)
			Cnt = 1;

		// Picks one of four layouts, 0 to 3.
		int nCase = Random.Range(0, 4);

		float cell_Len = 0f;

		// Range = Cell_Len * ( Cnt - 1 )

		float start_center = 0f;

		switch (nCase)
		{
			// Trees sit on both ends. Width 30 with 4 trees gives spacing 10, at offsets 0, 10, 20
			// and 30. A single tree keeps spacing 0 and sits at the start.
			case 0:
				{
					//처음은 Cell 끝
					if (Cnt > 1)
					{
						cell_Len = m_fGroundWidth / (Cnt - 1);
					}

					start_center = 0f;

					break;
				}
			// Starts at the left edge and stops one cell short of the right. Width 30 with 4 trees
			// gives 0, 7.5, 15 and 22.5.
			case 1:
				{
					//처음은 일부
					cell_Len = m_fGroundWidth / Cnt;
					start_center = 0f;
					break;
				}
			// Same spacing shifted one cell right: 7.5, 15, 22.5 and 30.
			case 2:
				{
					//처음은 가운데
					cell_Len = m_fGroundWidth / Cnt;
					start_center = cell_Len;
					break;
				}
			// Leaves both edges empty. Width 30 with 4 trees gives spacing 6, at 6, 12, 18 and 24.
			case 3:
				{
					//처음은 끝이 비어서
					cell_Len = m_fGroundWidth / (Cnt + 1);
					start_center = cell_Len;
					break;
				}
		}

		for (int i = 0; i < Cnt; i++)
		{
			float fRand = Random.Range(0f, 1f);

			// The integer range yields 0 or 1, which is turned into a -0.5 or +0.5 x offset.
			float temp_Front = Random.Range(0, 2);
			
			if (temp_Front > 0f)
			{
				temp_Front = -0.5f;

			}
			else
			{
				temp_Front = 0.5f;
			}

			GameObject temp_Tree = GameObject.Instantiate(m_colTree.gameObject);
			temp_Tree.GetComponent<TreeMaker>().Initialize();

			// Clones share the template's parent, and the computed x is applied as a local
			// position in that space.
			temp_Tree.transform.parent = m_colTree.gameObject.transform.parent;
			temp_Tree.SetActive(true);
			Vector3 temp_vecPos = temp_Tree.transform.localPosition;
			temp_vecPos.x = m_fGroundStart + start_center + temp_Front + (cell_Len * i);
			temp_vecPos.y = 0f;
			temp_Tree.transform.localPosition = temp_vecPos;
		}

	}
	private void Create_Grasses()
	{
		// Same count scheme as trees, but no minimum is forced, so a count of 0 places no grass.
		int min_Cnt = (int)(m_fGroundWidth / DataManager.GRASS_RANGE_MAX);
		int max_Cnt = (int)(m_fGroundWidth / DataManager.GRASS_RANGE_MIN);

		int Cnt = Random.Range(min_Cnt, max_Cnt);

		if (Cnt > 0)
		{
			// Only two layouts: both ends (same as tree case 0) or both edges empty (same as tree
			// case 3).
			int nCase = Random.Range(0, 2);

			float cell_Len = 0f;

			// Range = Cell_Len * ( Cnt - 1 )

			float start_center = 0f;

			switch (nCase)
			{
				case 0:
					{
						//처음은 Cell 끝
						if (Cnt > 1)
						{
							cell_Len = m_fGroundWidth / (Cnt - 1);
						}

						start_center = 0f;

						break;
					}
				case 1:
					{
						//처음은 끝이 비어서
						cell_Len = m_fGroundWidth / (Cnt + 1);
						start_center = cell_Len;
						break;
					}
			}

			for (int i = 0; i < Cnt; i++)
			{
				// Random x jitter of up to one unit either way, applied per grass clone.
				float fRand = Random.Range(-1f, 1f);

				GrassMaker temp_Grass = GameObject.Instantiate(m_cGrassMaker);
				temp_Grass.Initialize();

				temp_Grass.transform.parent = m_cGrassMaker.gameObject.transform.parent;
				temp_Grass.gameObject.SetActive(true);

				Vector3 temp_vecPos = temp_Grass.transform.localPosition;

				temp_vecPos.x = m_fGroundStart + start_center + fRand + (cell_Len * i);
				temp_vecPos.y = 0f;

				temp_Grass.transform.localPosition = temp_vecPos;
				
			}
		}

	}

	private void Create_Arcon()
	{
		// Acorns are always spread end to end with spacing width/(Cnt-1), and at least one is
		// placed.
		int min_Cnt = (int)(m_fGroundWidth / DataManager.ACORN_RANGE_MAX);
		int max_Cnt = (int)(m_fGroundWidth / DataManager.ACORN_RANGE_MIN);

		int Cnt = Random.Range(min_Cnt, max_Cnt);

		if (Cnt <= 0)
			Cnt = 1;

		int nCase = Random.Range(0, 2);

		float cell_Len = 0f;

		// Range = Cell_Len * ( Cnt - 1 )

		float start_center = 0f;

		if (Cnt > 1)
		{
			cell_Len = m_fGroundWidth / (Cnt - 1);
		}

		for (int i = 0; i < Cnt; i++)
		{
			GameObject temp_Acorn = GameObject.Instantiate(m_objAcorn);
			// Acorns are parented under the grass template's parent.
			temp_Acorn.transform.parent = m_cGrassMaker.gameObject.transform.parent;
			temp_Acorn.SetActive(true);

			Vector3 temp_vecPos = temp_Acorn.transform.localPosition;

			temp_vecPos.x = m_fGroundStart + start_center + (cell_Len * i);

			// Each acorn is placed at random on the low or the high row.
			int nCase2 = Random.Range(0, 2);
			if(nCase2 > 0)
			{
				temp_vecPos.y = DataManager.ACORN_BOTTOM;
			} else
			{
				temp_vecPos.y = DataManager.ACORN_TOP;
			}

			temp_Acorn.transform.localPosition = temp_vecPos;

		}
	}

	/// <summary>
	/// Splits the width into Cnt equal cells and puts one sprite at each cell's centre. For
	/// example, width 20 and Cnt 20 give centres at start+0.5, 1.5 and so on up to 19.5.
	/// </summary>
	private void Create_Middle_Sprite(int Cnt)
	{
		// 조각 길이 
		float cell_len = m_fGroundWidth / Cnt;

		// Cell의 중심으로 가기 위해
		float fCenter = cell_len / 2;

		for (int i = 0; i < Cnt; i++)
		{
			GameObject temp_MiddleImage = GameObject.Instantiate(m_objMiddle_Sprite);
			temp_MiddleImage.transform.parent = m_objMiddle_Sprite.transform.parent;

			// 보이지 않는 곳에 생성하여 Instantiate Lag 줄임
			temp_MiddleImage.transform.position = m_objMiddle_Sprite.transform.position;
			temp_MiddleImage.SetActive(true);

			Vector3 temp_vecPos = temp_MiddleImage.transform.position;
			temp_vecPos.x = m_fGroundStart + fCenter + (cell_len * i);

			temp_MiddleImage.transform.position = temp_vecPos;
		}
	}
}

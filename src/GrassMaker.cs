/*
 * Randomises one ground piece's decoration. Each grass tuft gets an animation speed between 0.2
 * and 0.5 and a uniform scale between 0.5 and 0.9. Each of the three flower slots either shows a
 * random flower sprite loaded from Resources or is hidden.
 */
using UnityEngine;
using System;

public class GrassMaker : MonoBehaviour {

	#region Member
	[Header("Grass Objects")]
	public GameObject		    m_objGrass_R;
	public GameObject		    m_objGrass_L;

	[Header("Flower Objects")]
	public GameObject		    m_objFlower_1;
	public GameObject		    m_objFlower_2;
	public GameObject		    m_objFlower_3;
	public SpriteRenderer	m_sprFlower_1;
	public SpriteRenderer	m_sprFlower_2;
	public SpriteRenderer	m_sprFlower_3;
	#endregion

	#region Function
	#region Initialize
	public void Initialize()
	{
		Set_Grass_R();
		Set_Grass_L();
      
		Set_Flower(m_objFlower_1, m_sprFlower_1);
		Set_Flower(m_objFlower_2, m_sprFlower_2);
		Set_Flower(m_objFlower_3, m_sprFlower_3);
	}
	#endregion


	#region Grass
	private void Set_Grass_R()
	{
      float fAni_Speed = UnityEngine.Random.Range(0.2f, 0.5f);
		m_objGrass_R.GetComponent<Animator>().speed = fAni_Speed;

      
      float fScale = UnityEngine.Random.Range(0.5f, 0.9f);
		m_objGrass_R.transform.localScale = new Vector3(fScale, fScale, fScale);
	}
	private void Set_Grass_L()
	{
      float fAni_Speed = UnityEngine.Random.Range(0.2f, 0.5f);
		m_objGrass_L.GetComponent<Animator>().speed = fAni_Speed;

      float fScale = UnityEngine.Random.Range(0.5f, 0.9f);
		m_objGrass_L.transform.localScale = new Vector3(fScale, fScale, fScale);
	}
	#endregion

	#region Flower
   /// <summary>
   /// Random.Range(0, 2) on ints yields 0 or 1, so each slot is shown half the time. A shown flower
   /// uses sprite Flower_0 to Flower_4 and a scale of 0.2 to 0.5.
   /// </summary>
   private void Set_Flower(GameObject objFlower, SpriteRenderer sprFlower)
   {
      int nRand = UnityEngine.Random.Range(0, 2);
      if (nRand > 0) {
         int nFlower = UnityEngine.Random.Range(0, 5);
         float fScale = UnityEngine.Random.Range(0.2f, 0.5f);
         string strPath = "Images/Game/BackGround/Flower/Flower_" + nFlower;
         sprFlower.sprite = Resources.Load<Sprite>(strPath);

         float fAni_Speed = UnityEngine.Random.Range(0.2f, 0.5f);
         objFlower.gameObject.GetComponent<Animator>().speed = fAni_Speed;
         objFlower.transform.localScale = new Vector3(fScale, fScale, fScale);
      } else {
         objFlower.SetActive(false);
      }
   }
	#endregion
	#endregion
}

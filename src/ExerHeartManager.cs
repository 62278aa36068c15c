using UnityEngine;

public class ExerHeartManager : MonoBehaviour
{
	public UILabel m_lbCal_Land;
	public UILabel m_lbCal_Port;
	public UILabel m_lbThisGameCal;
	public UILabel m_lbTodayCal;

	private int currentStepVal;
	
	// Use this for initialization
	public void Start()
	{
		ExerHeartData.Initialize();
	}
	
	// Update is called once per frame
	public void Update()
	{
	}

	///<Summary>
	///배틀기어에서 신호 받는 부분
	///</Summary>	
	public void ClickStart()
	{
		// Calories are recalculated and shown every 0.1 s until Req_GameOver.
		InvokeRepeating("StartExerHeart", 0.0f, ExerHeartData.TIMER_VAL);
	}

	public void Req_GameOver()
	{
		CancelInvoke("StartExerHeart");
		EndExerHeart();
	}

	public void StartExerHeart()
	{	
		ExerHeartData.CalcurateCalory();	
		UpdateBeforeGUI();
	}

	public void EndExerHeart()
	{
		/* - 게임 데이터 세팅 */
		ExerHeartData.SetDataFromGame();

		UpdateAfterGUI();

		/* - 게임 데이터 저장 */
		ExerHeartData.saveTodayGameCalory();

		/* - 초기화 */
		ExerHeartData.Initialize();
	}

	#region = [UI] =
	public void UpdateBeforeGUI()
	{
		m_lbCal_Land.text = ExerHeartData.Cal.ToString("0.0") + " kcal";
		m_lbCal_Port.text = ExerHeartData.Cal.ToString("0.0") + " kcal";
	}

	public void UpdateAfterGUI()
	{

	}
	#endregion
}

/*
 * Tracks exercise data from step counts: CalcurateCalory turns steps and elapsed time into
 * calories on a fixed tick, and a seven-day calorie history is kept in PlayerPrefsElite.
 * Initialize resets the per-session counters and reloads the week, with slot 0 as today and slot i
 * as i days earlier. At the end of a game, SetDataFromGame moves Cal into ThisGame_Cal and
 * Today_Cal, and saveTodayGameCalory then shifts or updates the week and writes it back, so those
 * two calls must come in that order.
 */
using UnityEngine;
using System;

public static class ExerHeartData
{

	#region = [Timer] =
	/// <summary>
	/// Seconds per tick; CalcurateCalory adds this to Time on each call, so it has to match the
	/// repeat rate its caller uses.
	/// </summary>
	public const float TIMER_VAL = 0.1f;
	#endregion

	#region = [Statics Data] =
	public struct WeekCaloryStruct
	{
		public DateTime	m_dtDate;
		public float	m_flCalory;
	};
	public const int GRAPH_DAY = 7;
	public static WeekCaloryStruct[] m_stWeekCalory; // 주간 칼로리	
	public static float[] m_flWeekCalory;			// Float 주간 칼로리
	public static int	Weight				= 65;	// 몸무게
	public static float	Time				= 0.0f;	// 시간
	public static int	Step				= 0;	// 걸음
	public static float	Cal					= 0.0f;	// 칼로리
	public static float ThisGame_Cal		= 0.0f;	// 이번 경기에 소모한 총 칼로리
	public static float Today_Cal			= 0.0f; // 오늘 소모한 총 칼로리

	#endregion

	public static void Initialize()
	{
		Time 	= 0.0f;
		Step 	= 0;
		Cal 	= 0.0f;

		m_stWeekCalory 	= new WeekCaloryStruct[GRAPH_DAY];
		m_flWeekCalory 	= new float[GRAPH_DAY];		
		LoadCaloryData(m_stWeekCalory);		
	}

	private static float[]	LoadWeekCalory()									{ return PlayerPrefsElite.GetFloatArray("WeekCalory"); }
	/// <summary>
	/// Stores the date of slot 0 only, as an OLE Automation date cast to int, which drops the time
	/// of day.
	/// </summary>
	private static void 	SaveWeekCalory()									{ PlayerPrefsElite.SetFloatArray("WeekCalory", m_flWeekCalory); PlayerPrefsElite.SetInt("WeekCaloryDate", (int)m_stWeekCalory[0].m_dtDate.ToOADate());	}
	
	/* - 주간 칼로리 체크 */
	private static void LoadCaloryData(WeekCaloryStruct[] stWeekCalory)
	{		
		m_flWeekCalory = LoadWeekCalory();
		DateTime dtDate = DateTime.FromOADate(PlayerPrefsElite.GetInt("WeekCaloryDate"));
			
		// With no stored array, all seven days start at zero, from today.
		if(m_flWeekCalory.Length <= 0)
		{
			m_flWeekCalory = new float[GRAPH_DAY];
			dtDate = System.DateTime.Now;
		}
		
		for(int i = 0; i < GRAPH_DAY; i++)
		{
			// Only slot 0's date is stored, at each save. Each load labels slot i as that day minus
			// i days.
			stWeekCalory[i].m_dtDate  = dtDate.AddDays((i * -1));
			// Reads indices 0 to 6 of the loaded array.
			stWeekCalory[i].m_flCalory = m_flWeekCalory[i]; 
		}

		Today_Cal = stWeekCalory[0].m_flCalory;
	}

	public static void saveTodayGameCalory()
	{
		/* - 게임데이터 저장 */
		if(m_stWeekCalory[0].m_dtDate.Day != System.DateTime.Now.Day)
		{
			// The copy runs from the end backward, so each entry moves before it is overwritten;
			// slot 6 drops out and slots 0 to 5 become 1 to 6.
			for(int i = GRAPH_DAY - 2; i >= 0; i--)
			{			
				m_stWeekCalory[i + 1].m_dtDate 	 = m_stWeekCalory[i].m_dtDate;		
				m_stWeekCalory[i + 1].m_flCalory = m_stWeekCalory[i].m_flCalory;
			}

			m_stWeekCalory[0].m_dtDate   = DateTime.Today;
			m_stWeekCalory[0].m_flCalory = ThisGame_Cal;
			Today_Cal = ThisGame_Cal;
		}
		else
		{
			// On the same day, Today_Cal already includes this game through SetDataFromGame.
			m_stWeekCalory[0].m_flCalory = Today_Cal;
		}

		for(int i = 0; i < m_flWeekCalory.Length; i++)
		{
			// Rounds to two decimals before saving, for example 12.3456 becomes 12.35.
			m_flWeekCalory[i] = Convert.ToSingle(Math.Round(m_stWeekCalory[i].m_flCalory, 2));
		}		

		SaveWeekCalory();
	}

	#region = [ET Health Data] =

	public static void CalcurateCalory()
	{
		// Speed is steps per second averaged over the whole session, and BPM is that times 60; for
		// example, 200 steps at Time 100 gives 2 steps per second, 120 BPM and the rate 0.00042.
		Time += TIMER_VAL;
		float Speed = Step / Time;
		float BPM = Speed * 60;

		float consume = 0.0f;
		
		if(BPM < 110)
			consume = 0.0002f;
		else if(BPM >= 110 && BPM < 120)
			consume = 0.00032f;
		else if(BPM >= 120 && BPM < 130)
			consume = 0.00042f;
		else if(BPM >= 130 && BPM < 140)
			consume = 0.00058f;
		else if(BPM >= 140 && BPM < 150)
			consume = 0.00066f;
		else
			consume = 0.00069f;
				
		// Recomputed from the totals on each call rather than added up; with weight 65 the example
		// above gives 65 * 0.00042 * 200 = 5.46.
		Cal = (Weight * consume * Step);
	}

	public static void SetDataFromGame()
	{
		ThisGame_Cal = Cal;
		// Today_Cal adds up across games, while ThisGame_Cal holds only the most recent one.
		Today_Cal += Cal;
	}
	#endregion
	
}

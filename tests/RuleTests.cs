using System;
using Xunit;

/// <summary>
/// The rules that the jobs rest on.
/// </summary>
public class RuleTests : GameTest
{
	[Fact]
	public void Test_Calorie_Brackets_By_Step_Rate()
	{
		Start();
		ExerHeartData.Weight = 100;
		(int, float)[] arrCases = { (100, 0.0002f), (115, 0.00032f), (125, 0.00042f), (135, 0.00058f), (145, 0.00066f), (155, 0.00069f) };
		foreach ((int, float) c in arrCases)
		{
			// After a minute the step count is the rate per minute.
			ExerHeartData.Time = 60.0f - ExerHeartData.TIMER_VAL;
			ExerHeartData.Step = c.Item1;
			ExerHeartData.CalcurateCalory();
			Assert.Equal(100 * c.Item2 * c.Item1, ExerHeartData.Cal, 4);
		}
	}

	[Fact]
	public void Test_Week_Shifts_On_A_New_Day_Else_Today_Is_Replaced()
	{
		Prefs_Before_Start();
		Prefs_Week(new float[] { 1, 2, 3, 4, 5, 6, 7 }, 1);
		Start();
		ExerHeartData.ThisGame_Cal = 9.0f;
		ExerHeartData.saveTodayGameCalory();
		Assert.Equal(new float[] { 9, 1, 2, 3, 4, 5, 6 }, PlayerPrefsElite.GetFloatArray("WeekCalory"));
		Assert.Equal(DateTime.Today, ExerHeartData.m_stWeekCalory[0].m_dtDate);
		// The next game of the new day adds to that day's total alone.
		ExerHeartData.Cal = 2.0f;
		ExerHeartData.SetDataFromGame();
		ExerHeartData.saveTodayGameCalory();
		Assert.Equal(new float[] { 11, 1, 2, 3, 4, 5, 6 }, PlayerPrefsElite.GetFloatArray("WeekCalory"));

		ExerHeartData.Initialize();
		ExerHeartData.Today_Cal = 4.567f;
		ExerHeartData.saveTodayGameCalory();
		Assert.Equal(new float[] { 4.57f, 1, 2, 3, 4, 5, 6 }, PlayerPrefsElite.GetFloatArray("WeekCalory"));
	}

	[Fact]
	public void Test_First_Run_Writes_Defaults_Over_Stored_Values()
	{
		Prefs_Before_Start();
		PlayerPrefsElite.SetBoolean("m_bMusicOn", false);
		PlayerPrefsElite.SetInt("LEVEL_ACORN", 9);
		Start();

		Assert.True(DataManager.m_bMusicOn);
		Assert.True(PlayerPrefsElite.GetBoolean("m_bMusicOn") && PlayerPrefsElite.GetBoolean("m_bSoundOn"));
		Assert.Equal(5, DataManager.LEVEL_ACORN);
		Assert.Equal(5, PlayerPrefsElite.GetInt("LEVEL_ACORN"));
	}

	[Fact]
	public void Test_Level_Floors_Of_Enemy_Timing_And_Ground_Size()
	{
		Start_Set_Up();
		DataManager.m_nLevel = 30;
		Press("Start");
		// Up a tree, so that the wolf runs past and the tiger starts too.
		Tap_Band(2);
		Wait(2.8f);
		Assert.Equal("Stop", Ani(m_cScene.m_cWolfCtrl));
		Wait(0.4f);
		Assert.Equal("Run", Ani(m_cScene.m_cWolfCtrl));
		Wait(1.6f);
		Assert.Equal("Stop", Ani(m_cScene.m_cTigerCtrl));
		Wait(0.4f);
		Assert.Equal("Run", Ani(m_cScene.m_cTigerCtrl));

		for (int i = 1; i < m_cScene.m_cBackCtrl.m_objGrounds.transform.childCount; i++)
		{
			Assert.Equal(DataManager.GROUND_SIZE_MAX_LEVEL + 1, Ground(i).Req_GetGroundInfo().Width, 3);
		}
	}

	[Fact]
	public void Test_Touch_Bands_Priority()
	{
		Start_Play();
		Press("Pause_Land");
		Tap_Band(1);
		Assert.Equal("Stop", Ani(m_cScene.m_cMouseCtrl));
		Press("PauseCancel");

		// Under a tree: bottom and top at once climb, and do not run.
		Heard();
		m_cHost.Req_Tap(100, 100, 100, 600);
		Assert.Equal("Climb", Ani(m_cScene.m_cMouseCtrl));
		Assert.DoesNotContain("sound MouseRun", Heard());
		Wait(2.5f);
		Tap_Band(2);
		Assert.True(Wait_Until(() => !m_cScene.m_cMouseCtrl.Req_IsClimb(), 2.0f));

		// Bottom and middle at once jump; a third of the height is the middle band's edge.
		m_cHost.Req_Tap(100, 100, 100, 240);
		Assert.Equal("Jump", Ani(m_cScene.m_cMouseCtrl));
	}
}

/*
 * Drives the game through whole play sessions, using the helpers this class inherits from GameTest
 * to press buttons, tap screen bands, advance time and read back the labels, sounds, animations
 * and saved preferences. Most tests begin with Start_Play and then build up a state with
 * Take_Acorns or Run_Into_Mud before checking it. Static DataManager fields, PlayerPrefs and the
 * prefs file at m_strPrefs carry values across Start calls, and the last test relies on this to
 * check what a new launch keeps. Heard() is often called once with its result ignored, so that the
 * next exact comparison covers only the events that follow.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// One short test for each job of the game, played as a player would.
/// </summary>
public class JobTests : GameTest
{
	[Fact]
	public void Test_Start_Shows_Main_Menu_And_Scrolls()
	{
		Start();

		Assert.Equal("START", Text("StartLabel"));
		Assert.True(Shown("Title_E"));
		Assert.Contains("music MainMusic plays", Heard());

		float fX = m_cScene.m_cBackCtrl.transform.position.x;
		Wait(10.0f);
		// The background should have moved left by 600 times MOVE_SPEED_MIN over the ten seconds;
		// the two values are compared after rounding to one decimal place.
		Assert.Equal(fX - 600 * DataManager.MOVE_SPEED_MIN, m_cScene.m_cBackCtrl.transform.position.x, 1);
		// Pieces are dropped a screen width behind the left edge and made out to two widths ahead.
		float fBehind = m_cScene.m_MainCamera.ScreenToWorldPoint(new Vector3(-UnityEngine.Screen.width, 0, 0)).x;
		float fAhead = m_cScene.m_MainCamera.ScreenToWorldPoint(new Vector3(UnityEngine.Screen.width * 2, 0, 0)).x;
		// The leftmost piece's right edge must sit between one MOVE_SPEED_MIN short of the drop
		// line and 30 units past it.
		Assert.InRange(Ground(0).Req_GetGroundInfo().Right, fBehind - DataManager.MOVE_SPEED_MIN, fBehind + 30.0f);
		Assert.True(Ground(m_cScene.m_cBackCtrl.m_objGrounds.transform.childCount - 1).Req_GetGroundInfo().Right > fAhead);
	}

	[Fact]
	public void Test_Language_Picks_Strings_And_Title()
	{
		(string, string, string, string)[] arrCases =
		{
			("ko-KR", "시작하기", "Title_K", "●화면 아래를"),
			("zh-CN", "START", "Title_C", "●触摸屏幕下方"),
			("ja-JP", "START", "Title_J", "●画面の下を"),
			("fr-FR", "START", "Title_E", "●Touch the bottom"),
		};
		foreach ((string, string, string, string) c in arrCases)
		{
			Start(2, c.Item1);
			Assert.Equal(c.Item2, Text("StartLabel"));
			// Filtering all four title names through Shown must leave exactly the expected one, so
			// no other title may be visible alongside it; fr-FR expects the same strings as the
			// default case.
			Assert.Equal(new[] { c.Item3 }, new[] { "Title_K", "Title_J", "Title_C", "Title_E" }.Where(Shown));
			Assert.StartsWith(c.Item4, Text("Help_Run"));
		}
	}

	[Fact]
	public void Test_Start_Button_Starts_Play()
	{
		Start_Set_Up();
		// The menu music heard so far is discarded, so the exact three-event list below covers
		// only the press.
		Heard();
		Press("Start");

		Assert.Equal(DataManager.GAME_STATE.PLAY, DataManager.m_nGameState);
		Assert.False(Shown("MainMenu"));
		Assert.Equal("X 0", Text("Score_Land"));
		Assert.Equal(new[] { "music MainMusic stops", "music GameMusic plays", "sound Button" }, Heard());
		Wait(2.0f);
		Assert.Equal("Stop", Ani(m_cScene.m_cMouseCtrl));
		// After two seconds the wolf is still waiting at x = -8, stopped and with its texture
		// hidden.
		Assert.Equal(-8.0f, m_cScene.m_cWolfCtrl.transform.position.x);
		Assert.Equal("Stop", Ani(m_cScene.m_cWolfCtrl));
		Assert.Equal("Stop", Ani(m_cScene.m_cTigerCtrl));
		Assert.False(Shown("WolfTex_Land") || Shown("TigerTex_Land"));
	}

	[Fact]
	public void Test_Run_Speeds_Up_And_Slows_Down()
	{
		Start_Play();
		Tap_Band(0);

		// One tap adds MOVE_ACCER once, and MOVE_FRIC has been taken off twice by the time this is
		// read; compared to four decimal places.
		Assert.Equal(DataManager.MOVE_SPEED_MIN + DataManager.MOVE_ACCER - 2 * DataManager.MOVE_FRIC, m_cScene.m_cBackCtrl.Req_Get_Speed_Total(), 4);
		Assert.Equal("Run_R", Ani(m_cScene.m_cMouseCtrl));
		Assert.Equal(new[] { "sound MouseRun" }, Heard());
		// Reads the private m_lstMovingEffects field by reflection, so renaming that field fails
		// this test at run time rather than at compile time.
		List<GameObject> lstEffects = (List<GameObject>)typeof(EffectCtrl).GetField("m_lstMovingEffects", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(m_cScene.m_cEffectCtrl);
		Assert.Equal("RunEffect(Clone)", Assert.Single(lstEffects).name);

		Wait(2.0f);
		Assert.Equal(0.0f, m_cScene.m_cBackCtrl.Req_Get_Speed_Total());
		Assert.Equal("Stop", Ani(m_cScene.m_cMouseCtrl));
	}

	[Fact]
	public void Test_Jump_Lifts_And_Lands_Over_A_Gap()
	{
		Start_Play();
		Tap_Band(1);
		Assert.Equal("Jump", Ani(m_cScene.m_cMouseCtrl));
		Assert.Equal(new[] { "vibrate", "sound MouseJump" }, Heard());
		Wait(0.5f);
		Assert.True(Mouse_Y() > -3.0f);
		// The landing height is GROUND_Y + 0.5, as asserted in the climb test; the extra 0.01
		// gives a margin for the comparison.
		Assert.True(Wait_Until(() => Mouse_Y() < Scene.GROUND_Y + 0.51f, 2.0f));
		Assert.True(m_cScene.m_cMouseCtrl.Check_Ground("GROUND"));

		// Runs to the edge of the first gap, then the Jump button takes it across.
		Tap_Band(0);
		// Runs until the first ground piece's right edge has passed x = -2, so the jump starts
		// near the gap; the squirrel rests at x = -3 (see the replay test).
		Assert.True(Wait_Until(() => Ground(0).Req_GetGroundInfo().Right < -2.0f, 2.0f));
		Press("Jump_Land");
		Wait(2.0f);
		// Both edges lying left of the squirrel means it is now over the second piece and the game
		// is still in play.
		Assert.True(Ground(0).Req_GetGroundInfo().Right < -4.0f && Ground(1).Req_GetGroundInfo().Left < -3.0f);
		Assert.True(m_cScene.m_cMouseCtrl.Check_Ground("GROUND"));
		Assert.Equal(DataManager.GAME_STATE.PLAY, DataManager.m_nGameState);
	}

	[Fact]
	public void Test_Acorn_Raises_Score_Best_Leaderboard_And_Level()
	{
		Start_Play();
		// With LEVEL_ACORN at 1 the three acorns raise the level to 3, so the level here equals
		// the score.
		DataManager.LEVEL_ACORN = 1;
		Take_Acorns();

		Assert.Equal("X 3", Text("Score_Land"));
		Assert.Contains("sound Acorn", Heard());
		Assert.Equal(3, DataManager.m_nBestScore);
		Assert.Equal(3, PlayerPrefs.GetInt("m_nBestScore"));
		Assert.Equal(3UL, m_cScene.m_cLBManager.Req_Get_BestScore());
		Assert.Equal(3, DataManager.m_nLevel);
	}

	[Fact]
	public void Test_Climb_Under_A_Tree_Only()
	{
		Start_Play();
		Tap_Band(2);
		Assert.Equal("Climb", Ani(m_cScene.m_cMouseCtrl));
		Assert.Contains("sound MouseClimb", Heard());
		Assert.True(Wait_Until(() => Mouse_Y() >= DataManager.TREE_CLIMB_MAX, 3.0f));
		Wait(1.0f);
		Assert.Equal(DataManager.TREE_CLIMB_MAX, Mouse_Y(), 1);

		Tap_Band(2);
		Assert.True(Wait_Until(() => !m_cScene.m_cMouseCtrl.Req_IsClimb(), 2.0f));
		// After a tap lets go of the tree, the squirrel ends at ground height, GROUND_Y + 0.5.
		Assert.Equal(Scene.GROUND_Y + 0.5f, Mouse_Y(), 1);
		Press("Climb_Land");
		Assert.Equal("Climb", Ani(m_cScene.m_cMouseCtrl));

		// A tree grabbed while rising in a jump: let go at the top, the squirrel falls.
		Start_Play();
		Tap_Band(1);
		Wait(0.1f);
		Tap_Band(2);
		Assert.True(Wait_Until(() => Mouse_Y() >= DataManager.TREE_CLIMB_MAX, 3.0f));
		Tap_Band(2);
		// Wait_Until returning false means the squirrel never rose more than 0.1 above
		// TREE_CLIMB_MAX within a second, so the jump did not carry it higher after it let go.
		Assert.False(Wait_Until(() => Mouse_Y() > DataManager.TREE_CLIMB_MAX + 0.1f, 1.0f));

		// Start_Play(1) starts a setup in which the same climb inputs end in Stop on the ground.
		Start_Play(1);
		Tap_Band(2);
		Press("Climb_Land");
		Wait(0.5f);
		Assert.Equal("Stop", Ani(m_cScene.m_cMouseCtrl));
		Assert.Equal(Scene.GROUND_Y + 0.5f, Mouse_Y(), 1);
	}

	[Fact]
	public void Test_Mud_Ends_The_Game()
	{
		Start_Play();
		Take_Acorns();
		Run_Into_Mud();

		Assert.Equal("Mud", Ani(m_cScene.m_cMouseCtrl));
		string[] arrHeard = Heard();
		Assert.Contains("vibrate", arrHeard);
		Assert.Contains("sound MouseMud", arrHeard);
		Assert.Contains("music GameMusic stops", arrHeard);
		Assert.True(Supersonic.Agent.isInterstitialReady());
		// The game-over window appears only after a delay, and its visible object is the landscape
		// variant GameOver_Land.
		Assert.False(Shown("GameOver"));
		Wait(1.0f);
		Assert.True(Shown("GameOver_Land"));
		Assert.Equal("BEST SCORE\n3", Text("BestScore_Land"));
		Assert.Equal("PLAY SCORE\n3", Text("NowScore_Land"));
		Assert.Equal("Stop", Ani(m_cScene.m_cWolfCtrl));
	}

	[Fact]
	public void Test_Wolf_Catches_A_Squirrel_Standing_Still()
	{
		Start_Play();
		// Standing still, the wolf is still hidden at 18.9 seconds but shown by 19.2.
		Wait(18.9f);
		Assert.False(Shown("WolfTex_Land"));
		Wait(0.3f);
		Assert.True(Shown("WolfTex_Land"));
		Assert.Equal("Run", Ani(m_cScene.m_cWolfCtrl));

		Assert_Caught_By(m_cScene.m_cWolfCtrl, m_cScene.m_cTigerCtrl);
	}

	[Fact]
	public void Test_Tiger_Catches_A_Squirrel_Standing_Still()
	{
		Start_Play();
		// Up a tree the wolf runs past; the squirrel comes down just before the tiger starts.
		Tap_Band(2);
		// The squirrel stays up the tree for 28.5 seconds; 0.8 seconds after it comes down the
		// tiger is visible and running.
		Wait(28.5f);
		Tap_Band(2);
		Wait(0.8f);
		Assert.True(Shown("TigerTex_Land"));
		Assert.Equal("Run", Ani(m_cScene.m_cTigerCtrl));

		Assert_Caught_By(m_cScene.m_cTigerCtrl, m_cScene.m_cWolfCtrl);
	}

	/// <summary>
	/// The game ends with the squirrel hit and this chaser attacking, then the hit effect.
	/// </summary>
	void Assert_Caught_By(Wolf_Ctrl cChaser, Wolf_Ctrl cOther)
	{
		// Gives the catch up to three seconds, then checks that only the given chaser plays
		// Attack; both chaser tests call this with the roles swapped.
		Assert.True(Wait_Until(() => DataManager.m_nGameState == DataManager.GAME_STATE.GAME_OVER, 3.0f));
		Assert.Equal("Hit", Ani(m_cScene.m_cMouseCtrl));
		Assert.Equal("Attack", Ani(cChaser));
		Assert.NotEqual("Attack", Ani(cOther));
		Heard();
		// The vibration and Hit sound come after a delay of up to 0.6 seconds and must be the only
		// events heard in that time.
		Wait(0.6f);
		Assert.Equal(new[] { "vibrate", "sound Hit" }, Heard());
	}

	[Fact]
	public void Test_Replay_Starts_Anew()
	{
		Start_Play();
		Take_Acorns();
		Run_Into_Mud();
		Wait(1.0f);
		Press("Replay_Land");

		Assert.Equal(DataManager.GAME_STATE.PLAY, DataManager.m_nGameState);
		Assert.Equal("X 0", Text("Score_Land"));
		Assert.False(Shown("GameOver"));
		Assert.Equal(-3.0f, m_cScene.m_cMouseCtrl.transform.position.x);
		Assert.Equal("Stop", Ani(m_cScene.m_cMouseCtrl));
		Assert.Contains("music GameMusic plays", Heard());
	}

	[Fact]
	public void Test_Game_Over_Interstitial_Starts_Anew()
	{
		Start_Play();
		Take_Acorns();
		Run_Into_Mud();
		Wait(1.0f);
		// Logged captures the log output of the callback; the message sent to ADManager must
		// report a shown interstitial and restart play with a fresh score.
		Assert.Contains("InterstitialShowSuccessEvent", Logged(() => m_cHost.Req_Send("ADManager", "Req_GameOver_AD", "1")));

		Assert.Equal(DataManager.GAME_STATE.PLAY, DataManager.m_nGameState);
		Assert.Equal("X 0", Text("Score_Land"));
		Assert.Equal(new Vector3(-3.0f, -4.0f, 0.0f), m_cScene.m_cMouseCtrl.transform.position);
	}

	[Fact]
	public void Test_Continue_After_The_Ad_Keeps_The_Score()
	{
		Start_Play();
		Take_Acorns();
		Run_Into_Mud();
		Wait(1.0f);
		Press("Continue_Land");

		Assert.Equal(DataManager.GAME_STATE.PLAY, DataManager.m_nGameState);
		Assert.False(Shown("GameOver"));
		Assert.Equal("X 3", Text("Score_Land"));
		Assert.Equal("Stop", Ani(m_cScene.m_cMouseCtrl));
	}

	[Fact]
	public void Test_Pause_Stops_Time_Then_Cancel_Or_Main_Menu()
	{
		Start_Play();
		Take_Acorns();
		Tap_Band(0);
		Press("Pause_Land");
		Assert.True(Shown("PauseWnd"));
		// Pausing sets Time.timeScale to 0, so the background does not move during the one-second
		// wait below.
		Assert.Equal(0.0f, Time.timeScale);
		float fX = m_cScene.m_cBackCtrl.transform.position.x;
		Wait(1.0f);
		Assert.Equal(fX, m_cScene.m_cBackCtrl.transform.position.x);
		// A non-empty reply from Req_Press means the press was refused, as with the "disabled"
		// replies in the weight test; Setup cannot open while paused.
		Assert.NotEqual(string.Empty, m_cHost.Req_Press("Setup_Land"));

		Press("PauseCancel");
		Wait(0.2f);
		// The run started by the earlier tap resumes after cancelling, so the background has moved
		// left within 0.2 seconds.
		Assert.True(m_cScene.m_cBackCtrl.transform.position.x < fX);
		Assert.False(Shown("PauseWnd"));

		Press("Pause_Land");
		// PauseOK restores timeScale to 1 and returns to the main menu with the score cleared.
		Press("PauseOK");
		Assert.Equal(1.0f, Time.timeScale);
		Assert.Equal(DataManager.GAME_STATE.MAIN_MENU, DataManager.m_nGameState);
		Assert.True(Shown("MainMenu"));
		Assert.Equal(0, DataManager.m_nNowScore);
	}

	[Fact]
	public void Test_Settings_Music_Sound_Credit_Close()
	{
		Start_Play();
		Press("Setup_Land");
		// While the settings window is open, the pause button is disabled; closing it below
		// enables it again.
		Assert.False(m_cScene.m_dicButtons["Pause_Land"].Item1.isEnabled);
		Heard();

		Press("Music");
		Assert.True(Shown("MusicOff"));
		Assert.Equal(0, PlayerPrefs.GetInt("m_bMusicOn"));
		Assert.Equal(new[] { "music GameMusic stops", "sound Button" }, Heard());
		Press("Music");
		Assert.Equal(new[] { "music GameMusic plays", "sound Button" }, Heard());

		Press("Sound");
		Assert.True(Shown("SoundOff"));
		Assert.Equal(0, PlayerPrefs.GetInt("m_bSoundOn"));
		Press("Credit");
		Assert.True(Shown("CreditPanel") && !Shown("Setup"));
		Assert.EndsWith("Ver 1.0", Text("Copyright"));
		Press("SetupClose");
		Assert.False(Shown("SetupWnd"));
		Assert.True(m_cScene.m_dicButtons["Pause_Land"].Item1.isEnabled);

		Tap_Band(1);
		Assert.Equal("Jump", Ani(m_cScene.m_cMouseCtrl));
		// With sound off, a jump produces neither its sound nor the vibration it gives with sound
		// on, as in the jump test.
		Assert.Empty(Heard());
	}

	[Fact]
	public void Test_Hidden_Balance_Editor_Saves_Level_Acorn()
	{
		Start_Play();
		Press("Setup_Land");
		Press("Music");
		Press("Sound");
		Press("Music");
		Assert.False(Shown("Balance"));
		// Music, Sound, Music, Sound in this order opens the balance editor; after the third press
		// it is still hidden.
		Press("Sound");

		Assert.True(Shown("Balance"));
		Assert.False(Shown("SetupWnd"));
		Assert.Equal("5", Text("BalanceValue"));
		Press("Plus");
		Press("Plus");
		Press("Minus");
		// From 5, two Plus and one Minus give 6, but LEVEL_ACORN only takes the value when
		// BalanceOK is pressed.
		Assert.Equal("6", Text("BalanceValue"));
		Assert.Equal(5, DataManager.LEVEL_ACORN);
		Press("BalanceOK");
		Assert.Equal(6, DataManager.LEVEL_ACORN);
		Assert.Equal(6, PlayerPrefs.GetInt("LEVEL_ACORN"));
		Assert.False(Shown("Balance"));
	}

	[Fact]
	public void Test_Weight_Takes_Digits_Only_And_Saves()
	{
		// The first launch asks for the weight before the game can start.
		Start();
		Assert.True(Shown("WeightWnd"));
		// The weight window blocks Start until a weight is saved; the field starts at 65.
		Assert.Contains("disabled", m_cHost.Req_Press("Start"));
		Assert.Equal("65", m_cScene.m_dicInputs["WeightInput"].Item1.text);

		Assert.Equal(string.Empty, m_cHost.Req_Type("WeightInput", "7a0"));
		// Typed letters are dropped and the digits kept, so "7a0" becomes "70"; the empty reply
		// means the input was accepted.
		Assert.Equal("70", m_cScene.m_dicInputs["WeightInput"].Item1.text);
		m_cHost.Req_Type("WeightInput", string.Empty);
		// An empty field disables WeightOK.
		Assert.Contains("disabled", m_cHost.Req_Press("WeightOK"));
		m_cHost.Req_Type("WeightInput", "7a0");
		Press("WeightOK");

		Assert.False(Shown("WeightWnd"));
		Assert.Equal(70, ExerHeartData.Weight);
		Assert.Equal(70, PlayerPrefs.GetInt("m_dWeight"));
		Assert.Equal(1, PlayerPrefs.GetInt("m_bIsFirst"));
		Press("Start");

		// A number too large for an int is logged, the saved weight stays, and the game goes on.
		Press("Setup_Land");
		Press("Weight");
		// 99999999999 is larger than int.MaxValue (2147483647), so parsing it throws
		// OverflowException, which is logged rather than stopping the game.
		m_cHost.Req_Type("WeightInput", "99999999999");
		Assert.Contains("OverflowException", Logged(() => Press("WeightOK")));
		Assert.Equal(70, PlayerPrefs.GetInt("m_dWeight"));
		Press("Setup_Land");
		Assert.True(Shown("SetupWnd"));
	}

	[Fact]
	public void Test_Help_Shows_The_Language_Text_And_Closes()
	{
		Start_Play();
		Press("Setup_Land");
		Press("Help");

		Assert.True(Shown("Help_Land") && !Shown("SetupWnd"));
		Assert.Equal(LanguageManager.STR_HELP_CLIMB, Text("Help_Climb"));
		Assert.StartsWith("●If you touch the top", Text("Help_Climb"));
		Press("HelpClose");
		Assert.False(Shown("HelpWnd"));
		Assert.True(m_cScene.m_dicButtons["Setup_Land"].Item1.isEnabled);
	}

	[Fact]
	public void Test_Orientation_Switches_Camera_And_Layouts()
	{
		Start_Play();
		m_cHost.Req_Screen(720, 1280);
		// A portrait screen of 720 by 1280 gives an orthographic size of 12 and the _Por layouts;
		// landscape goes back to size 5 and the _Land layouts.
		Assert.Equal(12.0f, m_cScene.m_MainCamera.orthographicSize);
		Assert.True(Shown("HUD_Por") && !Shown("HUD_Land"));
		Press("Setup_Por");
		Press("Help");
		Assert.True(Shown("Help_Por") && !Shown("Help_Land"));
		Press("HelpClose");

		m_cHost.Req_Screen(1280, 720);
		Assert.Equal(5.0f, m_cScene.m_MainCamera.orthographicSize);
		Assert.True(Shown("HUD_Land") && !Shown("HUD_Por"));
	}

	[Fact]
	public void Test_Calories_From_The_Device_And_The_Week()
	{
		Prefs_Before_Start();
		// Played yesterday, so today's game begins a new day of the week.
		Prefs_Week(new float[] { 1.5f, 0, 0, 0, 0, 0, 0 }, 1);
		Start_Play();
		m_cHost.Req_Send("ExerHeartManager", "ClickStart", null);
		m_cHost.Req_Steps(20);
		Wait(1.0f);
		// With the default weight of 65 kg and 20 steps: 65 × 0.00069 × 20 = 0.897, which shows as
		// "0.9 kcal".
		float fCal = 65 * 0.00069f * 20;
		Assert.Equal(fCal.ToString("0.0") + " kcal", Text("Kcal_Land"));

		Run_Into_Mud();
		// Game over stores today's calories rounded to two places (0.9) in the first slot, and
		// yesterday's 1.5 moves to the second slot.
		Assert.Equal(new[] { (float)Math.Round(fCal, 2), 1.5f, 0, 0, 0, 0, 0 }, PlayerPrefsElite.GetFloatArray("WeekCalory"));
	}

	[Fact]
	public void Test_Weekly_Chart_From_The_Portrait_Game_Over()
	{
		Prefs_Before_Start();
		Prefs_Week(new float[] { 0, 160, 40, 0, 0, 0, 0 }, 0);
		Start_Play();
		m_cHost.Req_Screen(720, 1280);
		Run_Into_Mud();
		Wait(1.0f);
		Press("Exer_Por");

		Assert.True(Shown("Graph_Por"));
		// Each bar is that day's calories divided by the week's largest value: 0/160 = 0, 160/160
		// = 1, 40/160 = 0.25.
		Assert.Equal(new[] { 0.0f, 1.0f, 0.25f }, m_cScene.m_cGraphCtrl.m_slDay_Port.Take(3).Select(sl => sl.value));
		Assert.Equal("160.0kcal", Text("DayKcal_Por_1"));
		// Slot 1 is labelled with yesterday's date, so the slot index counts days back from today.
		Assert.Equal(DateTime.Now.AddDays(-1).ToString("MM.dd"), Text("DayDate_Por_1"));
		Press("GraphClose");
		Assert.False(Shown("Graph"));

		// With every day at zero the bars are empty.
		File.Delete(m_strPrefs);
		Start_Play();
		m_cHost.Req_Screen(720, 1280);
		Run_Into_Mud();
		Wait(1.0f);
		Press("Exer_Por");
		Assert.All(m_cScene.m_cGraphCtrl.m_slDay_Port, sl => Assert.Equal(0.0f, sl.value));
	}

	[Fact]
	public void Test_Leaderboard_Button_Shows_The_Board()
	{
		Start_Play();
		Take_Acorns();
		Press("Pause_Land");
		Press("PauseOK");
		Heard();
		Press("Gamecenter");
		// The leaderboard entry reports the device identifier and the best score of 3.
		Assert.Equal(new[] { "leaderboard YOUR_LEADERBOARD_ID: " + SystemInfo.deviceUniqueIdentifier + " 3" }, Heard());
	}

	[Fact]
	public void Test_Native_Message_Is_Logged()
	{
		Start();
		// A message sent to InputManager.InputValue is logged with the Bluetooth callback prefix.
		Assert.Contains("[Bluetooth]Unity Callback : hi", Logged(() => m_cHost.Req_Send("InputManager", "InputValue", "hi")));
	}

	[Fact]
	public void Test_Next_Run_Keeps_Best_Settings_Weight_And_Balance()
	{
		Start_Play();
		Take_Acorns();
		Press("Setup_Land");
		Press("Music");
		Press("Sound");
		Press("Music");
		Press("Sound");
		Press("Plus");
		// The hidden editor opens after the four toggles, which leave music and sound on; one Plus
		// raises the acorn level from 5 to 6.
		Press("BalanceOK");
		// The balance editor leaves the HUD buttons disabled until the game is over.
		Run_Into_Mud();
		Wait(1.0f);
		Press("Replay_Land");
		Press("Setup_Land");
		Press("Music");
		// These presses turn music and sound off for the next launch.
		Press("Sound");
		Press("Weight");
		m_cHost.Req_Type("WeightInput", "72");
		Press("WeightOK");

		// The second Start runs without clearing the saved state, so it must come back silent,
		// with the best score of 3 and LEVEL_ACORN at 6.
		Start();
		Assert.Empty(Heard());
		Assert.False(DataManager.m_bMusicOn || DataManager.m_bSoundOn);
		Assert.Equal(3, DataManager.m_nBestScore);
		Assert.Equal(6, DataManager.LEVEL_ACORN);
		Press("Start");
		m_cHost.Req_Send("ExerHeartManager", "ClickStart", null);
		m_cHost.Req_Steps(400);
		Wait(0.5f);
		// With the saved 72 kg and 400 steps: 72 × 0.00069 × 400 = 19.872, shown as "19.9 kcal".
		Assert.Equal((72 * 0.00069f * 400).ToString("0.0") + " kcal", Text("Kcal_Land"));
		Press("Setup_Land");
		Press("Weight");
		Assert.Equal("72", m_cScene.m_dicInputs["WeightInput"].Item1.text);
	}
}

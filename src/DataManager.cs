/*
 * Holds game-wide state as static fields: screen and game state flags, settings, scores, level,
 * physics layer numbers, invoke intervals and tuning values for ground, enemies, acorns, trees and
 * movement. Initialize sets runtime defaults and then uses the stored first-run flag either to
 * write default music, sound and balance settings or to read them and the stored weight back, so
 * it must run before other code relies on these fields. Each Load_ and Save_ pair maps one field
 * to one PlayerPrefsElite key. Init_Replay resets score and level between rounds and leaves the
 * best score and settings as they are.
 */
using UnityEngine;

public static class DataManager
{
	#region = [COPYRIGHT] =
	public const string COPYRIGHT = "Copyright ⓒ 2017. Northwind Games \n all rights reserved";
	#endregion

	#region = [FLAG] =
	public static SCREEN_STATE m_nScreenState;
	public static GAME_STATE m_nGameState;
	public enum SCREEN_STATE
	{
		NONE,
		LANDSCAPE,
		PORTRAIT
	}
	public enum GAME_STATE
	{
		NONE,
		MAIN_MENU,
		PLAY,
		GAME_OVER
	}
	#endregion

	#region = [COMMON] =
	public static bool m_bIsFirst;
	public static bool m_bPause;
	public static bool m_bMusicOn;
	public static bool m_bSoundOn;

	public static int m_nBestScore;
	public static int m_nNowScore;
	public static int m_nLevel;
	#endregion

	#region = [LAYER] =
	/// <summary>
	/// Unity layer indices; callers turn them into masks as 1 &lt;&lt; value, as Wolf_Ctrl does
	/// with the ground and mouse layers.
	/// </summary>
	public static int LAYER_NUM_BACKGROUND = 8;
	public static int LAYER_NUM_TREE = 9;
	public static int LAYER_NUM_GROUND_OBJECTS = 10;
	public static int LAYER_NUM_GROUND = 11;
	public static int LAYER_NUM_MOUSE = 12;
	public static int LAYER_NUM_ENEMY = 15;
	#endregion

	#region = [FPS] =
	/// <summary>
	/// Repeat intervals in seconds for InvokeRepeating: 0.016 is about one sixtieth of a second,
	/// 0.033 about one thirtieth.
	/// </summary>
	public static float INVOKE_FPS_60 = 0.016f;
	public static float INVOKE_FPS_30 = 0.033f;
	#endregion

	#region = [OBJECT_SETTING] =
	/// <summary>
	/// Saved by Save_Balance and read by Load_Balance, so a stored value replaces this default when
	/// Initialize takes the loading branch.
	/// </summary>
	public static int LEVEL_ACORN = 5;
	public struct GroundInfo
	{
		public float Width;
		public float Left;
		public float Right;
	}
	
	public static int GROUND_SIZE_MIN = 15;
	public static int GROUND_SIZE_MAX = 30;
	public static int GROUND_SIZE_MAX_LEVEL = 3;
	public static int MUD_GROUND_SIZE_MIN = 2;
	public static int MUD_GROUND_SIZE_MAX = 6;
	
	public enum ENEMY_KIND
	{
		MUD,
		WOLF,
		TIGER
	}
	/// <summary>
	/// Base delays in seconds for Wolf_Ctrl: the first appearance waits TIMING minus the level,
	/// clamped at TIMING_MIN, and later tries repeat every TIMING seconds; at level 1 a wolf first
	/// comes after 19 s, at level 20 after 3 s.
	/// </summary>
	public static int WOLF_TIMING = 20;
	public static int WOLF_TIMING_MIN = 3;
	public static int TIGER_TIMING = 30;
	public static int TIGER_TIMING_MIN = 5;

	public static int ACORN_RANGE_MIN = 2;
	public static int ACORN_RANGE_MAX = 8;
	public static float ACORN_BOTTOM = 2.2f;
	public static float ACORN_TOP = 5.0f;
	public static int TREE_RANGE_MIN = 4;
	public static int TREE_RANGE_MAX = 8;
	public static float TREE_CLIMB_MAX = 0.5f;
	public static int GRASS_RANGE_MIN = 1;
	public static int GRASS_RANGE_MAX = 4;
	#endregion

	#region = [MOVE_SPEED] =
	/// <summary>
	/// Per-tick x steps for the enemies; Wolf_Ctrl subtracts the background speed from the MAX
	/// value and floors the result at the MIN value.
	/// </summary>
	public static float WOLF_SPEED_MAX = 0.05f;
	public static float WOLF_SPEED_MIN = 0.01f;
	public static float TIGER_SPEED_MAX = 0.07f;
	public static float TIGER_SPEED_MIN = 0.03f;
	/// <summary>
	/// Upward forces passed to Rigidbody2D.AddForce by Wolf_Ctrl.
	/// </summary>
	public static float WOLF_JUMP = 600.0f;
	public static float TIGER_JUMP = 300.0f;

	/// <summary>
	/// MOVE_SPEED_MIN is also the divisor that Wolf_Ctrl uses to scale run animation speed.
	/// </summary>
	public static float MOVE_SPEED_MIN = 0.1f;
	public static float MOVE_SPEED_MAX = 0.2f;

	public static float MOVE_ACCER = 0.015f;
	public static float MOVE_FRIC = 0.001f;
	public static float MOVE_JUMP = 750.0f;
	public static float TREE_CLIMB_SPEED = 0.04f;
	#endregion

	public static void Initialize()
	{	
		m_nScreenState = SCREEN_STATE.LANDSCAPE;
		m_nGameState = GAME_STATE.NONE;

		m_bIsFirst = true;
		m_bPause = false;
		m_bMusicOn = true;
		m_bSoundOn = true;

		m_nNowScore = 0;
		m_nLevel = 1;

		// Read before the branch, so the stored best score is restored on both paths.
		m_nBestScore = Load_BestScore();
		// When the stored flag is false, defaults are written. When it is true, music, sound,
		// LEVEL_ACORN and the weight are read back from storage.
		if(Load_IsFirst() == false)
		{
			m_bMusicOn = true;
			m_bSoundOn = true;
			
			Save_Music();
			Save_Sound();

			Save_Balance();
		}
		else
		{
			m_bMusicOn = Load_Music();
			m_bSoundOn = Load_Sound();

			LEVEL_ACORN = Load_Balance();
			// The weight is loaded only on this branch; on the other path ExerHeartData.Weight
			// keeps its field default.
			ExerHeartData.Weight = Load_Weight();
		}
	}

	/// <summary>
	/// Leaves the best score, settings and balance untouched; only per-round values go back to
	/// their start.
	/// </summary>
	public static void Init_Replay()
	{
		m_nNowScore = 0;
		m_nLevel = 1;
	}
	
	/// <summary>
	/// Forces a garbage collection and then asks Unity to unload assets that nothing references any
	/// more.
	/// </summary>
	public static void Clear_Memory()
	{
		System.GC.Collect();
		Resources.UnloadUnusedAssets();
	}

	#region = [PlayerPrefs] =
	public static bool Load_IsFirst()
	{
		return PlayerPrefsElite.GetBoolean("m_bIsFirst");
	}

	public static void Save_IsFirst()
	{
		PlayerPrefsElite.SetBoolean("m_bIsFirst", m_bIsFirst);
	}

	/// <summary>
	/// The weight is stored as an int under the key m_dWeight.
	/// </summary>
	public static int Load_Weight()
	{
		return PlayerPrefsElite.GetInt("m_dWeight");
	}

	public static void Save_Weight()
	{
		PlayerPrefsElite.SetInt("m_dWeight", ExerHeartData.Weight);
	}

	public static void Save_BestScore()
	{
		PlayerPrefsElite.SetInt("m_nBestScore", m_nBestScore);
	}

	public static int Load_BestScore()
	{
		return PlayerPrefsElite.GetInt("m_nBestScore");
	}

	public static bool Load_Sound()
	{
		return PlayerPrefsElite.GetBoolean("m_bSoundOn");
	}

	public static void Save_Sound()
	{
		PlayerPrefsElite.SetBoolean("m_bSoundOn", m_bSoundOn);
	}

	public static bool Load_Music()
	{
		return PlayerPrefsElite.GetBoolean("m_bMusicOn");
	}

	public static void Save_Music()
	{
		PlayerPrefsElite.SetBoolean("m_bMusicOn", m_bMusicOn);
	}

	public static int Load_Balance()
	{
		return PlayerPrefsElite.GetInt("LEVEL_ACORN");
	}

	public static void Save_Balance()
	{
		PlayerPrefsElite.SetInt("LEVEL_ACORN", LEVEL_ACORN);
	}

	#endregion
}

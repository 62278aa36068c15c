using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as a new run would, through example/'s scene, with PlayerPrefs in a
/// file of its own.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected string m_strPrefs = Path.Combine(Path.GetTempPath(), "prefs_" + Guid.NewGuid() + ".txt");
	protected Host m_cHost;
	protected Scene m_cScene;

	/// <summary>
	/// Seed 2 lays a tree under the squirrel's start and a gap 4.2 wide after the first piece.
	/// </summary>
	protected void Start(int nSeed = 2, string strCulture = "en-US")
	{
		CultureInfo.CurrentUICulture = new CultureInfo(strCulture);
		m_cHost = new Host(m_strPrefs, nSeed);
		m_cScene = m_cHost.m_cScene;
	}

	protected void Start_Play(int nSeed = 2)
	{
		Start_Set_Up(nSeed);
		Press("Start");
		Heard();
	}

	/// <summary>
	/// A start after the first launch, whose main menu asked for the weight (the shown default 65
	/// is confirmed), so that the frames before play, and the layout, are the seed's.
	/// </summary>
	protected void Start_Set_Up(int nSeed = 2)
	{
		Start(nSeed);
		if (Shown("WeightWnd"))
		{
			Press("WeightOK");
			Start(nSeed);
		}
	}

	public void Dispose()
	{
		Time.timeScale = 1.0f;
		File.Delete(m_strPrefs);
	}

	protected void Press(string strName)
	{
		Assert.Equal(string.Empty, m_cHost.Req_Press(strName));
	}

	protected void Wait(float fSeconds)
	{
		m_cHost.Req_Wait(fSeconds);
	}

	/// <summary>
	/// Runs frames until the condition holds, at most the given seconds; false if it never held.
	/// </summary>
	protected bool Wait_Until(Func<bool> funcDone, float fSeconds)
	{
		for (int i = 0; i < fSeconds * 60.0f; i++)
		{
			if (funcDone())
			{
				return true;
			}
			m_cHost.Req_Wait(1.0f / 60.0f);
		}
		return funcDone();
	}

	protected void Tap_Band(int nBand)
	{
		m_cHost.Req_Tap(100.0f, UnityEngine.Screen.height * (nBand + 0.5f) / 3.0f);
	}

	protected string Text(string strLabel)
	{
		return m_cScene.m_dicObjects[strLabel].GetComponent<UILabel>().text;
	}

	protected bool Shown(string strObject)
	{
		return m_cScene.m_dicObjects[strObject].activeInHierarchy;
	}

	/// <summary>
	/// What the shown actor's animation child is, or "hidden".
	/// </summary>
	protected static string Ani(Component c)
	{
		return Host.Get_Actor(c).Split(' ').Last();
	}

	/// <summary>
	/// The sounds, music changes, vibrations and boards since the last call.
	/// </summary>
	protected string[] Heard()
	{
		string[] arrHeard = Engine.m_lstReports.ToArray();
		Engine.m_lstReports.Clear();
		return arrHeard;
	}

	/// <summary>
	/// PlayerPrefs of the next start, written before it.
	/// </summary>
	protected void Prefs_Before_Start()
	{
		Engine.Reset(typeof(MainManager).Assembly);
		PlayerPrefs.m_strPath = m_strPrefs;
	}

	/// <summary>
	/// A stored week whose first day is nDaysAgo days before today.
	/// </summary>
	protected static void Prefs_Week(float[] arrCalory, int nDaysAgo)
	{
		PlayerPrefsElite.SetFloatArray("WeekCalory", arrCalory);
		PlayerPrefsElite.SetInt("WeekCaloryDate", (int)DateTime.Today.AddDays(-nDaysAgo).ToOADate());
	}

	/// <summary>
	/// Runs right, without jumping, until the squirrel falls into the mud.
	/// </summary>
	protected void Run_Into_Mud()
	{
		Assert.True(Wait_Until(() =>
		{
			Tap_Band(0);
			return DataManager.m_nGameState == DataManager.GAME_STATE.GAME_OVER;
		}, 0.5f * 60.0f));
	}

	/// <summary>
	/// Seed 2: a run and a jump at the start take three acorns.
	/// </summary>
	protected void Take_Acorns()
	{
		Tap_Band(0);
		Tap_Band(1);
		Wait(1.5f);
		Assert.Equal(3, DataManager.m_nNowScore);
	}

	/// <summary>
	/// What the action writes to the log (standard error).
	/// </summary>
	protected static string Logged(Action actDo)
	{
		TextWriter twError = Console.Error;
		StringWriter sw = new StringWriter();
		Console.SetError(sw);
		try
		{
			actDo();
		}
		finally
		{
			Console.SetError(twError);
		}
		return sw.ToString();
	}

	protected GroundCtrl Ground(int nIndex)
	{
		return m_cScene.m_cBackCtrl.m_objGrounds.transform.GetChild(nIndex).GetComponent<GroundCtrl>();
	}

	protected float Mouse_Y()
	{
		return m_cScene.m_cMouseCtrl.transform.position.y;
	}
}

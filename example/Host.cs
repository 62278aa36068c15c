// Stands in for the Unity player: starts the game in a new scene, runs its frames (60 a second of
// game time), delivers touches, button clicks, typed input and native messages, and prints the
// screen after each command read from standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public class Host
{
	public Scene m_cScene;
	int m_nFrames;

	/// <summary>
	/// A new run of the game: fresh statics, PlayerPrefs in strPrefsPath, then the first frame,
	/// whose Awake and Start calls (MainManager.Start among them) start the game. A seed of 0 or
	/// more makes the layout repeatable.
	/// </summary>
	public Host(string strPrefsPath, int nSeed = -1)
	{
		Engine.Reset(typeof(MainManager).Assembly);
		PlayerPrefs.m_strPath = strPrefsPath;
		if (nSeed >= 0)
		{
			UnityEngine.Random.InitState(nSeed);
		}
		m_cScene = new Scene();
		Req_Frame(null);
	}

	/// <summary>
	/// An optional argument seeds the layout, so that a session can be played again.
	/// </summary>
	public static void Main(string[] arrArgs)
	{
		Host cHost = new Host("prefs.txt", arrArgs.Length > 0 ? int.Parse(arrArgs[0]) : -1);
		Console.WriteLine(cHost.Get_Screen());
		string strLine;
		while ((strLine = Console.ReadLine()) != null)
		{
			if (strLine.Trim().Length > 0)
			{
				Console.WriteLine(cHost.Req_Command(strLine));
			}
		}
	}

	#region = [Commands] =
	public string Req_Command(string strLine)
	{
		string[] arrWords = strLine.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string strSaid = string.Empty;
		try
		{
			switch (arrWords[0])
			{
				case "tap":
					Req_Tap(arrWords.Skip(1).Select(Number).ToArray());
					break;
				case "press":
					strSaid = Req_Press(arrWords[1]);
					break;
				case "type":
					strSaid = Req_Type(arrWords[1], string.Join(" ", arrWords.Skip(2)));
					break;
				case "wait":
					Req_Wait(Number(arrWords[1]));
					break;
				case "screen":
					Req_Screen((int)Number(arrWords[1]), (int)Number(arrWords[2]));
					break;
				case "send":
					strSaid = Req_Send(arrWords[1], arrWords[2], arrWords.Length > 3 ? string.Join(" ", arrWords.Skip(3)) : null);
					break;
				case "steps":
					Req_Steps((int)Number(arrWords[1]));
					break;
				default:
					return "unknown command: " + arrWords[0] + " (tap, press, type, wait, screen, send, steps)";
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
		{
			return "usage: tap X Y [X Y ...] | press NAME | type NAME TEXT | wait SECONDS | screen W H | send OBJECT METHOD [ARG] | steps N";
		}
		return strSaid + Get_Screen();
	}

	/// <summary>
	/// One frame with touches beginning at these screen pixels (x, y pairs, y from the bottom).
	/// </summary>
	public void Req_Tap(params float[] arrXY)
	{
		Touch[] arrTouches = new Touch[arrXY.Length / 2];
		for (int i = 0; i < arrTouches.Length; i++)
		{
			arrTouches[i] = new Touch { phase = TouchPhase.Began, position = new Vector2(arrXY[i * 2], arrXY[i * 2 + 1]) };
		}
		Req_Frame(null, arrTouches);
	}

	/// <summary>
	/// A click reaches its handler only when the button is shown and enabled.
	/// </summary>
	public string Req_Press(string strName)
	{
		if (!m_cScene.m_dicButtons.TryGetValue(strName, out (UIButton, Action) button))
		{
			return "no button " + strName + "\n";
		}
		if (!button.Item1.gameObject.activeInHierarchy || !button.Item1.isEnabled)
		{
			return strName + " is " + (button.Item1.isEnabled ? "hidden" : "disabled") + ": nothing happens\n";
		}
		Req_Frame(button.Item2);
		return string.Empty;
	}

	public string Req_Type(string strName, string strText)
	{
		if (!m_cScene.m_dicInputs.TryGetValue(strName, out (UIInput, Action) input) || !input.Item1.gameObject.activeInHierarchy)
		{
			return "no input " + strName + " shown\n";
		}
		Req_Frame(() =>
		{
			input.Item1.text = strText;
			input.Item2();
		});
		return string.Empty;
	}

	public void Req_Wait(float fSeconds)
	{
		for (int i = 0; i < (int)Math.Round(fSeconds * 60.0f); i++)
		{
			Req_Frame(null);
		}
	}

	public void Req_Screen(int nWidth, int nHeight)
	{
		UnityEngine.Screen.width = nWidth;
		UnityEngine.Screen.height = nHeight;
		Req_Frame(null);
	}

	/// <summary>
	/// A message from native code to a scene object, as the Android plugin sends it.
	/// </summary>
	public string Req_Send(string strObject, string strMethod, string strArg)
	{
		if (!m_cScene.m_dicObjects.TryGetValue(strObject, out GameObject go))
		{
			return "no object " + strObject + "\n";
		}
		Req_Frame(() => Engine.Send(go, strMethod, strArg == null ? new object[0] : new object[] { strArg }));
		return string.Empty;
	}

	/// <summary>
	/// The exercise device reports its step count.
	/// </summary>
	public void Req_Steps(int nSteps)
	{
		Req_Frame(() => ExerHeartData.Step = nSteps);
	}

	void Req_Frame(Action actInput, Touch[] arrTouches = null)
	{
		Engine.Step(actInput, arrTouches);
		m_nFrames++;
	}

	static float Number(string strText)
	{
		return float.Parse(strText, CultureInfo.InvariantCulture);
	}
	#endregion

	#region = [Screen] =
	/// <summary>
	/// The shown labels, buttons and bars, the characters, and what was heard or felt since the
	/// last command.
	/// </summary>
	public string Get_Screen()
	{
		StringBuilder sb = new StringBuilder();
		sb.AppendFormat(CultureInfo.InvariantCulture, "[{0:0.00} s] ground x {1:0.00} | squirrel {2} | wolf {3} | tiger {4}\n", m_nFrames / 60.0f,
			m_cScene.m_cBackCtrl.transform.position.x, Get_Actor(m_cScene.m_cMouseCtrl), Get_Actor(m_cScene.m_cWolfCtrl), Get_Actor(m_cScene.m_cTigerCtrl));
		foreach (UILabel lb in m_cScene.m_lstLabels.Where(lb => lb.gameObject.activeInHierarchy))
		{
			sb.Append("label " + lb.gameObject.name + ": " + lb.text.Replace("\n", " / ") + "\n");
		}
		foreach (UIButton btn in m_cScene.m_dicButtons.Values.Select(b => b.Item1).Where(b => b.gameObject.activeInHierarchy))
		{
			sb.Append("button " + btn.gameObject.name + (btn.isEnabled ? string.Empty : " (disabled)") + "\n");
		}
		foreach (UISlider sl in m_cScene.m_lstSliders.Where(sl => sl.gameObject.activeInHierarchy))
		{
			sb.AppendFormat(CultureInfo.InvariantCulture, "bar {0}: {1:0.00}\n", sl.gameObject.name, sl.value);
		}
		foreach (string strReport in Engine.m_lstReports)
		{
			sb.Append(strReport + "\n");
		}
		Engine.m_lstReports.Clear();
		return sb.ToString();
	}

	/// <summary>
	/// Position and the shown animation (the active state child).
	/// </summary>
	public static string Get_Actor(Component c)
	{
		if (!c.gameObject.activeInHierarchy)
		{
			return "hidden";
		}
		string strShown = "-";
		for (int i = c.transform.childCount - 1; i >= 0; i--)
		{
			if (c.transform.GetChild(i).gameObject.activeSelf)
			{
				strShown = c.transform.GetChild(i).gameObject.name;
			}
		}
		return c.transform.position + " " + strShown;
	}
	#endregion
}

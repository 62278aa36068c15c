// Stand-in for the Unity engine (UnityEngine): screen, camera, touches, time, randomness, the
// device and the log.
using System;
using System.Globalization;

namespace UnityEngine
{
	/// <summary>
	/// The host sets the size; 1280 × 720 by default.
	/// </summary>
	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
	}

	/// <summary>
	/// Orthographic, at its transform's x and y; screen (0, 0) is the bottom-left corner.
	/// </summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5.0f;

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float fHeight = orthographicSize * 2.0f;
			float fWidth = fHeight * Screen.width / Screen.height;
			Vector3 vCamera = transform.position;
			return new Vector3(vCamera.x + (position.x / Screen.width - 0.5f) * fWidth, vCamera.y + (position.y / Screen.height - 0.5f) * fHeight, position.z);
		}
	}

	public enum TouchPhase
	{
		Began
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>
	/// The touches that the host gives for the current frame only.
	/// </summary>
	public static class Input
	{
		public static Touch[] touches { get; internal set; } = new Touch[0];
	}

	public static class Time
	{
		public static float timeScale = 1.0f;
	}

	public enum SystemLanguage
	{
		Chinese,
		ChineseSimplified,
		ChineseTraditional,
		English,
		Japanese,
		Korean,
		Unknown
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static string version { get; set; } = "1.0";

		/// <summary>
		/// From the current UI culture.
		/// </summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				CultureInfo culture = CultureInfo.CurrentUICulture;
				switch (culture.TwoLetterISOLanguageName)
				{
					case "ko":
						return SystemLanguage.Korean;
					case "ja":
						return SystemLanguage.Japanese;
					case "en":
						return SystemLanguage.English;
					case "zh":
						if (culture.Name == "zh")
						{
							return SystemLanguage.Chinese;
						}
						return culture.Name.Contains("Hant") || culture.Name.EndsWith("TW") || culture.Name.EndsWith("HK") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
					default:
						return SystemLanguage.Unknown;
				}
			}
		}
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier
		{
			get { return Environment.MachineName; }
		}
	}

	/// <summary>
	/// The device: a vibration is reported to the host.
	/// </summary>
	public static class Handheld
	{
		public static void Vibrate()
		{
			Engine.Report("vibrate");
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public static class Random
	{
		static System.Random m_rnd = new System.Random();

		public static void InitState(int seed)
		{
			m_rnd = new System.Random(seed);
		}

		/// <summary>
		/// [min, max); when min &gt; max, a value in (max, min].
		/// </summary>
		public static int Range(int min, int max)
		{
			if (min == max)
			{
				return min;
			}
			return min < max ? m_rnd.Next(min, max) : m_rnd.Next(max + 1, min + 1);
		}

		/// <summary>
		/// Both ends included.
		/// </summary>
		public static float Range(float min, float max)
		{
			return min + (float)(m_rnd.Next(0, 0x1000001) / (double)0x1000000) * (max - min);
		}
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	public class HideInInspector : Attribute
	{
	}
}

namespace UnityEngine.UI
{
	// Imported by ADManager but unused; present only so that the using compiles.
	internal class UsingOnly
	{
	}
}

// Stand-in for the Unity engine (UnityEngine): sprites from the Resources folder, animators with
// one clip each, audio sources that report what they play, particle systems and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	/// <summary>
	/// The sprite stored at &lt;path&gt;.png under Resources beside the built game; null where no
	/// such file exists.
	/// </summary>
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			string strFile = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			return File.Exists(strFile) ? new Sprite { name = path } as T : null;
		}

		public static void UnloadUnusedAssets()
		{
		}
	}

	/// <summary>
	/// One clip, whose length, loop flag and optional event method the scene sets. At the end of
	/// each run of the clip the event method is called on the object's behaviours.
	/// </summary>
	public class Animator : Behaviour
	{
		public float speed = 1.0f;
		public float m_fClipLength = 1.0f;
		public bool m_bClipLoop = true;
		public string m_strClipEvent;
		float m_fTime;
		bool m_bEnded;

		public void Rebind()
		{
			Play(null, 0, 0.0f);
		}

		public void Play(string stateName, int layer, float normalizedTime)
		{
			m_fTime = normalizedTime * m_fClipLength;
			m_bEnded = false;
		}

		internal void Step(float fDelta)
		{
			if (m_bEnded)
			{
				return;
			}
			m_fTime += fDelta * speed;
			if (m_fTime < m_fClipLength)
			{
				return;
			}
			if (m_bClipLoop)
			{
				m_fTime -= m_fClipLength;
			}
			else
			{
				m_bEnded = true;
			}
			if (m_strClipEvent != null)
			{
				Engine.Send(gameObject, m_strClipEvent);
			}
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	/// <summary>
	/// The speaker: what it plays and stops is reported to the host.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			if (!isPlaying)
			{
				Engine.Report("music " + clip.name + " plays");
			}
			isPlaying = true;
		}

		public void Stop()
		{
			if (isPlaying)
			{
				Engine.Report("music " + clip.name + " stops");
			}
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			Engine.Report("sound " + clip.name);
		}
	}

	public class ParticleSystem : Component
	{
		public float duration;
		public float startLifetime;
	}

	/// <summary>
	/// Every change is written at once to the file at m_strPath (set by the host).
	/// </summary>
	public static class PlayerPrefs
	{
		public static string m_strPath = "prefs.txt";
		static Dictionary<string, string> m_dicValues;

		static Dictionary<string, string> Values
		{
			get
			{
				if (m_dicValues == null)
				{
					m_dicValues = File.Exists(m_strPath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(m_strPath)) : new Dictionary<string, string>();
				}
				return m_dicValues;
			}
		}

		static void Set(string key, string value)
		{
			Values[key] = value;
			File.WriteAllText(m_strPath, JsonSerializer.Serialize(m_dicValues));
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void DeleteAll()
		{
			Values.Clear();
			File.WriteAllText(m_strPath, JsonSerializer.Serialize(m_dicValues));
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Values.TryGetValue(key, out string s) && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int n) ? n : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Set(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static float GetFloat(string key, float defaultValue = 0.0f)
		{
			return Values.TryGetValue(key, out string s) && float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			Set(key, value.ToString("R", CultureInfo.InvariantCulture));
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return Values.TryGetValue(key, out string s) ? s : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Set(key, value);
		}
	}
}

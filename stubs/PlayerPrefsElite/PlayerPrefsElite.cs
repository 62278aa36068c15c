// Stand-in for PlayerPrefsElite: typed values kept through UnityEngine.PlayerPrefs, numbers as
// invariant-culture text. No encryption: the callers need none.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class PlayerPrefsElite
{
	public static bool GetBoolean(string key)
	{
		return PlayerPrefs.GetInt(key) == 1;
	}

	public static void SetBoolean(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}

	public static int GetInt(string key)
	{
		return PlayerPrefs.GetInt(key);
	}

	public static void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
	}

	/// <summary>
	/// An empty array when the key is absent.
	/// </summary>
	public static float[] GetFloatArray(string key)
	{
		return PlayerPrefs.GetString(key).Split(';', StringSplitOptions.RemoveEmptyEntries).Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
	}

	public static void SetFloatArray(string key, float[] value)
	{
		PlayerPrefs.SetString(key, string.Join(";", value.Select(f => f.ToString("R", CultureInfo.InvariantCulture))));
	}
}

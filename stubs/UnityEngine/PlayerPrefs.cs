// Unity stand-in.
using System.Collections.Generic;

namespace UnityEngine;

public static class PlayerPrefs
{
	/// <summary>
	/// Kept in memory only; Unity saves these between runs.
	/// </summary>
	private static Dictionary<string, int> m_ints = new Dictionary<string, int>();

	public static int GetInt(string a_key, int a_default = 0) => m_ints.GetValueOrDefault(a_key, a_default);
	public static void SetInt(string a_key, int a_value) => m_ints[a_key] = a_value;
	public static void DeleteAll() => m_ints.Clear();
}

// Stand-in for Prime31's P31Prefs: the same key-value store as PlayerPrefs.
using UnityEngine;

namespace Prime31
{
	public static class P31Prefs
	{
		public static int getInt(string key) { return PlayerPrefs.GetInt(key); }
		public static float getFloat(string key) { return PlayerPrefs.GetFloat(key); }
		public static string getString(string key) { return PlayerPrefs.GetString(key); }
		public static void setInt(string key, int val) { PlayerPrefs.SetInt(key, val); }
		public static void setFloat(string key, float val) { PlayerPrefs.SetFloat(key, val); }
		public static void setString(string key, string val) { PlayerPrefs.SetString(key, val); }
		public static void removeAll() { PlayerPrefs.DeleteAll(); }
	}
}

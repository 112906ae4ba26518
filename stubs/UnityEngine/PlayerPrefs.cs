// Stand-in for Unity's PlayerPrefs: one key-value store, kept in a file (the path in the
// environment variable BLOCKAMOK_PREFS, else blockamok.prefs in the working folder), so a
// second run sees the first run's progress. Prime31's P31Prefs uses the same store.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity, which keeps these values in each platform's own store (the registry on
	/// Windows, a plist on macOS), this stub keeps them in a tab-separated text file of kind, key
	/// and value. It writes that file only through Flush, which Save and Reload call and which does
	/// nothing when no value has changed.
	/// </summary>
	public sealed class PlayerPrefs
	{
		static Dictionary<string, object> store;
		static bool dirty;

		static string FilePath
		{
			get { return Environment.GetEnvironmentVariable("BLOCKAMOK_PREFS") ?? Path.GetFullPath("blockamok.prefs"); }
		}

		static Dictionary<string, object> Store
		{
			get
			{
				if (store == null) store = Read(FilePath);
				return store;
			}
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return Store.TryGetValue(key, out v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { object v; return Store.TryGetValue(key, out v) && v is float f ? f : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return Store.TryGetValue(key, out v) && v is string s ? s : defaultValue; }
		public static bool HasKey(string key) { return Store.ContainsKey(key); }

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }

		public static void DeleteAll()
		{
			Store.Clear();
			dirty = true;
		}

		public static void Save() { Flush(); }

		static void Set(string key, object value)
		{
			Store[key] = value;
			dirty = true;
		}

		/// <summary>Forgets what is in memory, so the next read comes from the file again (a new start of the game).</summary>
		public static void Reload()
		{
			Flush();
			store = null;
		}

		internal static void Flush()
		{
			if (!dirty || store == null) return;
			StringBuilder text = new StringBuilder();
			foreach (KeyValuePair<string, object> e in store)
			{
				string kind = e.Value is int ? "i" : e.Value is float ? "f" : "s";
				string value = e.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(e.Value, CultureInfo.InvariantCulture);
				text.Append(kind).Append('\t').Append(Escape(e.Key)).Append('\t').Append(Escape(value)).Append('\n');
			}
			File.WriteAllText(FilePath, text.ToString());
			dirty = false;
		}

		static Dictionary<string, object> Read(string path)
		{
			Dictionary<string, object> read = new Dictionary<string, object>();
			if (!File.Exists(path)) return read;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3) continue;
				string key = Unescape(parts[1]), value = Unescape(parts[2]);
				if (parts[0] == "i") read[key] = int.Parse(value, CultureInfo.InvariantCulture);
				else if (parts[0] == "f") read[key] = float.Parse(value, CultureInfo.InvariantCulture);
				else read[key] = value;
			}
			return read;
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

		static string Unescape(string s)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
				char n = s[++i];
				b.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
			}
			return b.ToString();
		}
	}
}

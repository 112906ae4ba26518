// Stand-in for I2 Localization: the languages and terms come from the game's table
// (Resources/I2Languages.tsv: a row per term, a column per language, its second row the
// language codes). English is the fallback for a missing text; a term the table lacks shows as
// its key. The chosen language is remembered in the prefs, as the plug-in does.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace I2.Loc
{
	public static class LocalizationManager
	{
		const string SavedLanguageKey = "I2 Language";
		static List<string> languages;
		static List<string> codes;
		static Dictionary<string, string[]> terms;
		static int current;

		static LocalizationManager()
		{
			Engine.OnReset(() => languages = null);
		}

		static void Load()
		{
			if (languages != null) return;
			string[] lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "I2Languages.tsv"));
			languages = new List<string>(lines[0].Split('\t'));
			languages.RemoveAt(0);
			codes = new List<string>(lines[1].Split('\t'));
			codes.RemoveAt(0);
			terms = new Dictionary<string, string[]>();
			for (int i = 2; i < lines.Length; i++)
			{
				string[] row = lines[i].Split('\t');
				if (row[0].Length > 0) terms[row[0]] = row;
			}
			current = Math.Max(0, languages.IndexOf(PlayerPrefs.GetString(SavedLanguageKey)));
		}

		public static string CurrentLanguage
		{
			get { Load(); return languages[current]; }
			set
			{
				Load();
				int index = languages.IndexOf(value);
				if (index < 0) return;
				current = index;
				PlayerPrefs.SetString(SavedLanguageKey, value);
				foreach (Localize l in UnityEngine.Object.FindObjectsOfType<Localize>()) l.OnLocalize();
			}
		}

		public static string CurrentLanguageCode
		{
			get { Load(); return codes[current]; }
			set
			{
				Load();
				int index = codes.IndexOf(value);
				if (index < 0) index = codes.FindIndex(c => c.Split('-')[0] == value.Split('-')[0]);
				if (index >= 0) CurrentLanguage = languages[index];
			}
		}

		public static bool HasLanguage(string Language, bool AllowDiscartingRegion)
		{
			Load();
			if (languages.Contains(Language)) return true;
			return AllowDiscartingRegion && languages.Exists(l => BaseName(l) == BaseName(Language));
		}

		static string BaseName(string language)
		{
			int bracket = language.IndexOf(" (", StringComparison.Ordinal);
			return bracket < 0 ? language : language.Substring(0, bracket);
		}

		public static string GetTermTranslation(string term)
		{
			Load();
			string[] row;
			if (term == null || !terms.TryGetValue(term, out row)) return null;
			string text = current + 1 < row.Length ? row[current + 1] : "";
			return (text.Length > 0 ? text : row[1]).Replace("\\n", "\n");
		}
	}

	public class Localize : MonoBehaviour
	{
		public string Term;
		public string SecondaryTerm;

		public void SetTerm(string primary) { SetTerm(primary, null); }

		public void SetTerm(string primary, string secondary)
		{
			Term = primary;
			if (secondary != null) SecondaryTerm = secondary;
			OnLocalize();
		}

		void OnEnable()
		{
			if (!string.IsNullOrEmpty(Term)) OnLocalize();
		}

		public void OnLocalize()
		{
			// In this stub, only a UILabel on the same object receives the text. I2's Localize
			// also drives other targets, such as Unity UI Text and TextMeshPro components.
			UILabel label = GetComponent<UILabel>();
			if (label != null && Term != null) label.text = LocalizationManager.GetTermTranslation(Term) ?? Term;
		}
	}
}

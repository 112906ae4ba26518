// Stand-in for Prime31's shared pieces the game names: P31Error (a plug-in's error), the demo-GUI
// base class MonoBehaviourGUI, Utils.logObject (prints an object, lists and dictionaries spelled
// out) and HTTPVerb.
using System;
using System.Collections;
using System.Text;
using UnityEngine;

namespace Prime31
{
	public class P31Error
	{
		readonly string message;

		internal P31Error(string message) { this.message = message; }

		public override string ToString() { return message; }
	}

	public class MonoBehaviourGUI : MonoBehaviour
	{
	}

	public enum HTTPVerb { GET = 0 }

	public static class Utils
	{
		public static void logObject(object obj)
		{
			StringBuilder text = new StringBuilder();
			Write(obj, text);
			Debug.Log(text.ToString());
		}

		static void Write(object obj, StringBuilder text)
		{
			if (obj is IDictionary map)
			{
				text.Append('{');
				string comma = "";
				foreach (DictionaryEntry e in map)
				{
					text.Append(comma).Append(e.Key).Append(": ");
					Write(e.Value, text);
					comma = ", ";
				}
				text.Append('}');
			}
			else if (obj is IEnumerable list && !(obj is string))
			{
				text.Append('[');
				string comma = "";
				foreach (object item in list)
				{
					text.Append(comma);
					Write(item, text);
					comma = ", ";
				}
				text.Append(']');
			}
			else text.Append(obj == null ? "null" : obj.ToString());
		}
	}
}

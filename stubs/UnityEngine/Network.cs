// Stand-in for the phone's network as the game sees it: Ping (only this machine's loopback
// addresses answer, a frame after asking; nothing else ever answers) and WWW/WWWForm (the
// game's own web servers answer from stubs/Servers a frame after asking; every other address fails
// as with no network).
using System;
using System.Collections.Generic;
using System.Net;

namespace UnityEngine
{
	public sealed class Ping
	{
		readonly bool answers;
		readonly int askedAt;

		public Ping(string address)
		{
			IPAddress ip;
			answers = address == "localhost" || IPAddress.TryParse(address, out ip) && IPAddress.IsLoopback(ip);
			askedAt = Engine.frameCount;
		}

		public bool isDone { get { return answers && Engine.frameCount > askedAt; } }
		public int time { get { return isDone ? 0 : -1; } }
	}

	public sealed class WWWForm
	{
		internal readonly Dictionary<string, string> fields = new Dictionary<string, string>();

		public void AddField(string fieldName, string value) { fields[fieldName] = value; }
		public void AddField(string fieldName, int i) { fields[fieldName] = i.ToString(); }
	}

	public sealed class AssetBundle : Object
	{
	}

	public sealed class WWW
	{
		static readonly Dictionary<string, string> NoFields = new Dictionary<string, string>();
		readonly int askedAt;
		readonly string answer;
		readonly string failure;

		public WWW(string url) : this(url, null) { }

		/// <summary>The game's servers answer at once (their reply shows a frame later); no other host is reached.</summary>
		public WWW(string url, WWWForm form)
		{
			this.url = url;
			askedAt = Engine.frameCount;
			Uri uri;
			bool absolute = Uri.TryCreate(url, UriKind.Absolute, out uri);
			if (!absolute || !Servers.WebServers.Answer(uri, form == null ? NoFields : form.fields, out answer, out failure))
				failure = "Couldn't resolve host '" + (absolute ? uri.Host : url) + "'";
		}

		public string url { get; private set; }
		public bool isDone { get { return Engine.frameCount > askedAt; } }
		public string error { get { return isDone ? failure : null; } }
		public string text { get { return isDone && failure == null ? answer : ""; } }
		public AssetBundle assetBundle { get { return null; } }

		/// <summary>No picture ever arrives here: like Unity for data that is no image, an 8x8 placeholder.</summary>
		public Texture2D texture { get { return new Texture2D(8, 8); } }

		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
	}
}

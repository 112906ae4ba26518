// Stand-in for the game's three web servers as the phone reaches them: the WWW stand-in hands every
// request for game-server.example, games.example or scores.example here and gets the reply text,
// or an HTTP error for a path the server does not have. All data is kept in memory.
using System;
using System.Collections.Generic;

namespace Servers
{
	internal static class WebServers
	{
		const string NotFound = "404 Not Found";

		/// <summary>Answers a request to one of the game's servers; false if the host is none of them.</summary>
		internal static bool Answer(Uri uri, Dictionary<string, string> form, out string text, out string error)
		{
			string path = uri.AbsolutePath;
			switch (uri.Host)
			{
				case "scores.example": text = ScoresServer.Answer(path, form); break;
				case "game-server.example": text = GameServer.Answer(path, form); break;
				case "games.example": text = GamesServer.Answer(path, form); break;
				default: text = error = null; return false;
			}
			error = text == null ? NotFound : null;
			return true;
		}

		/// <summary>A form field, or "" when the request did not send it.</summary>
		internal static string Field(Dictionary<string, string> form, string name)
		{
			string value;
			return form.TryGetValue(name, out value) ? value : "";
		}
	}
}

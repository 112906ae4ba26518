// Stand-in for scores.example, the Facebook friends' score server: redirect.php keeps what a player
// posts (user, score, device, sheep, rank, Android) by Facebook id; fetch.php answers a player's
// score. The stand-in user's three Facebook friends have played already.
using System.Collections.Generic;
using Prime31;
using UnityEngine;

namespace Servers
{
	internal static class ScoresServer
	{
		static readonly Dictionary<string, Dictionary<string, string>> players = new Dictionary<string, Dictionary<string, string>>();

		static ScoresServer()
		{
			Seed();
			Engine.OnReset(Seed);
		}

		static void Seed()
		{
			players.Clear();
			string[] scores = { "2400", "1300", "650" };
			for (int i = 0; i < Facebook.Friends.Length; i++)
				players[Facebook.Friends[i].id] = new Dictionary<string, string> { { "user", Facebook.Friends[i].id }, { "score", scores[i] } };
		}

		internal static string Answer(string path, Dictionary<string, string> form)
		{
			string user = WebServers.Field(form, "user");
			Dictionary<string, string> player;
			switch (path)
			{
				case "/redirect.php":
					if (user.Length > 0) players[user] = new Dictionary<string, string>(form);
					return "OK";
				case "/fetch.php":
					return players.TryGetValue(user, out player) ? WebServers.Field(player, "score") : "";
				default:
					return null;
			}
		}
	}
}

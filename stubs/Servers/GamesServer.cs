// Stand-in for games.example: BaconFetch.php answers who has sent a player bacon, as "," followed by
// the senders' Facebook ids joined by "," (nothing when nobody has). The bacon gifts are kept here;
// game-server.example's BaconEat.php eats them. The stand-in user's three friends have each sent one.
// There is no TrialBundle.unity3d (nor any other path): those answer 404.
using System.Collections.Generic;
using System.Linq;
using Prime31;
using UnityEngine;

namespace Servers
{
	internal static class GamesServer
	{
		static readonly Dictionary<string, List<string>> bacon = new Dictionary<string, List<string>>();

		static GamesServer()
		{
			Seed();
			Engine.OnReset(Seed);
		}

		static void Seed()
		{
			bacon.Clear();
			bacon[Facebook.Me.id] = Facebook.Friends.Select(f => f.id).ToList();
		}

		internal static string Answer(string path, Dictionary<string, string> form)
		{
			if (path != "/BaconFetch.php") return null;
			List<string> senders;
			bool any = bacon.TryGetValue(WebServers.Field(form, "user"), out senders) && senders.Count > 0;
			return any ? "," + string.Join(",", senders) : "";
		}

		/// <summary>The player has eaten the bacon sent to them.</summary>
		internal static void EatBacon(string user) { bacon.Remove(user); }
	}
}

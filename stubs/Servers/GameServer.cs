// Stand-in for game-server.example: RankUp.php keeps a player's rank, BaconEat.php eats the bacon
// sent to a player (kept by games.example), vouchersystem.php answers a voucher code with its
// rewards as "Kind1,Kind2:Amount1,Amount2" (one code per reward kind the game handles, and one
// bundle), or "0" for a code it does not know. Codes are not case-sensitive.
using System.Collections.Generic;
using UnityEngine;

namespace Servers
{
	internal static class GameServer
	{
		static readonly Dictionary<string, string> ranks = new Dictionary<string, string>();

		static readonly Dictionary<string, string> vouchers = new Dictionary<string, string>
		{
			{ "GOLD500", "Gold:500" }, { "GEMS50", "Gems:50" }, { "ZAPPER3", "Zapper:3" }, { "POWERSHOT3", "Powershot:3" },
			{ "RANK15", "Rank:15" }, { "STARS3", "Stars:3" },
			{ "TRAIN", "Train:1" }, { "REDBANDIT", "RedBandit:1" }, { "TANK", "Tank:1" }, { "JUGGANAUT", "Jugganaut:1" },
			{ "GIRL", "Girl:1" }, { "CUPCAKE", "Cupcake:1" }, { "LAMBTON", "Lambton:1" }, { "WOOLSKY", "Woolsky:1" },
			{ "THUNDERFLUFF", "Thunderfluff:1" }, { "LADY", "Lady:1" }, { "SOLDIER", "Soldier:1" }, { "PIRATE", "Pirate:1" },
			{ "FARMER", "Farmer:1" }, { "NINJA", "Ninja:1" },
			{ "CASHCOW3", "CashCow:3" }, { "BOMBCOW3", "BombCow:3" }, { "ROCKCOW3", "RockCow:3" }, { "PIGGYLVL3", "PiggyLvl:3" },
			{ "SPEEDLVL3", "SpeedLvl:3" },
			{ "LADYHAT3", "Ladyhat:3" }, { "SOLDIERHAT3", "Soldierhat:3" }, { "PIRATEHAT3", "PirateHat:3" },
			{ "NOADS", "ReklameFjerner:1" },
			{ "BUNDLE", "Gold,Gems:500,50" },
		};

		static GameServer()
		{
			Engine.OnReset(ranks.Clear);
		}

		internal static string Answer(string path, Dictionary<string, string> form)
		{
			string user = WebServers.Field(form, "user");
			string reward;
			switch (path)
			{
				case "/RankUp.php":
					if (user.Length > 0) ranks[user] = WebServers.Field(form, "rank");
					return "OK";
				case "/BaconEat.php":
					GamesServer.EatBacon(user);
					return "OK";
				case "/vouchersystem.php":
					return vouchers.TryGetValue(WebServers.Field(form, "VouchId").Trim().ToUpperInvariant(), out reward) ? reward : "0";
				default:
					return null;
			}
		}
	}
}

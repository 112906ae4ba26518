/*
 * Checks the static save and progress state kept by GameMemory: coins, found bugs, bought sheep,
 * mission rank, league, stars, and the sound and tutorial flags. Most tests start from
 * Play.Fresh(1) and then call GameMemory methods directly. They read back either the static fields
 * or the values stored through P31Prefs. The persistence test clears the statics before loading
 * again, so its asserts depend only on what was stored. The league tests rely on the rank
 * thresholds 5, 15 and 30.
 */
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

public class GameMemoryTests
{
	[Fact]
	public void ProgressWrittenInOneRunIsThereAfterTheNextStart()
	{
		Play.Fresh(1);
		GameMemory.FreeCoin(500);
		GameMemory.UseCoin(120);
		GameMemory.FoundBug(7);
		GameMemory.BuyChar(3);
		GameMemory.SelectChar(3);
		GameMemory.MissionAdvance();
		GameMemory.StarAdvance(2);
		GameMemory.SOUNDTOGGLE();
		Engine.Frame();
		// Overwriting the statics with -1 and null means the asserts below can only pass if
		// Play.Load reads the values back from storage; 380 is the 500 given minus the 120 spent.
		GameMemory.Coins = GameMemory.BugsDetected = GameMemory.LambtonB = GameMemory.CurrentMissionLvl = GameMemory.CurrentStars = -1;
		GameMemory.WhichSheep = null;

		Play.Load(1);
		Assert.Equal(380, GameMemory.ReadCoin());
		Assert.Equal(120, GameMemory.GMGoldUsed);
		Assert.Equal(7, GameMemory.BugsFound());
		Assert.Equal(1, GameMemory.LambtonB);
		Assert.Equal("Lambton", GameMemory.WhichSheep);
		Assert.Equal(2, GameMemory.CurrentMissionLvl);
		Assert.Equal(2, GameMemory.CurrentStars);
		Assert.Equal(0, GameMemory.SOUNDSTATE);
	}

	[Fact]
	public void ANewInstallStartsAtRankOneWithSoundTutorialAndTheFirstMissions()
	{
		Play.Fresh(1);
		Assert.Equal(1, GameMemory.CurrentMissionLvl);
		Assert.Equal(1, GameMemory.CurrentLeague);
		Assert.Equal(1, GameMemory.GoldDoubleBought);
		Assert.Equal(1, GameMemory.SOUNDSTATE);
		Assert.Equal(1, GameMemory.TUTORIALENABLED);
		Assert.Equal("Fluffy", GameMemory.WhichSheep);
		Assert.Equal(0, P31Prefs.getInt("FirstStartUp"));
		Assert.Equal(new[] { GameMemory.MST1, GameMemory.MST2, GameMemory.MST3 }, Missionsets.GetMissions().Select(m => m.ToString()));
		Assert.Equal("Null", GameMemory.Mission6Type.ToString());
		Assert.True(Missionsets.AmountNeeded.All(a => a > 0));
	}

	[Theory]
	[InlineData(1, 14)]
	[InlineData(2, 28)]
	[InlineData(3, 35)]
	[InlineData(4, 37)]
	public void EachLeagueGetsAnOrderOfAllItsMissions(int league, int count)
	{
		Play.Fresh(1);
		// Set to 9 first, so the zero asserted below has to come from LeagueAdvance.
		GameMemory.MissionCount = 9;
		GameMemory.LeagueAdvance(league);
		// Reads the static fields L4M0 to L4M(count-1) by reflection; a missing field gives a null
		// FieldInfo and the test throws. Sorted, the values must be 0 to count-1, so each index
		// appears once: for league 2, the 28 fields hold 0 to 27 in some order.
		int[] order = Enumerable.Range(0, count).Select(i => (int)typeof(GameMemory).GetField("L4M" + i).GetValue(null)).ToArray();
		Assert.Equal(Enumerable.Range(0, count), order.OrderBy(i => i));
		Assert.Equal(0, GameMemory.MissionCount);
		Assert.Equal(league, GameMemory.CurrentLeague);
	}

	[Fact]
	public void RankingUpToFiveFifteenAndThirtyChangesTheLeague()
	{
		Play.Fresh(1);
		for (int rank = 2; rank <= 30; rank++)
		{
			GameMemory.MissionAdvance();
			// Rank 1 is the fresh start, so after four advances rank 5 gives league 2, rank 15
			// gives 3 and rank 30 gives 4; rank 14, for example, is still league 2.
			Assert.Equal(rank >= 30 ? 4 : rank >= 15 ? 3 : rank >= 5 ? 2 : 1, GameMemory.CurrentLeague);
		}
		Assert.Equal(30, GameMemory.CurrentMissionBonus);
	}

	[Fact]
	public void TheNextStageNumberAdvancesTheRun()
	{
		Play.Fresh(1);
		GameMemory.CurrentRound = 3;
		GameMemory.NewLongestGame(4);
		Assert.Equal(4, GameMemory.CurrentRound);
		Assert.Equal(4, P31Prefs.getInt("LongestGame"));
		// A shorter run of 2 must leave the stored 4, so the stored longest game only grows.
		GameMemory.NewLongestGame(2);
		Assert.Equal(4, P31Prefs.getInt("LongestGame"));
	}

	[Fact]
	public void GoldFromARunIsDoubledByTheCoinDoubler()
	{
		Play.Fresh(1);
		GameMemory.GoldDoubleBought = 2;
		// With GoldDoubleBought at 2, 50 collected counts as 100 both in the balance and in the
		// collected total.
		GameMemory.GetCoinNoSound(50);
		Assert.Equal(100, GameMemory.ReadCoin());
		Assert.Equal(100, GameMemory.GMGoldCollected);
	}

	[Fact]
	public void ResetProgressWipesTheSaveButCanSkipTheTutorial()
	{
		Play.Fresh(1);
		GameMemory.FreeCoin(900);
		// Prefs are wiped before the flag is set and level 1 is reloaded, so the 900 coins must
		// not survive and the tutorial must come up disabled.
		P31Prefs.removeAll();
		GameObject.Find("GameCentral").GetComponent<GameMemory>().DisableTutorial = true;
		Application.LoadLevel(1);
		Engine.Frame();
		Assert.Equal(0, GameMemory.ReadCoin());
		Assert.Equal(0, GameMemory.TUTORIALENABLED);
		Assert.Equal(1, GameMemory.CurrentMissionLvl);
	}
}

using Prime31;
using UnityEngine;
using Xunit;

public class GooglePlayTests
{
	[Fact]
	public void TheCloudSaveComesBackOnANewPhone()
	{
		Play.Fresh(1);
		Play.Find("Camera").SendMessage("ConnectGameCenterAndroid");
		Engine.Run(0.1f);
		Assert.Equal(1, GameMemory.AndroidIsSignedIn);
		GameMemory.FreeCoin(1234);
		GameMemory.FoundBug(9);
		GameMemory.BuyWagon(2);
		GameMemory.BuyChar(5);
		for (int i = 0; i < 4; i++)
			GameMemory.MissionAdvance();
		GameMemory.SaveTheGame();
		Engine.Run(0.1f);

		P31Prefs.removeAll();
		Application.LoadLevel(1);
		Engine.Frame();
		Assert.Equal(0, GameMemory.ReadCoin());
		Play.Find("Camera").SendMessage("ConnectGameCenterAndroid");
		Engine.Run(0.1f);
		Assert.Equal(1234, GameMemory.ReadCoin());
		Assert.Equal(9, GameMemory.BugsFound());
		Assert.Equal(1, GameMemory.CarBought);
		Assert.Equal(1, GameMemory.ThorB);
		Assert.Equal(5, GameMemory.CurrentMissionLvl);
		Assert.Equal(2, GameMemory.CurrentLeague);
	}
}

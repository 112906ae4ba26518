using System.Linq;
using I2.Loc;
using UnityEngine;
using Xunit;

public class ProgressionTests
{
	static GameObject Central { get { return Play.Find("GameCentral"); } }

	static void FreshWithoutTutorial()
	{
		Play.Fresh(1);
		GameMemory.TUTORIALENABLED = 0;
		GUIMaster.ReadyToClickAgain = true;
	}

	[Fact]
	public void ACompletedMissionShowsItsBannerAndClaimingGivesStarsAndTheNext()
	{
		FreshWithoutTutorial();
		Assert.Equal(Missionsets.MissionTypes.WoodToppled, Missionsets.GetMissions()[0]);
		GameMemory.GMWoodToppled += GameMemory.MissionANeeded1;
		Engine.Run(4f);
		Assert.Equal(1, GameMemory.MSComp[0]);
		Assert.Equal(LocalizationManager.GetTermTranslation("Missions/WoodToppleHeader"), Play.Find("Mis1C").GetComponent<UILabel>().text);
		Central.SendMessage("ClaimMission1");
		Play.Find("Camera").SendMessage("ClaimMission1");
		Assert.Equal(1, GameMemory.CurrentStars);
		Assert.Equal(0, GameMemory.MSComp[0]);
		Assert.NotEqual(Missionsets.MissionTypes.WoodToppled, Missionsets.GetMissions()[0]);
		Assert.DoesNotContain(Missionsets.GetMissions()[0], Missionsets.GetMissions().Skip(1));
		Engine.Run(6f);
		Assert.Null(GameObject.Find("Panel InfobarMission1"));
	}
}

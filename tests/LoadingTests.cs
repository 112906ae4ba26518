/*
 * Drives loading scene 0: the random tip label, the logo chosen by language, the progress bar and
 * the switch to level 1. The language is set before Play.Load(0), so the scene picks it up when it
 * starts.
 */
using I2.Loc;
using UnityEngine;
using Xunit;

public class LoadingTests
{
	[Fact]
	public void LoadingScreenShowsATranslatedTipAndTheBarThenLevelOne()
	{
		Play.Fresh(0);
		LocalizationManager.CurrentLanguage = "German (Standard)";
		Play.Load(0);
		string tip = Play.Find("RandomTip").GetComponent<UILabel>().text;
		LoadGame loader = Play.Find("LoadGame").GetComponent<LoadGame>();
		Assert.Contains(loader.TipsToChoseFrom, t => LocalizationManager.GetTermTranslation(t) == tip);
		Assert.NotEqual("Topple blocks off the tower to clear the stage!", LocalizationManager.GetTermTranslation("Tips/Tip1"));
		Assert.True(Play.Find("Logo").activeSelf);
		Engine.Run(0.2f);
		// After 0.2 s the bar must be partly filled, between 1 and 2749 wide, and after another
		// second level 1 has replaced the loader.
		Assert.InRange(loader.BarFill.width, 1, 2749);
		Engine.Run(1f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Null(GameObject.Find("LoadGame"));
		Play.Find("GameCentral");
		Play.Find("Loads");
		Assert.True(GameMemory.IsConnectedTime);
	}

	[Theory]
	[InlineData("Chinese (Chinese)", "ChinaLogo")]
	[InlineData("Taiwan (Taiwan)", "TaiwanLogo")]
	public void TheLogoFollowsTheLanguage(string language, string logo)
	{
		Play.Fresh(0);
		LocalizationManager.CurrentLanguage = language;
		Play.Load(0);
		Assert.True(Play.Find(logo).activeSelf);
		Assert.Null(GameObject.Find("Logo"));
		// The chosen language is also stored under CurrentLanguage.
		Assert.Equal(language, Prime31.P31Prefs.getString("CurrentLanguage"));
	}
}

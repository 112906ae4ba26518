/*
 * Builds the loading scene from code: a UI root holding a shown loading panel and a hidden
 * no-connection panel, a LoadGame object wired to both panels, the logos, the tip label and the
 * bar, and a separate Loads object.
 */
using UnityEngine;

// Level 0, the loading screen: the logos, a random tip, the progress bar, LoadGame and Loads.
public static class Level0 {

	public static void Build()
	{
		GameObject root = new GameObject("UI Root");
		GameObject panel = SceneParts.Child(root, "LoadingPanel");
		GameObject noLoad = SceneParts.Child(root, "CantLoadPanel", false);
		SceneParts.Label(noLoad, "NoConnectionText", "");

		LoadGame loader = new GameObject("LoadGame").AddComponent<LoadGame>();
		loader.CanLoadP = panel;
		loader.CantLoadP = noLoad;
		loader.InitObj = root;
		loader.Logo = SceneParts.Sprite(panel, "Logo", "Logo_BlockAmok").gameObject;
		loader.ChinaLogo = SceneParts.Sprite(panel, "ChinaLogo", "Logo_BlockAmok_CN").gameObject;
		// Both regional logos start hidden, which leaves Logo as the only one shown.
		loader.ChinaLogo.SetActive(false);
		loader.TaiwanLogo = SceneParts.Sprite(panel, "TaiwanLogo", "Logo_BlockAmok_TW").gameObject;
		loader.TaiwanLogo.SetActive(false);
		loader.RandomTip = SceneParts.Label(panel, "RandomTip", "");
		loader.RandomTip.gameObject.AddComponent<I2.Loc.Localize>();
		loader.TipsToChoseFrom = new string[] { "Tips/Tip1", "Tips/Tip2", "Tips/Tip3", "Tips/Tip4", "Tips/Tip5" };
		SceneParts.Sprite(panel, "BarBack", "LoadingBar_Back").width = 2750;
		loader.BarFill = SceneParts.Sprite(panel, "BarFill", "LoadingBar_Fill");
		// The fill starts at width zero against the back's width of 2750.
		loader.BarFill.width = 0;
		loader.LowRes = new Texture2D(1024, 1024);
		loader.WorldMat = new Material("World");

		new GameObject("Loads").AddComponent<Loads>();
	}
}

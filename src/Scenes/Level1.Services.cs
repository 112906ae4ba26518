/*
 * Builds the services side of the Level 1 scene. It finds the GUIMaster on the Camera object,
 * creates named child objects under that object's panels, and stores each one in a field of
 * GUIMaster, FriendList, FriendBar, BaconClaim or BaconGiver. Children made with the false
 * argument start inactive; the others start active. BaconPlace builds one gift place and hands
 * back both its object and its BaconGiver.
 */
using Prime31;
using UnityEngine;

// Level 1, the services: the Friends panel (Facebook sign-in, the friends ladder, bacon gifts), the
// Play Games buttons, the Facebook page likes, the voucher form and Prime31's Play Games manager.
public static partial class Level1 {

	/// <summary>
	/// Runs once, from Build, after BuildRun. It needs an object named Camera with a GUIMaster, and
	/// the Services object that Build creates, to exist already; otherwise GameObject.Find gives
	/// null and the next call on it throws.
	/// </summary>
	static partial void BuildServices()
	{
		GUIMaster gui = GameObject.Find("Camera").GetComponent<GUIMaster>();
		// Reflection sets the GUIMaster public field named FBTrans to the new label, or to the
		// label's object if that field is a GameObject. If GUIMaster has no such field, GetField
		// returns null and SetValue throws.
		SceneParts.LocalizedLabels(gui, "FBTrans");

		GameObject.Find("Services").AddComponent<FriendsScript>();
		GameObject friends = gui.FriendsPanel;
		gui.FriendsLoadingToFB = SceneParts.Child(friends, "FriendsLoadingToFB", false);
		gui.PreSignedOnFB = SceneParts.Child(friends, "PreSignedOnFB");
		gui.WeWantYouFB = SceneParts.Child(gui.PreSignedOnFB, "WeWantYouFB", false);
		gui.NoFBConnection = SceneParts.Child(gui.PreSignedOnFB, "NoFBConnection", false);
		gui.ScoreIfAlone = SceneParts.Label(gui.PreSignedOnFB, "ScoreIfAlone", "0");
		gui.PostSignedOnFB = SceneParts.Child(friends, "PostSignedOnFB", false);
		gui.BaconBeforeFB = SceneParts.Child(friends, "BaconBeforeFB");
		gui.BaconNoYetCollected = SceneParts.Child(friends, "BaconNoYetCollected", false);
		gui.BaconProgressPanel = SceneParts.Child(gui.BaconNoYetCollected, "BaconProgressPanel");
		gui.BaconCounter = SceneParts.Label(gui.BaconProgressPanel, "BaconCounter", "0 / 3");
		gui.BaconCollected = SceneParts.Child(friends, "BaconCollected", false);

		// The ladder: FriendList copies the row prefab into the scrolled holder for each friend.
		FriendList ladder = SceneParts.Child(gui.PostSignedOnFB, "FriendList").AddComponent<FriendList>();
		ladder.loadingP = SceneParts.Child(ladder.gameObject, "Loading", false);
		ladder.ImAloneObj = SceneParts.Child(ladder.gameObject, "ImAlone", false);
		ladder.FriendSping = SceneParts.Child(ladder.gameObject, "FriendsScroll").AddComponent<SpringPanel>();
		ladder.ObjHolder = SceneParts.Child(ladder.FriendSping.gameObject, "Friends");
		// The drag object gets a BoxCollider because a physics raycast from a touch only hits
		// colliders, and a sprite alone has none.
		ladder.DragObject = SceneParts.Sprite(ladder.FriendSping.gameObject, "DragObject", "Blank").gameObject;
		ladder.DragObject.AddComponent<BoxCollider>();
		// The row is built once, as a template: FriendList receives it as FriendTempObj only after
		// every label and child field on its FriendBar has been assigned.
		GameObject row = Engine.Prefab("FriendBar");
		FriendBar bar = row.AddComponent<FriendBar>();
		row.AddComponent<MeshRenderer>();
		bar.UPositionNr = SceneParts.Label(row, "Position", "");
		bar.UName = SceneParts.Label(row, "Name", "");
		bar.UScore = SceneParts.Label(row, "Score", "");
		bar.PictureObj = SceneParts.Child(row, "Picture");
		bar.PictureObj.AddComponent<UITexture>();
		bar.BragScoreObj = SceneParts.Child(row, "BragScore", false);
		bar.SendBaconObj = SceneParts.Child(row, "SendBacon", false);
		bar.BaconButton = SceneParts.Child(row, "BaconSent", false);
		ladder.FriendTempObj = row;

		// The bacon gifts popup: one place per sender.
		BaconClaim claim = SceneParts.Child(friends, "BaconClaim", false).AddComponent<BaconClaim>();
		ladder.BClaim = claim.gameObject;
		claim.LoadingP = SceneParts.Child(claim.gameObject, "Loading", false);
		claim.OkayButton = SceneParts.Child(claim.gameObject, "OkayButton", false);
		// Each of the three places is built hidden. The place object goes into B1, B2 or B3, and
		// its BaconGiver comes back through out into BG1, BG2 or BG3.
		claim.B1 = BaconPlace(claim, "Bacon1", out claim.BG1);
		claim.B2 = BaconPlace(claim, "Bacon2", out claim.BG2);
		claim.B3 = BaconPlace(claim, "Bacon3", out claim.BG3);

		// The Play Games icon starts shown, while the achievements and high score buttons start
		// hidden.
		gui.GameCenerIconAndroid = SceneParts.Child(gui.RightShopMenu, "GameCenerIconAndroid");
		gui.AndroidAchievements = SceneParts.Child(gui.RightShopMenu, "AndroidAchievements", false);
		gui.AndroidHighScore = SceneParts.Child(gui.RightShopMenu, "AndroidHighScore", false);

		// For each of the two page likes, the Pre object starts shown and the Post object starts
		// hidden.
		gui.PreBlockAmokFBLike = SceneParts.Child(gui.FreeGoldPanel, "PreBlockAmokFBLike");
		gui.PostBlockAmokFBLike = SceneParts.Child(gui.FreeGoldPanel, "PostBlockAmokFBLike", false);
		gui.PreALLCAPSFBLike = SceneParts.Child(gui.FreeGoldPanel, "PreALLCAPSFBLike");
		gui.PostALLCAPSFBLike = SceneParts.Child(gui.FreeGoldPanel, "PostALLCAPSFBLike", false);

		gui.VoucherInputField = SceneParts.Child(gui.VoucherSend, "VoucherInput").AddComponent<UIInput>();
		// This label is a child of the input's own object, not of VoucherSend.
		gui.VoucherInputLabel = SceneParts.Label(gui.VoucherInputField.gameObject, "VoucherInputLabel", "");

		// Prime31's Play Games manager: the phone's Play Games side reports to it (the player signing out).
		new GameObject("GPGManager").AddComponent<GPGManager>();
	}

	/// <summary>
	/// Makes one hidden gift place under the popup and gives it a BaconGiver. The giver's name
	/// label, its picture (which gets a UITexture) and its three button states are all children of
	/// the place, and the three buttons all start hidden. It returns the place itself.
	/// </summary>
	static GameObject BaconPlace(BaconClaim claim, string name, out BaconGiver giver)
	{
		GameObject place = SceneParts.Child(claim.gameObject, name, false);
		giver = place.AddComponent<BaconGiver>();
		giver.BName = SceneParts.Label(place, "BName", "");
		giver.BPic = SceneParts.Child(place, "BPic");
		giver.BPic.AddComponent<UITexture>();
		giver.BButtonWait = SceneParts.Child(place, "BButtonWait", false);
		giver.BButtonTake = SceneParts.Child(place, "BButtonTake", false);
		giver.BButtonTaken = SceneParts.Child(place, "BButtonTaken", false);
		return place;
	}
}

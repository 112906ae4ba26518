/*
 * Sets up Level 1's progression UI in code. BuildProgression finds the GameCentral and Camera
 * objects, adds the daily tool, and fills the Notifications, GUIMaster, TalkingSheep and Tutorial
 * components on the camera with child objects and tweens. Every tween comes from Tween<T>, which
 * adds it disabled, so nothing plays until a caller enables it. PopInOut and Moves pair two tweens
 * on one object, [0] entering and [1] leaving, and set only the hidden end of each; Finish points
 * the leaving tween at a method on the camera.
 */
using UnityEngine;

// Level 1, progression: the notice banners, the tutorial overlay, the mission pop-ins, the talking sheep's tweens and the daily tool.
public static partial class Level1 {

	static partial void BuildProgression()
	{
		// GameObject.Find returns null when no active object has that name, so the AddComponent
		// and GetComponent calls below would throw.
		GameObject central = GameObject.Find("GameCentral");
		central.AddComponent<DailyChangerTool>();
		GameObject cam = GameObject.Find("Camera");
		GUIMaster gui = cam.GetComponent<GUIMaster>();

		// The sliding banners: 2 a piggy, 4 a new mission set, 5-7 a mission completed.
		Notifications notices = cam.GetComponent<Notifications>();
		// Each name's position here is its index in NoticeSigns, and the mission labels below rely
		// on indices 5, 6 and 7.
		string[] banners = { "Panel Infobar0", "Panel Infobar1", "Panel Piggy1", "Panel Infobar3", "Panel InfobarMissionSet", "Panel InfobarMission1", "Panel InfobarMission2", "Panel InfobarMission3" };
		GameObject bannerHolder = SceneParts.Child(cam, "Notices");
		notices.NoticeSigns = new GameObject[banners.Length];
		for (int i = 0; i < banners.Length; i++)
		{
			notices.NoticeSigns[i] = SceneParts.Child(bannerHolder, banners[i], false);
			Tween<TweenPosition>(notices.NoticeSigns[i], 0.5f);
		}
		SceneParts.LocalizedLabels(notices, "Mis1C", "Mis2C", "Mis3C");
		// Parenting the three mission-complete labels under banners 5 to 7 makes them slide with
		// their banner. They start disabled.
		notices.Mis1C.transform.parent = notices.NoticeSigns[5].transform;
		notices.Mis2C.transform.parent = notices.NoticeSigns[6].transform;
		notices.Mis3C.transform.parent = notices.NoticeSigns[7].transform;
		notices.Mis1C.enabled = notices.Mis2C.enabled = notices.Mis3C.enabled = false;

		// With a null receiver and call, the closing tween of each mission pop-in calls nothing
		// when it ends.
		gui.Mission1PopInOut = PopInOut(SceneParts.Child(cam, "Mission1PopInOut"), null, null);
		gui.Mission2PopInOut = PopInOut(SceneParts.Child(cam, "Mission2PopInOut"), null, null);
		gui.Mission3PopInOut = PopInOut(SceneParts.Child(cam, "Mission3PopInOut"), null, null);

		TalkingSheep talk = cam.GetComponent<TalkingSheep>();
		GameObject bubble = talk.SpeechBubble.gameObject;
		talk.OutInTalk = talk.SheepHolderObj.AddComponent<TweenPositionDif>();
		// Both tweens move the sheep holder. [0] starts at x = -400 and [1] ends there, so the
		// sheep slides in from the left and back out to it.
		talk.OutInTalk.positions = new TweenPosition[] { Tween<TweenPosition>(talk.SheepHolderObj, 0.5f), Tween<TweenPosition>(talk.SheepHolderObj, 0.5f) };
		talk.OutInTalk.positions[0].from = talk.OutInTalk.positions[1].to = new Vector3(-400, 0, 0);
		// The bubble and its text each get their own pair: they grow from zero scale to appear and
		// fade to alpha 0 to disappear.
		talk.TalkAppear = Tween<TweenScale>(bubble, 0.3f);
		talk.TalkAppear.from = Vector3.zero;
		talk.TalkDissapear = Tween<TweenAlpha>(bubble, 0.5f);
		talk.TalkDissapear.to = 0f;
		talk.TalkAppearLabel = Tween<TweenScale>(talk.SpeechText.gameObject, 0.3f);
		talk.TalkAppearLabel.from = Vector3.zero;
		talk.TalkDissapearLabel = Tween<TweenAlpha>(talk.SpeechText.gameObject, 0.5f);
		talk.TalkDissapearLabel.to = 0f;

		BuildTutorial(cam, cam.GetComponent<Tutorial>());
	}

	// The tutorial overlay: the background, the five steps G1..G7 with their step counter, and the fail,
	// level-one and success popups; each popup's closing tween calls the next panel when it ends.
	static void BuildTutorial(GameObject cam, Tutorial tut)
	{
		GameObject overlay = SceneParts.Child(cam, "Tutorial");
		tut.BG = SceneParts.Child(overlay, "BG", false);
		tut.AGB = tut.BG.AddComponent<TweenAlphaDif>();
		// [0] fades the background in from alpha 0. [1] fades it back to 0 and then calls RemoveBG
		// on the camera.
		tut.AGB.Alphas = new TweenAlpha[] { Tween<TweenAlpha>(tut.BG, 0.5f), Tween<TweenAlpha>(tut.BG, 0.5f) };
		tut.AGB.Alphas[0].from = tut.AGB.Alphas[1].to = 0f;
		Finish(tut.AGB.Alphas[1], cam, "RemoveBG");
		tut.StepsObj = SceneParts.Child(overlay, "StepsObj", false);
		SceneParts.LocalizedLabels(tut, "Steps");
		// Reparenting the Steps label under StepsObj makes it show and hide with that object.
		tut.Steps.transform.parent = tut.StepsObj.transform;

		tut.G1 = TutorialPanel(overlay, "G1", out tut.TG1, cam, null);
		// G1 and G7 also get a slide pair. G1's slide-out calls nothing, while G7's calls
		// Panel7End.
		tut.PG1 = Moves(tut.G1, cam, null);
		tut.G2 = TutorialPanel(overlay, "G2", out tut.TG2, cam, "Panel3");
		tut.G3 = TutorialPanel(overlay, "G3", out tut.TG3, cam, "Panel4");
		tut.G4 = TutorialPanel(overlay, "G4", out tut.TG4, cam, "Panel5");
		// G4 carries both its scale pair and an alpha pair (AG1), with [0] fading in from 0 and
		// [1] fading out to 0.
		tut.AG1 = tut.G4.AddComponent<TweenAlphaDif>();
		tut.AG1.Alphas = new TweenAlpha[] { Tween<TweenAlpha>(tut.G4, 0.5f), Tween<TweenAlpha>(tut.G4, 0.5f) };
		tut.AG1.Alphas[0].from = tut.AG1.Alphas[1].to = 0f;
		tut.G5 = TutorialPanel(overlay, "G5", out tut.TG5, cam, "Panel6");
		tut.G6 = TutorialPanel(overlay, "G6", out tut.TG6, cam, "Panel7");
		tut.G7 = TutorialPanel(overlay, "G7", out tut.TG7, cam, null);
		tut.PG2 = Moves(tut.G7, cam, "Panel7End");
		// The G8 panel itself is not stored; only its scale pair TG8 is kept, and its collider is
		// reached through TG8 below.
		TutorialPanel(overlay, "G8", out tut.TG8, cam, null);
		tut.G9 = TutorialPanel(overlay, "G9", out tut.TG9, cam, "FailEnd");
		tut.PG3 = Moves(tut.G9, cam, null);
		tut.G9k5 = TutorialPanel(overlay, "G9k5", out tut.TG9k5, cam, "LOCompleted");
		tut.PG3k5 = Moves(tut.G9k5, cam, null);
		tut.G10 = TutorialPanel(overlay, "G10", out tut.TG10, cam, "SucceedEnd");
		tut.PG4 = Moves(tut.G10, cam, null);

		tut.MeterToSwitch = SceneParts.Child(overlay, "MeterToSwitch", false);
		tut.MeterToSwitchBack = SceneParts.Child(overlay, "MeterToSwitchBack");
		tut.ActionBar = SceneParts.Child(overlay, "ActionBar", false);
		tut.AmmoBar = SceneParts.Child(overlay, "AmmoBar", false);
		tut.Button1ToSwitch = SceneParts.Child(overlay, "Button1ToSwitch", false);
		tut.Button2ToSwitch = SceneParts.Child(overlay, "Button2ToSwitch", false);
		tut.ShootToSwitch = SceneParts.Child(overlay, "ShootToSwitch", false);
		// Each of the step panels G1 to G9 gets a BoxCollider, kept in B1 to B9.
		tut.B1 = tut.G1.AddComponent<BoxCollider>();
		tut.B2 = tut.G2.AddComponent<BoxCollider>();
		tut.B3 = tut.G3.AddComponent<BoxCollider>();
		tut.B4 = tut.G4.AddComponent<BoxCollider>();
		tut.B5 = tut.G5.AddComponent<BoxCollider>();
		tut.B6 = tut.G6.AddComponent<BoxCollider>();
		tut.B7 = tut.G7.AddComponent<BoxCollider>();
		tut.B8 = tut.TG8.gameObject.AddComponent<BoxCollider>();
		tut.B9 = tut.G9.AddComponent<BoxCollider>();
	}

	/// <summary>
	/// Returns the panel and hands back its pop in/out pair through tweens.
	/// </summary>
	static GameObject TutorialPanel(GameObject overlay, string name, out TweenScaleDif tweens, GameObject receiver, string callWhenOut)
	{
		GameObject panel = SceneParts.Child(overlay, name, false);
		tweens = PopInOut(panel, receiver, callWhenOut);
		return panel;
	}

	// [0] pops the object in, [1] pops it out (and calls callWhenOut on the receiver when done).
	static TweenScaleDif PopInOut(GameObject go, GameObject receiver, string callWhenOut)
	{
		TweenScaleDif tweens = go.AddComponent<TweenScaleDif>();
		tweens.Scales = new TweenScale[] { Tween<TweenScale>(go, 0.3f), Tween<TweenScale>(go, 0.3f) };
		tweens.Scales[0].from = tweens.Scales[1].to = Vector3.zero;
		Finish(tweens.Scales[1], receiver, callWhenOut);
		return tweens;
	}

	// [0] slides the object in, [1] slides it out (and calls callWhenOut on the receiver when done).
	static TweenPositionDif Moves(GameObject go, GameObject receiver, string callWhenOut)
	{
		TweenPositionDif tweens = go.AddComponent<TweenPositionDif>();
		tweens.positions = new TweenPosition[] { Tween<TweenPosition>(go, 0.3f), Tween<TweenPosition>(go, 0.3f) };
		// Both ends share the offset (0, -600, 0), so the object slides in from below and leaves
		// downward.
		tweens.positions[0].from = tweens.positions[1].to = new Vector3(0, -600, 0);
		Finish(tweens.positions[1], receiver, callWhenOut);
		return tweens;
	}

	static T Tween<T>(GameObject go, float duration) where T : UITweener
	{
		// Every tween is added disabled, so none plays when the scene is built; a caller enables
		// the one it wants.
		T tween = go.AddComponent<T>();
		tween.duration = duration;
		tween.enabled = false;
		return tween;
	}

	static void Finish(UITweener tween, GameObject receiver, string call)
	{
		// When a tween finishes, NGUI's UITweener sends callWhenFinished to eventReceiver. A null
		// call leaves the tween with nothing to send.
		tween.eventReceiver = receiver;
		tween.callWhenFinished = call;
	}
}

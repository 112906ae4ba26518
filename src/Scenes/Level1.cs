/*
 * Builds the whole Level 1 scene in code. Build creates GameCentral with its game-state components
 * and fills the 400-day daily schedule from two constant strings. It then adds the menus, ads,
 * store and service listeners, the ring, the main menu, the 100 daily modules, music and sound
 * effects. Last, it hands over to the four partial builders in the other Level1 files. The order
 * matters wherever a later step finds an earlier object by name, as BuildServices does with
 * Services.
 */
using UnityEngine;

// Level 1, the game: the main menu, the ring, the runs.
public static partial class Level1 {

	// The daily schedule FillDailyList drew in the editor: the module and the vehicle of each of the 400 days.
	const string DailyModules =
		"95,71,89,38,10,63,41,21,29,30,24,66,12,43,48,67,3,13,74,31,62,58,60,69,45," +
		"65,33,9,90,50,93,14,39,97,6,100,73,68,85,40,16,18,75,11,15,46,56,92,1,96," +
		"23,57,83,2,59,70,49,27,72,42,28,98,81,20,84,87,51,19,61,36,78,4,79,80,52," +
		"44,76,91,53,54,94,32,25,86,77,55,17,22,5,82,64,99,47,35,88,34,37,7,26,8," +
		"26,32,84,73,5,12,62,55,56,95,78,48,75,92,52,6,58,94,85,86,67,76,53,77,22," +
		"36,88,45,28,27,42,68,25,20,89,47,61,4,72,64,30,46,51,21,17,18,87,96,90,70," +
		"71,38,24,49,69,59,79,8,15,13,35,33,57,10,97,9,74,23,11,66,83,98,34,31,1," +
		"82,3,60,19,44,2,91,37,100,65,29,50,7,81,54,80,40,63,43,93,14,41,99,39,16," +
		"69,61,99,97,83,13,48,12,57,26,38,55,90,16,58,79,51,59,37,78,23,75,15,19,66," +
		"9,2,8,67,47,5,77,21,31,71,80,46,93,27,98,64,43,45,94,42,18,100,74,50,14," +
		"7,33,49,81,56,88,17,63,95,89,34,3,24,54,10,60,39,53,25,44,87,82,1,30,40," +
		"85,76,68,28,96,92,20,91,86,41,72,62,32,70,22,84,11,4,65,73,29,35,52,6,36," +
		"89,25,27,79,3,44,99,90,13,50,33,55,86,8,34,17,65,80,43,98,20,45,72,1,47," +
		"36,38,14,97,85,59,88,41,100,40,70,62,29,52,83,4,57,22,76,51,11,56,46,96,93," +
		"5,30,10,75,28,92,6,35,19,64,48,74,58,32,53,39,95,91,94,15,49,71,9,87,77," +
		"31,42,23,66,18,68,37,24,73,16,26,12,69,82,54,60,81,2,63,78,61,21,84,67,7";
	/// <summary>
	/// One digit per day, 400 in all (four rows of 100), read at the same index i as DailyModules.
	/// Subtracting '0' turns the digit into the WagonChosenDaily value, so '3' gives 3.
	/// </summary>
	const string DailyWagons =
		"3201301221321012320011003220110021220020213102113111221313102303202113013130030112201322300231013103" +
		"3230000323022232221133321200311233020111001312133002010023201021023130211020223033302232310311121032" +
		"2322111131103302310032110332003310230130133021210312220131310323233301302232211021000112203233233020" +
		"0011302333001231201131210233132313200003213021102321201323313030213133111312300023123133233333001133";

	public static void Build()
	{
		GameObject central = new GameObject("GameCentral");
		central.AddComponent<GameMemory>();
		Prices prices = central.AddComponent<Prices>();
		prices.CowGoldStart = 5;
		prices.CowGoldPerLevel = 2;
		prices.CowUP = new int[] { 500, 1000, 2000, 4000, 8000, 15000 };
		prices.zappercost = 300;
		prices.Powercost = 300;
		prices.pigcost = 1000;
		prices.skipmissioncost = 2;
		RandomDailyList daily = central.AddComponent<RandomDailyList>();
		// Split gives the 400 numbers in order. EntriesForDailies must already hold at least 400
		// slots, or the index throws.
		string[] modules = DailyModules.Split(',');
		for (int i = 0; i < 400; i++)
		{
			daily.EntriesForDailies[i] = new RandomDailyList.DailyEntry();
			// Day 0, for example, gets module 95 and, from the first digit '3', wagon value 3.
			daily.EntriesForDailies[i].ModuleChosenForThisDay = int.Parse(modules[i]);
			daily.EntriesForDailies[i].WagonChosenToPlay = (RandomDailyList.WagonChosenDaily)(DailyWagons[i] - '0');
		}

		central.AddComponent<Placement>();
		central.AddComponent<CheckingBlocks>();
		BuildMissions(central.AddComponent<Missionsets>());
		central.AddComponent<CowMasterList>();
		central.AddComponent<TrackPlacement>();
		central.AddComponent<DailyTimer>();

		BuildMenus();

		new GameObject("Ads").AddComponent<AdsScript>();
		GameObject preItemLoad = new GameObject("PreItemLoad");
		preItemLoad.AddComponent<AndroidBuy>();
		preItemLoad.AddComponent<StoreKitEL>();
		// Created here, before BuildServices runs, because that method finds this object by name
		// to add FriendsScript to it.
		GameObject services = new GameObject("Services");
		services.AddComponent<AndroidGCL>();
		services.AddComponent<GoogleCloudMessagingEventListener>();
		services.AddComponent<FBListener>();
		services.AddComponent<FBGuiManage>();

		BuildRing();
		BuildMainMenu();

		// The daily modules Resources.Load finds as "Special/[Special]N", with the balls each vehicle gets.
		for (int n = 1; n <= 100; n++)
		{
			DailyModuleInfo module = Engine.Prefab("[Special]" + n).AddComponent<DailyModuleInfo>();
			// The ball counts rise with n % 3, so they repeat every three modules: n = 1 gives 4,
			// 4, 5, 5, 6, and n = 3 gives 3, 3, 4, 4, 5.
			module.BallAmoutOL = 3 + n % 3;
			module.BallAmoutFE = 3 + n % 3;
			module.BallAmountRB = 4 + n % 3;
			module.BallAmountBH = 4 + n % 3;
			module.BallAmountJ = 5 + n % 3;
			Engine.AddResource("Special/[Special]" + n, module.gameObject);
		}

		GameObject musicObject = new GameObject("Music");
		Music music = musicObject.AddComponent<Music>();
		music.MusicPlayer = musicObject.AddComponent<AudioSource>();
		music.MusicPlayer.volume = 0.75f;
		music.MusicPlayer.loop = true;
		music.LPF = musicObject.AddComponent<AudioLowPassFilter>();
		music.LPF.enabled = false;
		music.Menu = new AudioClip("MenuMusic", 96f);
		music.Game = new AudioClip("GameMusic", 128f);
		music.FadeDownTimer = 1f;
		music.FadeUpTimer = 1f;
		music.FadeDownDelay = 0f;
		music.FadeUpDelay = 0.5f;

		GameObject soundsObject = new GameObject("Sounds");
		SoundMusic sounds = soundsObject.AddComponent<SoundMusic>();
		// Makes one child AudioSource per name of EffectType, in the order GetNames returns them.
		// EffectSources[i] therefore belongs to the i-th name, and its clip carries that same
		// name.
		string[] effects = System.Enum.GetNames(typeof(SoundMusic.EffectType));
		sounds.EffectSources = new AudioSource[effects.Length];
		for (int i = 0; i < effects.Length; i++)
		{
			sounds.EffectSources[i] = SceneParts.Child(soundsObject, effects[i]).AddComponent<AudioSource>();
			sounds.EffectSources[i].clip = new AudioClip(effects[i], 1f);
			// The two the code stops itself loop until then.
			sounds.EffectSources[i].loop = effects[i] == "WheelDrive" || effects[i] == "TicToc";
		}

		// The parts of the scene each group of screens adds (the other Level1 files).
		BuildShopAndGarages();
		BuildRun();
		BuildServices();
		BuildProgression();
	}

	/// <summary>
	/// These are partial methods: if no other file implements one, the compiler silently drops both
	/// the declaration and its call in Build.
	/// </summary>
	static partial void BuildShopAndGarages();
	static partial void BuildRun();
	static partial void BuildServices();
	static partial void BuildProgression();
}

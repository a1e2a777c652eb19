// The scene the engine loads: every object, script and inspector value the game reads, with blank
// placeholders for art. Buttons remember what they send, as NGUI's button messages do.
using System.Collections.Generic;
using UnityEngine;

public static class Scene
{
	/// <summary>
	/// Root of every panel; Host.Screen walks its direct children, one output line per panel.
	/// </summary>
	public static GameObject ui;
	/// <summary>
	/// Maps each button's object to the "OBJECT METHOD" text it sends. Button fills it, and
	/// Host.Tap and Host.Screen read it.
	/// </summary>
	public static Dictionary<GameObject, string> buttons = new Dictionary<GameObject, string>();

	/// <summary>
	/// This order sets the index shared by runner.characters, the store's Model/Name rows and the
	/// pool's dead_ templates, so entry i means the same character in all three.
	/// </summary>
	static readonly string[] characterNames = { "man", "woman", "corpse_man", "corpse_woman", "football_man", "corpse_man2", "corpse_woman2", "corpse_man3", "corpse_woman3" };
	/// <summary>
	/// Parallel to hazardLayers: hazard h is put on layer hazardLayers[h]. Trap gives kinds 3 and 4
	/// their own collider sizes by index, so reordering this array changes which hazard gets which
	/// shape.
	/// </summary>
	static readonly string[] hazards = { "stone", "bird", "fire", "pig", "fall" };
	static readonly int[] hazardLayers = { 11, 9, 10, 12, 28 };

	// serverUrl: where the web server stand-in listens, as http://127.0.0.1:PORT/
	public static void Build(string serverUrl)
	{
		// Clearing first keeps buttons from an earlier build out of Host.Tap's check.
		buttons.Clear();
		new GameObject("PersistValues").AddComponent<PersistValues>();
		new GameObject("AchievementManager").AddComponent<AchievementManager>();
		WebManager web = new GameObject("WebManager").AddComponent<WebManager>();
		web.configUrl = serverUrl + "gameserver/config.php";
		SubmitData submit = new GameObject("SubmitData").AddComponent<SubmitData>();
		submit.runDataURL = serverUrl + "run_data.php";
		submit.userDataURL = serverUrl + "user_data.php";
		GameObject purchase = new GameObject("PurchaseManager");
		// Both components live on the same object, and the store component is handed to
		// PurchaseManager through storescript.
		purchase.AddComponent<PurchaseManager>().storescript = purchase.AddComponent<store>();

		// camera, with the path it flies in along at the start of a run
		GameObject cam = Obj("Main Camera", null, 0, 4, -8);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<smoothfollow>();
		cam.AddComponent<CameraWander>();
		// The path root is a separate top-level object, and its four nodes are added as children
		// in fly-in order. node0 sits at the same spot as CameraBegin, built further down.
		SplineController spline = cam.AddComponent<SplineController>();
		spline.SplineRoot = Obj("CameraPath");
		Obj("node0", spline.SplineRoot, 8, 6, -6);
		Obj("node1", spline.SplineRoot, 6, 4, 4);
		Obj("node2", spline.SplineRoot, 0, 3, 14);
		Obj("node3", spline.SplineRoot, 0, 4, 22);

		GameObject world = Obj("World");
		GameObject startSpot = Obj("StartSpot", world);
		// Layer 29 is what Host.Ahead reports as "control".
		Trigger(Obj("BeginControl", startSpot, 0, 0, 10), 29, 8, 4, 1);
		// Layer 0 with no tag, so Host.Ahead leaves this trigger and HideStart out of its list.
		Trigger(Obj("FollowCamera", startSpot, 0, 0, 30), 0, 8, 4, 1).gameObject.AddComponent<TriggerFollow>();
		HideStart hide = Obj("HideStart", world, 0, 0, 40).AddComponent<HideStart>();
		Trigger(hide.gameObject, 0, 8, 4, 1);
		hide.startSpot = startSpot;
		// Found again by name for buttoncontrol.normalRunRoad below.
		Renderer(Obj("NormalRoad", world, 0, 0, 30));
		GameObject teach = Obj("TeachRoad", world);
		// Eight triggers at z 16, 22, … 58 on layers 20 to 27, the range Host.Ahead calls
		// "lesson".
		for (int i = 0; i < 8; i++)
			Trigger(Obj("Lesson0" + i, teach, 0, 0, 16 + 6 * i), 20 + i, 8, 4, 1);

		RoadManager roads = new GameObject("RoadManager").AddComponent<RoadManager>();
		// Every name set on RoadManager must equal a template name built into the pool below; for
		// example, turn1 "scene1_turn" is the Junction made for level 1.
		roads.turn1 = new[] { "scene1_turn" };
		roads.turn2 = new[] { "scene2_turn" };
		roads.turn3 = new[] { "scene3_turn" };
		roads.turn4 = new[] { "scene4_turn" };
		roads.normal1 = new[] { "scene1_road" };
		roads.normal2 = new[] { "scene2_road" };
		roads.normal3 = new[] { "scene3_road" };
		roads.normal4 = new[] { "scene4_road" };
		roads.trap1 = Traps(1);
		roads.trap2 = Traps(2);
		roads.trap3 = Traps(3);
		roads.trap4 = Traps(4);
		roads.level1to2 = "scene2_turn_level1to2";
		roads.level2to3 = "scene3_turn_level2to3";
		roads.level3to4 = "scene4_turn_level3to4";
		roads.level4to1 = "scene1_turn_level4to1";
		roads.level4to2 = "scene2_turn_level4to2";
		roads.level2to1 = "scene1_turn_level2to1";
		roads.level1to3 = "scene3_turn_level1to3";
		MapManager map = new GameObject("MapManager").AddComponent<MapManager>();
		// The first junction sits at z 66, past HideStart at z 40.
		map.startPoint = Obj("FirstJunction", world, 0, 0, 66).transform;

		// the pool's templates: every road piece RoadManager can name, and the dead bodies
		GameObject poolObj = Obj("ObjectPool", null, 0, -100, 0);
		List<GameObject> templates = new List<GameObject>();
		// Each level adds a road, a turn and one trap per hazard (7 pieces), so four levels give
		// 28. Seven level junctions and nine bodies follow, 44 templates in all.
		for (int level = 1; level <= 4; level++)
		{
			templates.Add(Road("scene" + level + "_road", poolObj));
			templates.Add(Junction("scene" + level + "_turn", poolObj));
			for (int h = 0; h < hazards.Length; h++)
				templates.Add(Trap("scene" + level + "_" + hazards[h], poolObj, h));
		}
		// Reads the same RoadManager fields set above, so the pool names match what RoadManager
		// asks for.
		foreach (string name in new[] { roads.level1to2, roads.level2to3, roads.level3to4, roads.level4to1, roads.level4to2, roads.level2to1, roads.level1to3 })
			templates.Add(LevelJunction(name, poolObj));
		foreach (string name in characterNames)
			templates.Add(Renderer(Obj("dead_" + name, poolObj)).gameObject);
		// Templates are switched off so they take no part in play; the pool also sits at y -100,
		// below Host.Ahead's cut-off of -20.
		foreach (GameObject t in templates)
			t.active = false;
		// The pool component is added only after every template is built and switched off, and its
		// list is set right after.
		ObjectPool pool = poolObj.AddComponent<ObjectPool>();
		pool.templates = templates.ToArray();

		GameObject playerObj = Obj("Player");
		playerObj.AddComponent<CharacterController>();
		player runner = playerObj.AddComponent<player>();
		playerObj.AddComponent<scoll>();
		runner.lookPoint = Obj("LookPoint", playerObj, 0, 1.5f, 0).transform;
		GameObject music = Obj("Music");
		runner.backgroundAudio = Sound(music, true);
		runner.menuAudio = Sound(music, true);
		runner.eatAudio = Sound(music, false);
		// Characters are kept at y -50, under the world.
		runner.characterBox = Obj("Characters", null, 0, -50, 0).transform;
		runner.characters = new Transform[characterNames.Length];
		for (int i = 0; i < characterNames.Length; i++)
			runner.characters[i] = Character(characterNames[i], runner.characterBox.gameObject);

		GameObject chaser = Obj("Chaser", null, 0, 0, -3);
		npc chaserScript = chaser.AddComponent<npc>();
		// Host.Screen reports the chaser as shown or hidden by looking up these two names.
		chaserScript.monsterNpcs = Renderer(Obj("Monster", chaser)).gameObject;
		chaserScript.humanNpcs = Renderer(Obj("Humans", chaser)).gameObject;

		GameObject control = new GameObject("buttoncontrol");
		buttoncontrol bc = control.AddComponent<buttoncontrol>();
		bc.myweb = web;
		bc.startSpot = startSpot;
		// Looked up by name, so it relies on the single object named NormalRoad built above.
		bc.normalRunRoad = GameObject.Find("NormalRoad");
		bc.allteach = teach;
		bc.npc = chaser;
		bc.myplayer = playerObj;
		bc.playerBeginTranform = Obj("PlayerBegin", world).transform;
		bc.cameraInitTrans = Obj("CameraBegin", world, 8, 6, -6).transform;

		ui = Obj("UI");
		// Box runs before Store, and Store before Dialogs, because Store reads bc.boxPanel and
		// Dialogs reads bc.boxPanel and bc.bankPanel.
		bc.mainPanel = MainMenu();
		bc.runPanel = RunHud();
		bc.pausePanel = Pause();
		bc.failPanel = Fail();
		bc.revivePanel = Revive();
		bc.teachPanel = Teach();
		bc.boxPanel = Box();
		GameObject storePanel = Store(bc);
		bc.storePanel = storePanel;
		// Find checks only direct children, so BankPage must stay a direct child of the store
		// panel.
		bc.bankPanel = Find(storePanel, "BankPage");
		bc.missionPanel = Missions();
		bc.statPanel = Stats();
		bc.freePanel = Free();
		Dialogs(bc);
		// Only MainPanel and Dialogs stay on; Dialogs then switches off each of its own dialogs,
		// so the opening screen is the main menu alone.
		foreach (Transform panel in ui.transform)
			if (panel.name != "MainPanel" && panel.name != "Dialogs")
				panel.gameObject.SetActiveRecursively(false);
	}

	static string[] Traps(int level)
	{
		// Builds the same names as the Trap templates, for example Traps(2)[0] = "scene2_stone".
		string[] names = new string[hazards.Length];
		for (int h = 0; h < hazards.Length; h++)
			names[h] = "scene" + level + "_" + hazards[h];
		return names;
	}

	// ---- road pieces: 20 long along their own z, laid from "start" to "next" ----

	static GameObject Piece(string name, GameObject pool)
	{
		// The piece runs from "start" at local z 0 to "next" at z 20. Coins sit at z 2, 4, 6 and 8
		// on layer 13, the four skills all at z 5 on layers 16 to 19, and the treasure box at z 7.
		GameObject go = Obj(name, pool);
		Renderer(go);
		RoadUtil road = go.AddComponent<RoadUtil>();
		road.m_start = Obj("start", go).transform;
		road.m_end = Obj("next", go, 0, 0, 20).transform;
		ObjectUtil util = go.AddComponent<ObjectUtil>();
		util.coins = new GameObject[4];
		for (int i = 0; i < 4; i++)
			util.coins[i] = Trigger(Obj("coin", go, 0, 0, 2 + 2 * i), 13, 1, 1, 1).gameObject;
		util.coinSkill = Trigger(Obj("skill coins", go, 0, 0, 5), 16, 1, 1, 1).gameObject;
		util.magnetSkill = Trigger(Obj("skill magnet", go, 0, 0, 5), 17, 1, 1, 1).gameObject;
		util.accelerationSkill = Trigger(Obj("skill speed", go, 0, 0, 5), 19, 1, 1, 1).gameObject;
		util.invincibleSkill = Trigger(Obj("skill invincible", go, 0, 0, 5), 18, 1, 1, 1).gameObject;
		util.treasureBox = Trigger(Obj("treasure box", go, 0, 0, 7), 0, 1, 1, 1).gameObject;
		// Host.Ahead skips layer-0 triggers unless they carry this tag, which keeps the box in its
		// list.
		util.treasureBox.tag = "treasure box";
		return go;
	}

	static GameObject Road(string name, GameObject pool)
	{
		GameObject go = Piece(name, pool);
		// Tagged "end", 8 wide and 1 deep, one unit before the piece's end at z 20.
		Trigger(Obj("end", go, 0, 0, 19), 0, 8, 4, 1).gameObject.tag = "end";
		return go;
	}

	// A hazard across the road at z 13, and where the runner comes back after it.
	static GameObject Trap(string name, GameObject pool, int kind)
	{
		GameObject go = Road(name, pool);
		GameObject hazard = Obj(hazards[kind], go, 0, 0, 13);
		// Trigger centres the box at half its height, and the next line overrides that. The pig
		// (kind 3) gets 4×2×1.5 centred at y 1, the fall (kind 4) gets 4×1×3 centred at y -0.4,
		// and the rest get 4×1×1.5 centred at y 0.5.
		Collider c = Trigger(hazard, hazardLayers[kind], 4, kind == 3 ? 2 : 1, kind == 4 ? 3 : 1.5f);
		c.center = new Vector3(0, kind == 3 ? 1 : kind == 4 ? -0.4f : 0.5f, 0);
		// "life" is 4 past the hazard, at z 17 in the piece.
		Obj("life", hazard, 0, 0, 4);
		// Only the fall hazard gets a bridge and has its collider stored as ObjectUtil.fall.
		if (kind == 4)
		{
			ObjectUtil util = go.GetComponent<ObjectUtil>();
			util.bridge = Renderer(Obj("bridge", go, 0, 0, 13)).gameObject;
			util.fall = c;
		}
		return go;
	}

	// A T: a turn box before the middle, exits to the left (side 1) and right (side 2), and a drop
	// straight on; after a drop the runner comes back at the left exit.
	static GameObject Junction(string name, GameObject pool)
	{
		GameObject go = Piece(name, pool);
		StreetUtil street = go.AddComponent<StreetUtil>();
		street.myRoadUtil = go.GetComponent<RoadUtil>();
		// side1 is at x -5 facing -90 (left) and side2 at x 5 facing 90 (right), both level with
		// the middle at z 10. Level-2 roads start from side1.
		street.side1 = Obj("side1", go, -5, 0, 10, -90).transform;
		street.side2 = Obj("side2", go, 5, 0, 10, 90).transform;
		street.level2Pivot = street.side1.gameObject;
		// Layer 14, which Host.Ahead calls "junction". Depth 7 around z 6.5 covers about z 3 to
		// 10, ending at the middle.
		turnBox box = Trigger(Obj("TurnBox1", go, 0, 0, 6.5f), 14, 6, 4, 7).gameObject.AddComponent<turnBox>();
		box.gameObject.tag = "turn1";
		// Both turn targets sit at the same middle point, (0, 0, 10).
		box.leftPositionTransform = Obj("left", go, 0, 0, 10).transform;
		box.rightPositionTransform = Obj("right", go, 0, 0, 10).transform;
		// Thin in x and 6 deep, one at each side exit, both tagged "end".
		Trigger(Obj("exit1", go, -4, 0, 10), 0, 1, 4, 6).gameObject.tag = "end";
		Trigger(Obj("exit2", go, 4, 0, 10), 0, 1, 4, 6).gameObject.tag = "end";
		GameObject edge = Obj("edge", go, 0, 0, 16);
		// The drop trigger uses layer 28, the same layer as the fall hazard.
		Trigger(edge, 28, 10, 2, 2);
		// Local (-4, 0, -6) under the edge at z 16 places this at (-4, 0, 10) in the piece, the
		// left exit, facing left.
		Obj("life_zuo", edge, -4, 0, -6, -90);
		return go;
	}

	// Straight on into the next level; roads for level 2 start at its pivot.
	static GameObject LevelJunction(string name, GameObject pool)
	{
		GameObject go = Piece(name, pool);
		go.tag = "turn_level";
		StreetUtil street = go.AddComponent<StreetUtil>();
		street.myRoadUtil = go.GetComponent<RoadUtil>();
		// There are no side exits here: side1 is the piece's own "next" marker, and the pivot sits
		// at the same z 20.
		street.side1 = go.GetComponent<RoadUtil>().m_end;
		street.level2Pivot = Obj("pivot", go, 0, 0, 20);
		Trigger(Obj("exit1", go, 0, 0, 19), 0, 8, 4, 1).gameObject.tag = "end";
		return go;
	}

	static Transform Character(string name, GameObject box)
	{
		GameObject go = Obj(name, box);
		go.AddComponent<Animation>();
		CharacterAnimation anim = go.AddComponent<CharacterAnimation>();
		// ani must be fetched after the Animation component is added on the line above; only "run"
		// is set to loop.
		anim.ani = go.GetComponent<Animation>();
		anim.jumpName = "jump";
		anim.runName = "run";
		anim.fallName = "fall";
		anim.slideName = "slide";
		anim.ani["run"].wrapMode = WrapMode.Loop;
		SoundPlay sound = go.AddComponent<SoundPlay>();
		// Only the run sound loops; every other sound plays once.
		sound.runSource = Sound(go, true);
		sound.jumpSource = Sound(go, false);
		sound.fallSource = Sound(go, false);
		sound.landSource = Sound(go, false);
		sound.burnSource = Sound(go, false);
		sound.hitWallSource = Sound(go, false);
		sound.trapSource = Sound(go, false);
		sound.slideSource = Sound(go, false);
		sound.skillSource = Sound(go, false);
		sound.coinSource = Sound(go, false);
		ModelUtil model = go.AddComponent<ModelUtil>();
		model.materialObj = Renderer(Obj("model", go)).gameObject;
		model.normalMaterial = new Material();
		model.transparentMaterial = new Material();
		// Each character starts switched off, children included.
		go.SetActiveRecursively(false);
		return go.transform;
	}

	// ---- the interface ----

	static GameObject MainMenu()
	{
		GameObject panel = Obj("MainPanel", ui);
		MainPanel main = panel.AddComponent<MainPanel>();
		main.loadingObj = Label("Loading", panel, "Loading...").gameObject;
		// Each message names its target object then its method. Host.Tap sends to the first object
		// it finds with that name, so targets such as buttoncontrol and MainPanel need unique
		// names.
		main.playButton = Button("Play", panel, "play", "buttoncontrol TapBegin").transform;
		main.shopButton = Button("Shop", panel, "shop", "MainPanel ShowStore").transform;
		main.moreButton = Button("More", panel, "more games", "MainPanel ClickMoreGame").transform;
		main.missionButton = Button("Missions", panel, "missions", "buttoncontrol ShowMission").transform;
		main.statsButton = Button("Stats", panel, "stats", "buttoncontrol ShowStat").transform;
		Button("FreeCoins", panel, "free coins", "buttoncontrol ShowFreePanel");
		return panel;
	}

	static GameObject RunHud()
	{
		GameObject panel = Obj("RunPanel", ui);
		RunStat run = panel.AddComponent<RunStat>();
		run.head = Obj("Head", panel);
		run.coinLabel = Label("Coins", run.head);
		run.distanceLabel = Label("Score", run.head);
		// Lives is a sprite, and its count label is a child of it, so hiding the sprite hides the
		// count too.
		run.reviveObj = Sprite("Lives", panel, "life").gameObject;
		run.reviveLabel = Label("LifeCount", run.reviveObj);
		run.skills = Obj("Skills", panel);
		run.invincibleButton = Button("Invincible", run.skills, "use invincible", "RunPanel ActiveInvincible").gameObject;
		run.accelerationButton = Button("Boost", run.skills, "use boost", "RunPanel ActiveAcceleration").gameObject;
		run.pauseButton = Button("PauseButton", panel, "pause", "buttoncontrol TapPause").gameObject;
		return panel;
	}

	static GameObject Pause()
	{
		GameObject panel = Obj("PausePanel", ui);
		PausePanel pause = panel.AddComponent<PausePanel>();
		pause.distanceLabel = Label("Distance", panel);
		pause.scoreLabel = Label("Score", panel);
		Button("Resume", panel, "resume", "PausePanel ResumeGame");
		Button("NewGame", panel, "new game", "PausePanel ConfirmNewGame");
		Button("MainMenu", panel, "main menu", "PausePanel ConfirmMainMenu");
		return panel;
	}

	static GameObject Fail()
	{
		GameObject panel = Obj("FailPanel", ui);
		FailPanel fail = panel.AddComponent<FailPanel>();
		fail.coinLabel = Label("Coins", panel);
		fail.distanceLabel = Label("Distance", panel);
		fail.scoreLabel = Label("Score", panel);
		Button("RunAgain", panel, "run again", "FailPanel RunAgain");
		Button("MainMenu", panel, "main menu", "FailPanel MainMenu");
		Button("Store", panel, "store", "FailPanel ShowStore");
		return panel;
	}

	static GameObject Revive()
	{
		GameObject panel = Obj("RevivePanel", ui);
		RevivePanel revive = panel.AddComponent<RevivePanel>();
		revive.cards = new Transform[3];
		revive.pivots = new Transform[3];
		UIImageButton[] cards = new UIImageButton[3];
		for (int i = 0; i < 3; i++)
		{
			cards[i] = Button("Card" + (i + 1), panel, "card bg", "RevivePanel ClickCard" + (i + 1));
			revive.cards[i] = cards[i].transform;
			// Three pivots at x -2, 0 and 2, one per card; card i sends ClickCard(i+1).
			revive.pivots[i] = Obj("Pivot" + (i + 1), panel, 2 * i - 2, 0, 0).transform;
		}
		revive.cardButton1 = cards[0];
		revive.cardButton2 = cards[1];
		revive.cardButton3 = cards[2];
		revive.removeButton = Button("RemoveCard", panel, "remove card", "RevivePanel ClickRemoveCard");
		revive.removeCardLabel = Label("RemovePrice", revive.removeButton.gameObject);
		revive.continueButton = Button("Continue", panel, "continue with gems", "RevivePanel ClickContinue");
		revive.skipButton = Button("Skip", panel, "skip", "RevivePanel ClickSkip");
		revive.tapLabel = Label("TapHint", panel, "Pick the ace").gameObject;
		return panel;
	}

	static GameObject Teach()
	{
		GameObject panel = Obj("TeachPanel", ui);
		TeachPanel teach = panel.AddComponent<TeachPanel>();
		GameObject[] lessons = new GameObject[8];
		for (int i = 0; i < 8; i++)
			lessons[i] = Sprite("Lesson0" + i, panel, "lesson 0" + i).gameObject;
		teach.lesson00 = lessons[0];
		teach.lesson01 = lessons[1];
		teach.lesson02 = lessons[2];
		teach.lesson03 = lessons[3];
		teach.lesson04 = lessons[4];
		teach.lesson05 = lessons[5];
		teach.lesson06 = lessons[6];
		teach.lesson07 = lessons[7];
		return panel;
	}

	static GameObject Box()
	{
		GameObject panel = Obj("BoxPanel", ui);
		BoxPanel box = panel.AddComponent<BoxPanel>();
		box.box = Sprite("Box", panel, "treasure box").gameObject;
		box.tween = box.box.AddComponent<TweenPosition>();
		box.boxOpen = Obj("Lid", box.box).transform;
		box.others = Obj("Results", panel);
		string[] results = { "doll zombie", "fragment 20031", "naughty zombie", "fragment 20032", "gold" };
		box.resultObjs = new GameObject[results.Length];
		for (int i = 0; i < results.Length; i++)
			box.resultObjs[i] = Sprite("Result" + i, box.others, results[i]).gameObject;
		// The result sprite and gold amount both belong to the last result, index 4, "gold".
		box.resultSprite = box.resultObjs[4].GetComponent<UISprite>();
		box.goldMountLabel = Label("GoldAmount", box.resultObjs[4]);
		return panel;
	}

	static GameObject Store(buttoncontrol bc)
	{
		GameObject panel = Obj("StorePanel", ui);
		Store store = panel.AddComponent<Store>();
		store.common = Obj("Common", panel);
		store.coinLabel = Label("Gold", store.common);
		store.diamondLabel = Label("Gems", store.common);
		store.storeButton = Button("StoreTab", store.common, "power-ups tab", "StorePanel StorePage");
		store.characterButton = Button("CharacterTab", store.common, "characters tab", "StorePanel CharacterPage");
		store.bankButton = Button("BankTab", store.common, "bank tab", "StorePanel BankPage");
		Button("FreeCoin", store.common, "free coins", "StorePanel ClickFreeCoin");
		Button("MainMenu", store.common, "main menu", "StorePanel mainMenu");

		store.storePage = Obj("StorePage", panel);
		PowerupStore powerups = Obj("Powerups", store.storePage).AddComponent<PowerupStore>();
		powerups.boxPanel = bc.boxPanel;
		// PowerupRow returns the count label and sets price and description through out
		// parameters.
		powerups.countLabel20001 = PowerupRow(powerups, "20001", out powerups.priceLabel20001, out powerups.desLabel20001);
		powerups.countLabel20002 = PowerupRow(powerups, "20002", out powerups.priceLabel20002, out powerups.desLabel20002);
		powerups.countLabel20004 = PowerupRow(powerups, "20004", out powerups.priceLabel20004, out powerups.desLabel20004);
		powerups.countLabel20005 = PowerupRow(powerups, "20005", out powerups.priceLabel20005, out powerups.desLabel20005);
		powerups.countLabel20009 = PowerupRow(powerups, "20009", out powerups.priceLabel20009, out powerups.desLabel20009);
		// Sent to the object named Powerups, which is this row list's own object.
		Button("OpenBox", powerups.gameObject, "open a box", "Powerups OpenBox");
		UpgradeStore upgrades = Obj("Upgrades", store.storePage).AddComponent<UpgradeStore>();
		upgrades.levelupSource = Sound(upgrades.gameObject, false);
		upgrades.set20010 = UpgradeRow(upgrades, "20010");
		upgrades.set20011 = UpgradeRow(upgrades, "20011");
		upgrades.set20012 = UpgradeRow(upgrades, "20012");
		upgrades.set20013 = UpgradeRow(upgrades, "20013");
		upgrades.set20033 = UpgradeRow(upgrades, "20033");
		upgrades.set20034 = UpgradeRow(upgrades, "20034");
		upgrades.set20035 = UpgradeRow(upgrades, "20035");

		store.characterPage = Obj("CharacterPage", panel);
		RoleStore roles = store.characterPage.AddComponent<RoleStore>();
		store.leftButton = Button("Left", store.characterPage, "left", "StorePanel leftCharacter").gameObject;
		store.rightButton = Button("Right", store.characterPage, "right", "StorePanel rightCharacter").gameObject;
		store.characters = new GameObject[characterNames.Length];
		roles.nameObj = Obj("Names", store.characterPage);
		roles.names = new GameObject[characterNames.Length];
		// Model i and Name i follow characterNames order.
		for (int i = 0; i < characterNames.Length; i++)
		{
			store.characters[i] = Sprite("Model" + i, store.characterPage, "model " + characterNames[i]).gameObject;
			roles.names[i] = Label("Name" + i, roles.nameObj, characterNames[i]).gameObject;
		}
		roles.activeButton = Button("Activate", store.characterPage, "enable button", "CharacterPage ActiveRole");
		roles.activeButtonObj = roles.activeButton.gameObject;
		roles.activeLabel = Label("ActiveText", roles.activeButtonObj);
		roles.buyButton = Button("Buy", store.characterPage, "enable button", "CharacterPage BuyRole");
		roles.buyButtonObj = roles.buyButton.gameObject;
		roles.buyLabel = Label("Price", roles.buyButtonObj);
		roles.goldIcon = Sprite("GoldIcon", roles.buyButtonObj, "gold").gameObject;
		roles.diamondIcon = Sprite("DiamondIcon", roles.buyButtonObj, "diamond").gameObject;
		// Buy and Exchange send the same BuyRole message.
		roles.exchangeButton = Button("Exchange", store.characterPage, "enable button", "CharacterPage BuyRole");
		roles.exchangeButtonObj = roles.exchangeButton.gameObject;
		roles.exchangeLabel = Label("Fragments", roles.exchangeButtonObj);
		roles.fragment_20031Icon = Sprite("Fragment20031Icon", roles.exchangeButtonObj, "fragment 20031").gameObject;
		roles.fragment_20032Icon = Sprite("Fragment20032Icon", roles.exchangeButtonObj, "fragment 20032").gameObject;
		roles.boxButton = Button("BoxButton", store.characterPage, "mystery box", "CharacterPage BuyBox");
		roles.boxButtonObj = roles.boxButton.gameObject;
		roles.boxTween = roles.boxButtonObj.AddComponent<TweenScale>();

		store.bankPage = Obj("BankPage", panel);
		BankPage bank = store.bankPage.AddComponent<BankPage>();
		// The page's bankPanel is its own object.
		bank.bankPanel = store.bankPage;
		bank.loadingPanel = Label("Waiting", store.bankPage, "Waiting for the store...").gameObject;
		bank.coinLabel = Label("Gold", store.bankPage);
		bank.diamondLabel = Label("Gems", store.bankPage);
		bank.set20019 = BankRow(bank, "20019");
		bank.set20020 = BankRow(bank, "20020");
		bank.set20021 = BankRow(bank, "20021");
		bank.set20022 = BankRow(bank, "20022");
		bank.set20023 = BankRow(bank, "20023");
		bank.set20024 = BankRow(bank, "20024");
		bank.set20025 = BankRow(bank, "20025");
		bank.set20026 = BankRow(bank, "20026");
		Button("Exit", store.bankPage, "close", "BankPage ExitBankPanel");
		return panel;
	}

	static UILabel PowerupRow(PowerupStore powerups, string id, out UILabel price, out UILabel des)
	{
		GameObject row = Obj("Item" + id, powerups.gameObject);
		des = Label("Name", row);
		price = Label("Price", row);
		UILabel count = Label("Count", row);
		// For example, id "20001" sends "Powerups buy20001".
		Button("Buy", row, "buy", "Powerups buy" + id);
		return count;
	}

	static UpgradeItemSet UpgradeRow(UpgradeStore upgrades, string id)
	{
		UpgradeItemSet row = Obj("Upgrade" + id, upgrades.gameObject).AddComponent<UpgradeItemSet>();
		row.desLabel = Label("Name", row.gameObject);
		row.levelSlider = Slider("Level", row.gameObject);
		row.priceLabel = Label("Price", row.gameObject);
		row.moneySprite = Sprite("Money", row.gameObject, "gold");
		// For example, "Upgrades upgrade20010".
		row.buyButton = Button("Buy", row.gameObject, "upgrade", "Upgrades upgrade" + id);
		return row;
	}

	static BankValueSet BankRow(BankPage bank, string id)
	{
		BankValueSet row = Obj("Pack" + id, bank.gameObject).AddComponent<BankValueSet>();
		row.mountLabel = Label("Amount", row.gameObject);
		row.priceLabel = Label("Price", row.gameObject);
		// For example, "BankPage Buy20019".
		Button("Buy", row.gameObject, "buy", "BankPage Buy" + id);
		return row;
	}

	static GameObject Missions()
	{
		GameObject panel = Obj("MissionPanel", ui);
		MissionStat stat = panel.AddComponent<MissionStat>();
		// One row per public instance field declared on MissionStat. Each row is named after its
		// field, and the row's GameObject is stored back into that field, so every such field must
		// accept a GameObject.
		foreach (System.Reflection.FieldInfo f in typeof(MissionStat).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly))
		{
			MissionSet row = Obj(f.Name, panel).AddComponent<MissionSet>();
			row.missionLabel = Label("Text", row.gameObject);
			row.missionProgress = Slider("Progress", row.gameObject);
			row.completeSprite = Sprite("Complete", row.gameObject, "complete").gameObject;
			f.SetValue(stat, row.gameObject);
		}
		Button("MainMenu", panel, "main menu", "MissionPanel MainMenu");
		return panel;
	}

	static GameObject Stats()
	{
		GameObject panel = Obj("StatPanel", ui);
		UserStatSet stat = panel.AddComponent<UserStatSet>();
		stat.maxCoinLabel = Label("Coin", panel);
		stat.maxDistanceLabel = Label("Distance", panel);
		stat.maxScoreLabel = Label("Score", panel);
		stat.playTimeLabel = Label("PlayTimes", panel);
		stat.maxCoinPerRunLabel = Label("BestCoin", panel);
		stat.maxDisPerRunLabel = Label("BestDistance", panel);
		stat.maxScorePerRunLabel = Label("BestScore", panel);
		Button("Menu", panel, "main menu", "StatPanel ClickMenu");
		return panel;
	}

	static GameObject Free()
	{
		GameObject panel = Obj("FreePanel", ui);
		FreePanel free = panel.AddComponent<FreePanel>();
		free.registerArea = Button("Register", panel, "register", "FreePanel Register").gameObject;
		free.moreCoinObj = Button("MoreCoins", panel, "more coins", "FreePanel MoreCoin").gameObject;
		Button("MoreGames", panel, "more games", "FreePanel MoreGame");
		Button("Return", panel, "return", "FreePanel Return");
		return panel;
	}

	static void Dialogs(buttoncontrol bc)
	{
		GameObject panel = Obj("Dialogs", ui);
		NoMoneyDialog dialogs = panel.AddComponent<NoMoneyDialog>();
		dialogs.noMoneyDialog = Obj("NoMoney", panel);
		Label("Text", dialogs.noMoneyDialog, "Not enough, you need");
		dialogs.label = Label("Shortfall", dialogs.noMoneyDialog);
		string[] money = { "gold", "diamond", "fragment 20031", "fragment 20032", "dollar" };
		dialogs.typeItems = new GameObject[money.Length];
		dialogs.getItems = new GameObject[money.Length];
		// typeItems[i] and getItems[i] belong to the same money kind, money[i].
		for (int i = 0; i < money.Length; i++)
		{
			dialogs.typeItems[i] = Sprite("Need" + i, dialogs.noMoneyDialog, money[i]).gameObject;
			dialogs.getItems[i] = Sprite("Get" + i, dialogs.noMoneyDialog, "get " + money[i]).gameObject;
		}
		Button("Close", dialogs.noMoneyDialog, "close", "Dialogs Close");
		Button("OpenShop", dialogs.noMoneyDialog, "bank", "Dialogs OpenShop");
		dialogs.comfirmDialog = Obj("Confirm", panel);
		Label("Text", dialogs.comfirmDialog, "Are you sure?");
		Button("Yes", dialogs.comfirmDialog, "yes", "Dialogs ConfirmYes");
		Button("No", dialogs.comfirmDialog, "no", "Dialogs ConfirmNo");
		dialogs.buyBoxDialog = Obj("BuyBox", panel);
		Label("Text", dialogs.buyBoxDialog, "Open a mystery box?");
		Button("Yes", dialogs.buyBoxDialog, "yes", "Dialogs BuyBox");
		Button("No", dialogs.buyBoxDialog, "no", "Dialogs CloseBuyBoxDialog");
		dialogs.boxPanel = bc.boxPanel;
		dialogs.bankPanel = bc.bankPanel;
		// Each dialog starts switched off, while the Dialogs panel itself stays on.
		foreach (Transform dialog in panel.transform)
			dialog.gameObject.SetActiveRecursively(false);
	}

	// ---- helpers ----

	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, float yaw = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		go.transform.localRotation = Quaternion.Euler(0, yaw, 0);
		return go;
	}

	static GameObject Find(GameObject root, string name)
	{
		// Checks direct children only and returns the first match, or null if there is none.
		foreach (Transform t in root.transform)
			if (t.name == name)
				return t.gameObject;
		return null;
	}

	static Collider Trigger(GameObject go, int layer, float sx, float sy, float sz)
	{
		go.layer = layer;
		Collider c = go.AddComponent<Collider>();
		c.isTrigger = true;
		c.size = new Vector3(sx, sy, sz);
		// The box sits on the object's ground: sy 4 gives centre y 2, spanning 0 to 4.
		c.center = new Vector3(0, sy / 2, 0);
		return c;
	}

	static Renderer Renderer(GameObject go)
	{
		Renderer r = go.AddComponent<Renderer>();
		r.material = new Material();
		return r;
	}

	static AudioSource Sound(GameObject go, bool loop)
	{
		AudioSource s = go.AddComponent<AudioSource>();
		s.loop = loop;
		return s;
	}

	static UILabel Label(string name, GameObject parent, string text = "")
	{
		UILabel label = Obj(name, parent).AddComponent<UILabel>();
		// Labels default to empty, and Host.Screen skips empty labels until the game sets text.
		label.text = text;
		return label;
	}

	static UISprite Sprite(string name, GameObject parent, string sprite)
	{
		UISprite s = Obj(name, parent).AddComponent<UISprite>();
		s.spriteName = sprite;
		return s;
	}

	static UISlider Slider(string name, GameObject parent)
	{
		return Obj(name, parent).AddComponent<UISlider>();
	}

	// message: "OBJECT METHOD", what the button sends when tapped
	static UIImageButton Button(string name, GameObject parent, string sprite, string message)
	{
		UISprite s = Sprite(name, parent, sprite);
		s.gameObject.AddComponent<Collider>();
		UIImageButton b = s.gameObject.AddComponent<UIImageButton>();
		// All three sprite states use the same name, so the sprite name shown never changes with
		// press or hover.
		b.target = s;
		b.normalSprite = b.hoverSprite = b.pressedSprite = sprite;
		// Assigned by key, so registering the same object again replaces its message.
		buttons[s.gameObject] = message;
		return b;
	}
}

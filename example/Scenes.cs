// The host's part: lays the objects of each scene as Unity's scene files would, with the components and
// field values the scripts look up. No game logic here: the scripts in src/ do the work.
using System.Collections.Generic;
using MadLevelManager;
using ORKFramework;
using ORKFramework.Behaviours;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lays each scene's objects when EngineHost reports a load: Install routes every load to Lay,
/// which switches on the scene name and calls one builder per screen, and any "lvl N" name goes to
/// Level with N. Builders create objects through Obj, mostly inactive, fill the fields the scripts
/// read, and only then activate them, so the scripts start with their references already set. Level
/// also resets ORK and defines the hero and bird combatants, and its spawners take the bird prefabs
/// in the order of the birds table. Objects are looked up by name, so the names here must match
/// what the scripts and Program find.
/// </summary>
public static class Scenes
{
	public const int HeroId = 1;
	/// <summary>
	/// Indexes into a combatant's Status; Program.Battle reads health, attack and experience
	/// through them, and Combatants sets the experience status and the magic-point maximum.
	/// </summary>
	public const int Health = 1, MagicPoints = 3, Attack = 4, Experience = 11;

	/// <summary>The bird kinds of the levels: prefab name, tag, ORK combatant id, health and attack.</summary>
	static readonly (string name, string tag, int id, int health, int attack)[] birds =
	{
		("chkn", "Birds", 2, 30, 4), ("soos", "Birds", 3, 20, 3), ("Deek", "Birds", 4, 40, 6),
		("Crow", "Bad_Bird", 5, 35, 7), ("Eagle3", "Bad_Bird", 6, 60, 9),
		("Canary1", "Extra", 7, 15, 2), ("hornbill", "Extra", 8, 50, 8),
	};

	/// <summary>Hands every loaded scene to Lay.</summary>
	public static void Install() { EngineHost.SceneLoaded = Lay; }

	/// <summary>
	/// A name matching no case and not starting with "lvl " lays nothing.
	/// </summary>
	public static void Lay(string scene)
	{
		switch (scene)
		{
			case "main": StartScreen(); break;
			case "lvl_select_multi": LevelSelect(); break;
			case "Hero_screen": HeroScreen(); break;
			case "store": Store(); break;
			case "Free_Gift": FreeGift(); break;
			default:
				// "lvl 12" yields Substring(4) = "12", so Level(12) runs; a non-numeric suffix
				// makes int.Parse throw.
				if (scene.StartsWith("lvl ")) Level(int.Parse(scene.Substring(4)));
				break;
		}
	}

	public static GameObject Obj(string name, bool active = true, GameObject parent = null)
	{
		// A parent is set only when one is given; the builders here pass none, so every object is
		// top-level.
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		// Creating an object inactive lets callers fill its components before they start.
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// The object is active by default, and the component, not the object, is returned.
	/// </summary>
	static T With<T>(string name, bool active = true) where T : Component { return Obj(name, active).AddComponent<T>(); }

	static Slider NewSlider(string name, float max = 100f)
	{
		Slider s = With<Slider>(name);
		s.maxValue = max;
		return s;
	}

	static List<Texture> Textures(int count)
	{
		List<Texture> list = new List<Texture>();
		// Each call returns a new list of blank 64×64 textures, count long.
		for (int i = 0; i < count; i++) list.Add(new Texture2D(64, 64));
		return list;
	}

	/// <summary>The hero HUD (LoadHeroData) on an object of the given name, with its texts and sliders.</summary>
	static LoadHeroData HeroHud(string name)
	{
		// The HUD stays inactive until all of its texts and sliders are assigned. Those are
		// separate top-level objects whose names carry the HUD's name as a prefix, which is how
		// Program's TextOf("Hero_detail/name") finds them.
		GameObject go = Obj(name, false);
		LoadHeroData hud = go.AddComponent<LoadHeroData>();
		hud.my_name = With<Text>(name + "/name");
		hud.my_lvl = With<Text>(name + "/level");
		hud.my_exp = With<Text>(name + "/exp");
		hud.my_mny = With<Text>(name + "/coins");
		hud.my_score = With<Text>(name + "/score");
		hud.my_mp = With<Text>(name + "/mp");
		hud.my_diamond = With<Text>(name + "/diamond");
		hud.Exp_Slider = NewSlider(name + "/exp_slider");
		hud.Mp_Slider = NewSlider(name + "/mp_slider");
		go.SetActive(true);
		return hud;
	}

	static main MainObject(string sliderName)
	{
		// The main object is also laid on the level map and in each level, not only on the start
		// screen.
		GameObject go = Obj("main", false);
		main m = go.AddComponent<main>();
		m.toaomSlider = NewSlider(sliderName);
		// Both purchase-feedback objects start inactive, so Program can tell a successful food tap
		// by finding getFoodCash.
		m.getFoodCash = Obj("getFoodCash", false);
		m.NoFoodCash = Obj("NoFoodCash", false);
		// Every caller also gets an active "Canvas" object carrying an AudioSource.
		With<AudioSource>("Canvas");
		go.SetActive(true);
		return m;
	}

	static void Sprite<T>(string name) where T : Component
	{
		GameObject go = Obj(name);
		go.AddComponent<MadSprite>();
		go.AddComponent<T>();
	}

	static void Sound()
	{
		With<AudioSource>("bk_menu");
		With<AudioSource>("score_music");
		GameObject manager = Obj("GameManager", false);
		manager.AddComponent<GameManager>().sliderval = NewSlider("Volume", 1f);
		manager.SetActive(true);
	}

	static void Banner()
	{
		// A banner is created only when no object of that name is found, so calling this again
		// adds no second one.
		if (!GameObject.Find("UM_SmartBanner")) With<UM_AdExample>("UM_SmartBanner");
	}

	/// <summary>The settings bar with its camera switch on "HUD" and the request panel.</summary>
	static void SettingsBar(GameObject hud)
	{
		changeCamera cams = hud.AddComponent<changeCamera>();
		// Three cameras are created for the switcher, all active.
		cams.cameras = new[] { With<Camera>("Camera 0"), With<Camera>("Camera 1"), With<Camera>("Camera 2") };
		GameObject bar = Obj("SettingManager", false);
		SettingManager settings = bar.AddComponent<SettingManager>();
		settings.textures = Textures(7);
		settings.bar = new Texture2D(64, 64);
		settings.req_obj = Obj("request", false);
		settings.ScreenpointToAlign = SettingManager.AlignmentScreenpoint.TopRight;
		settings.offset = new Vector2(-250f, 40f);
		bar.SetActive(true);
	}

	/// <summary>The start screen.</summary>
	public static void StartScreen()
	{
		Banner();
		GameObject ads = GameObject.Find("ads");
		// An ads object is created only when none is found; the start button and the ad counter
		// both get this same object.
		if (!ads)
		{
			ads = Obj("ads");
			ads.AddComponent<My_unity_ad_init>();
		}
		GameObject start = Obj("start_Game", false);
		start.AddComponent<start_Game>().ads_obj = ads;
		start.AddComponent<myyinit>();
		start.AddComponent<NewBehaviourScript>();
		start.AddComponent<clear_text>();
		start.SetActive(true);
		// The food sprite's click handler below needs this main object, so main is laid first.
		main m = MainObject("Food_Slider");
		Sound();
		GameObject counter = Obj("ads_counter", false);
		counter.AddComponent<ads_cnt>().ads_obj = ads;
		counter.SetActive(true);
		HeroHud("Hero_init");
		GameObject food = Obj("Get_food", false);
		food.AddComponent<MadSprite>();
		// The tap handler gets main's object to act on.
		food.AddComponent<onclicked>().mymain = m.gameObject;
		food.SetActive(true);
		With<MadText>("mycash").gameObject.AddComponent<showcash>();
		With<MadText>("diam").gameObject.AddComponent<showdimond>();
		With<MadText>("hscore").gameObject.AddComponent<showhiscore>();
		With<MadText>("eggvalue").gameObject.AddComponent<showeggs>();
		Sprite<show_Bird_story>("Bird_story");
		Sprite<showoption>("options");
		Sprite<showprice>("price");
		Sprite<ResetProfileScript>("reset_profile");
		// The settings bar's camera switch goes on an active object named "HUD".
		SettingsBar(Obj("HUD"));
		GameObject web = Obj("WebManager", false);
		WebManager links = web.AddComponent<WebManager>();
		links.textures = Textures(3);
		links.bar = new Texture2D(64, 64);
		links.ScreenpointToAlign = WebManager.AlignmentScreenpoint.BottomRight;
		links.offset = new Vector2(-150f, -40f);
		web.SetActive(true);
		GameObject share = Obj("share", false);
		my_sharing sharing = share.AddComponent<my_sharing>();
		sharing.textures = Textures(8);
		sharing.bar = new Texture2D(64, 64);
		sharing.ScreenpointToAlign = my_sharing.AlignmentScreenpoint.BottomLeft;
		sharing.offset = new Vector2(40f, -40f);
		share.SetActive(true);
		With<byebyee>("bye");
	}

	/// <summary>The level map: level buttons unlocked by the saved score.</summary>
	public static void LevelSelect()
	{
		MainObject("Food_Slider");
		Sound();
		With<chng_lvl_num>("level_map");
		With<Text>("hiscore");
		With<Button>("Get Food");
		// Eight level buttons, named 11112 to 11119, all start locked.
		for (int i = 11112; i <= 11119; i++) With<Button>(i.ToString()).interactable = false;
		With<loadlvl>("levels");
		With<mai>("home");
		With<MadText>("mycash").gameObject.AddComponent<showcash>();
		// The station starts inactive and is activated in the same line, after its component is
		// added.
		Obj("lvl_station", false).AddComponent<lvl_station>().gameObject.SetActive(true);
	}

	/// <summary>The hero screen: HUD, stats with their upgrades, the name field.</summary>
	public static void HeroScreen()
	{
		HeroHud("Hero_init");
		GameObject stats = Obj("Hero_stats", false);
		stats.AddComponent<AudioSource>();
		Hero_Full_details details = stats.AddComponent<Hero_Full_details>();
		details.atk = With<Text>("atk");
		details.def = With<Text>("def");
		details.matk = With<Text>("matk");
		details.mdef = With<Text>("mdef");
		details.agi = With<Text>("agi");
		details.dex = With<Text>("dex");
		details.lux = With<Text>("lux");
		details.my_mny = With<Text>("coins");
		details.my_diamond = With<Text>("diamonds");
		// The hit sound is a new, empty clip.
		details.impact = new AudioClip();
		stats.SetActive(true);
		GameObject naming = Obj("name", false);
		naming.AddComponent<name_setting>().my_name = With<InputField>("name_field");
		naming.SetActive(true);
		With<mai>("home");
	}

	/// <summary>The store: billing, the shop behind its lock.</summary>
	public static void Store()
	{
		HeroHud("Hero_init");
		Obj("lock");
		Obj("Shop");
		GameObject shop = Obj("store", false);
		shop.AddComponent<up_me>().txt = With<Text>("status");
		shop.SetActive(true);
	}

	/// <summary>Free gifts: the social links that pay once, and the ad rewards.</summary>
	public static void FreeGift()
	{
		HeroHud("Hero_init");
		Banner();
		With<geft_me>("gifts");
		With<Button>("Button_fb_like");
		With<Button>("Button_fb_fol");
		With<Button>("Button_twt_fol");
		With<Button>("Button_free1000");
		With<Button>("Button_free500");
		With<My_unity_ad_init>("rewards");
		With<Link>("links");
	}

	/// <summary>ORK's project data for a level: the hero and the birds as combatants, and their prefabs.</summary>
	static GameObject[] Combatants(GameObject escape)
	{
		// Resetting first means each level load defines its combatants from scratch.
		ORK.Reset();
		GameObject hero = EngineHost.Prefab("Hero_man_1");
		hero.AddComponent<NavMeshAgent>().speed = 3f;
		hero.AddComponent<MyPwr>();
		CombatantDefinition h = ORK.Combatants.Define(HeroId, hero, 1, 120, 100, 100, 20, 8, 5, 5, 6, 6, 3, 0);
		h.experienceStatus = Experience;
		h.maxValues[MagicPoints] = 100;
		// Ten experience thresholds, in ascending order.
		h.experience = new[] { 26, 60, 110, 180, 270, 380, 510, 660, 830, 1020 };
		List<GameObject> prefabs = new List<GameObject>();
		// Prefabs are added in table order, so prefabs[0..2] are chkn, soos and Deek, and
		// prefabs[3] is Crow; Level indexes them that way.
		foreach (var kind in birds)
		{
			GameObject bird = EngineHost.Prefab(kind.name);
			bird.tag = kind.tag;
			bird.AddComponent<NavMeshAgent>().speed = 3.5f;
			// Each bird gets the escape point passed in from Level.
			bird.AddComponent<mynav>().escape_Target = escape;
			bird.AddComponent<MyPwr>();
			ORK.Combatants.Define(kind.id, bird, 1, kind.health, 0, 0, kind.attack, 2, 0, 0, 2, 2, 1, 0);
			prefabs.Add(bird);
		}
		return prefabs.ToArray();
	}

	static Transform Point(string name, float x, float z)
	{
		GameObject go = Obj(name);
		go.transform.position = new Vector3(x, 0f, z);
		return go.transform;
	}

	/// <summary>A level: the food under the cage, the bird spawners, the fight's stands and arena, the
	/// result panel.</summary>
	public static void Level(int number)
	{
		GameObject escape = Obj("bird_escape");
		// The escape point lies 40 units along z from the origin.
		escape.transform.position = new Vector3(0f, 0f, 40f);
		GameObject[] prefabs = Combatants(escape);
		MainObject("Food_Slider");
		With<AudioSource>("bk_menu");
		With<AudioSource>("score_music");
		GameObject hud = Obj("HUD");
		hud.AddComponent<AudioListener>();
		SettingsBar(hud);
		HeroHud("Hero_detail");
		Banner();
		GameObject war = Obj("lvl_war", false);
		Fight_Control fight = war.AddComponent<Fight_Control>();
		// Fixed slot counts: 4 heroes, 8 allies and 40 enemies.
		fight.Hero = new GameObject[4];
		fight.Aliance = new GameObject[8];
		fight.enemy = new GameObject[40];
		war.SetActive(true);
		GameObject boxy = Obj("Boxy", false);
		// The cage's fade and animator start disabled.
		boxy.AddComponent<FadeInOutShaderColor>().enabled = false;
		boxy.AddComponent<Animator>().enabled = false;
		boxy.AddComponent<stop_nav>();
		boxy.SetActive(true);
		With<Camera>("Main Camera").gameObject.AddComponent<Animator>();
		foreach (string prop in new[] { "rope", "Box001", "hand", "Slider", "gdr", "Tanaka" }) Obj(prop);
		GameObject toom = Obj("toom");
		// mynav measures its catch radius from this collider's radius times toom's x scale.
		toom.AddComponent<SphereCollider>();
		// The stands and spawn points lie along the z axis at x = 0.
		Point("Enemy_stand", 0f, 6f);
		Point("pet_stand", 0f, -4f);
		Point("Hero_spawn", 0f, -10f);
		Point("Hero_Stand", 0f, -6f);
		With<BattleComponent>("Arena");

		// lvl stays inactive until every panel, star and text below is assigned.
		GameObject level = Obj("lvl", false);
		lvl_Adap adap = level.AddComponent<lvl_Adap>();
		adap.cur_lvl_num = number;
		adap.HUD = hud;
		adap.WAR_HUD = Obj("WAR_HUD", false);
		adap.scr_panel = Obj("scr_panel", false);
		adap.Toggle_scr_panel = Obj("Toggle_scr_panel", false);
		adap.Fill_Food_panel = Obj("Fill_Food_panel", false);
		adap.star_1 = Obj("star_1", false);
		adap.star_2 = Obj("star_2", false);
		adap.star_3 = Obj("star_3", false);
		adap.go_2next_lvl = Obj("go_2next_lvl", false);
		adap.tip1 = Obj("tip1", false);
		adap.matloop = With<Text>("to_win");
		adap.hint = With<Text>("hint");
		adap.al_toom = toom;
		adap.Hero = new[] { Obj("hero_slot") };
		adap.pet = new GameObject[0];
		adap.pet_spawn_point = new Transform[0];
		level.SetActive(true);

		// Both spawners share these three gates: left, right and far.
		Transform[] gates = { Point("gate_1", -12f, 0f), Point("gate_2", 12f, 0f), Point("gate_3", 0f, 14f) };
		GameObject spawners = Obj("spawners", false);
		SpawnGold gold = spawners.AddComponent<SpawnGold>();
		// The regular spawner uses chkn, soos and Deek; the bad spawner uses only Crow.
		gold.items = new[] { prefabs[0], prefabs[1], prefabs[2] };
		gold.spawnpoint = gates;
		SpawnBad bad = spawners.AddComponent<SpawnBad>();
		bad.items = new[] { prefabs[3] };
		bad.spawnpoint = gates;
		// From level 7 up the bad spawner gets a maximum of 3; below that it gets 0.
		bad.maxbird = number >= 7 ? 3 : 0;
		spawners.SetActive(true);

		GameObject food = Obj("check_food", false);
		check_food check = food.AddComponent<check_food>();
		check.Fill_Food_panel = adap.Fill_Food_panel;
		// The fill-food text carries a scale animation that starts disabled.
		check.Fill_Food_text = Obj("Fill_Food_text");
		check.Fill_Food_text.AddComponent<MadAnimScale>().enabled = false;
		food.SetActive(true);
		// Only level 1 gets the tutorial and the finger hint; Program.Play relies on F_Tuttorial
		// existing only here.
		if (number == 1)
		{
			GameObject tut = Obj("tutorial", false);
			Tut t = tut.AddComponent<Tut>();
			t.Tuttorial = Obj("Tuttorial", false);
			t.F_Tuttorial = Obj("F_Tuttorial", false);
			t.zr1 = Obj("zr1");
			t.zr2 = Obj("zr2");
			t.zr3 = Obj("zr3");
			tut.SetActive(true);
			GameObject finger = Obj("finger_hint", false);
			finger.AddComponent<show_repeat>().fngr = Obj("fngr");
			finger.SetActive(true);
		}
	}
}

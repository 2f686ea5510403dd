/*
 * Builds two scenes by hand and plays through them from Main, printing a line after each step.
 * Host makes objects and components, fills leftover public reference fields with child objects by
 * reflection, advances frames and sends click messages. MenuScene and LevelScene lay out their
 * hierarchies in their constructors, assigning fields before calling Wire so those values are
 * kept. Main goes from the main menu through campaign, map 1 and level 1 to the loadout and start.
 * If the level scene was loaded, it clears the player loop, builds LevelScene and runs frames
 * until the enemy is dead.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using UnityEngine;

/// <summary>
/// The engine's part: builds the objects a scene holds, wires their fields, runs frames and
/// delivers clicks as NGUI does.
/// </summary>
public static class Host {
	public static GameObject Go(string name, GameObject parent = null) {
		GameObject go = new GameObject(name);
		// The parent setter keeps the world position, so a fresh object at the origin placed under
		// a parent at (0, 2, -10) gets local position (0, -2, 10).
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	public static T Add<T>(string name, GameObject parent = null) where T : Component, new() {
		return Go(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// Gives every unset public GameObject or component field an object of its own, named after the
	/// field, under the behaviour's object.
	/// </summary>
	public static T Wire<T>(T mb) where T : Component {
		// GetFields() with no flags returns only public fields.
		foreach (FieldInfo f in mb.GetType().GetFields()) {
			// Fields that are already set are kept, so callers assign their own values before
			// Wire.
			if (f.GetValue(mb) != null) continue;
			// Other component fields get an AddComponent call built by reflection for the field's
			// type. Transform is skipped because every object already has one. Arrays, lists and
			// other types stay null.
			if (f.FieldType == typeof(GameObject)) f.SetValue(mb, Go(f.Name, mb.gameObject));
			else if (f.FieldType.IsSubclassOf(typeof(Component)) && f.FieldType != typeof(Transform))
				f.SetValue(mb, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(f.FieldType).Invoke(Go(f.Name, mb.gameObject), null));
		}
		// Returned so that calls can chain, as in nav = Host.Wire(Host.Add<navigation>(...)).
		return mb;
	}

	public static void Frames(float seconds, float step = 0.125f) {
		// The frame count is seconds divided by step: 1.25 s at 0.125 s gives 10 frames, and 2 s
		// gives 16.
		for (float t = 0; t < seconds; t += step) PlayerLoop.Frame(step);
	}

	/// <summary>
	/// A button's click: its function name sent to its target.
	/// </summary>
	public static void Click(Component target, string functionName) {
		// SendMessage reaches every MonoBehaviour on the target's object, not only the target
		// component.
		target.gameObject.SendMessage(functionName);
	}
}

/// <summary>
/// The menu scene: the menu with its four panels, the coin shop with six prices, the map list, the
/// level select in panel 1 with one page of three level buttons, the settings with a music toggle
/// and two flags, and the loadout on panel 3 with primaries m4 (free) and awp (1200), secondaries
/// pistol (free) and uzi (900).
/// </summary>
public class MenuScene {
	public menu menu;
	public GameObject[] panels = new GameObject[4];
	public navigation nav;
	public levelSelectButton[] levelButtons = new levelSelectButton[3];
	public togleonoffbutton music;
	public flagsMenu flags;
	public envanterPanel env;
	public envItem[] primaries, secondaries;

	public MenuScene() {
		menu = Host.Add<menu>("menu");
		// Main later reads isPlaying from this AudioSource.
		menu.gameObject.AddComponent<AudioSource>();
		for (int i = 0; i < 4; i++) panels[i] = Host.Go("panel" + i, menu.gameObject);
		menu.panels = panels;
		buyPanel shop = Host.Add<buyPanel>("buyPanel", menu.gameObject);
		shop.priceLabels = new UILabel[6];
		for (int i = 0; i < 6; i++) shop.priceLabels[i] = Host.Add<UILabel>("price" + i, shop.gameObject);
		menu._buyPanel = shop.gameObject;
		// Parented under panel 1, so its behaviours are live only while panel 1 and the menu are
		// active.
		menu.levelSelect = Host.Go("levelSelect", panels[1]);
		// Runs after the assignments above so it leaves them alone. Any other public object field
		// still null, such as settingPanel used below, gets a child object.
		Host.Wire(menu);

		nav = Host.Wire(Host.Add<navigation>("navigation", menu.levelSelect));
		GameObject page = Host.Go("page", nav.gameObject);
		// All four fields share one array holding the single page.
		nav.levelselect_c = nav.levelselect_c_factory = nav.levelselect_s = nav.levelselect_s_factory = new GameObject[] { page };
		for (int i = 0; i < 3; i++) {
			levelSelectButton button = Host.Add<levelSelectButton>("level" + (i + 1), page);
			button.level = i + 1;
			button.menu = menu.gameObject;
			button.gameObject.AddComponent<BoxCollider>();
			// Added before stars, so it is child 0; Main reads its sprite through GetChild(0).
			Host.Add<UISprite>("background", button.gameObject).spriteName = "levelSelect";
			stars levelStars = Host.Add<stars>("stars", button.gameObject);
			levelStars.starsAry = new GameObject[] { Host.Go("star1", levelStars.gameObject), Host.Go("star2", levelStars.gameObject), Host.Go("star3", levelStars.gameObject) };
			levelButtons[i] = button;
		}

		music = Host.Wire(Host.Add<togleonoffbutton>("music", menu.settingPanel));
		// Set after Wire, so it replaces whatever Wire put there.
		music.menu = menu.gameObject;
		flags = Host.Add<flagsMenu>("flags", menu.settingPanel);
		// Flag parents under flags.gameObject, so flags must be assigned first, as it is on the
		// line above.
		flags.flags = new GameObject[] { Flag("English", 0), Flag("Turkish", 1) };

		// Wired first so that primaryPanel, secondaryPanel and armorPanel exist before Item and
		// the armor buttons parent under them.
		env = Host.Wire(Host.Add<envanterPanel>("envanter", panels[3]));
		env.mainMenu = menu.gameObject;
		primaries = new envItem[] { Item(env.primaryPanel, "m4", 0, true), Item(env.primaryPanel, "awp", 1200, true) };
		secondaries = new envItem[] { Item(env.secondaryPanel, "pistol", 0, false), Item(env.secondaryPanel, "uzi", 900, false) };
		env.itemList_Primary = new List<GameObject> { primaries[0].gameObject, primaries[1].gameObject };
		env.itemList_secondary = new List<GameObject> { secondaries[0].gameObject, secondaries[1].gameObject };
		env.defaultPrimary = primaries[0].gameObject;
		env.defaultSecondary = secondaries[0].gameObject;
		// Each button's name and function name are the same, and each sends to env.
		foreach (string click in new string[] { "newHealthClick", "newArmorBuy" }) {
			UIButtonMessage button = Host.Add<UIButtonMessage>(click, env.armorPanel);
			button.target = env.gameObject;
			button.functionName = click;
		}
	}

	GameObject Flag(string language, int itemNo) {
		flagbutton flag = Host.Add<flagbutton>(language, flags.gameObject);
		flag.itemNo = itemNo;
		flag.gameObject.AddComponent<UISprite>();
		return flag.gameObject;
	}

	/// <summary>
	/// The sprite name and prefab name are both the item name. xp carries the price, so 0 means
	/// free.
	/// </summary>
	envItem Item(GameObject panel, string name, int xp, bool primary) {
		envItem item = Host.Add<envItem>(name, panel);
		item.sprit = item.gameObject.AddComponent<UISprite>();
		item.sprit.spriteName = name;
		item.prefabName = name;
		item.xp = xp;
		// This marker is toggled by envItem.refreshIsBuy.
		item.buyMark = Host.Go("buyMark", item.gameObject);
		weaponProperty property = item.gameObject.AddComponent<weaponProperty>();
		property.primary = primary;
		property.envanter = env;
		return item;
	}
}

/// <summary>
/// The level scene: LevelControl with one stage and its spawn point (tag map1) for every mode
/// and map, the camera handle with shaking, gPlayer with m4 and pistol, the game manager, and one
/// enemy soldier with two waypoints and a cover point.
/// </summary>
public class LevelScene {
	public LevelControl control;
	public GameObject stage, spawn;
	public shaking shake;
	public gPlayer player;
	public gameManager manager;
	public CharacterVillianV2 enemy;
	public Transform waypoints, cover;

	public LevelScene() {
		shake = Host.Add<shaking>("camHandle");
		shake.gameObject.AddComponent<AudioSource>();
		shake.tPos = shake.gameObject.AddComponent<TweenPosition>();
		shake.cam = Host.Go("mainCamera", shake.gameObject);
		shake.lightEffect = Host.Add<TweenAlpha>("hitFlash");
		// Alpha starts at 0, so the hit flash is hidden until a hit.
		shake.lightEffect.gameObject.AddComponent<UISprite>().alpha = 0;
		player = Host.Add<gPlayer>("player", shake.cam);
		player._shaking = shake;
		shake.gplayer = player;
		player.bulletLabel = Host.Add<UILabel>("bulletLabel");
		// The arguments are name, bullets per clip, delay between shots, reload delay and damage
		// per hit. For example, m4 holds 30 bullets and deals 30 damage.
		player.weapons = new GameObject[] { Weapon("m4", 30, 0.25f, 2000, 30), Weapon("pistol", 12, 0.5f, 1500, 20) };

		control = Host.Add<LevelControl>("levelControl");
		control.camHandle = shake.gameObject;
		control.camHandleLook = Host.Go("camHandleLook");
		stage = Host.Go("stage1");
		stage.active = false;
		spawn = Host.Go("spawn1");
		spawn.tag = "map1";
		spawn.transform.position = new Vector3(0, 2, -10);
		// All four fields refer to the same one-element list.
		control.levels = control.levelc = control.levels_factory = control.levelc_factory = new List<GameObject> { stage };
		control.camPos_Survival = control.camPos_Campaign = control.camPos_Survival_factory = control.camPos_Campaign_factory = new List<GameObject> { spawn };
		control.lightMap01 = new Texture2D();
		control.lightMap02 = new Texture2D();
		// Wired after the lists and lightmaps so they are kept. Unset fields such as endPanel get
		// child objects here.
		Host.Wire(control);

		manager = Host.Add<gameManager>("gameManager");
		manager._shaking = shake;
		// Must come after Wire on control, because before it endPanel may still be null.
		manager.endPanel = control.endPanel;

		enemy = Host.Add<CharacterVillianV2>("enemy");
		enemy.gameObject.AddComponent<NavMeshAgent>();
		enemy.gameObject.AddComponent<Animation>();
		enemy.shotgunSound = enemy.gameObject.AddComponent<AudioSource>();
		enemy.colliderBody = Host.Add<BoxCollider>("body", enemy.gameObject);
		enemy.colliderHead = Host.Add<BoxCollider>("head", enemy.gameObject);
		enemy.fakeShadow = Host.Go("shadow", enemy.gameObject);
		enemy._GameManeger = manager.gameObject;
		enemy.transform.position = new Vector3(10, 0, 20);
		waypoints = Host.Go("waypoint1").transform;
		waypoints.position = new Vector3(10, 0, 20);
		// The position is set after parenting, so the world position is (14, 0, 20) and the local
		// position under waypoint1 is (4, 0, 0).
		Host.Go("waypoint2", waypoints.gameObject).transform.position = new Vector3(14, 0, 20);
		cover = Host.Go("cover").transform;
		cover.position = new Vector3(6, 0, 16);
	}

	static GameObject Weapon(string name, int bullets, float shootDelay, float reloadDelayMs, int healthImpact) {
		WeaponsInfo w = Host.Add<WeaponsInfo>(name);
		// A full clip and a full reload count to start with, plus 5 spare clips.
		w.reloadBullet = w.bullet = bullets;
		w.clipGun = 5;
		w.shakingVal = 1;
		w.shootDelay = shootDelay;
		w.reloadDelayMs = reloadDelayMs;
		w.sound = w.gameObject.AddComponent<AudioSource>();
		w.reloadSound = w.gameObject.AddComponent<AudioSource>();
		w.prefabName = name;
		w.healthImpact = healthImpact;
		w.gameObject.AddComponent<Animation>();
		w.gameObject.AddComponent<TweenPosition>();
		return w.gameObject;
	}
}

/// <summary>
/// Runs the game from its main menu and plays a short session as a player would.
/// </summary>
public static class Program {
	static void Step(string text) {
		Console.WriteLine(">> " + text);
	}

	static string Shown(GameObject[] panels) {
		// Index of the first active panel. If none is active this gives -1.
		return Array.FindIndex(panels, p => p.active).ToString();
	}

	public static void Main() {
		// Set before the scene is built so the menu shows these 1500 coins.
		PlayerPrefs.SetInt("COIN", 1500);
		MenuScene m = new MenuScene();
		// One frame wakes every new component: Awake and OnEnable, then Start and Update.
		PlayerLoop.Frame(0.125f);
		Step("Main menu: panel " + Shown(m.panels) + " shown, coins " + m.menu.coinMain.text + ", music playing " + m.menu.GetComponent<AudioSource>().isPlaying);

		Host.Click(m.menu, "OnClick_Campaign");
		Step("Campaign: panel " + Shown(m.panels) + ", map list on " + m.menu.maps.active + ", labels " + m.menu.campaignLabel.text + " / " + m.menu.mapsLabel.text);

		Host.Click(m.menu, "onClick_CampaignMap01");
		Step("Map 1: level select on " + m.menu.levelSelect.active + ", level 1 open (collider " + m.levelButtons[0].GetComponent<BoxCollider>().size + "), level 2 locked (sprite " + m.levelButtons[1].transform.GetChild(0).GetComponent<UISprite>().spriteName + ")");

		// The button forwards loadSelectLevel with its level number, 1, to the menu object.
		m.levelButtons[0].gameObject.SendMessage("OnClick");
		Step("Level 1: ACT_LEVEL " + PlayerPrefs.GetInt("ACT_LEVEL") + ", panel " + Shown(m.panels) + " (loadout), loading " + m.env.loadingPanel.active);

		Host.Frames(1.25f);
		Step("Loadout ready: loading " + m.env.loadingPanel.active + ", primary " + db.GetPrimaryW() + ", secondary " + db.GetSecondaryW() + ", coins " + m.env.coinLabel.text);

		Host.Click(m.env, "OnStartNorm");
		Host.Frames(1.75f);
		Step("Start pressed: scene " + Application.loadedLevelName);
		// Only when Start actually switched to navMaps does the level part run.
		if (Application.loadedLevelName != "navMaps") return;

		// Drops every menu behaviour and pending Invoke and resets time to 0 before the level's
		// objects are added.
		PlayerLoop.Clear();
		LevelScene level = new LevelScene();
		PlayerLoop.Frame(0.125f);
		Step("Level: camera at " + level.shake.transform.position + ", stage on " + level.stage.active + ", ammo " + level.player.bulletLabel.text);

		level.enemy.SetPoints(level.waypoints);
		level.enemy.SetTarget(level.shake.transform);
		level.enemy.SetAttackTime(40, 80);
		Host.Frames(2);
		Step("Enemy patrols: at " + level.enemy.transform.position + ", state " + level.enemy.actAnm);

		level.enemy.SetDefencePoint(level.cover, 0);
		// Gives up after 1000 one-frame steps, which is 125 s of game time. Each step also lets 10
		// ms of wall-clock time pass.
		for (int i = 0; i < 1000 && !level.shake.lightEffect.enabled; i++) {
			Host.Frames(0.125f);
			Thread.Sleep(10);
		}
		Step("Enemy in cover at " + level.enemy.transform.position + ", firing; the sixth shot hit the player: flash " + level.shake.lightEffect.enabled);
		Host.Frames(0.5f);
		Step("Hit feedback: flash alpha " + level.shake.lightEffect.GetComponent<UISprite>().alpha.ToString("0.00"));

		while (!level.enemy.isDeath) {
			if (level.player.isShootWait() && level.player.isShoot()) {
				level.player.Shoot();
				// When OnHitBody returns true, OnDeath runs.
				if (level.enemy.OnHitBody(level.player.getActiveHealtImpact())) level.enemy.OnDeath();
				Step("Player fires: ammo " + level.player.bulletLabel.text + ", enemy health " + level.enemy.healt);
			}
			Host.Frames(0.125f);
		}
		// 5.25 s is 42 frames.
		Host.Frames(5.25f);
		// An Object is false once destroyed, so this prints True after removal.
		Step("Enemy died and was removed: " + !level.enemy.gameObject);
	}
}

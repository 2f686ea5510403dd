using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The menu scene: the menu with its four panels and the loadout on panel 3, with two primary
/// items (m4 for 0, awp for 1200) and two secondary ones (pistol for 0, uzi for 900).
/// </summary>
public class MenuScene {
	public menu menu;
	public GameObject[] panels = new GameObject[4];
	public envanterPanel env;
	public envItem[] primaries, secondaries;

	public MenuScene() {
		menu = Scene.Add<menu>("menu");
		menu.gameObject.AddComponent<AudioSource>();
		for (int i = 0; i < 4; i++) panels[i] = Scene.Go("panel" + i, menu.gameObject);
		menu.panels = panels;
		buyPanel shop = Scene.Add<buyPanel>("buyPanel", menu.gameObject);
		shop.priceLabels = new UILabel[] { Scene.Add<UILabel>("price0", shop.gameObject), Scene.Add<UILabel>("price1", shop.gameObject) };
		menu._buyPanel = shop.gameObject;
		Scene.Wire(menu);

		env = Scene.Wire(Scene.Add<envanterPanel>("envanter", panels[3]));
		env.mainMenu = menu.gameObject;
		primaries = new envItem[] { Item(env.primaryPanel, "m4", 0, true), Item(env.primaryPanel, "awp", 1200, true) };
		secondaries = new envItem[] { Item(env.secondaryPanel, "pistol", 0, false), Item(env.secondaryPanel, "uzi", 900, false) };
		env.itemList_Primary = new List<GameObject> { primaries[0].gameObject, primaries[1].gameObject };
		env.itemList_secondary = new List<GameObject> { secondaries[0].gameObject, secondaries[1].gameObject };
		env.defaultPrimary = primaries[0].gameObject;
		env.defaultSecondary = secondaries[0].gameObject;
	}

	envItem Item(GameObject panel, string name, int xp, bool primary) {
		envItem item = Scene.Add<envItem>(name, panel);
		item.sprit = item.gameObject.AddComponent<UISprite>();
		item.sprit.spriteName = name;
		item.prefabName = name;
		item.xp = xp;
		item.buyMark = Scene.Go("buyMark", item.gameObject);
		weaponProperty property = item.gameObject.AddComponent<weaponProperty>();
		property.primary = primary;
		property.envanter = env;
		return item;
	}
}

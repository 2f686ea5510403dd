/*
 * Checks the level controller at start and through its buttons. Start writes MODE, ACT_MAP and
 * ACT_LEVEL and runs one frame; from these the level places the camera at the stage's spawn point,
 * switches the stage and area on, picks a lightmap and hides the loading panel. Next, restart,
 * menu and shop are clicked and judged by the scene name that loading records and by PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LevelTests {
	LevelScene l;

	public LevelTests() {
		Scene.Reset();
		l = new LevelScene();
	}

	void Start(int mode, int map, int level) {
		PlayerPrefs.SetInt("MODE", mode);
		PlayerPrefs.SetInt("ACT_MAP", map);
		PlayerPrefs.SetInt("ACT_LEVEL", level);
		PlayerLoop.Frame(0.125f);
	}

	[Fact]
	public void StartPlacesTheCameraOnTheStagesSpawnPointAndTurnsTheStageOn() {
		// The area is switched off first, so its being on afterwards proves that Start turned it
		// on.
		l.control.area01.active = false;
		Start(1, 0, 1);
		Vector3 spawn = l.spawn.transform.position;
		Assert.Equal(spawn, l.shake.transform.position);
		Assert.Equal(spawn, l.control.camHandleLook.transform.position);
		Assert.True(l.stage.active);
		Assert.Equal(spawn, l.shake.tPos.from);
		Assert.Same(l.control.lightMap02, LightmapSettings.lightmaps[0].lightmapFar);
		Assert.True(l.control.area01.active);
		Assert.False(l.control.area02.active);
		Assert.False(l.control.loadingPanel.active);
	}

	[Fact]
	public void TheSpawnPointsTagPicksTheCampaignAreaAndOtherMapsHideBoth() {
		// The spawn point's tag, not the map number, chooses between the two campaign areas.
		l.spawn.tag = "map2";
		Start(1, 0, 1);
		Assert.False(l.control.area01.active);
		Assert.True(l.control.area02.active);

		// Rebuilds from scratch so that the survival case on map 1 starts clean.
		Scene.Reset();
		l = new LevelScene();
		Start(0, 1, 1);
		Assert.True(l.stage.active);
		Assert.False(l.control.area01.active || l.control.area02.active);
		Assert.Same(l.control.lightMap01, LightmapSettings.lightmaps[0].lightmapFar);
	}

	[Fact]
	public void NextLevelLoadsTheNextStageAndTheLastGoesBackToTheMenu() {
		GameObject spawn2 = Host.Go("spawn2");
		// Gives the campaign two stages, so level 1 has a next level and level 2 is the last.
		l.control.camPos_Campaign = new List<GameObject> { l.spawn, spawn2 };
		l.control.levelc = new List<GameObject> { l.stage, Host.Go("stage2") };
		Start(1, 0, 1);
		Host.Click(l.control, "nextLevel");
		Assert.Equal(2, PlayerPrefs.GetInt("ACT_LEVEL"));
		// From level 1 on map 0, the next level raises ACT_LEVEL to 2 and loads navMaps behind the
		// loading panel.
		Assert.Equal("navMaps", Application.loadedLevelName);
		Assert.True(l.control.loadingPanel.active);

		Host.Click(l.control, "nextLevel");
		// On the last stage nextLevel leaves the level unchanged and goes to the menu instead.
		Assert.Equal(2, PlayerPrefs.GetInt("ACT_LEVEL"));
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void RestartMainMenuAndShopLoadTheirScenes() {
		Start(1, 1, 1);
		PlayerPrefs.SetInt("ACT_LEVEL", 3);
		l.control.endPanel.active = true;
		Host.Click(l.control, "restartGame");
		// On map 1 restarting reloads navMaps2 with the same level and hides the end panel.
		Assert.Equal("navMaps2", Application.loadedLevelName);
		Assert.False(l.control.endPanel.active);
		Assert.Equal(3, PlayerPrefs.GetInt("ACT_LEVEL"));
		Host.Click(l.control, "mainMenu");
		Assert.Equal("menu", Application.loadedLevelName);

		// Cleared so that the next check proves shopMenu itself loaded the menu.
		Application.loadedLevelName = "";
		Host.Click(l.control, "shopMenu");
		Assert.Equal("menu", Application.loadedLevelName);
		// The shop raises the level from 3 to 4 and sets SHOPOPEN, so the menu opens on the
		// loadout.
		Assert.Equal(4, PlayerPrefs.GetInt("ACT_LEVEL"));
		Assert.Equal(1, PlayerPrefs.GetInt("SHOPOPEN"));
	}

	[Fact]
	public void TheShopAdvancesNoFurtherThanTheLastCampaignLevel() {
		Start(1, 1, 1);
		PlayerPrefs.SetInt("ACT_LEVEL", 8);
		Host.Click(l.control, "shopMenu");
		// At level 8 the shop leaves ACT_LEVEL as it is, treating 8 as the last campaign level.
		Assert.Equal(8, PlayerPrefs.GetInt("ACT_LEVEL"));
	}
}

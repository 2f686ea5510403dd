/*
 * Checks the main menu's panels, labels, music, key handling and outside links, starting with 750
 * coins. Panels reports which of the four menu panels are active, in array order: main, maps, then
 * the loadout at index 3. Clicks go through Host.Click, and Escape is set through Input for one
 * frame.
 */
using UnityEngine;
using Xunit;

public class MenuTests {
	MenuScene m;

	public MenuTests() {
		Scene.Reset();
		PlayerPrefs.SetInt("COIN", 750);
		m = new MenuScene();
	}

	bool[] Panels() {
		return System.Array.ConvertAll(m.panels, p => p.active);
	}

	[Fact]
	public void StartsOnTheMainPanelWithCoinsAndMusic() {
		PlayerLoop.Frame(0.125f);
		// After the first frame only the main panel is active, the coin label shows the stored 750
		// and music plays unless db turns it off.
		Assert.Equal(new[] { true, false, false, false }, Panels());
		Assert.False(m.menu.levelSelect.active);
		Assert.Equal("750", m.menu.coinMain.text);
		Assert.True(m.menu.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void MusicStaysOffWhenTheDbSaysSo() {
		db.SetMusic(0);
		PlayerLoop.Frame(0.125f);
		Assert.False(m.menu.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void ShopOpenStartsOnTheLoadoutAndClearsTheKey() {
		PlayerPrefs.SetInt("SHOPOPEN", 1);
		PlayerLoop.Frame(0.125f);
		Assert.Equal(new[] { false, false, false, true }, Panels());
		// SHOPOPEN opens the loadout directly and is reset to 0, so it takes effect only once.
		Assert.Equal(0, PlayerPrefs.GetInt("SHOPOPEN"));
		Host.Click(m.menu, "OnClick_Back");
		Assert.Equal(new[] { true, false, false, false }, Panels());
	}

	[Fact]
	public void CampaignAndSurvivalOpenTheMapListWithLocalizedLabels() {
		PlayerLoop.Frame(0.125f);
		Host.Click(m.menu, "OnClick_Campaign");
		// Campaign writes MODE 1 and Survival MODE 0.
		Assert.Equal(1, PlayerPrefs.GetInt("MODE"));
		Assert.Equal(new[] { false, true, false, false }, Panels());
		Assert.True(m.menu.maps.active);
		// campaignLabel shows the maps text and mapsLabel the mode's name; the expectations pin
		// this pairing as it is.
		Assert.Equal("MAPS", m.menu.campaignLabel.text);
		Assert.Equal("CAMPAIGN", m.menu.mapsLabel.text);

		Localization.instance.currentLanguage = "Turkish";
		Host.Click(m.menu, "OnClick_Survival");
		Assert.Equal(0, PlayerPrefs.GetInt("MODE"));
		Assert.Equal("HARİTALAR", m.menu.campaignLabel.text);
		Assert.Equal("HAYATTA KALMA", m.menu.mapsLabel.text);
	}

	[Fact]
	public void AMapOpensTheLevelSelectInCampaignAndTheLoadoutInSurvival() {
		PlayerLoop.Frame(0.125f);
		Host.Click(m.menu, "OnClick_Campaign");
		Host.Click(m.menu, "onClick_CampaignMap02");
		// Map buttons store a zero-based map, so Map02 gives ACT_MAP 1.
		Assert.Equal(1, PlayerPrefs.GetInt("ACT_MAP"));
		Assert.True(m.menu.levelSelect.active);
		Assert.False(m.menu.maps.active);
		Assert.False(m.panels[3].active);

		Host.Click(m.menu, "OnClick_Back");
		Host.Click(m.menu, "OnClick_Back");
		Host.Click(m.menu, "OnClick_Survival");
		// In survival a map skips the level select: it sets level 1 and opens the loadout.
		Host.Click(m.menu, "onClick_CampaignMap01");
		Assert.Equal(0, PlayerPrefs.GetInt("ACT_MAP"));
		Assert.Equal(1, PlayerPrefs.GetInt("ACT_LEVEL"));
		Assert.Equal(new[] { false, false, false, true }, Panels());
	}

	[Fact]
	public void BackAndEscapeStepBackAndEscapeOnTheMainPanelQuits() {
		PlayerLoop.Frame(0.125f);
		Host.Click(m.menu, "OnClick_Campaign");
		Host.Click(m.menu, "onClick_CampaignMap01");
		Input.SetKeyDown(KeyCode.Escape);
		// Escape from the level select steps back to the map list, with the same label texts as a
		// direct Campaign click.
		PlayerLoop.Frame(0.125f);
		Assert.Equal(new[] { false, true, false, false }, Panels());
		Assert.True(m.menu.maps.active);
		Assert.False(m.menu.levelSelect.active);
		Assert.Equal("MAPS", m.menu.campaignLabel.text);

		Host.Click(m.menu, "OnClick_Back");
		Assert.Equal(new[] { true, false, false, false }, Panels());
		Assert.True(m.menu.networkButton.active);
		Input.SetKeyDown(KeyCode.Escape);
		// On the main panel Escape quits, seen through the printed Application.Quit line.
		Assert.Contains("Application.Quit", Scene.Printed(() => PlayerLoop.Frame(0.125f)));
	}

	[Fact]
	public void RateMoreAndFacebookOpenTheirPages() {
		PlayerLoop.Frame(0.125f);
		string printed = Scene.Printed(() => Host.Click(m.menu, "BtnRate"));
		Assert.Contains("OpenURL market://details?id=", printed);
		// Rating opens the store page, records both rating keys and hides the rating prompt.
		Assert.Equal(1, PlayerPrefs.GetInt("RATEUS_"));
		Assert.Equal(1, PlayerPrefs.GetInt("AlreadyRated"));
		Assert.False(m.menu.rateMenu.active);
		Assert.Contains("OpenURL market://search?q=", Scene.Printed(() => Host.Click(m.menu, "BtnMore")));
		Assert.Contains("OpenURL", Scene.Printed(() => Host.Click(m.menu, "OnClickFacebook")));
	}

	[Fact]
	public void SettingsCoinShopAndTempLClickOpenTheirPanels() {
		PlayerLoop.Frame(0.125f);
		Host.Click(m.menu, "OpenSetting");
		Assert.True(m.menu.settingPanel.active);
		Host.Click(m.menu, "CloseSetting");
		Assert.False(m.menu.settingPanel.active);
		m.menu._buyPanel.active = false;
		Host.Click(m.menu, "OnOpenBuy");
		Assert.True(m.menu._buyPanel.active);
		Host.Click(m.menu, "TempLClick");
		Assert.Equal(new[] { false, false, false, true }, Panels());
	}

	[Fact]
	public void TheStoreShowsEachReturnedProductsPriceInReplyOrder() {
		// A product of another game sits between the two known ones; it must be skipped, and the
		// others fill the price labels in reply order.
		GoogleIAB.products.Add(new GoogleSkuInfo { productId = "real_sniper_03", price = "$2.99" });
		GoogleIAB.products.Add(new GoogleSkuInfo { productId = "other_game_01", price = "$9.99" });
		GoogleIAB.products.Add(new GoogleSkuInfo { productId = "real_sniper_05", price = "$4.99" });
		PlayerLoop.Frame(0.125f);
		UILabel[] prices = m.menu._buyPanel.GetComponent<buyPanel>().priceLabels;
		Assert.Equal("$2.99", prices[0].text);
		Assert.Equal("$4.99", prices[1].text);
	}
}

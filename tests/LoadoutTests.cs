/*
 * Checks the loadout screen that TempLClick opens from the menu, starting each test with 2000
 * coins. Buying goes through item clicks, a buy button and a confirm dialog. The checks follow the
 * coins, owned items and equipped weapons through db and the labels.
 */
using UnityEngine;
using Xunit;

public class LoadoutTests {
	MenuScene s;

	public LoadoutTests() {
		Scene.Reset();
		PlayerPrefs.SetInt("COIN", 2000);
		s = new MenuScene();
		PlayerLoop.Frame(0.125f);
		Host.Click(s.menu, "TempLClick");
	}

	[Fact]
	public void BuyingAWeaponSpendsItsPriceRecordsItAndEquipsIt() {
		// The loading panel is shown at first and hidden within 1.25 s.
		Assert.True(s.env.loadingPanel.active);
		Host.Frames(1.25f);
		Assert.False(s.env.loadingPanel.active);
		// m4 and pistol are owned and equipped from the start, without buying.
		Assert.Equal("m4", db.GetPrimaryW());
		Assert.Equal("pistol", db.GetSecondaryW());
		Assert.True(db.isButItem("m4") && db.isButItem("pistol"));
		Assert.True(s.env.okPrimary.active && s.env.okSecondary.active);

		Host.Click(s.primaries[1], "OnClickItem");
		Assert.Equal("1200", s.env.xpPr.text);
		Assert.True(s.env.buttonBuyPR.active);
		Host.Click(s.env, "OnClick_BuyPR");
		Assert.True(s.env.buyDialogPanel.active);
		Host.Click(s.env, "OnClick_BuyOk");

		// The awp costs 1200, so 2000 − 1200 = 800 remains, shown on both coin labels.
		Assert.Equal(800, db.getGlobalCoin());
		Assert.Equal("800", s.env.coinLabel.text);
		Assert.Equal("800", s.menu.coinMain.text);
		Assert.True(db.isButItem("awp"));
		Assert.True(s.primaries[1].buyMark.active);
		Assert.Equal("awp", db.GetPrimaryW());
		Assert.True(s.env.okPrimary.active);
	}

	[Fact]
	public void TooFewCoinsOpensTheMenusCoinShop() {
		Host.Frames(1.25f);
		// One coin short of the 1200 price: the confirm dialog stays shut and the menu's coin shop
		// opens instead.
		PlayerPrefs.SetInt("COIN", 1199);
		s.menu._buyPanel.active = false;
		Host.Click(s.primaries[1], "OnClickItem");
		Host.Click(s.env, "OnClick_BuyPR");
		Assert.False(s.env.buyDialogPanel.active);
		Assert.True(s.menu._buyPanel.active);
		Assert.False(db.isButItem("awp"));
	}

	[Fact]
	public void TheSameWeaponInBothSlotsIsRefused() {
		// The secondary item is renamed to m4, the equipped primary, to force a clash.
		s.secondaries[1].prefabName = s.secondaries[1].sprit.spriteName = "m4";
		Host.Frames(1.25f);
		Host.Click(s.env, "OnSecondary");
		Host.Click(s.secondaries[1], "OnClickItem");
		// Neither employing nor buying is offered for the clashing item; forcing employ anyway
		// shows a message and keeps the pistol.
		Assert.False(s.env.employSC.active || s.env.buttonBuySC.active);
		Host.Click(s.env, "OnClick_EmploySC");
		Assert.True(s.env.msjDialog.active);
		Assert.NotEqual("", s.env.msjLabel.text);
		Assert.Equal("pistol", db.GetSecondaryW());
	}

	[Fact]
	public void HealthAddsOneEachTimeAndArmorIsSetOnce() {
		Host.Frames(1.25f);
		PlayerPrefs.SetInt("COIN", 5900);
		Host.Click(s.env, "OnArmor");
		Host.Click(s.env, "newHealthClick");
		// Health costs 450 each: two buys take 5900 − 900 = 5000 and raise health to 2.
		Assert.Equal("450", s.env.xpInfo.text);
		Host.Click(s.env, "OnClick_BuyOk");
		Host.Click(s.env, "newHealthClick");
		Host.Click(s.env, "OnClick_BuyOk");
		Assert.Equal(2, db.getHealth());
		Assert.Equal("2", s.env.healthNo.text);
		Assert.Equal(5000, db.getGlobalCoin());
		Assert.True(s.env.buttonBuySC.active);

		Host.Click(s.env, "newArmorBuy");
		Host.Click(s.env, "OnClick_BuyOk");
		Assert.Equal(1, db.getArmor());
		// Armor takes the remaining 5000, and once bought its buy button is hidden for good.
		Assert.Equal(0, db.getGlobalCoin());
		Assert.True(s.env.armor_ok.active);
		Assert.False(s.env.armor_buy.active || s.env.buttonBuySC.active);
	}

	[Theory]
	[InlineData(0, "navMaps")]
	[InlineData(1, "navMaps2")]
	public void StartLoadsTheMapsScene15SecondsAfterThePress(int map, string scene) {
		PlayerPrefs.SetInt("ACT_MAP", map);
		Host.Frames(1.25f);
		Host.Click(s.env, "OnStartNorm");
		Host.Frames(1.375f);
		// The scene is not loaded 1.375 s after the press but is by 1.5 s, with the loading panel
		// up meanwhile; map 0 loads navMaps and map 1 loads navMaps2.
		Assert.Equal("", Application.loadedLevelName);
		Assert.True(s.env.loadingPanel.active);
		Host.Frames(0.125f);
		Assert.Equal(scene, Application.loadedLevelName);
	}
}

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
		Assert.True(s.env.loadingPanel.active);
		Host.Frames(1.25f);
		Assert.False(s.env.loadingPanel.active);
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

		Assert.Equal(800, db.getGlobalCoin());
		Assert.Equal("800", s.env.coinLabel.text);
		Assert.Equal("800", s.menu.coinMain.text);
		Assert.True(db.isButItem("awp"));
		Assert.True(s.primaries[1].buyMark.active);
		Assert.Equal("awp", db.GetPrimaryW());
		Assert.True(s.env.okPrimary.active);
	}
}

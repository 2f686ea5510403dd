/*
 * Checks the level-select screen: paging through a map's pages with the arrows, hiding the arrows
 * for one page, the saved star counts, the locked buttons and opening the loadout. The constructor
 * adds a second page under the navigation object, so the campaign set has two pages. Open runs a
 * frame and then clicks a mode and a map on the menu.
 */
using UnityEngine;
using Xunit;

public class LevelSelectTests {
	MenuScene m;
	GameObject page2;

	public LevelSelectTests() {
		Scene.Reset();
		m = new MenuScene();
		page2 = Host.Go("page2", m.nav.gameObject);
		// Keeps the first page and adds the new one, giving the campaign set exactly two pages.
		m.nav.levelselect_c = new GameObject[] { m.nav.levelselect_c[0], page2 };
	}

	void Open(string mode, string map) {
		PlayerLoop.Frame(0.125f);
		Host.Click(m.menu, mode);
		Host.Click(m.menu, map);
	}

	[Fact]
	public void CampaignCityPagesWrapWithArrows() {
		Open("OnClick_Campaign", "onClick_CampaignMap01");
		GameObject page1 = m.nav.levelselect_c[0];
		Assert.True(m.nav.leftButton.active && m.nav.rightButton.active);
		Assert.True(page1.active);
		Assert.False(page2.active);
		// Paging wraps both ways: right from the last page goes to the first, and left from the
		// first goes to the last.
		Host.Click(m.nav, "rightClick");
		Assert.True(page2.active);
		Assert.False(page1.active);
		Host.Click(m.nav, "rightClick");
		Assert.True(page1.active);
		Host.Click(m.nav, "leftClick");
		Assert.True(page2.active);
	}

	[Fact]
	public void OnePageHasNoArrowsAndOtherSetsDoNotPage() {
		Open("OnClick_Campaign", "onClick_CampaignMap02");
		Assert.False(m.nav.leftButton.active || m.nav.rightButton.active);
		// The same page2 object is given to the factory set as well.
		m.nav.levelselect_c_factory = new GameObject[] { m.nav.levelselect_c_factory[0], page2 };
		Open("OnClick_Back", "onClick_CampaignMap02");
		Assert.True(m.nav.rightButton.active);
		Host.Click(m.nav, "rightClick");
		// The arrow is shown for the two-page factory set, but a right click there must not reach
		// page2.
		Assert.False(page2.active);
	}

	[Fact]
	public void ButtonsShowSavedStarsLockAboveTheOpenLevelAndOpenTheLoadout() {
		// The star key is THM<theme>_<level>: THM0_1 gives the first button 2 of 3 stars, and
		// after the second button is set to the Factory theme, THM1_2 gives it all 3.
		PlayerPrefs.SetInt("THM0_1", 2);
		PlayerPrefs.SetInt("THM1_2", 3);
		PlayerPrefs.SetInt("OPENLEVEL_0", 1);
		m.levelButtons[1].transform.GetChild(1).GetComponent<stars>()._thema = stars.thema.Factory;
		PlayerPrefs.SetInt("OPENLEVEL_1", 2);
		Open("OnClick_Campaign", "onClick_CampaignMap01");

		GameObject[] first = m.levelButtons[0].transform.GetChild(1).GetComponent<stars>().starsAry;
		Assert.Equal(new[] { true, true, false }, System.Array.ConvertAll(first, s => s.active));
		Assert.True(System.Array.TrueForAll(m.levelButtons[1].transform.GetChild(1).GetComponent<stars>().starsAry, s => s.active));
		// The third button lies above the open level, so it shows the locked sprite and has a
		// zero-width collider, which leaves it unclickable.
		Assert.Equal("levelSelect_a", m.levelButtons[2].transform.GetChild(0).GetComponent<UISprite>().spriteName);
		Assert.Equal(0f, m.levelButtons[2].GetComponent<BoxCollider>().size.x);
		Assert.Equal("levelSelect", m.levelButtons[0].transform.GetChild(0).GetComponent<UISprite>().spriteName);

		// Clicking the second button stores level 2 and swaps the map panel for the loadout panel.
		m.levelButtons[1].gameObject.SendMessage("OnClick");
		Assert.Equal(2, PlayerPrefs.GetInt("ACT_LEVEL"));
		Assert.True(m.panels[3].active);
		Assert.False(m.panels[1].active);
	}
}

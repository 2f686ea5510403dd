/*
 * Checks the small interface effects: the star and time-label tweens, the end sound with the sound
 * volume on and off, the dimming tied to an object's active state, and localized texts in the
 * mission, rating and reload scripts. Each test starts from Scene.Reset and runs one 0.125 s frame
 * before acting.
 */
using UnityEngine;
using Xunit;

public class EffectsTests {
	public EffectsTests() {
		Scene.Reset();
	}

	[Fact]
	public void TheStarGrowsAndTheTimeLabelFades() {
		starAnm star = Host.Add<starAnm>("star");
		// Tweens wait disabled until Play and this TweenScale starts at from and to of 1, so the
		// 70 by 75 size below can only come from starAnm setting and playing it.
		star.gameObject.AddComponent<TweenScale>();
		timeAnm time = Host.Add<timeAnm>("time");
		time.timelb = time.gameObject.AddComponent<UILabel>();
		time.tweenAlpha = time.gameObject.AddComponent<TweenAlpha>();
		PlayerLoop.Frame(0.125f);

		star.startAnm();
		time.SetTime("00:42");
		Assert.Equal("00:42", time.timelb.text);
		Host.Frames(1f);
		Assert.Equal(70f, star.transform.localScale.x);
		Assert.Equal(75f, star.transform.localScale.y);
		Assert.Equal(0f, time.timelb.alpha);
	}

	[Fact]
	public void TheEndSoundPlaysWithSoundOnAndDimmingFollowsTheObject() {
		numberAnm number = Host.Add<numberAnm>("number");
		number.endSound = new AudioClip { name = "coin" };
		opacityObject dim = Host.Add<opacityObject>("dim");
		dim.opacitItem = Host.Add<UISprite>("item").gameObject;
		PlayerLoop.Frame(0.125f);

		Assert.Contains("PlaySound coin", Scene.Printed(() => number.gameObject.SendMessage("endAnm01")));
		// PlaySound prints only when a clip is given and soundVolume is above 0, so 0 must leave
		// nothing printed.
		NGUITools.soundVolume = 0;
		Assert.DoesNotContain("PlaySound", Scene.Printed(() => number.gameObject.SendMessage("endAnm01")));
		// Deactivating the dimming object sets the item's alpha to 0.4; activating it puts it back
		// to 1.
		dim.gameObject.active = false;
		Assert.Equal(0.4f, dim.opacitItem.GetComponent<UISprite>().alpha);
		dim.gameObject.active = true;
		Assert.Equal(1f, dim.opacitItem.GetComponent<UISprite>().alpha);
	}

	[Fact]
	public void MissionTitleRatePromptAndReloadFinish() {
		PlayerPrefs.SetInt("ACT_LEVEL", 7);
		// Loads Resources/Turkish.txt, so the expected texts come from that file's keys.
		Localization.instance.currentLanguage = "Turkish";
		missions mission = Host.Wire(Host.Add<missions>("mission"));
		rateUp rate = Host.Add<rateUp>("rate");
		rate.no = Host.Add<TextMesh>("no", rate.gameObject);
		rate.yes = Host.Add<TextMesh>("yes", rate.gameObject);
		reloadAnmP reload = Host.Add<reloadAnmP>("reload");
		reload.isReloadFinish = true;
		PlayerLoop.Frame(0.125f);

		// Level 7 is shown zero-padded to two digits.
		Assert.Equal("BÖLÜM 07", mission.title.text);
		mission.setText("Save the hostage");
		Assert.Equal("Save the hostage", mission.missionText.text);
		Assert.Equal("HAYIR", rate.no.text);
		Assert.Equal("EVET", rate.yes.text);
		reload.gameObject.SendMessage("ReloadFinish");
		// ReloadFinish must clear the flag that was set true before the frame.
		Assert.False(reload.isReloadFinish);
	}
}

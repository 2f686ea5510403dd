/*
 * Checks the menu's language flags and music toggle, the level's effects toggle, the pause panel's
 * sensitivity slider and the slider's thumb events, each on a reset scene. Saved settings flow
 * into the controls on the first frame. They flow back into the settings when a panel or toggle
 * object is deactivated, so the tests flip active flags to trigger saving.
 */
using UnityEngine;
using Xunit;

public class SettingsTests {
	public SettingsTests() {
		Scene.Reset();
	}

	[Fact]
	public void AFlagClickSwitchesTheLanguageAndItsFlag() {
		MenuScene m = new MenuScene();
		PlayerLoop.Frame(0.125f);
		UISprite english = m.flags.flags[0].GetComponent<UISprite>(), turkish = m.flags.flags[1].GetComponent<UISprite>();
		Assert.Equal(1f, english.alpha);
		Assert.Equal(0.3f, turkish.alpha);

		// Clicking the second flag switches to Turkish, swaps the alphas 1 and 0.3, and makes
		// CAMPAIGN localize as SENARYO.
		m.flags.flags[1].SendMessage("OnClick");
		Assert.Equal("Turkish", Localization.instance.currentLanguage);
		Assert.Equal(0.3f, english.alpha);
		Assert.Equal(1f, turkish.alpha);
		Assert.Equal("SENARYO", Localization.Localize("CAMPAIGN"));
	}

	[Fact]
	public void TheMusicToggleShowsDbStopsThePlayAndSavesOnDisable() {
		MenuScene m = new MenuScene();
		PlayerLoop.Frame(0.125f);
		togleonoffbutton t = m.music;
		Assert.True(t.onActive.active && t.offPassive.active);
		Assert.False(t.onPassive.active || t.offActive.active);

		// The first click stops the menu audio and shows the off state. The saved music value
		// stays 1 until the settings panel is deactivated, then reads 0.
		Host.Click(m.music, "togle");
		Assert.False(m.menu.GetComponent<AudioSource>().isPlaying);
		Assert.True(t.onPassive.active && t.offActive.active);
		Assert.Equal(1, db.GetMusic());
		m.menu.settingPanel.SetActiveRecursively(false);
		Assert.Equal(0, db.GetMusic());

		// Reactivating the panel shows the saved off state again, and a second click resumes play.
		m.menu.settingPanel.SetActiveRecursively(true);
		Assert.True(t.offActive.active && t.onPassive.active);
		Host.Click(m.music, "togle");
		Assert.True(m.menu.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void TheFxToggleOnTheLevelSetsTheSoundVolume() {
		db.SetFx(0);
		shaking shake = Host.Add<shaking>("camHandle");
		shake.gameObject.AddComponent<AudioSource>();
		togleonoffbutton t = Host.Wire(Host.Add<togleonoffbutton>("fx"));
		// With mode 1 and the camera handle as its menu, the toggle drives the sound volume. Saved
		// effects of 0 give volume 0 on start, a click sets 1, deactivating saves 1, and the next
		// click returns to 0.
		t.mode = 1;
		t.menu = shake.gameObject;
		PlayerLoop.Frame(0.125f);
		Assert.Equal(0f, NGUITools.soundVolume);
		Assert.True(t.offActive.active && t.onPassive.active);

		Host.Click(t, "togle");
		Assert.Equal(1f, NGUITools.soundVolume);
		t.gameObject.active = false;
		Assert.Equal(1, db.GetFx());
		Host.Click(t, "togle");
		Assert.Equal(0f, NGUITools.soundVolume);
	}

	/// <summary>
	/// Records the two messages the slider forwards, and its method names must match the names
	/// sent.
	/// </summary>
	class ThumbReceiver : MonoBehaviour {
		public string got = "";
		void OnPresThumbExt() { got += "press "; }
		void OnReleaseThumbEx() { got += "release"; }
	}

	[Fact]
	public void SensitivityComesFromDbHasAFloorAndIsSavedOnClose() {
		PlayerPrefs.SetFloat("SENS", 1f);
		pausePanelControl pause = Host.Add<pausePanelControl>("pausePanel");
		pause.sensSlider = Host.Add<UISlider>("slider", pause.gameObject);
		pause.sensSlider.eventReceiver = pause.gameObject;
		PlayerLoop.Frame(0.125f);
		pause.gameObject.active = false;
		Assert.Equal(1f, db.GetSens());

		pause.gameObject.active = true;
		// A value of 0.1 is saved as 0.2, the floor, and the reopened panel shows 0.2, while 0.9
		// is saved unchanged.
		pause.sensSlider.sliderValue = 0.1f;
		pause.gameObject.active = false;
		Assert.Equal(0.2f, db.GetSens());
		pause.gameObject.active = true;
		Assert.Equal(0.2f, pause.sensSlider.sliderValue);
		pause.sensSlider.sliderValue = 0.9f;
		pause.gameObject.active = false;
		Assert.Equal(0.9f, db.GetSens());
	}

	[Fact]
	public void TheSliderForwardsThumbPressAndRelease() {
		UISlider slider = Host.Add<UISlider>("slider");
		slider.thumb = Host.Go("thumb", slider.gameObject).transform;
		ThumbReceiver receiver = Host.Add<ThumbReceiver>("receiver");
		slider.eventReceiver = receiver.gameObject;
		slider.gameObject.AddComponent<sliderEx>();
		PlayerLoop.Frame(0.125f);
		// With sliderEx on the slider, pressing and then releasing the thumb sends press and then
		// release to the event receiver.
		slider.thumb.gameObject.SendMessage("OnPress", true);
		slider.thumb.gameObject.SendMessage("OnPress", false);
		Assert.Equal("press release", receiver.got);
	}
}

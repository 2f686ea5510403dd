/*
 * Checks the interstitial ads and the promotion popup, each on a reset scene. The ad tests save
 * the provider names and the daily limit as preferences, add the ads component, then capture the
 * console output of Interstitials.showAd to see which provider showed. The Promotion helper builds
 * a controller with a hidden popup and an icon with its texture, spinner and button message. It
 * then runs one frame so both start before a test acts.
 */
using System;
using UnityEngine;
using Xunit;

public class PromotionTests {
	public PromotionTests() {
		Scene.Reset();
	}

	[Fact]
	public void AdsShowThePrimaryElseTheSecondaryUpToTheDailyLimitAndCacheAgain() {
		// The settings must be saved before the component is added, since nothing shows without
		// them.
		PlayerPrefs.SetString("interstitialPrimary", "chartboost");
		PlayerPrefs.SetString("interstitialSecondary", "admob");
		PlayerPrefs.SetInt("interstitialDailyLimit", 3);
		Host.Add<Interstitials>("ads");
		PlayerLoop.Frame(0.125f);

		// The first call shows from the primary and the second from the secondary. After 3 s a
		// third call shows from the primary again, and the counter stored under today's short UTC
		// date reaches the limit of 3, so later calls show nothing.
		Assert.Contains("Chartboost interstitial shown", Scene.Printed(Interstitials.showAd));
		Assert.Contains("AdMob interstitial shown", Scene.Printed(Interstitials.showAd));
		Host.Frames(3f);
		Assert.Contains("Chartboost interstitial shown", Scene.Printed(Interstitials.showAd));
		Assert.Equal(3, PlayerPrefs.GetInt(DateTime.UtcNow.ToShortDateString()));
		Host.Frames(3f);
		Assert.DoesNotContain("shown", Scene.Printed(Interstitials.showAd));
	}

	[Fact]
	public void NoAdShowsUntilTheSettingsAreSaved() {
		Host.Add<Interstitials>("ads");
		PlayerLoop.Frame(0.125f);
		Assert.DoesNotContain("shown", Scene.Printed(Interstitials.showAd));
	}

	NetworkPopup_Controller controller;
	NetworkPopup_Icon icon;

	void Promotion(Texture2D picture) {
		controller = Host.Add<NetworkPopup_Controller>("promotion");
		controller.iconTexture = picture;
		controller.popup = Host.Go("popup");
		controller.popup.active = false;
		icon = Host.Add<NetworkPopup_Icon>("icon");
		icon.uiTexture = icon.gameObject.AddComponent<UITexture>();
		icon.uiTexture.material = new Material();
		icon.spinnerTexture = Host.Add<UITexture>("spinnerTexture", icon.gameObject);
		icon.spinner = Host.Go("spinner", icon.gameObject);
		icon.uiButtonMessage = icon.gameObject.AddComponent<UIButtonMessage>();
		// An OnClick on the icon sends buttonClicked to the icon itself.
		icon.uiButtonMessage.target = icon.gameObject;
		icon.uiButtonMessage.functionName = "buttonClicked";
		PlayerLoop.Frame(0.125f);
	}

	[Fact]
	public void TheIconShowsThePictureAndAClickOpensThePopupAndSpins() {
		Texture2D picture = new Texture2D();
		Promotion(picture);
		Assert.Same(picture, icon.uiTexture.material.mainTexture);
		// With a picture set, the popup opens on start and the spinner stays hidden.
		Assert.True(controller.popup.active);
		Assert.False(icon.spinner.active);

		controller.popup.active = false;
		icon.gameObject.SendMessage("OnClick");
		Assert.True(controller.popup.active);
		Assert.True(icon.spinner.active);
		// After 0.5 s the spinner has turned -500 degrees about z, which the test checks through
		// where the rotation maps the x axis.
		Host.Frames(0.5f);
		Vector3 x = icon.spinner.transform.rotation * new Vector3(1, 0, 0);
		Assert.Equal(Math.Cos(-500 * Math.PI / 180), x.x, 3);
		Assert.Equal(Math.Sin(-500 * Math.PI / 180), x.y, 3);
	}

	[Fact]
	public void WithoutThePictureTheIconIsHiddenAndThePopupOpensOnlyOnceARun() {
		// With the ad marked as displayed and no picture, the popup stays closed on start. The
		// texture, spinner texture and button message are all disabled, so a click does nothing.
		NetworkPopup_Variables.didDisplayAd = true;
		Promotion(null);
		Assert.False(controller.popup.active);
		Assert.False(icon.uiTexture.enabled || icon.spinnerTexture.enabled || icon.uiButtonMessage.enabled);
		icon.gameObject.SendMessage("OnClick");
		Assert.False(controller.popup.active);
	}
}

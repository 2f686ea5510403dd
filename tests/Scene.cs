using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts afresh; the scenes are the example's (Host, MenuScene, LevelScene).
/// </summary>
public static class Scene {
	public static void Reset() {
		PlayerLoop.Clear();
		PlayerPrefs.DeleteAll();
		Application.loadedLevelName = "";
		NGUITools.soundVolume = 1f;
		GoogleIAB.products.Clear();
		NetworkPopup_Variables.didDisplayAd = false;
		Localization.instance.currentLanguage = "English";
	}

	public static void Near(Quaternion expected, Quaternion actual) {
		Assert.Equal(new[] { expected.x, expected.y, expected.z, expected.w }, new[] { actual.x, actual.y, actual.z, actual.w }, (a, b) => System.Math.Abs(a - b) < 1e-4);
	}

	/// <summary>
	/// What the engine printed while the action ran.
	/// </summary>
	public static string Printed(Action action) {
		TextWriter old = Console.Out;
		StringWriter sw = new StringWriter();
		Console.SetOut(sw);
		try { action(); } finally { Console.SetOut(old); }
		return sw.ToString();
	}
}

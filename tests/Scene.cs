using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's part in the tests: builds the objects a scene would hold and runs frames.
/// </summary>
public static class Scene {
	public static void Reset() {
		PlayerLoop.Clear();
		PlayerPrefs.DeleteAll();
		Application.loadedLevelName = "";
		NGUITools.soundVolume = 1f;
		Localization.instance.currentLanguage = "English";
	}

	public static GameObject Go(string name, GameObject parent = null) {
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	public static T Add<T>(string name, GameObject parent = null) where T : Component, new() {
		return Go(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// Gives every unset public GameObject or component field a new object of its own, named after
	/// the field, under the behaviour's object.
	/// </summary>
	public static T Wire<T>(T mb) where T : Component {
		foreach (FieldInfo f in mb.GetType().GetFields()) {
			if (f.GetValue(mb) != null) continue;
			if (f.FieldType == typeof(GameObject)) f.SetValue(mb, Go(f.Name, mb.gameObject));
			else if (f.FieldType.IsSubclassOf(typeof(Component)) && f.FieldType != typeof(Transform))
				f.SetValue(mb, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(f.FieldType).Invoke(Go(f.Name, mb.gameObject), null));
		}
		return mb;
	}

	public static void Frames(float seconds, float step = 0.125f) {
		for (float t = 0; t < seconds; t += step) PlayerLoop.Frame(step);
	}

	public static void Click(Component target, string message) {
		target.gameObject.SendMessage(message);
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

// Stand-in for the NGUI interface library: widgets, slider, button message, event listener,
// tweens, sound and localization, as far as the game's scripts call them. A language is the file
// Resources/<Language>.txt beside the build, of "KEY = Value" lines.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public Color color = new Color(1, 1, 1, 1);

	public float alpha {
		get { return color.a; }
		set { color.a = value; }
	}
}

public class UILabel : UIWidget {
	public string text = "";
}

public class UISprite : UIWidget {
	public string spriteName;
}

public class UITexture : UIWidget {
	public Material material;
}

/// <summary>
/// A changed value, kept within 0..1, is sent as functionName to eventReceiver.
/// </summary>
public class UISlider : MonoBehaviour {
	public Transform thumb;
	public GameObject eventReceiver;
	public string functionName = "OnSliderChange";
	float rawValue = 1f;

	public float sliderValue {
		get { return rawValue; }
		set {
			float v = Math.Clamp(value, 0f, 1f);
			if (v == rawValue) return;
			rawValue = v;
			if (eventReceiver) eventReceiver.SendMessage(functionName, v);
		}
	}

	// Tells the receiver its value once, as it starts.
	void Start() {
		if (eventReceiver) eventReceiver.SendMessage(functionName, rawValue);
	}
}

public class UIEventListener : MonoBehaviour {
	public delegate void BoolDelegate(GameObject go, bool state);

	public BoolDelegate onPress;

	void OnPress(bool isPressed) {
		if (onPress != null) onPress(gameObject, isPressed);
	}

	public static UIEventListener Get(GameObject go) {
		UIEventListener listener = go.GetComponent<UIEventListener>();
		return listener ? listener : go.AddComponent<UIEventListener>();
	}
}

public class UIButtonMessage : MonoBehaviour {
	public GameObject target;
	public string functionName;

	void OnClick() {
		if (enabled) target.SendMessage(functionName);
	}
}

/// <summary>
/// Animates from its start to its end over duration seconds after delay, from the frame it is
/// played; it waits, disabled, until Play.
/// </summary>
public class UITweener : MonoBehaviour {
	public enum Style { Once, Loop, PingPong }

	public Style style = Style.Once;
	public float duration = 1f;
	public float delay = 0f;
	float elapsed;
	bool forward = true;

	public UITweener() {
		isEnabled = false;
	}

	public void Reset() {
		elapsed = 0;
	}

	public void Play(bool forward) {
		this.forward = forward;
		enabled = true;
	}

	void Update() {
		elapsed += Time.deltaTime;
		float f = elapsed - delay;
		if (f < 0) return;
		f = duration > 0 ? f / duration : 1;
		if (style == Style.Loop) {
			f -= (float)Math.Floor(f);
		} else if (style == Style.PingPong) {
			f %= 2;
			if (f > 1) f = 2 - f;
		} else if (f >= 1) {
			f = 1;
			enabled = false;
		}
		Sample(forward ? f : 1 - f);
	}

	protected virtual void Sample(float factor) {
	}
}

public class TweenAlpha : UITweener {
	public float from = 1f, to = 1f;

	protected override void Sample(float factor) {
		UIWidget w = GetComponent<UIWidget>();
		if (w) w.alpha = from + (to - from) * factor;
	}
}

public class TweenPosition : UITweener {
	public Vector3 from, to;

	protected override void Sample(float factor) {
		transform.localPosition = from + (to - from) * factor;
	}
}

public class TweenScale : UITweener {
	public Vector3 from = new Vector3(1, 1, 1), to = new Vector3(1, 1, 1);

	protected override void Sample(float factor) {
		transform.localScale = from + (to - from) * factor;
	}
}

public static class NGUITools {
	public static float soundVolume = 1f;

	public static void PlaySound(AudioClip clip) {
		if (clip && soundVolume > 0f) Console.WriteLine("PlaySound " + clip.name);
	}
}

/// <summary>
/// English at start; setting currentLanguage loads that language. A missing key answers itself.
/// </summary>
public class Localization {
	static Localization mInstance;
	string language;
	Dictionary<string, string> values = new Dictionary<string, string>();

	public static Localization instance {
		get {
			if (mInstance == null) {
				mInstance = new Localization();
				mInstance.currentLanguage = "English";
			}
			return mInstance;
		}
	}

	public string currentLanguage {
		get { return language; }
		set {
			values.Clear();
			foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", value + ".txt"))) {
				int eq = line.IndexOf('=');
				if (eq > 0) values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
			}
			language = value;
		}
	}

	public static string Localize(string key) {
		string value;
		return instance.values.TryGetValue(key, out value) ? value : key;
	}
}

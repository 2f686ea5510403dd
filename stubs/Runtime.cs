// Stand-in for the Unity engine's services and built-in components (UnityEngine): Debug,
// PlayerPrefs (in memory), Application, Input (set by the host), Time, and the components that the
// scripts call, with NavMeshAgent moving its object straight toward its destination.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public enum KeyCode { None, Escape }

	public enum RuntimePlatform { LinuxPlayer, Android }

	public enum QueueMode { CompleteOthers, PlayNow }

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void LogError(object message) {
			Console.WriteLine("Error: " + message);
		}
	}

	public static class PlayerPrefs {
		static Dictionary<string, object> values = new Dictionary<string, object>();

		static T Get<T>(string key, T defaultValue) {
			object v;
			return values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}

		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }

		public static void DeleteAll() {
			values.Clear();
		}
	}

	/// <summary>
	/// Loading a level only records its name: the host builds the scene that the name stands for.
	/// </summary>
	public static class Application {
		public static string loadedLevelName = "";

		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		public static void Quit() {
			Console.WriteLine("Application.Quit");
		}

		public static void OpenURL(string url) {
			Console.WriteLine("Application.OpenURL " + url);
		}

		public static void LoadLevel(string name) {
			Console.WriteLine("Application.LoadLevel " + name);
			loadedLevelName = name;
		}

		public static AsyncOperation LoadLevelAsync(string name) {
			LoadLevel(name);
			return new AsyncOperation();
		}
	}

	/// <summary>
	/// The host sets the mouse and keys; a key, or a button press, is down for one frame.
	/// </summary>
	public static class Input {
		static HashSet<int> buttons = new HashSet<int>();
		static HashSet<int> buttonsDown = new HashSet<int>();
		static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static Vector3 mousePosition;

		public static bool GetMouseButton(int button) {
			return buttons.Contains(button);
		}

		public static bool GetMouseButtonDown(int button) {
			return buttonsDown.Contains(button);
		}

		public static void SetMouseButton(int button, bool pressed) {
			if (!pressed) buttons.Remove(button);
			else if (buttons.Add(button)) buttonsDown.Add(button);
		}

		public static bool GetKeyDown(KeyCode key) {
			return keysDown.Contains(key);
		}

		public static void SetKeyDown(KeyCode key) {
			keysDown.Add(key);
		}

		internal static void EndFrame() {
			keysDown.Clear();
			buttonsDown.Clear();
		}
	}

	public static class Time {
		internal static double now;

		public static float deltaTime { get; internal set; }

		public static float time { get { return (float)now; } }
	}

	public class AsyncOperation {
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class Material : Object {
		public Texture mainTexture;
	}

	public class AudioClip : Object {
	}

	public class LightmapData {
		public Texture2D lightmapFar;
	}

	public static class LightmapSettings {
		public static LightmapData[] lightmaps;
	}

	public class BoxCollider : Component {
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class TextMesh : Component {
		public string text;
	}

	public class Camera : Behaviour {
	}

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
		}

		public void Stop() {
			isPlaying = false;
		}
	}

	/// <summary>
	/// Clips are names; the last one played or cross-faded is the playing one.
	/// </summary>
	public class Animation : Behaviour {
		string clip;

		public void Play(string animation) {
			clip = animation;
		}

		public void Stop() {
			clip = null;
		}

		public void CrossFadeQueued(string animation, float fadeLength, QueueMode queue) {
			clip = animation;
		}

		public bool IsPlaying(string animation) {
			return clip == animation;
		}
	}

	/// <summary>
	/// Moves its object straight toward the destination at its speed. As in Unity 4, Stop halts
	/// it, a new destination starts it again, and Resume goes on toward the old one.
	/// </summary>
	public class NavMeshAgent : Behaviour {
		public float speed = 3.5f;
		Vector3 target;
		bool hasPath, stopped;

		public Vector3 destination {
			get { return target; }
			set {
				target = value;
				hasPath = true;
				stopped = false;
			}
		}

		public void Stop() {
			stopped = true;
		}

		public void Resume() {
			stopped = false;
		}

		void Update() {
			if (!hasPath || stopped) return;
			Vector3 way = target - transform.position;
			float dist = way.magnitude, step = speed * Time.deltaTime;
			transform.position = dist <= step ? target : transform.position + way * (step / dist);
		}
	}
}

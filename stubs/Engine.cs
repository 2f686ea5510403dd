// Stand-in for the Unity engine's object model (UnityEngine): objects, GameObjects, components,
// transforms, SendMessage, Invoke and the lifecycle of behaviours, run frame by frame by the host
// through PlayerLoop, as a loaded scene would run them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) {
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		/// <summary>
		/// Copies a GameObject with its children and its components' field values; references to
		/// objects inside the copied tree point at their copies. The copy wakes at once.
		/// </summary>
		public static Object Instantiate(Object original) {
			GameObject source = (GameObject)original;
			Dictionary<object, object> copies = new Dictionary<object, object>();
			GameObject copy = source.CopyTree(copies);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<object, object> pair in copies) {
				if (pair.Value is Component) ((Component)pair.Value).CopyFields((Component)pair.Key, copies);
			}
			foreach (object o in copies.Values) {
				if (o is Behaviour) PlayerLoop.Wake((Behaviour)o);
			}
			return copy;
		}

		/// <summary>
		/// OnDisable runs for every behaviour that was enabled, then the object and its children
		/// are gone.
		/// </summary>
		public static void Destroy(Object obj) {
			GameObject go = obj as GameObject;
			if (go == null || go.destroyed) return;
			go.DestroyTree();
			go.transform.SetParent(null, false);
		}

		public static void DontDestroyOnLoad(Object target) {
		}

		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>
		/// The named method of a type or its bases, private ones too; looked up once a type.
		/// </summary>
		internal static MethodInfo FindMethod(Type type, string methodName) {
			MethodInfo found;
			if (methods.TryGetValue((type, methodName), out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name == methodName && m.GetParameters().Length <= 1) {
						found = m;
						break;
					}
				}
			}
			methods[(type, methodName)] = found;
			return found;
		}

		internal static void Call(MethodInfo m, object target, object value) {
			try {
				m.Invoke(target, m.GetParameters().Length == 0 ? null : new object[] { value });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}

	public class GameObject : Object {
		public Transform transform;
		public string tag = "Untagged";
		bool activeSelf = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public GameObject gameObject { get { return this; } }

		public bool active {
			get { return activeSelf; }
			set { activeSelf = value; transform.Refresh(); }
		}

		internal bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActiveRecursively(bool state) {
			SetActiveTree(state);
			transform.Refresh();
		}

		void SetActiveTree(bool state) {
			activeSelf = state;
			foreach (Transform child in transform.children) child.gameObject.SetActiveTree(state);
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) {
				if (c is T) return (T)c;
			}
			return null;
		}

		/// <summary>
		/// For the host: the component wakes at the next frame, so its fields can be wired first.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			Attach(c);
			return c;
		}

		void Attach(Component c) {
			c.gameObject = this;
			components.Add(c);
			if (c is Behaviour) PlayerLoop.Add((Behaviour)c);
		}

		public void SendMessage(string methodName) {
			Send(methodName, null);
		}

		public void SendMessage(string methodName, object value) {
			Send(methodName, value);
		}

		void Send(string methodName, object value) {
			bool received = false;
			foreach (Component c in components.ToArray()) {
				if (!(c is MonoBehaviour)) continue;
				MethodInfo m = FindMethod(c.GetType(), methodName);
				if (m == null) continue;
				received = true;
				Call(m, c, value);
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		internal GameObject CopyTree(Dictionary<object, object> copies) {
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.activeSelf = activeSelf;
			copies[this] = copy;
			copies[transform] = copy.transform;
			foreach (Component c in components) {
				if (c is Transform) continue;
				Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.Attach(cc);
				copies[c] = cc;
			}
			foreach (Transform child in transform.children) {
				child.gameObject.CopyTree(copies).transform.SetParent(copy.transform, false);
			}
			return copy;
		}

		internal void DestroyTree() {
			foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyTree();
			foreach (Component c in components) {
				c.destroyed = true;
				if (c is Behaviour) ((Behaviour)c).Refresh();
			}
			destroyed = true;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		internal virtual void CopyFields(Component source, Dictionary<object, object> copies) {
			for (Type t = GetType(); t != typeof(Component); t = t.BaseType) {
				if (t == typeof(Behaviour)) {
					((Behaviour)this).isEnabled = ((Behaviour)source).isEnabled;
					continue;
				}
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object value = f.GetValue(source);
					object copy;
					if (value != null && copies.TryGetValue(value, out copy)) value = copy;
					f.SetValue(this, value);
				}
			}
		}
	}

	/// <summary>
	/// A behaviour is live while it is awake, enabled and its object is active with all its
	/// parents; OnEnable and OnDisable run when that changes.
	/// </summary>
	public class Behaviour : Component {
		internal bool isEnabled = true, woken, started, live;

		public bool enabled {
			get { return isEnabled; }
			set { isEnabled = value; Refresh(); }
		}

		internal void Refresh() {
			bool now = woken && !destroyed && isEnabled && gameObject.activeInHierarchy;
			if (now == live) return;
			live = now;
			CallNamed(now ? "OnEnable" : "OnDisable");
		}

		internal void CallNamed(string methodName) {
			MethodInfo m = FindMethod(GetType(), methodName);
			if (m != null) Call(m, this, null);
		}
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time) {
			PlayerLoop.Schedule(this, methodName, time);
		}
	}

	public class Transform : Component, IEnumerable {
		Transform parentT;
		internal List<Transform> children = new List<Transform>();
		Quaternion localRot = Quaternion.identity;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>
		/// Setting the parent keeps the world position and rotation.
		/// </summary>
		public Transform parent {
			get { return parentT; }
			set { SetParent(value, true); }
		}

		internal void SetParent(Transform p, bool keepWorld) {
			Vector3 pos = position;
			Quaternion rot = rotation;
			if (parentT != null) parentT.children.Remove(this);
			parentT = p;
			if (p != null) p.children.Add(this);
			if (keepWorld) {
				position = pos;
				rotation = rot;
			}
			Refresh();
		}

		public Quaternion localRotation {
			get { return localRot; }
			set { localRot = value.IsZero() ? Quaternion.identity : value; }
		}

		public Vector3 position {
			get { return parentT == null ? localPosition : parentT.position + parentT.rotation * localPosition; }
			set { localPosition = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * (value - parentT.position); }
		}

		public Quaternion rotation {
			get { return parentT == null ? localRot : parentT.rotation * localRot; }
			set {
				if (value.IsZero()) value = Quaternion.identity;
				localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) {
			return children[index];
		}

		public IEnumerator GetEnumerator() {
			return children.ToArray().GetEnumerator();
		}

		public void Rotate(Vector3 eulerAngles) {
			localRotation = localRot * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
		}

		public void LookAt(Vector3 worldPosition) {
			rotation = Quaternion.LookRotation(worldPosition - position);
		}

		internal void Refresh() {
			foreach (Component c in gameObject.components) {
				if (c is Behaviour) ((Behaviour)c).Refresh();
			}
			foreach (Transform child in children.ToArray()) child.Refresh();
		}

		internal override void CopyFields(Component source, Dictionary<object, object> copies) {
			Transform t = (Transform)source;
			localPosition = t.localPosition;
			localRot = t.localRot;
			localScale = t.localScale;
		}
	}

	/// <summary>
	/// The host's side of the engine: Frame runs one frame of every object, Clear starts afresh.
	/// </summary>
	public static class PlayerLoop {
		class Pending {
			public MonoBehaviour target;
			public string method;
			public double due;
			public long order;
		}

		static List<Behaviour> behaviours = new List<Behaviour>();
		static List<Pending> invokes = new List<Pending>();
		static long count;

		internal static void Add(Behaviour b) {
			behaviours.Add(b);
		}

		internal static void Schedule(MonoBehaviour target, string method, float delay) {
			invokes.Add(new Pending { target = target, method = method, due = Time.now + delay, order = count++ });
		}

		internal static void Wake(Behaviour b) {
			if (b.woken) return;
			b.woken = true;
			b.CallNamed("Awake");
			b.Refresh();
		}

		/// <summary>
		/// Time advances; new components wake (Awake, OnEnable); Start runs once before the first
		/// Update; Update runs on every live behaviour; then the Invokes that are due, in time order.
		/// </summary>
		public static void Frame(float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.now += deltaTime;
			behaviours.RemoveAll(b => b.destroyed);
			foreach (Behaviour b in behaviours.ToArray()) Wake(b);
			foreach (Behaviour b in behaviours.ToArray()) {
				if (b.live && !b.started) {
					b.started = true;
					b.CallNamed("Start");
				}
			}
			foreach (Behaviour b in behaviours.ToArray()) {
				if (b.live && b.started) b.CallNamed("Update");
			}
			for (Pending next = NextDue(); next != null; next = NextDue()) {
				invokes.Remove(next);
				if (next.target) next.target.CallNamed(next.method);
			}
			Input.EndFrame();
		}

		static Pending NextDue() {
			Pending next = null;
			foreach (Pending p in invokes) {
				// A small margin, so that float delays summed over frames still fall due.
				if (p.due > Time.now + 1e-4) continue;
				if (next == null || p.due < next.due || (p.due == next.due && p.order < next.order)) next = p;
			}
			return next;
		}

		public static void Clear() {
			behaviours.Clear();
			invokes.Clear();
			Time.now = 0;
			Time.deltaTime = 0;
			Input.EndFrame();
		}
	}
}

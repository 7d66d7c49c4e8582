// Plain stand-in for the game engine's objects and components (not a rebuild): what the game's
// scripts call, behaving as ../shared/engine-api.md says.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		string _name = string.Empty;
		public string name { get => this is Component c ? c.gameObject.name : _name; set { if (this is Component c) c.gameObject.name = value; else _name = value; } }

		static bool Dead(Object o) => o is null || o.destroyed;
		public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !Dead(o);
		public override bool Equals(object o) => o is Object other ? this == other : o is null && destroyed;
		public override int GetHashCode() => base.GetHashCode();

		public static T FindObjectOfType<T>() where T : Object => World.Live<T>().FirstOrDefault();
		public static T[] FindObjectsOfType<T>() where T : Object => World.Live<T>().ToArray();
		public static Object[] FindObjectsOfType(Type type) {
			Object[] found = World.Live<Object>().Where(type.IsInstanceOfType).ToArray();
			Array typed = Array.CreateInstance(type, found.Length);
			Array.Copy(found, typed, found.Length);
			return (Object[])typed;
		}

		public static Object Instantiate(Object original) => World.Clone(original, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
			World.Clone(original, position, rotation);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
			(T)World.Clone(original, position, rotation);

		public static void Destroy(Object obj) { if (obj) World.destroyQueue.Add(obj); }
		public static void DontDestroyOnLoad(Object obj) {
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			while (go.transform.parent != null) go = go.transform.parent.gameObject;
			go.kept = true;
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true, kept, template;
		public string tag { get; set; } = "Untagged";
		public Transform transform { get; internal set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			Attach(transform);
			World.objects.Add(this);
		}

		internal void Attach(Component c) { c.gameObject = this; components.Add(c); }

		internal GameObject root { get { Transform t = transform; while (t.parent != null) t = t.parent; return t.gameObject; } }
		public bool activeInHierarchy => !destroyed && activeSelf && !root.template &&
			(transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Turning an object back on only sends Awake to components never awoken; unlike Unity, no
		/// OnEnable is sent to any behaviour here.
		/// </summary>
		public void SetActive(bool value) {
			if (activeSelf == value) return;
			List<Behaviour> wereActive = value ? null : Behaviours().Where(b => b.awoken && b.isActiveAndEnabled).ToList();
			activeSelf = value;
			if (value) World.AwakeAll(Hierarchy());
			else foreach (Behaviour b in wereActive) World.Send(b, "OnDisable");
		}

		internal IEnumerable<GameObject> Hierarchy() =>
			new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Hierarchy()));
		internal IEnumerable<Behaviour> Behaviours() => Hierarchy().SelectMany(g => g.components.OfType<Behaviour>());

		public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			Attach(c);
			if (!World.building && activeInHierarchy) World.AwakeAll(new[] { this });
			return c;
		}

		public static GameObject Find(string name) =>
			World.Live<GameObject>().FirstOrDefault(g => g.name == name);
		public static GameObject FindGameObjectWithTag(string tag) =>
			World.Live<GameObject>().FirstOrDefault(g => g.tag == tag);
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		internal bool awoken;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() => gameObject.components.Where(c => !c.destroyed).OfType<T>().ToArray();
		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>() => gameObject.Hierarchy().Where(g => g.activeInHierarchy)
			.SelectMany(g => g.components.Where(c => !c.destroyed).OfType<T>()).ToArray();
		/// <summary>
		/// Searches inactive parents too in this stub; Unity's GetComponentInParent without
		/// includeInactive skips components on inactive objects.
		/// </summary>
		public T GetComponentInParent<T>() {
			for (Transform t = transform; t != null; t = t.parent) {
				T found = t.gameObject.GetComponent<T>();
				if (found != null) return found;
			}
			return default;
		}
	}

	public class Behaviour : Component {
		bool _enabled = true;
		public bool enabled {
			get => _enabled;
			set {
				// Switching enabled back on sends nothing in this stub, unlike Unity, which sends
				// OnEnable to an active behaviour.
				if (_enabled && !value && awoken && gameObject.activeInHierarchy) { _enabled = false; World.Send(this, "OnDisable"); }
				_enabled = value;
			}
		}
		public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour { }

	public class Transform : Component {
		internal Transform _parent;
		internal List<Transform> children = new List<Transform>();
		internal Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position {
			// World position is only the parent's position plus the local one here, so a parent's
			// rotation and scale do not move children, as they do in Unity.
			get => _parent == null ? localPosition : _parent.position + localPosition;
			set => localPosition = _parent == null ? value : value - _parent.position;
		}
		public Transform parent {
			get => _parent;
			set {
				Vector3 world = position;
				_parent?.children.Remove(this);
				_parent = value;
				value?.children.Add(this);
				position = world;
			}
		}
		public Transform GetChild(int index) => children[index];
		public void Translate(Vector3 move) { position += move; }
	}

	/// <summary>The stand-in's world: live objects, the message loop, clones and scene changes.</summary>
	public static class World {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static bool building;
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		internal static IEnumerable<T> Live<T>() where T : Object {
			foreach (GameObject g in objects.ToList()) {
				if (!g.activeInHierarchy) continue;
				if (g is T t) yield return t;
				foreach (Component c in g.components.ToList())
					if (!c.destroyed && c is T tc) yield return tc;
			}
		}

		/// <summary>Calls a message on the most-derived class that declares it, private ones included.</summary>
		public static void Send(Component target, string message, params object[] args) {
			Type type = target.GetType();
			if (!messages.TryGetValue((type, message), out MethodInfo method)) {
				for (Type t = type; t != null && method == null; t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == message);
				messages[(type, message)] = method;
			}
			if (method == null || target.destroyed) return;
			try {
				method.Invoke(target, method.GetParameters().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				// As the engine does, a script's exception is logged and the frame goes on.
				Engine.errors.Add(e.InnerException);
				Debug.Log(e.InnerException);
			}
		}

		internal static void AwakeAll(IEnumerable<GameObject> gos) {
			foreach (GameObject g in gos.ToList())
				foreach (Component c in g.components.ToList())
					if (!c.awoken && !c.destroyed && g.activeInHierarchy) { c.awoken = true; Send(c, "Awake"); }
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>();
			bool wasBuilding = building;
			building = true;
			foreach (GameObject g in source.Hierarchy()) {
				GameObject copy = new GameObject(g.name);
				copy.components.Clear();
				map[g] = copy;
				foreach (Component c in g.components)
					map[c] = Activator.CreateInstance(c.GetType(), true);
			}
			foreach (GameObject g in source.Hierarchy()) {
				GameObject copy = (GameObject)map[g];
				copy.tag = g.tag;
				copy.activeSelf = g.activeSelf;
				foreach (Component c in g.components) {
					Component cc = (Component)map[c];
					CopyFields(c, cc, map);
					copy.Attach(cc);
				}
				copy.transform = (Transform)map[g.transform];
			}
			building = wasBuilding;
			GameObject root = (GameObject)map[source];
			root.name = source.name + "(Clone)";
			root.transform._parent = null;
			root.transform.localPosition = position ?? source.transform.position;
			if (rotation.HasValue) root.transform.rotation = rotation.Value;
			if (!building) AwakeAll(root.Hierarchy());
			return (Object)map[original];
		}

		static void CopyFields(object from, object to, Dictionary<object, object> map) {
			for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					bool serialized = f.DeclaringType.Assembly == typeof(World).Assembly || f.IsPublic
						|| f.IsDefined(typeof(SerializeField));
					if (!serialized || f.IsNotSerialized || f.Name == "awoken" || f.Name == "started") continue;
					object value = f.GetValue(from);
					// dictionaries are not serialized, so a copy keeps the new one its initializer made
					if (value is Object || value is IList || value == null || f.FieldType.IsValueType
						|| value is string || f.FieldType.IsSerializable && !(value is IDictionary))
						f.SetValue(to, Remap(value, map));
				}
		}

		static object Remap(object value, Dictionary<object, object> map) {
			if (value == null) return null;
			if (map.TryGetValue(value, out object mapped)) return mapped;
			if (value is Array a) {
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType) {
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object o in list) copy.Add(Remap(o, map));
				return copy;
			}
			return value;
		}

		internal static void FlushDestroyed() {
			while (destroyQueue.Count > 0) {
				List<Object> queue = destroyQueue.ToList();
				destroyQueue.Clear();
				foreach (Object o in queue) {
					if (o.destroyed) continue;
					if (o is GameObject g) {
						foreach (Behaviour b in g.Behaviours().Where(b => b.isActiveAndEnabled).ToList()) World.Send(b, "OnDisable");
						foreach (GameObject part in g.Hierarchy().ToList()) {
							// Every component gets OnDestroy here, awoken or not, while Unity
							// sends it only to objects that were once active.
							foreach (Component c in part.components) { Send(c, "OnDestroy"); c.destroyed = true; }
							part.destroyed = true;
							objects.Remove(part);
						}
						g.transform.parent?.children.Remove(g.transform);
					} else if (o is Component c) {
						if (c is Behaviour b && b.isActiveAndEnabled) Send(b, "OnDisable");
						Send(c, "OnDestroy");
						c.destroyed = true;
						c.gameObject.components.Remove(c);
					}
				}
			}
		}
	}
}

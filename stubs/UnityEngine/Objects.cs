// Stand-in for the Unity engine: objects, components and scripts, with only the members that the
// game's scripts and the console start call. It is not Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// Base of scene objects and components: cloning, destroying, keeping over a load, finding.
	/// </summary>
	public class Object {

		public string name;

		/// <summary>
		/// Clones a GameObject, its children and components with their fields into the running
		/// scene; the clone's Awake and OnEnable run before it returns.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = ((GameObject)original).Clone(null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.Wake();
			return copy;
		}

		/// <summary>
		/// Removes the object at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj) {
			Destroy(obj, 0.0f);
		}

		/// <summary>
		/// Removes the object at the end of the frame once t seconds of game time have passed.
		/// </summary>
		public static void Destroy(Object obj, float t) {
			Engine.Destroy((GameObject)obj, t);
		}

		public static void DontDestroyOnLoad(Object target) {
			((GameObject)target).kept = true;
		}

		public static T FindObjectOfType<T>() where T : Component {
			return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
		}
	}

	/// <summary>
	/// A scene object, or a prefab: a template outside the scene that only Instantiate uses.
	/// </summary>
	public class GameObject : Object {

		public string tag = "Untagged";
		public int layer;
		public bool activeSelf = true;
		public Transform transform;

		internal bool isPrefab;
		internal bool kept;
		internal bool removed;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) : this(name, false) {
		}

		GameObject(string name, bool prefab) {
			this.name = name;
			isPrefab = prefab;
			transform = AddComponent<Transform>();
			if (!prefab)
				Engine.objects.Add(this);
		}

		/// <summary>
		/// Makes a template: no messages, no physics, not found by tag.
		/// </summary>
		public static GameObject CreatePrefab(string name) {
			return new GameObject(name, true);
		}

		public bool activeInHierarchy {
			get { return !isPrefab && !removed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Setting an inactive object active runs Awake the first time and OnEnable each time.
		/// </summary>
		public void SetActive(bool value) {
			bool wasActive = activeInHierarchy;
			activeSelf = value;
			if (!wasActive)
				Wake();
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour)
				behaviour.Wake();
			return component;
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();
		}

		internal GameObject Clone(Transform parent) {
			GameObject copy = new GameObject(name) { tag = tag, layer = layer, activeSelf = activeSelf };
			copy.components.Clear();
			foreach (Component component in components)
				copy.components.Add(component.Copy(copy));
			copy.transform = copy.GetComponent<Transform>();
			copy.transform.children = new List<Transform>();
			copy.transform.parent = parent;
			foreach (Transform child in transform.children)
				child.gameObject.Clone(copy.transform);
			return copy;
		}

		internal void Wake() {
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
				behaviour.Wake();
			foreach (Transform child in transform.children.ToList())
				child.gameObject.Wake();
		}

		/// <summary>
		/// Calls a message on each script of the object.
		/// </summary>
		internal void Send(string message, params object[] args) {
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
				behaviour.Send(message, args);
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
		}

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		internal Component Copy(GameObject owner) {
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	/// <summary>
	/// A script: its messages are called by name, whatever their access.
	/// </summary>
	public class MonoBehaviour : Component {

		internal bool awoken;
		internal bool started;

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal void Wake() {
			if (Engine.loading || !gameObject.activeInHierarchy)
				return;
			if (!awoken) {
				awoken = true;
				Send("Awake");
			}
			Send("OnEnable");
		}

		internal void Send(string message, params object[] args) {
			(Type, string) key = (GetType(), message);
			if (!methods.TryGetValue(key, out MethodInfo method))
				methods[key] = method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class Transform : Component {

		public Vector3 position;
		public Quaternion rotation;

		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		/// <summary>
		/// A direct child by name.
		/// </summary>
		public Transform Find(string name) {
			return children.FirstOrDefault(c => c.gameObject.name == name);
		}
	}
}

// Stand-in for the Unity engine: the player loop that a host drives, scene loading and circle-only
// 2D physics, with only the members that the game's scripts and the console start call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	/// <summary>
	/// The running scene and its frames: a frame is 1/60 s of game time.
	/// </summary>
	public static class Engine {

		public const float deltaTime = 1.0f / 60.0f;

		public static float time;
		public static string sceneName;
		public static readonly List<GameObject> objects = new List<GameObject>();

		internal static bool loading;
		internal static string pendingScene;
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<(GameObject obj, float due)> destroys = new List<(GameObject, float)>();

		/// <summary>
		/// Empties the engine, for a host that starts anew.
		/// </summary>
		public static void Reset() {
			objects.Clear();
			destroys.Clear();
			scenes.Clear();
			Physics2D.contacts.Clear();
			time = 0.0f;
			sceneName = pendingScene = null;
		}

		/// <summary>
		/// What the build settings hold: the code that builds the scene of that name.
		/// </summary>
		public static void RegisterScene(string name, Action build) {
			scenes[name] = build;
		}

		/// <summary>
		/// Destroys every object not kept, builds the scene, then wakes its objects.
		/// </summary>
		public static void Load(string name) {
			pendingScene = null;
			foreach (GameObject obj in objects.Where(o => !o.kept).ToList())
				Remove(obj);
			objects.RemoveAll(o => !o.kept);
			sceneName = name;
			int first = objects.Count;
			loading = true;
			scenes[name]();
			loading = false;
			foreach (GameObject obj in objects.Skip(first).Where(o => o.transform.parent == null).ToList())
				obj.Wake();
		}

		/// <summary>
		/// Starts, Updates, physics, due Destroys, then a pending LoadScene.
		/// </summary>
		public static void Frame() {
			time += deltaTime;
			foreach (MonoBehaviour behaviour in Behaviours())
				if (!behaviour.started && behaviour.gameObject.activeInHierarchy) {
					behaviour.started = true;
					behaviour.Send("Start");
				}
			foreach (MonoBehaviour behaviour in Behaviours())
				if (behaviour.started && behaviour.gameObject.activeInHierarchy)
					behaviour.Send("Update");
			Physics2D.Step();
			foreach ((GameObject obj, float due) destroy in destroys.Where(d => d.due <= time + deltaTime / 2).ToList()) {
				destroys.Remove(destroy);
				Remove(destroy.obj);
			}
			if (pendingScene != null)
				Load(pendingScene);
		}

		/// <summary>
		/// A touch: OnMouseDown to the scripts of the active collider under the world point.
		/// </summary>
		public static void Tap(Vector2 point) {
			Physics2D.OverlapCircle(point, 0.0f, ~0)?.gameObject.Send("OnMouseDown");
		}

		internal static void Destroy(GameObject obj, float t) {
			destroys.Add((obj, time + t));
		}

		static List<MonoBehaviour> Behaviours() {
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static void Remove(GameObject obj) {
			if (obj.removed)
				return;
			foreach (Transform child in obj.transform.children.ToList())
				Remove(child.gameObject);
			obj.removed = true;
			objects.Remove(obj);
			Physics2D.Forget(obj);
			foreach (MonoBehaviour behaviour in obj.components.OfType<MonoBehaviour>())
				if (behaviour.awoken)
					behaviour.Send("OnDestroy");
		}
	}

	public class Collider2D : Component {

		public float radius = 0.5f;
	}

	public class Rigidbody2D : Component {

		public Vector2 velocity;

		/// <summary>
		/// Force over one frame on a mass of 1.
		/// </summary>
		public void AddForce(Vector2 force) {
			velocity = velocity + force * Engine.deltaTime;
		}
	}

	public class Collision2D {

		/// <summary>
		/// The other side of the collision.
		/// </summary>
		public GameObject gameObject;
	}

	/// <summary>
	/// Layer names, as the project's settings would hold them; a new name takes the next layer.
	/// </summary>
	public static class LayerMask {

		static readonly List<string> names = new List<string> { "Default" };

		public static int NameToLayer(string layerName) {
			if (!names.Contains(layerName))
				names.Add(layerName);
			return names.IndexOf(layerName);
		}

		public static int GetMask(params string[] layerNames) {
			return layerNames.Aggregate(0, (mask, layerName) => mask | 1 << NameToLayer(layerName));
		}
	}

	public static class Physics2D {

		internal static readonly List<(Collider2D a, Collider2D b)> contacts = new List<(Collider2D, Collider2D)>();

		/// <summary>
		/// The nearest collider on the mask that touches the circle.
		/// </summary>
		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) {
			return Colliders(layerMask).Where(c => Vector2.Distance(c.transform.position, point) <= radius + c.radius)
				.OrderBy(c => Vector2.Distance(c.transform.position, point)).FirstOrDefault();
		}

		/// <summary>
		/// A collider on the mask that touches the box with these two corners.
		/// </summary>
		public static Collider2D OverlapArea(Vector2 pointA, Vector2 pointB, int layerMask) {
			return Colliders(layerMask).FirstOrDefault(c => {
				Vector2 centre = c.transform.position;
				Vector2 nearest = new Vector2(Math.Clamp(centre.x, Math.Min(pointA.x, pointB.x), Math.Max(pointA.x, pointB.x)),
					Math.Clamp(centre.y, Math.Min(pointA.y, pointB.y), Math.Max(pointA.y, pointB.y)));
				return Vector2.Distance(centre, nearest) <= c.radius;
			});
		}

		internal static List<Collider2D> Colliders(int layerMask) {
			return Engine.objects.Where(o => o.activeInHierarchy && (layerMask & 1 << o.layer) != 0)
				.SelectMany(o => o.components.OfType<Collider2D>()).ToList();
		}

		/// <summary>
		/// Moves the bodies, then sends Enter, Stay and Exit to both sides of each pair that has a
		/// body.
		/// </summary>
		internal static void Step() {
			foreach (Rigidbody2D body in Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody2D>()))
				body.transform.position = body.transform.position + (Vector3)(body.velocity * Engine.deltaTime);
			List<Collider2D> colliders = Colliders(~0);
			List<(Collider2D a, Collider2D b)> touching = new List<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					if ((a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null)
						&& Vector2.Distance(a.transform.position, b.transform.position) <= a.radius + b.radius)
						touching.Add((a, b));
				}
			foreach ((Collider2D a, Collider2D b) pair in contacts.Except(touching).ToList()) {
				contacts.Remove(pair);
				Send(pair, "OnCollisionExit2D");
			}
			foreach ((Collider2D a, Collider2D b) pair in touching) {
				bool stay = contacts.Contains(pair);
				if (!stay)
					contacts.Add(pair);
				Send(pair, stay ? "OnCollisionStay2D" : "OnCollisionEnter2D");
			}
		}

		/// <summary>
		/// A destroyed object parts from all it touched.
		/// </summary>
		internal static void Forget(GameObject obj) {
			foreach ((Collider2D a, Collider2D b) pair in contacts.Where(p => p.a.gameObject == obj || p.b.gameObject == obj).ToList()) {
				contacts.Remove(pair);
				Send(pair, "OnCollisionExit2D");
			}
		}

		static void Send((Collider2D a, Collider2D b) pair, string message) {
			if (!pair.a.gameObject.removed)
				pair.a.gameObject.Send(message, new Collision2D { gameObject = pair.b.gameObject });
			if (!pair.b.gameObject.removed)
				pair.b.gameObject.Send(message, new Collision2D { gameObject = pair.a.gameObject });
		}
	}
}

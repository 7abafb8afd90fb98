// Stand-in for the Unity engine: camera, screen, log, sprite, sound, particles, UI and analytics,
// with only the members that the game's scripts and the console start call. It is not Unity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public static class Debug {

		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// A portrait phone.
	/// </summary>
	public static class Screen {

		public static int width {
			get { return 1080; }
		}

		public static int height {
			get { return 1920; }
		}
	}

	public class Camera : Component {

		public float orthographicSize = 5.0f;

		/// <summary>
		/// The first active camera tagged MainCamera.
		/// </summary>
		public static Camera main {
			get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}
	}

	public class SpriteRenderer : Component {

		public Color color = Color.white;
	}

	public class AudioClip : Object {

		public float length;
	}

	/// <summary>
	/// There is no sound device: playing only sets isPlaying.
	/// </summary>
	public class AudioSource : Component {

		public AudioClip clip;
		public float pitch = 1.0f;

		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
		}

		public void Stop() {
			isPlaying = false;
		}
	}

	public class ParticleSystem : Component {
	}
}

namespace UnityEngine.UI {

	public class Text : Component {

		public string text = "";
	}

	public class Image : Component {

		public float fillAmount = 1.0f;
		public Color color = Color.white;
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {

		/// <summary>
		/// Loads the scene at the end of the frame; the name must be registered.
		/// </summary>
		public static void LoadScene(string sceneName) {
			if (!Engine.scenes.ContainsKey(sceneName))
				throw new ArgumentException("Scene '" + sceneName + "' is not registered");
			Engine.pendingScene = sceneName;
		}
	}
}

namespace UnityEngine.Analytics {

	/// <summary>
	/// The analytics service is not rebuilt: an event is written to the console.
	/// </summary>
	public static class Analytics {

		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData) {
			Console.WriteLine("Analytics event " + customEventName + ": " + string.Join(", ", eventData.Select(e => e.Key + "=" + e.Value)));
		}
	}
}

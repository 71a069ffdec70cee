// Stand-in for the Unity engine, not the engine itself: the engine's own work that a scene relies on,
// called by the start in example/ and by the tests. One frame is 1/60 s of game time.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Engine {
		internal const float frameTime = 1 / 60f;
		internal static readonly List<Component> components = new List<Component>();
		static HashSet<(Collider, Collider)> overlapping = new HashSet<(Collider, Collider)>();
		static int frame;

		/// <summary>The frame's input: keys pressed this frame, the horizontal axis held, a touch held
		/// (pixels from the bottom left), and a click (pixels from the top left) that one button takes.</summary>
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static float axis;
		public static Vector2? touch;
		public static Vector2? click;

		/// <summary>What OnGUI drew in the last frame.</summary>
		public static readonly List<Drawn> drawn = new List<Drawn>();
		/// <summary>The audio and URL lines, in order.</summary>
		public static readonly List<string> lines = new List<string>();
		public static bool quit;

		/// <summary>An empty scene at time 0, the prefs read from prefsFile (none: empty and kept in memory).</summary>
		public static void Reset(string prefsFile, int seed) {
			components.Clear();
			overlapping.Clear();
			drawn.Clear();
			lines.Clear();
			keys.Clear();
			axis = 0;
			touch = click = null;
			quit = false;
			frame = 0;
			Time.time = 0;
			PlayerPrefs.Load(prefsFile);
			Random.generator = new System.Random(seed);
		}

		/// <summary>An object kept out of the scene until Object.Instantiate copies it in.</summary>
		public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

		/// <summary>The objects in the scene, each once.</summary>
		public static IEnumerable<GameObject> objects => components.OfType<Transform>().Select(t => t.gameObject).Where(o => o.active);

		internal static void Say(string line) {
			lines.Add(line);
		}

		public static void Frame() {
			Time.time = ++frame * frameTime;
			foreach (MonoBehaviour behaviour in Behaviours())
				if (!behaviour.started) {
					behaviour.started = true;
					behaviour.Call("Start");
				}
			foreach (MonoBehaviour behaviour in Behaviours())
				if (behaviour.started)
					behaviour.Call("Update");
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
				if (behaviour.gameObject.active)
					behaviour.RunCoroutines();
				else
					behaviour.StopAllCoroutines();
			Triggers();
			drawn.Clear();
			foreach (MonoBehaviour behaviour in Behaviours())
				if (behaviour.started)
					behaviour.Call("OnGUI");
			keys.Clear();
			click = null;
		}

		static IEnumerable<MonoBehaviour> Behaviours() => components.OfType<MonoBehaviour>().ToArray().Where(b => b.gameObject.active);

		/// <summary>OnTriggerEnter(other) once each time a box whose behaviours have it starts to overlap another box.</summary>
		static void Triggers() {
			Collider[] boxes = components.OfType<Collider>().Where(c => c.gameObject.active).ToArray();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			foreach (Collider box in boxes) {
				MonoBehaviour[] receivers = box.GetComponents<MonoBehaviour>().Where(b => b.Has("OnTriggerEnter")).ToArray();
				if (receivers.Length == 0)
					continue;
				foreach (Collider other in boxes)
					if (other != box && box.Overlaps(other) && now.Add((box, other)) && !overlapping.Contains((box, other)))
						foreach (MonoBehaviour receiver in receivers)
							receiver.Call("OnTriggerEnter", other);
			}
			overlapping = now;
		}
	}
}

namespace UnityEngine.UI {
	/// <summary>Holds the namespace, which the scripts name and use nothing from.</summary>
	internal static class Namespace {
	}
}

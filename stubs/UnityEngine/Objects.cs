// Stand-in for the Unity engine, not the engine itself: the objects of a scene and their components,
// with only the members the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// Instantiate and Destroy here take only GameObjects, and Destroy acts at once, while Unity
	/// also takes components and delays destruction to the end of the frame.
	/// </summary>
	public class Object {
		public string name;

		/// <summary>Puts a copy of a GameObject, its components and children, into the scene.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = ((GameObject) original).Copy(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>Takes a GameObject and its children out of the scene.</summary>
		public static void Destroy(Object obj) {
			((GameObject) obj).Remove();
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool prefab;
		internal bool destroyed;

		public GameObject(string name) {
			this.name = name;
			transform = (Transform) AddComponent(typeof(Transform));
		}

		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;
		public AudioSource audio => GetComponent<AudioSource>();
		public Renderer renderer => GetComponent<Renderer>();

		/// <summary>In the scene and active, with all its parents.</summary>
		internal bool active => activeSelf && !destroyed &&
			(transform.parent == null ? !prefab : transform.parent.gameObject.active);

		public void SetActive(bool value) {
			// Only the flag changes here, while Unity also calls OnEnable or OnDisable on the
			// object's behaviours.
			activeSelf = value;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

		public T AddComponent<T>() where T : Component => (T) AddComponent(typeof(T));

		/// <summary>
		/// Adds what RequireComponent asks for first, and, as the engine's loader does, gives the
		/// component's null public GUIStyle fields a new GUIStyle.
		/// </summary>
		internal Component AddComponent(Type type) {
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(c => required.type.IsInstanceOfType(c)))
					AddComponent(required.type);
			Component component = (Component) Activator.CreateInstance(type);
			foreach (FieldInfo field in type.GetFields())
				if (field.FieldType == typeof(GUIStyle) && field.GetValue(component) == null)
					field.SetValue(component, new GUIStyle());
			Attach(component);
			return component;
		}

		void Attach(Component component) {
			component.gameObject = this;
			components.Add(component);
			Engine.components.Add(component);
		}

		internal GameObject Copy(Transform parent) {
			GameObject copy = new GameObject(name) { activeSelf = activeSelf };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			// Components are copied field by field, so their references still point at the
			// original's objects, while Unity's Instantiate points references inside the copied
			// hierarchy at the copies.
			foreach (Component component in components)
				if (!(component is Transform))
					copy.Attach(component.Copy());
			foreach (Transform child in transform)
				child.gameObject.Copy(copy.transform);
			return copy;
		}

		internal void Remove() {
			destroyed = true;
			Engine.components.RemoveAll(c => c.gameObject == this);
			foreach (Transform child in transform)
				child.gameObject.Remove();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public AudioSource audio => GetComponent<AudioSource>();
		public Camera camera => GetComponent<Camera>();
		public Renderer renderer => GetComponent<Renderer>();

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		public T[] GetComponents<T>() where T : Component => gameObject.GetComponents<T>();

		internal virtual Component Copy() => (Component) MemberwiseClone();
	}

	/// <summary>The engine calls the private Start, Update, OnGUI and OnTriggerEnter by name.</summary>
	public class MonoBehaviour : Component {
		internal bool started;
		List<KeyValuePair<IEnumerator, float>> coroutines = new List<KeyValuePair<IEnumerator, float>>();

		/// <summary>Runs the coroutine at once up to its first yield.</summary>
		public void StartCoroutine(IEnumerator routine) {
			if (routine.MoveNext()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				coroutines.Add(new KeyValuePair<IEnumerator, float>(routine, Time.time + (wait == null ? 0.001f : wait.seconds)));
			}
		}

		public void StopAllCoroutines() {
			coroutines.Clear();
		}

		internal void RunCoroutines() {
			foreach (var coroutine in coroutines.ToArray())
				if (Time.time >= coroutine.Value - 0.0001f && coroutines.Remove(coroutine))
					StartCoroutine(coroutine.Key);
		}

		MethodInfo Method(string name) => GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

		internal bool Has(string method) => Method(method) != null;

		internal void Call(string method, params object[] args) {
			// An exception from a script escapes to the caller and ends the frame, while Unity
			// logs it and goes on.
			try {
				Method(method)?.Invoke(this, args);
			} catch (TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		internal override Component Copy() {
			MonoBehaviour copy = (MonoBehaviour) base.Copy();
			copy.started = false;
			copy.coroutines = new List<KeyValuePair<IEnumerator, float>>();
			return copy;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		internal readonly Type type;

		public RequireComponent(Type type) {
			this.type = type;
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}
}

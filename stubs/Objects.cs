// Stand-in for the Unity engine, not Unity itself: scene objects, components and the frame loop,
// with only the members that src/ calls and the few a host needs to load and drive it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		public virtual string name { get; set; }

		public override string ToString () {
			return name;
		}

		/// <summary>
		/// A GameObject copy named "&lt;name&gt;(Clone)" at that place, in the scene; the stand-in
		/// copies no components.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy (Object obj) {
			GameObject.scene.Remove(obj as GameObject);
		}
	}

	public sealed class GameObject : Object {

		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform>();
			scene.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Animation animation { get { return GetComponent(typeof(Animation)) as Animation; } }
		internal bool inScene { get { return scene.Contains(this); } }

		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Behaviour behaviour = component as Behaviour;
			if (behaviour != null) {
				behaviour.enabled = true;
			}
			return component;
		}

		public Component GetComponent (Type type) {
			return components.Find(type.IsInstanceOfType);
		}

		public Component GetComponent (string type) {
			return components.Find(c => c.GetType().Name == type);
		}

		/// <summary>Its own components first, then its children's, in order.</summary>
		public T[] GetComponentsInChildren<T> () where T : Component {
			List<T> found = components.OfType<T>().ToList();
			foreach (Transform child in transform.children) {
				found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			}
			return found.ToArray();
		}

		/// <summary>Calls methodName on every script of this object, as Unity does.</summary>
		public void SendMessage (string methodName, object value) {
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList()) {
				script.Call(methodName, value);
			}
		}

		public static GameObject Find (string name) {
			return scene.Find(o => o.name == name);
		}

		internal static List<T> All<T> () {
			return scene.SelectMany(o => o.components.OfType<T>()).ToList();
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Animation animation { get { return gameObject.animation; } }
		public Renderer renderer { get { return GetComponent(typeof(Renderer)) as Renderer; } }
		public AudioSource audio { get { return GetComponent(typeof(AudioSource)) as AudioSource; } }
		public Collider collider { get { return GetComponent(typeof(Collider)) as Collider; } }

		public Component GetComponent (Type type) {
			return gameObject.GetComponent(type);
		}

		/// <summary>Scripts declare Start, Update and the rest as plain methods, found by name.</summary>
		internal void Call (string method, params object[] args) {
			MethodInfo found = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found != null) {
				found.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}
	}

	public class Behaviour : Component {

		private bool isEnabled;
		internal bool started;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (value != isEnabled) {
					isEnabled = value;
					Call(value ? "OnEnable" : "OnDisable");
				}
			}
		}

		internal bool running { get { return isEnabled && started && gameObject.inScene; } }
	}

	public class MonoBehaviour : Behaviour {
	}

	/// <summary>Position and rotation are world values; the parent only gathers children.</summary>
	public sealed class Transform : Component {

		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add(this);
				}
			}
		}

		public void Rotate (Vector3 eulers, Space relativeTo = Space.Self) {
			Quaternion turn = Quaternion.Euler(eulers.x, eulers.y, eulers.z);
			rotation = relativeTo == Space.Self ? rotation * turn : turn * rotation;
		}

		public void Translate (Vector3 translation, Space relativeTo = Space.Self) {
			position = position + (relativeTo == Space.Self ? rotation * translation : translation);
		}

		public void RotateAround (Vector3 point, Vector3 axis, float angle) {
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}

		public Vector3 TransformDirection (float x, float y, float z) {
			return rotation * new Vector3(x, y, z);
		}
	}

	/// <summary>
	/// The engine's own part, which a host calls: one frame of the loop, and a reset for tests.
	/// </summary>
	public static class Engine {

		private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		/// <summary>
		/// Advances time by seconds (scaled by Time.timeScale); Start once before the first Update
		/// of each enabled script; Update; triggers; OnGUI; then clears the frame's input.
		/// </summary>
		public static void Step (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> scripts = GameObject.All<MonoBehaviour>();
			foreach (MonoBehaviour script in scripts) {
				if (script.enabled && !script.started && script.gameObject.inScene) {
					script.started = true;
					script.Call("Start");
				}
			}
			foreach (MonoBehaviour script in scripts) {
				if (script.running) {
					script.Call("Update");
				}
			}
			Trigger();
			GUI.drawn.Clear();
			GUI.clickUsed = false;
			foreach (MonoBehaviour script in scripts) {
				if (script.running) {
					GUI.matrix = Matrix4x4.identity;
					script.Call("OnGUI");
				}
			}
			Input.Clear();
		}

		/// <summary>A trigger's scripts hear of each collider that enters or leaves it.</summary>
		private static void Trigger () {
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			List<Collider> colliders = GameObject.All<Collider>();
			foreach (Collider trigger in colliders.Where(c => c.isTrigger)) {
				foreach (Collider other in colliders) {
					if (other != trigger && trigger.gameObject.inScene && other.gameObject.inScene && trigger.Overlaps(other)) {
						now.Add((trigger, other));
						if (!touching.Contains((trigger, other))) {
							trigger.gameObject.SendMessage("OnTriggerEnter", other);
						}
					}
				}
			}
			foreach ((Collider trigger, Collider other) in touching) {
				if (!now.Contains((trigger, other)) && trigger.gameObject.inScene && other.gameObject.inScene) {
					trigger.gameObject.SendMessage("OnTriggerExit", other);
				}
			}
			touching = now;
		}

		public static void Reset () {
			GameObject.scene.Clear();
			touching.Clear();
			Time.time = 0;
			Time.deltaTime = 0;
			Time.timeScale = 1;
			Input.Clear();
			Input.mousePosition = Vector3.zero;
			PlayerPrefs.values.Clear();
			Screen.width = 1280;
			Screen.height = 800;
			Screen.showCursor = true;
			GUI.drawn.Clear();
			Application.loadedLevelName = null;
			Application.quitRequested = false;
			Chartboost.CBBinding.appId = null;
			Chartboost.CBBinding.interstitials.Clear();
			HeyzapAds.publisherId = null;
			HZInterstitialAd.shown.Clear();
		}
	}
}

// Stand-in for the Unity engine, not Unity itself: the components that src/ calls. Nothing is
// rendered or heard; cameras, colliders, animations and sounds keep the state a host can read.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>Always orthographic, looking along its transform's forward axis.</summary>
	public class Camera : Behaviour {

		public float orthographicSize { get; set; } = 5;

		private float aspect { get { return (float)Screen.width / Screen.height; } }

		public Vector3 ScreenToWorldPoint (Vector3 position) {
			Vector3 local = new Vector3((position.x / Screen.width * 2 - 1) * orthographicSize * aspect,
				(position.y / Screen.height * 2 - 1) * orthographicSize, position.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToScreenPoint (Vector3 position) {
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3((local.x / (orthographicSize * aspect) + 1) / 2 * Screen.width,
				(local.y / orthographicSize + 1) / 2 * Screen.height, local.z);
		}

		public Ray ScreenPointToRay (Vector3 position) {
			return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), transform.rotation * Vector3.forward);
		}
	}

	public struct Ray {

		public Vector3 origin;
		public Vector3 direction;

		public Ray (Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit {

		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics {

		/// <summary>The nearest collider in the scene that the ray meets ahead of its origin.</summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (Collider collider in GameObject.All<Collider>()) {
				float distance;
				if (collider.Raycast(ray, out distance) && distance < nearest) {
					nearest = distance;
					hitInfo.collider = collider;
				}
			}
			return hitInfo.collider != null;
		}
	}

	/// <summary>An axis-aligned box about the transform's position.</summary>
	public abstract class Collider : Component {

		public bool isTrigger { get; set; }

		internal abstract Vector3 halfSize { get; }

		internal bool Overlaps (Collider other) {
			for (int i = 0; i < 3; i++) {
				if (Mathf.Abs(transform.position[i] - other.transform.position[i]) >= halfSize[i] + other.halfSize[i]) {
					return false;
				}
			}
			return true;
		}

		internal bool Raycast (Ray ray, out float distance) {
			float near = 0;
			float far = float.MaxValue;
			for (int i = 0; i < 3; i++) {
				float low = transform.position[i] - halfSize[i];
				float high = transform.position[i] + halfSize[i];
				if (ray.direction[i] == 0) {
					if (ray.origin[i] < low || ray.origin[i] > high) {
						far = -1;
					}
					continue;
				}
				float first = (low - ray.origin[i]) / ray.direction[i];
				float second = (high - ray.origin[i]) / ray.direction[i];
				near = Mathf.Max(near, System.Math.Min(first, second));
				far = System.Math.Min(far, Mathf.Max(first, second));
			}
			distance = near;
			return near <= far;
		}
	}

	public class BoxCollider : Collider {

		public Vector3 size { get; set; } = Vector3.one;

		internal override Vector3 halfSize { get { return size * 0.5f; } }
	}

	public class Renderer : Component {

		public Material material { get; set; } = new Material();
	}

	public class Material : Object {

		private readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		private readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public void SetTexture (string propertyName, Texture texture) { textures[propertyName] = texture; }
		public Texture GetTexture (string propertyName) { return textures.GetValueOrDefault(propertyName); }
		public void SetTextureOffset (string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public Vector2 GetTextureOffset (string propertyName) { return offsets.GetValueOrDefault(propertyName); }
	}

	public class Texture : Object {

		public int width { get; set; }
		public int height { get; set; }
	}

	/// <summary>A blank placeholder of a size.</summary>
	public class Texture2D : Texture {

		public Texture2D (int width, int height) {
			this.width = width;
			this.height = height;
		}
	}

	public class AnimationClip : Object {
	}

	public class AnimationState {

		public string name { get; set; }
		public int layer { get; set; }
		public float weight { get; set; }
	}

	/// <summary>Keeps each clip's weight; the stand-in sets target weights at once and does not fade.</summary>
	public class Animation : Behaviour, IEnumerable {

		private readonly List<AnimationState> states = new List<AnimationState>();

		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }

		/// <summary>
		/// The clip argument is ignored and only a state named newName is added, whereas Unity
		/// keeps the clip to play.
		/// </summary>
		public void AddClip (AnimationClip clip, string newName) {
			states.Add(new AnimationState { name = newName });
		}

		/// <summary>Gives the clip weight 1 and every other clip of its layer 0.</summary>
		public bool Play (string animation) {
			// A name with no state throws a NullReferenceException here, whereas Unity's Play
			// returns false.
			AnimationState played = this[animation];
			foreach (AnimationState state in states) {
				if (state.layer == played.layer) {
					state.weight = 0;
				}
			}
			played.weight = 1;
			return true;
		}

		public void Blend (string animation, float targetWeight = 1.0f, float fadeLength = 0.3f) {
			this[animation].weight = targetWeight;
		}

		public IEnumerator GetEnumerator () {
			return states.GetEnumerator();
		}
	}

	public class Animator : Behaviour {

		private string state = "";

		public void Play (string stateName) {
			state = stateName;
		}

		/// <summary>
		/// layerIndex is ignored and one state serves every layer, whereas Unity reports each
		/// layer's own state.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) {
			return new AnimatorStateInfo { state = state };
		}
	}

	public struct AnimatorStateInfo {

		internal string state;

		/// <summary>Takes "Base Layer.&lt;state&gt;" or the bare state name.</summary>
		public bool IsName (string name) {
			return name == state || name == "Base Layer." + state;
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {

		public bool loop { get; set; }
		public AudioClip clip { get; set; }
		public bool mute { get; set; }
		public bool isPlaying { get; private set; }
		/// <summary>What PlayOneShot was asked to play, for the host to read.</summary>
		public readonly List<AudioClip> oneShots = new List<AudioClip>();

		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
		public void PlayOneShot (AudioClip clip) { oneShots.Add(clip); }
	}
}

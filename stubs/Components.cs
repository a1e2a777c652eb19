// Stand-in for the engine's components: Transform, physics kept to the runner's needs, animation,
// sound, rendering and the camera.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			// World position ignores every parent's localScale here, unlike Unity, where the local
			// offset is scaled by it.
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation(value); }
		}

		public Vector3 right { get { return rotation * Vector3.right; } }

		// Keeps the world position and rotation, as Unity does.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				SetParentLocal(value);
				position = p;
				rotation = r;
			}
		}

		internal void SetParentLocal(Transform value)
		{
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null)
				value.children.Add(this);
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			if (d != Vector3.zero)
				rotation = Quaternion.LookRotation(d);
		}

		public void Rotate(float x, float y, float z)
		{
			localRotation = localRotation * Quaternion.Euler(x, y, z);
		}
	}

	// A box in world space around the object, turned with it by right angles.
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal bool Overlaps(Vector3 min, Vector3 max)
		{
			Vector3 c = transform.position + transform.rotation * center;
			Vector3 s = transform.rotation * size;
			Vector3 h = new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)) / 2;
			return c.x - h.x < max.x && c.x + h.x > min.x && c.y - h.y < max.y && c.y + h.y > min.y && c.z - h.z < max.z && c.z + h.z > min.z;
		}
	}

	// Moves on the ground plane y = 0 and tells triggers it enters or leaves.
	public class CharacterController : Collider
	{
		public bool isGrounded;
		List<Collider> inside = new List<Collider>();

		public CharacterController()
		{
			center = new Vector3(0, 1, 0);
			size = new Vector3(0.6f, 2, 0.6f);
		}

		/// <summary>
		/// Solid colliders never stop a move in this stub; in Unity they block the controller.
		/// </summary>
		public void Move(Vector3 motion)
		{
			Vector3 from = transform.position;
			Vector3 to = from + motion;
			isGrounded = to.y <= 0;
			if (isGrounded)
				to.y = 0;
			transform.position = to;
			Vector3 h = size / 2;
			Vector3 endMin = to + center - h, endMax = to + center + h;
			Vector3 sweptMin = new Vector3(Mathf.Min(from.x, to.x), Mathf.Min(from.y, to.y), Mathf.Min(from.z, to.z)) + center - h;
			Vector3 sweptMax = new Vector3(Mathf.Max(from.x, to.x), Mathf.Max(from.y, to.y), Mathf.Max(from.z, to.z)) + center + h;
			foreach (Collider c in Engine.colliders.ToArray())
			{
				if (c == this || !c.isTrigger)
					continue;
				bool live = c.enabled && c.gameObject.activeSelf;
				if (inside.Contains(c))
				{
					if (!live)
						inside.Remove(c);
					else if (!c.Overlaps(endMin, endMax))
					{
						inside.Remove(c);
						Touch(c, "OnTriggerExit");
					}
				}
				else if (live && c.Overlaps(sweptMin, sweptMax))
				{
					inside.Add(c);
					Touch(c, "OnTriggerEnter");
				}
			}
		}

		void Touch(Collider other, string message)
		{
			Engine.Message(gameObject, message, other);
			Engine.Message(other.gameObject, message, this);
		}
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// Only stored here: nothing spins the body, where Unity's physics turns it by this
		/// velocity.
		/// </summary>
		public Vector3 angularVelocity;
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class Camera : Behaviour
	{
		public static Camera mainCamera
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}
	}

	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Loop = 2,
	}

	// A blank clip: it has a length, so a clip that does not loop ends.
	public class AnimationState
	{
		public float speed = 1;
		/// <summary>
		/// Every clip lasts one second here, whatever the animation; Unity takes the length from
		/// the clip.
		/// </summary>
		public float length = 1;
		public WrapMode wrapMode;
	}

	public class Animation : Behaviour
	{
		internal Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;
		float startTime;

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				// An unknown name gets a new state here, where Unity's indexer gives null.
				if (!states.TryGetValue(name, out s))
					states[name] = s = new AnimationState();
				return s;
			}
		}

		public void Play(string name)
		{
			if (!IsPlaying(name))
				startTime = Time.time;
			playing = name;
		}

		public void Stop()
		{
			playing = null;
		}

		public bool IsPlaying(string name)
		{
			if (playing != name)
				return false;
			AnimationState s = this[name];
			return s.wrapMode == WrapMode.Loop || (Time.time - startTime) * s.speed < s.length;
		}
	}

	// A blank sound with a length: a one-shot ends, a looping one goes on.
	public class AudioSource : Behaviour
	{
		public float pitch = 1;
		public bool loop;
		/// <summary>
		/// Every sound lasts half a second at any pitch here; Unity takes the clip's length and
		/// plays faster at higher pitch.
		/// </summary>
		public float length = 0.5f;
		bool playing;
		float startTime;

		public bool isPlaying
		{
			get { return playing && (loop || Time.time - startTime < length); }
		}

		public void Play()
		{
			playing = true;
			startTime = Time.time;
		}

		public void Stop()
		{
			playing = false;
		}
	}
}

// Stand-in for the Unity engine: sound, animation, plain physics, the camera and the assets the
// scripts name. Nothing is drawn or heard; each part keeps the state the scripts read back.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool isPlaying { get; private set; }
		bool paused;

		public void Play() { isPlaying = true; paused = false; }
		public void Stop() { isPlaying = false; paused = false; }
		public void Pause() { paused = paused || isPlaying; isPlaying = false; }
		// Only a paused source plays on; one that was silent stays silent.
		public void UnPause() { isPlaying = isPlaying || paused; paused = false; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	public enum WrapMode
	{
		Once = 1,
		Loop = 2
	}

	public class AnimationClip : Object
	{
		public float length;
		public WrapMode wrapMode = WrapMode.Once;
	}

	public class AnimationState
	{
		internal AnimationClip clip;
		internal float time;
		public float speed = 1;
		public float length { get { return clip.length; } }
	}

	/// <summary>
	/// Plays clips by name. A clip the host did not add is blank art: it plays for no time.
	/// </summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		AnimationState playing;
		readonly Queue<string> queued = new Queue<string>();

		public AnimationClip clip;

		public void AddClip(AnimationClip clip, string newName)
		{
			states[newName] = new AnimationState { clip = clip };
		}

		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name))
					AddClip(new AnimationClip { name = name }, name);
				return states[name];
			}
		}

		public bool Play() { return clip != null && Play(clip.name); }

		public bool Play(string animation)
		{
			queued.Clear();
			playing = this[animation];
			playing.time = 0;
			return true;
		}

		public bool CrossFade(string animation)
		{
			return playing == this[animation] || Play(animation);
		}

		public void PlayQueued(string animation)
		{
			if (playing == null)
				Play(animation);
			else
				queued.Enqueue(animation);
		}

		public void Stop()
		{
			playing = null;
			queued.Clear();
		}

		public bool IsPlaying(string name)
		{
			return playing != null && states.ContainsKey(name) && playing == states[name];
		}

		internal void Tick(float deltaTime)
		{
			if (playing == null || !enabled)
				return;
			playing.time += deltaTime * playing.speed;
			if (playing.clip.wrapMode != WrapMode.Loop && playing.time >= playing.clip.length)
			{
				playing = null;
				if (queued.Count > 0)
					Play(queued.Dequeue());
			}
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.ContainsKey(name) && bools[name]; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal bool moves { get { return this is CharacterController || gameObject.GetComponent<Rigidbody>() != null; } }
		internal virtual Vector3 centre { get { return transform.position; } }
		internal virtual Vector3 extents { get { return Vector3.zero; } }

		internal bool Overlaps(Collider other)
		{
			Vector3 gap = centre - other.centre, reach = extents + other.extents;
			return Math.Abs(gap.x) <= reach.x && Math.Abs(gap.y) <= reach.y && Math.Abs(gap.z) <= reach.z;
		}
	}

	/// <summary>
	/// A box about the object, sized in its own scale; turning is not taken into account.
	/// </summary>
	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal override Vector3 centre { get { return transform.position + center; } }

		internal override Vector3 extents
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) / 2;
			}
		}
	}

	[Flags]
	public enum CollisionFlags
	{
		None = 0,
		CollidedBelow = 4
	}

	/// <summary>
	/// Moves its object and stands it on the ground at y = 0; nothing else blocks it.
	/// </summary>
	public class CharacterController : Collider
	{
		public float radius = 0.5f;
		public float height = 2;

		public Vector3 velocity { get; private set; }

		internal override Vector3 centre { get { return transform.position + new Vector3(0, height / 2, 0); } }
		internal override Vector3 extents { get { return new Vector3(radius, height / 2, radius); } }

		public CollisionFlags Move(Vector3 motion)
		{
			if (!enabled)
				return CollisionFlags.None;
			Vector3 from = transform.position, to = from + motion;
			CollisionFlags flags = CollisionFlags.None;
			if (to.y <= 0)
			{
				to.y = 0;
				flags = CollisionFlags.CollidedBelow;
			}
			transform.position = to;
			velocity = Time.deltaTime > 0 ? (to - from) / Time.deltaTime : Vector3.zero;
			return flags;
		}
	}

	public class ControllerColliderHit
	{
		public Vector3 moveDirection;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// The first enabled camera on an active object tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera"); }
		}
	}

	public class Texture : Object { }

	public class Sprite : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class TextMesh : Component
	{
		public string text;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
		public int fontSize = 14;
	}

	public class Image : Behaviour
	{
		public float fillAmount = 1;
		public Sprite sprite;
	}
}

// Imported by the scripts, though nothing of them is called.
namespace UnityEngine.SceneManagement
{
	static class Imported { }
}

namespace UnityEngine.SocialPlatforms
{
	static class Imported { }
}

// Stand-in for the Unity engine: the player that loads scenes and runs frames. The host (the
// example, or a test) plays the phone's part: it builds each scene's objects in code and sets
// their fields as a saved scene would, then runs frames, presses keys and tilts the phone.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class UnityPlayer
	{
		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public double due, last = -1;
			public float rate;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		static readonly List<string> sceneNames = new List<string>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
		static bool loading;
		static string pendingLevel;
		static int frameCount;

		/// <summary>
		/// What the game asked of the phone: the addresses it opened and its native Android calls.
		/// </summary>
		public static readonly List<string> openedURLs = new List<string>();
		public static readonly List<string> androidCalls = new List<string>();

		/// <summary>
		/// Adds a scene to the build: build makes its objects and sets their fields.
		/// </summary>
		public static void AddScene(string name, Action build)
		{
			if (!builders.ContainsKey(name))
				sceneNames.Add(name);
			builders[name] = build;
		}

		/// <summary>
		/// Adds the scene and loads it at once: its scripts are awake when this returns.
		/// </summary>
		public static void LoadScene(string name, Action build)
		{
			AddScene(name, build);
			Load(name);
		}

		internal static void RequestLoad(string name) { pendingLevel = name; }
		internal static void RequestLoad(int index) { pendingLevel = sceneNames[index]; }

		/// <summary>
		/// Loading destroys what DontDestroyOnLoad did not keep, builds the scene and then wakes its
		/// active objects, so every field is set before any Awake runs.
		/// </summary>
		static void Load(string name)
		{
			Action build;
			if (!builders.TryGetValue(name, out build))
			{
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject o in objects.ToList())
				if (o.transform.parent == null && !o.keep)
					Object.Destroy(o);
			Application.loadedLevelName = name;
			Application.loadedLevel = sceneNames.IndexOf(name);
			loading = true;
			try
			{
				build();
			}
			finally
			{
				loading = false;
			}
			foreach (GameObject o in objects.ToList())
				Wake(o);
		}

		/// <summary>
		/// Calls Awake once on each script of an active object and its children.
		/// </summary>
		internal static void Wake(GameObject o)
		{
			if (loading || !o.activeInHierarchy)
				return;
			foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour>().ToList())
			{
				if (script.awake || !script)
					continue;
				script.awake = true;
				script.Call("Awake");
			}
			foreach (Transform child in o.transform.children.ToList())
				Wake(child.gameObject);
		}

		static bool Runs(MonoBehaviour script)
		{
			return script && script.enabled && script.awake && script.gameObject.activeInHierarchy;
		}

		/// <summary>
		/// One frame of the given real seconds: Start before a script's first Update, then Update,
		/// triggers, due Invokes, coroutines and animations; a requested scene loads at its end.
		/// </summary>
		public static void Frame(float seconds = 1f / 60)
		{
			frameCount++;
			if (pendingLevel != null)
				LoadPending();
			Time.deltaTime = seconds * Time.timeScale;
			Time.now += Time.deltaTime;
			List<MonoBehaviour> scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour script in scripts)
			{
				if (Runs(script) && !script.started)
				{
					script.started = true;
					script.Call("Start");
				}
			}
			foreach (MonoBehaviour script in scripts)
				if (Runs(script) && script.started)
					script.Call("Update");
			Triggers();
			foreach (Invocation invocation in invokes.ToList())
			{
				if (!invokes.Contains(invocation))
					continue;
				if (!invocation.owner)
					invokes.Remove(invocation);
				else if (invocation.due <= Time.now && invocation.last < Time.now)
				{
					if (invocation.rate < 0)
						invokes.Remove(invocation);
					else
					{
						invocation.due += invocation.rate;
						invocation.last = Time.now;
					}
					invocation.owner.Call(invocation.method);
				}
			}
			foreach (Coroutine coroutine in coroutines.ToList())
			{
				if (!coroutine.owner || !coroutine.owner.gameObject.activeInHierarchy)
					coroutines.Remove(coroutine);
				else if (coroutines.Contains(coroutine) && coroutine.frame < frameCount && coroutine.resumeAt <= Time.now)
					Step(coroutine);
			}
			foreach (Animation animation in Object.FindObjectsOfType<Animation>())
				animation.Tick(Time.deltaTime);
			Input.keys.Clear();
			Input.acceleration = Vector3.zero;
			foreach (AsyncOperation load in loads.ToList())
			{
				if (load.allowSceneActivation)
				{
					loads.Remove(load);
					pendingLevel = load.level;
				}
			}
			if (pendingLevel != null)
				LoadPending();
		}

		static void LoadPending()
		{
			string name = pendingLevel;
			pendingLevel = null;
			Load(name);
		}

		/// <summary>
		/// Runs a coroutine to its next yield: null waits a frame, WaitForSeconds waits scaled time.
		/// </summary>
		internal static void Step(Coroutine coroutine)
		{
			coroutine.frame = frameCount;
			try
			{
				if (!coroutine.routine.MoveNext())
				{
					coroutines.Remove(coroutine);
					return;
				}
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				coroutines.Remove(coroutine);
				return;
			}
			WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
			coroutine.resumeAt = wait == null ? Time.now : Time.now + wait.seconds;
		}

		/// <summary>
		/// A collider coming inside a trigger's box calls OnTriggerEnter on the scripts of both, when
		/// one of them has a Rigidbody or is a CharacterController.
		/// </summary>
		static void Triggers()
		{
			List<Collider> colliders = objects.Where(o => o.activeInHierarchy)
				.SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || !(a.moves || b.moves) || !a.Overlaps(b))
						continue;
					Tuple<Collider, Collider> pair = Tuple.Create(a, b);
					now.Add(pair);
					if (touching.Contains(pair))
						continue;
					Enter(a, b);
					Enter(b, a);
				}
			}
			touching = now;
		}

		static void Enter(Collider self, Collider other)
		{
			foreach (MonoBehaviour script in self.gameObject.components.OfType<MonoBehaviour>().ToList())
				if (script && self.gameObject.activeInHierarchy)
					script.Call("OnTriggerEnter", other);
		}

		internal static GameObject Copy(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.SetActive(original.activeSelf);
			if (original.transform is RectTransform)
				copy.AddComponent<RectTransform>();
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component component in original.components.Where(c => !(c is Transform)))
			{
				Component clone = (Component)component.CloneRaw();
				clone.gameObject = copy;
				if (clone is MonoBehaviour)
					((MonoBehaviour)clone).awake = ((MonoBehaviour)clone).started = false;
				copy.components.Add(clone);
			}
			foreach (Transform child in original.transform.children)
				Copy(child.gameObject, copy.transform);
			return copy;
		}

		public static void Press(KeyCode key) { Input.keys.Add(key); }

		public static void Tilt(Vector3 acceleration) { Input.acceleration = acceleration; }

		/// <summary>
		/// A blank stand-in for missing art, sound or UI: an object with a sound source, an
		/// animation, an animator, an image and texts.
		/// </summary>
		public static GameObject Blank(string name)
		{
			GameObject o = new GameObject(name);
			foreach (Type type in new[] { typeof(RectTransform), typeof(AudioSource), typeof(Animation), typeof(Animator), typeof(UI.Image), typeof(UI.Text), typeof(TextMesh) })
				o.AddComponent(type);
			return o;
		}

		/// <summary>
		/// Fills each public field of the script that the scene left empty and that names art, sound
		/// or UI with a blank stand-in named after the field.
		/// </summary>
		public static T Placeholders<T>(T script) where T : Component
		{
			foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				Type type = field.FieldType;
				if (field.GetValue(script) != null)
					continue;
				if (type == typeof(GameObject))
					field.SetValue(script, Blank(field.Name));
				else if (typeof(Component).IsAssignableFrom(type) && !typeof(MonoBehaviour).IsAssignableFrom(type))
					field.SetValue(script, Blank(field.Name).GetComponent(type));
				else if (type == typeof(Material) || type == typeof(Texture) || type == typeof(Sprite) || type == typeof(AnimationClip))
				{
					Object asset = (Object)Activator.CreateInstance(type);
					asset.name = field.Name;
					field.SetValue(script, asset);
				}
			}
			return script;
		}

		/// <summary>
		/// Clears the scenes, objects, timers, time and input, as a fresh start of the player.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject o in objects.ToList())
				Object.Destroy(o);
			invokes.Clear();
			coroutines.Clear();
			loads.Clear();
			sceneNames.Clear();
			builders.Clear();
			touching.Clear();
			openedURLs.Clear();
			androidCalls.Clear();
			pendingLevel = null;
			Time.now = 0;
			Time.deltaTime = 0;
			Time.timeScale = 1;
			Input.keys.Clear();
			Input.acceleration = Vector3.zero;
			AudioListener.volume = 1;
			AudioListener.pause = false;
			Application.loadedLevelName = "";
		}
	}
}

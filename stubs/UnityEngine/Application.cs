// Stand-in for the Unity engine: the application, time, input, the log, saved preferences and
// the few services of the phone that the scripts reach.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		IPhonePlayer = 8,
		Android = 11
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; } = "";
		public static int targetFrameRate { get; set; }

		// The scripts run here as they run on the phone they were built for.
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		/// <summary>
		/// The scene loads at the end of the frame, as in Unity.
		/// </summary>
		public static void LoadLevel(string name) { UnityPlayer.RequestLoad(name); }
		public static void LoadLevel(int index) { UnityPlayer.RequestLoad(index); }

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			AsyncOperation load = new AsyncOperation { level = levelName };
			UnityPlayer.loads.Add(load);
			return load;
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL: " + url);
			UnityPlayer.openedURLs.Add(url);
		}
	}

	/// <summary>
	/// A scene loading in the background; it comes in at the end of the first frame that allows it.
	/// </summary>
	public class AsyncOperation
	{
		internal string level;
		public bool allowSceneActivation = true;
	}

	public static class Time
	{
		internal static double now;

		public static float time { get { return (float)now; } }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static Vector3 acceleration { get; internal set; }

		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

		// A phone has no keyboard or joystick axes.
		public static float GetAxisRaw(string axisName) { return 0; }

		public static void ResetInputAxes() { keys.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}

	/// <summary>
	/// Saved preferences, kept in a file so that the next start sees this one's progress.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity3d", "playerprefs.txt");
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, object>();
					if (file != null && File.Exists(file))
						foreach (string line in File.ReadAllLines(file))
							Read(line.Split('\t'));
					AppDomain.CurrentDomain.ProcessExit += delegate { Save(); };
				}
				return values;
			}
		}

		static void Read(string[] f)
		{
			if (f[0] == "i")
				values[f[1]] = int.Parse(f[2], CultureInfo.InvariantCulture);
			else if (f[0] == "f")
				values[f[1]] = float.Parse(f[2], CultureInfo.InvariantCulture);
			else
				values[f[1]] = f[2];
		}

		static T Get<T>(string key, T defaultValue)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value; }

		public static void DeleteAll() { Values.Clear(); }

		public static void Save()
		{
			if (file == null || values == null)
				return;
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllLines(file, values.Select(v => (v.Value is int ? "i" : v.Value is float ? "f" : "s") + "\t" + v.Key + "\t"
				+ Convert.ToString(v.Value, CultureInfo.InvariantCulture).Replace('\t', ' ').Replace('\n', ' ')));
		}
	}

	public static class Resources
	{
		/// <summary>
		/// A prefab from a Resources folder beside the game: an object that is not in the scene
		/// until it is instantiated.
		/// </summary>
		public static Object Load(string path)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			if (!Directory.Exists(folder) || !Directory.GetFiles(folder, path + ".*").Any())
				return null;
			GameObject prefab = new GameObject(Path.GetFileName(path));
			UnityPlayer.objects.Remove(prefab);
			return prefab;
		}
	}

	public class WWW
	{
		/// <summary>
		/// Form encoding: spaces become "+".
		/// </summary>
		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
	}

	/// <summary>
	/// The maker's native Android helper is not here: each call is recorded.
	/// </summary>
	public class AndroidJavaClass
	{
		readonly string className;

		public AndroidJavaClass(string className) { this.className = className; }

		public void CallStatic(string methodName, params object[] args)
		{
			Debug.Log("Android: " + className + "." + methodName);
			UnityPlayer.androidCalls.Add(className + "." + methodName);
		}
	}
}

// Stand-in for the Unity engine: scripts, their messages, Invoke and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();

		/// <summary>
		/// Unity finds lifecycle methods and message targets by name, public or private, on the
		/// script's class or any class it derives from.
		/// </summary>
		static MethodInfo Find(Type type, string name)
		{
			Tuple<Type, string> key = Tuple.Create(type, name);
			MethodInfo found;
			if (!methods.TryGetValue(key, out found))
			{
				for (Type t = type; t != null && found == null; t = t.BaseType)
					found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
				methods[key] = found;
			}
			return found;
		}

		internal bool Call(string name, object value = null)
		{
			MethodInfo method = Find(GetType(), name);
			if (method == null)
				return false;
			ParameterInfo[] parameters = method.GetParameters();
			object[] args = new object[parameters.Length];
			if (parameters.Length == 1)
			{
				Type type = parameters[0].ParameterType;
				args[0] = value == null || type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type);
			}
			try
			{
				method.Invoke(this, args);
			}
			catch (TargetInvocationException e)
			{
				// A script's exception is logged and the frame goes on, as in Unity.
				Debug.LogError(e.InnerException);
			}
			return true;
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}

		/// <summary>
		/// Calls the named method after time seconds of scaled time.
		/// </summary>
		public void Invoke(string methodName, float time)
		{
			UnityPlayer.invokes.Add(new UnityPlayer.Invocation { owner = this, method = methodName, due = Time.now + time, rate = -1 });
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			UnityPlayer.invokes.Add(new UnityPlayer.Invocation { owner = this, method = methodName, due = Time.now + time, rate = repeatRate });
		}

		public void CancelInvoke(string methodName)
		{
			UnityPlayer.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
		}

		/// <summary>
		/// Runs the routine at once up to its first yield; it goes on each frame while the object is
		/// active.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine coroutine = new Coroutine { owner = this, routine = routine };
			UnityPlayer.coroutines.Add(coroutine);
			UnityPlayer.Step(coroutine);
			return coroutine;
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo method = Find(GetType(), methodName);
			Type type = method.GetParameters()[0].ParameterType;
			return StartCoroutine((IEnumerator)method.Invoke(this, new[] { Convert.ChangeType(value, type) }));
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;
		internal int frame;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}

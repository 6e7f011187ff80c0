// Stand-in for the Unity engine, which is not to be had: the host's frame loop, coroutines,
// messages, time, touches and saved settings, kept plain. Only what the scripts, example/ and tests
// call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// What the host does: it keeps the scene and runs it one frame at a time.
	/// </summary>
	public static class Engine
	{
		internal static List<GameObject> scene = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static int frameCount;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public string name;
			public int frame;
			public float resumeAt;
		}

		/// <summary>
		/// Starts from a clean scene, with time, touches, the screen and saved settings reset.
		/// </summary>
		public static void Clear()
		{
			scene.Clear();
			routines.Clear();
			Time.time = 0;
			Time.deltaTime = 0;
			Input.touches = new Touch[0];
			Screen.width = 800;
			Screen.height = 480;
			PlayerPrefs.values.Clear();
		}

		/// <summary>
		/// One frame: time moves on; new behaviours get Awake, then Start; triggers get
		/// OnTriggerStay; behaviours get Update; coroutines that are due resume. The touches set
		/// for this frame are cleared after it.
		/// </summary>
		public static void Frame(float deltaTime)
		{
			frameCount++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			var behaviours = Active<MonoBehaviour>();
			foreach (var behaviour in behaviours.Where(behaviour => !behaviour.awoken))
			{
				behaviour.awoken = true;
				Call(behaviour, "Awake", null);
			}
			foreach (var behaviour in behaviours.Where(behaviour => !behaviour.started))
			{
				behaviour.started = true;
				Call(behaviour, "Start", null);
			}
			Physics.Stay();
			foreach (var behaviour in behaviours)
			{
				if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
				{
					Call(behaviour, "Update", null);
				}
			}
			foreach (var routine in routines.ToList())
			{
				if (routines.Contains(routine) && frameCount >= routine.frame && Time.time >= routine.resumeAt)
				{
					Step(routine);
				}
			}
			Input.touches = new Touch[0];
		}

		/// <summary>
		/// The components of that type on active objects.
		/// </summary>
		internal static List<T> Active<T>()
		{
			return scene.Where(found => found.activeInHierarchy).SelectMany(found => found.components.OfType<T>()).ToList();
		}

		/// <summary>
		/// Calls the method of that name, public or not, passing value where it takes one
		/// parameter; a method that returns IEnumerator is started as a coroutine of that name.
		/// </summary>
		internal static bool Call(MonoBehaviour behaviour, string methodName, object value)
		{
			var method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
			{
				return false;
			}
			var parameters = method.GetParameters().Select(parameter => value ?? (parameter.ParameterType.IsValueType ? Activator.CreateInstance(parameter.ParameterType) : null)).ToArray();
			var result = method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, parameters, null);
			if (result is IEnumerator)
			{
				Run(behaviour, (IEnumerator)result, methodName);
			}
			return true;
		}

		internal static void Send(IEnumerable<MonoBehaviour> receivers, string methodName, object value, SendMessageOptions options)
		{
			var received = false;
			foreach (var behaviour in receivers.ToList())
			{
				received |= Call(behaviour, methodName, value);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Console.WriteLine("SendMessage " + methodName + " has no receiver!");
			}
		}

		internal static void Run(MonoBehaviour owner, IEnumerator body, string name)
		{
			var routine = new Routine { owner = owner, body = body, name = name };
			routines.Add(routine);
			Step(routine);
		}

		/// <summary>
		/// Runs the body to its next yield: WaitForSeconds resumes it in the first frame at least
		/// that much later, anything else in the next frame.
		/// </summary>
		static void Step(Routine routine)
		{
			if (!routine.body.MoveNext())
			{
				routines.Remove(routine);
				return;
			}
			var wait = routine.body.Current as WaitForSeconds;
			routine.frame = frameCount + 1;
			routine.resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
		}

		/// <summary>
		/// Ends the owner's coroutines of that name, or all of them for a null name.
		/// </summary>
		internal static void Stop(MonoBehaviour owner, string name)
		{
			routines.RemoveAll(routine => routine.owner == owner && (name == null || routine.name == name));
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	public enum TouchPhase
	{
		Began,
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>
	/// The touches of the coming frame, set by the host.
	/// </summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
	}

	/// <summary>
	/// Saved settings, kept in memory.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> values = new Dictionary<string, object>();

		public static void SetFloat(string key, float value)
		{
			values[key] = value;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static float GetFloat(string key)
		{
			return values.ContainsKey(key) ? (float)values[key] : 0;
		}

		public static string GetString(string key)
		{
			return values.ContainsKey(key) ? (string)values[key] : "";
		}
	}

	public static class Debug
	{
		public static void DrawRay(Vector3 start, Vector3 direction, Color color)
		{
		}
	}
}

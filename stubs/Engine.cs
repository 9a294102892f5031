// Stand-in for the Unity engine's player loop (not Unity): scene loading from the host's build list,
// frames, Awake/Start/Update/FixedUpdate, coroutines, Invoke timers and delayed Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static Dictionary<int, Action> buildList = new Dictionary<int, Action>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Timer> timers = new List<Timer>();
		internal static double time;
		internal static int frame, loadedLevel;
		internal static int? pendingLevel;
		internal static bool building;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public Action action;
			public double due;
			public float repeat;
		}

		public static IEnumerable<GameObject> Objects
		{
			get { return objects.ToArray(); }
		}

		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				Object.DestroyNow(go);
			coroutines.Clear();
			timers.Clear();
			PlayerPrefs.prefs.Clear();
			Time.timeScale = 1;
			time = 0;
			pendingLevel = null;
			loadedLevel = 0;
			ChartboostSDK.Chartboost.cached.Clear();
			PELDERIXAndroidInApp.AndroidInAppPurchases.paid.Clear();
		}

		/// <summary>One frame of 0.02 s times timeScale.</summary>
		public static void Step()
		{
			RunStarts();
			time += Time.deltaTime;
			frame++;
			// FixedUpdate runs at most once per step, before Update, and never at timeScale 0.
			// Unity instead runs FixedUpdate on its own fixed timestep, zero or more times per
			// frame.
			if (Time.timeScale > 0)
			{
				Call("FixedUpdate");
				Physics.Step();
			}
			Call("Update");
			foreach (Coroutine c in coroutines.ToArray())
				if (frame > c.frame && Due(c.resumeAt) && coroutines.Contains(c))
					c.Advance();
			foreach (Timer t in timers.ToArray())
			{
				if (!Due(t.due) || !timers.Contains(t))
					continue;
				if (t.repeat > 0)
					t.due += t.repeat;
				else
					timers.Remove(t);
				if (t.action != null)
					t.action();
				else if (t.owner && !Invoke(t.owner, t.method, null))
					Console.WriteLine("Trying to Invoke method: " + t.owner.GetType().Name + "." + t.method + " couldn't be called.");
			}
			Flush();
		}

		/// <summary>Frames of 0.02 s don't add up exactly in floats, so a wait may end a hair early.</summary>
		static bool Due(double at)
		{
			return time >= at - 1e-4;
		}

		/// <summary>Ends a frame or a host command: a pending scene load, then the Starts it brings.</summary>
		public static void Flush()
		{
			while (pendingLevel != null)
			{
				int level = pendingLevel.Value;
				pendingLevel = null;
				Action build;
				if (!buildList.TryGetValue(level, out build))
				{
					Console.WriteLine("Scene " + level + " is not in the build list");
					continue;
				}
				foreach (GameObject go in objects.ToArray())
					if (go.transform.parent == null && !go.keep)
						Object.DestroyNow(go);
				loadedLevel = level;
				building = true;
				build();
				building = false;
				foreach (GameObject go in objects.ToArray())
					go.AwakeAll();
				Console.WriteLine("Loaded scene " + level);
			}
			RunStarts();
		}

		static void RunStarts()
		{
			foreach (Behaviour b in Live().Where(b => b.enabled && !b.started))
			{
				b.started = true;
				Invoke(b, "Start", null);
			}
		}

		static IEnumerable<Behaviour> Live()
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Behaviour b in go.components.OfType<Behaviour>().ToArray())
						if (!b.destroyed)
							yield return b;
		}

		static void Call(string method)
		{
			foreach (Behaviour b in Live())
				if (b.enabled && b.started && b.gameObject.activeInHierarchy)
					Invoke(b, method, null);
		}

		internal static MethodInfo Method(Type type, string name, int args = 0)
		{
			MethodInfo found;
			if (methods.TryGetValue((type, name + args), out found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name).OrderBy(m => m.GetParameters().Length == args ? 0 : 1).FirstOrDefault();
			return methods[(type, name + args)] = found;
		}

		/// <summary>Calls a method by name if the component has it; false when it has none.</summary>
		internal static bool Invoke(Component target, string name, object arg, bool hasArg = false)
		{
			MethodInfo m = Method(target.GetType(), name, hasArg ? 1 : 0);
			if (m == null)
				return false;
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length > 0 && !hasArg)
			{
				Console.WriteLine("Failed to call " + target.GetType().Name + "." + name + ": it takes an argument and none was given");
				return true;
			}
			try
			{
				object[] args = ps.Length == 0 ? null : new[] { arg is IConvertible && ps[0].ParameterType.IsPrimitive ? Convert.ChangeType(arg, ps[0].ParameterType) : arg };
				object result = m.Invoke(target, args);
				if (result is IEnumerator && target is MonoBehaviour)
					((MonoBehaviour)target).StartCoroutine((IEnumerator)result);
			}
			catch (Exception e)
			{
				Exception inner = e.InnerException ?? e;
				Console.WriteLine(inner.GetType().Name + " in " + target.GetType().Name + "." + name + ": " + inner.Message);
			}
			return true;
		}
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal double resumeAt;
		internal int frame;

		internal void Advance()
		{
			bool more;
			try
			{
				more = routine.MoveNext();
			}
			catch (Exception e)
			{
				Console.WriteLine(e.GetType().Name + " in coroutine of " + owner.GetType().Name + ": " + e.Message);
				more = false;
			}
			if (!more)
			{
				Engine.coroutines.Remove(this);
				return;
			}
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			resumeAt = Engine.time + (wait == null ? 0 : wait.seconds);
			frame = Engine.frame;
			if (!Engine.coroutines.Contains(this))
				Engine.coroutines.Add(this);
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

	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored here. Unity adds the required component when the script is added,
		/// but this stub adds nothing.
		/// </summary>
		public RequireComponent(Type type) { }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menu) { }
	}

	public class HideInInspector : Attribute { }
}

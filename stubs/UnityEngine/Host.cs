// Stand-in for the Unity engine's player loop: the host's part, which the example and the tests drive.
// A frame runs Start (once), Update, the coroutines and Invoke timers that are due, then LateUpdate, for
// every component of every active GameObject; messages are found by name, private ones included.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator body; // null for an Invoke timer
			public double due;
			public int frame;
		}

		static List<Routine> sRoutines = new List<Routine>();
		static HashSet<Component> sAwoken = new HashSet<Component>();
		static HashSet<Component> sStarted = new HashSet<Component>();
		static double sGameTime;

		/// <summary>
		/// Runs one frame of deltaTime seconds; Time.timeScale scales it into game time.
		/// </summary>
		public static void RunFrame(float deltaTime)
		{
			Time.frameCount++;
			Time.deltaTime = deltaTime * Time.timeScale;
			sGameTime += Time.deltaTime;

			foreach (MonoBehaviour b in Behaviours())
				if (sStarted.Add(b))
					Send(b, "Start");
			foreach (MonoBehaviour b in Behaviours())
				Send(b, "Update");
			foreach (Routine r in sRoutines.ToArray())
				if (sRoutines.Contains(r) && r.frame < Time.frameCount && r.due <= sGameTime && r.owner.gameObject.active)
					Resume(r);
			foreach (MonoBehaviour b in Behaviours())
				Send(b, "LateUpdate");
		}

		/// <summary>
		/// Empties the scene and sets time, prefs, application settings and the stand-in services back
		/// to their start, between runs.
		/// </summary>
		public static void Reset()
		{
			GameObject.sScene.Clear();
			sRoutines.Clear();
			sAwoken.Clear();
			sStarted.Clear();
			sGameTime = 0;
			Time.frameCount = 0;
			Time.deltaTime = 0;
			Time.timeScale = 1;
			PlayerPrefs.sValues.Clear();
			Application.Reset();
			UnityEngine.SocialPlatforms.GameCenter.GameCenterPlatform.Reset();
			Facebook.Reset();
			OpenFeintFacade.Reset();
			Gree.Unity.Properties.PropertiesCustomizer = null;
			Gree.Unity.UnityToNativeProperties.SentToNative = null;
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in GameObject.sScene.ToArray())
				if (go.active)
					foreach (Component c in go.mComponents)
						if (c is MonoBehaviour)
							list.Add((MonoBehaviour)c);
			return list;
		}

		internal static void Awake(Component c)
		{
			if (c is MonoBehaviour && sAwoken.Add(c))
				Send(c, "Awake");
		}

		internal static void StartCoroutine(MonoBehaviour owner, string name)
		{
			Routine r = new Routine { owner = owner, name = name };
			r.body = (IEnumerator)Send(owner, name);
			if (r.body == null)
				return;
			sRoutines.Add(r);
			Resume(r);
		}

		internal static void StopCoroutine(MonoBehaviour owner, string name)
		{
			sRoutines.RemoveAll(r => r.owner == owner && r.name == name && r.body != null);
		}

		internal static void Invoke(MonoBehaviour owner, string name, float time)
		{
			sRoutines.Add(new Routine { owner = owner, name = name, due = sGameTime + time, frame = Time.frameCount });
		}

		// Runs a coroutine to its next yield, or calls a due Invoke timer.
		static void Resume(Routine r)
		{
			if (r.body == null)
			{
				sRoutines.Remove(r);
				Send(r.owner, r.name);
				return;
			}

			bool running;
			try
			{
				running = r.body.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				running = false;
			}

			if (!running || !sRoutines.Contains(r))
			{
				sRoutines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.due = sGameTime + (wait == null ? 0 : wait.seconds);
			r.frame = Time.frameCount;
		}

		// Calls the named parameterless method as the engine does, logging what it throws.
		static object Send(object target, string name)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m == null)
					continue;
				try
				{
					return m.Invoke(target, null);
				}
				catch (TargetInvocationException e)
				{
					Debug.LogError(e.InnerException);
					return null;
				}
			}
			return null;
		}
	}
}

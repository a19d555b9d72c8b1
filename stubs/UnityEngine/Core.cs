// Stand-in for the Unity engine: Time, Debug, PlayerPrefs, TextAsset, Application, SystemLanguage,
// Camera, Renderer, Material, Texture2D, WaitForSeconds and the script attributes. Not the engine; only
// the members the game's scripts call, plus the settings a host gives (a TextAsset's text, the language).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		// The frame's time times timeScale.
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		public static int frameCount { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	/// <summary>
	/// Keeps values for the run; Host.Reset empties it.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> sValues = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue)
		{
			object value;
			return sValues.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			sValues[key] = value;
		}

		public static string GetString(string key, string defaultValue)
		{
			object value;
			return sValues.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			sValues[key] = value;
		}
	}

	public class TextAsset : Object
	{
		public TextAsset(string text)
		{
			this.text = text;
		}

		public string text { get; private set; }
	}

	public enum SystemLanguage
	{
		English,
		French,
		German,
		Italian,
		Japanese,
		Spanish
	}

	/// <summary>
	/// The host may set the language and the data folder; Host.Reset sets them back.
	/// </summary>
	public static class Application
	{
		public static SystemLanguage systemLanguage;
		public static string dataPath;

		static Application()
		{
			Reset();
		}

		internal static void Reset()
		{
			systemLanguage = SystemLanguage.English;
			dataPath = Directory.GetCurrentDirectory();
		}
	}

	public class Camera : Behaviour
	{
		// The first camera on an active object tagged "MainCamera", as the engine picks it.
		public static Camera mainCamera
		{
			get
			{
				foreach (GameObject go in GameObject.sScene)
					if (go.active && go.tag == "MainCamera" && go.GetComponent<Camera>() != null)
						return go.GetComponent<Camera>();
				return null;
			}
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Material : Object
	{
		public Vector2 mainTextureOffset;
	}

	public class Texture2D : Object
	{
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class ExecuteInEditMode : Attribute
	{
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}

// Stand-in for the Unity engine: Object, Component, Behaviour, MonoBehaviour. Not the engine; only the
// members the game's scripts call, doing the engine's part for real.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Only a null reference is false here; Unity's also gives false for a destroyed object.
		/// </summary>
		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null);
		}

		public static Object Instantiate(Object original)
		{
			GameObject go = (GameObject)original;
			return go.Clone(go.transform.position);
		}

		/// <summary>
		/// Rotation is ignored in this stub, unlike Unity, which applies it.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return ((GameObject)original).Clone(position);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return gameObject.GetComponentInChildren<T>();
		}

		internal Component Clone()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(string methodName)
		{
			Host.StartCoroutine(this, methodName);
		}

		public void StopCoroutine(string methodName)
		{
			Host.StopCoroutine(this, methodName);
		}

		public void Invoke(string methodName, float time)
		{
			Host.Invoke(this, methodName, time);
		}
	}
}

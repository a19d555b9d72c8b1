// Stand-in for the Unity engine: GameObject and Transform. Not the engine; only the members the game's
// scripts call, plus AddComponent for the host that builds a scene.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal static List<GameObject> sScene = new List<GameObject>();

		public string tag = "Untagged";

		internal List<Component> mComponents = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			active = true;
			transform = new Transform();
			transform.gameObject = this;
			mComponents.Add(transform);
			sScene.Add(this);
		}

		public Transform transform { get; private set; }

		public bool active { get; private set; }

		/// <summary>
		/// Awake runs at once on an active object, else when the object is first activated, so a host
		/// can wire an inactive object's fields before its scripts wake.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			return c;
		}

		void Attach(Component c)
		{
			c.gameObject = this;
			mComponents.Add(c);
			if (active)
				Host.Awake(c);
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in mComponents)
			{
				T found = c as T;
				if (found != null)
					return found;
			}
			return null;
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T found = GetComponent<T>();
			foreach (Transform child in transform.mChildren)
			{
				if (found != null)
					break;
				found = child.gameObject.GetComponentInChildren<T>();
			}
			return found;
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			if (state)
				foreach (Component c in mComponents.ToArray())
					Host.Awake(c);
			foreach (Transform child in transform.mChildren)
				child.gameObject.SetActiveRecursively(state);
		}

		internal GameObject Clone(Vector3 position)
		{
			GameObject go = new GameObject(name + "(Clone)");
			go.tag = tag;
			go.active = active;
			go.transform.position = position;
			foreach (Component c in mComponents)
				if (!(c is Transform))
					go.Attach(c.Clone());
			return go;
		}
	}

	// Enumerates its children, as the engine's does.
	public class Transform : Component, IEnumerable
	{
		internal List<Transform> mChildren = new List<Transform>();
		Transform mParent;

		public Vector3 position;

		public Transform parent
		{
			get { return mParent; }
			set
			{
				if (mParent != null)
					mParent.mChildren.Remove(this);
				mParent = value;
				if (value != null)
					value.mChildren.Add(this);
			}
		}

		public void Translate(Vector3 translation)
		{
			position = position + translation;
		}

		public IEnumerator GetEnumerator()
		{
			return mChildren.GetEnumerator();
		}
	}
}

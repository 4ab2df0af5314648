// Stand-in for the Unity engine: objects, their components and the scripts' base class.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		/// <summary>
		/// A new active object named after the prefab, with components of the prefab's types.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject prefab = (GameObject)original;
			GameObject clone = new GameObject(prefab.name + "(Clone)");

			foreach(Component component in prefab.components)
			{
				if(!(component is Transform))
				{
					clone.AddComponent(component.GetType());
				}
			}
			return clone;
		}
	}

	public enum PrimitiveType { Cube }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		private bool _active;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, true)
		{
		}

		/// <summary>
		/// An object outside the scene (a loaded prefab) stays inactive, so its scripts never wake.
		/// </summary>
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			tag = "Untagged";
			_active = inScene;
			AddComponent<Transform>();

			if(inScene)
			{
				Player.objects.Add(this);
			}
		}

		public string tag { get; set; }

		public bool activeSelf { get { return _active; } }

		public Transform transform { get { return GetComponent<Transform>(); } }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			GameObject primitive = new GameObject(type.ToString());
			primitive.AddComponent<Renderer>();
			primitive.AddComponent<BoxCollider>();
			return primitive;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);

			if(_active)
			{
				component.awake();
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach(Component component in components)
			{
				if(component is T)
				{
					return (T)component;
				}
			}
			return null;
		}

		/// <summary>
		/// Activating wakes the scripts that were added while the object was inactive.
		/// </summary>
		public void SetActive(bool value)
		{
			_active = value;

			if(value)
			{
				foreach(Component component in components.ToArray())
				{
					component.awake();
				}
			}
		}
	}

	public class Component : Object
	{
		internal bool awoken;
		internal bool started;

		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }

		public Renderer renderer { get { return gameObject.renderer; } }

		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal void awake()
		{
			if(!awoken)
			{
				awoken = true;
				Player.send(this, "Awake");
			}
		}
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine)
		{
			Player.startCoroutine(routine);
		}
	}

	/// <summary>
	/// Only roots move and turn in this game, so position and rotation are the local values: a
	/// child's place is not worked out from its parent's.
	/// </summary>
	public sealed class Transform : Component
	{
		public Vector3 localPosition { get; set; }

		public Quaternion localRotation { get; set; } = Quaternion.Euler(Vector3.zero);

		public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

		public Transform parent { get; set; }

		public Vector3 position { get { return localPosition; } set { localPosition = value; } }

		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }

		/// <summary>
		/// Moves along the object's own axes.
		/// </summary>
		public void Translate(Vector3 translation)
		{
			position += rotation * translation;
		}
	}
}

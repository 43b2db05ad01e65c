// A plain stand-in for the Unity engine, not the engine: GameObjects, their components and their
// Transform hierarchy, with the Awake, Update and OnDestroy messages of a MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal SceneData rootScene;

		public Transform transform { get; }
		public string tag { get; set; } = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		internal SceneData scene => transform.parent is null ? rootScene : transform.parent.gameObject.scene;

		/// <summary>
		/// Made at the root of the active scene.
		/// </summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			rootScene = SceneManager.activeScene;
			rootScene.roots.Add(this);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			Awaken();
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		/// <summary>
		/// First adds what [RequireComponent] names and is missing; a MonoBehaviour's Awake runs at
		/// once when this object is active in the hierarchy, else when it first becomes so.
		/// </summary>
		Component AddComponent(Type componentType)
		{
			foreach (RequireComponent require in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (!components.Any(require.requiredComponent.IsInstanceOfType))
				{
					AddComponent(require.requiredComponent);
				}
			}

			Component component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			components.Add(component);
			Awaken();
			return component;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray();

		/// <summary>
		/// This object and its descendants, depth first, skipping objects inactive in the hierarchy
		/// unless asked.
		/// </summary>
		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
		{
			List<Component> found = new List<Component>();
			CollectComponents(type, includeInactive, found);
			return found.ToArray();
		}

		void CollectComponents(Type type, bool includeInactive, List<Component> found)
		{
			if (includeInactive || activeInHierarchy)
			{
				found.AddRange(components.Where(type.IsInstanceOfType));
				foreach (Transform child in transform)
				{
					child.gameObject.CollectComponents(type, includeInactive, found);
				}
			}
		}

		/// <summary>
		/// Calls Awake on each MonoBehaviour in this object and below that is active in the
		/// hierarchy and has not woken yet.
		/// </summary>
		internal void Awaken()
		{
			foreach (MonoBehaviour monoBehaviour in GetComponentsInChildren<MonoBehaviour>(false))
			{
				if (!monoBehaviour.awoken)
				{
					monoBehaviour.awoken = true;
					monoBehaviour.SendMessage("Awake");
				}
			}
		}

		/// <summary>
		/// Leaves its scene or parent, with its children and their components.
		/// </summary>
		internal override void DestroyNow()
		{
			if (destroyed)
			{
				return;
			}

			transform.Detach();
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.DestroyNow();
			}

			foreach (Component component in components.ToArray())
			{
				component.DestroyNow();
			}

			destroyed = true;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		internal override void DestroyNow()
		{
			if (!destroyed)
			{
				destroyed = true;
				gameObject.components.Remove(this);
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;

		/// <summary>
		/// Calls the message method of that name, public or private, when the script has one.
		/// </summary>
		internal void SendMessage(string methodName)
		{
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke(this, null);
		}

		internal override void DestroyNow()
		{
			if (!destroyed && awoken)
			{
				SendMessage("OnDestroy");
			}

			base.DestroyNow();
		}
	}

	public sealed class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent { get; private set; }

		/// <summary>
		/// Null puts the object back at the root of its scene.
		/// </summary>
		public void SetParent(Transform newParent)
		{
			SceneData currentScene = gameObject.scene;
			Detach();
			parent = newParent;
			if (newParent is null)
			{
				gameObject.rootScene = currentScene;
				currentScene.roots.Add(gameObject);
			}
			else
			{
				newParent.children.Add(this);
			}

			gameObject.Awaken();
		}

		internal void Detach()
		{
			if (parent is null)
			{
				gameObject.scene.roots.Remove(gameObject);
			}
			else
			{
				parent.children.Remove(this);
			}
		}

		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
	}
}

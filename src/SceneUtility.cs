using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Meldator
{
	public static class SceneUtility
	{
		/// <summary>
		/// Find all GameObjects within a scene, regardless of the scene's loaded state
		/// </summary>
		public static List<GameObject> FindGameObjectsInScene(this Scene scene, bool includeInactive = false, Func<GameObject, bool> predicate = null)
		{
			if (!scene.IsValid())
			{
				Debug.LogError("Scene is invalid");
				return null;
			}

			List<GameObject> gameObjects = new List<GameObject>();
			foreach (GameObject rootGameObject in scene.GetRootGameObjects())
			{
				// Every GameObject has a Transform, so collecting Transforms reaches every object
				// under the root.
				IEnumerable<GameObject> query = rootGameObject.GetComponentsInChildren<Transform>(includeInactive).Select(transform => transform.gameObject);
				if (predicate != null)
				{
					query = query.Where(predicate);
				}

				gameObjects.AddRange(query);
			}

			return gameObjects;
		}

		/// <summary>
		/// Find all GameObjects within the active scene
		/// </summary>
		public static List<GameObject> FindGameObjectsInActiveScene(bool includeInactive = false, Func<GameObject, bool> predicate = null)
		{
			return FindGameObjectsInScene(SceneManager.GetActiveScene(), includeInactive, predicate);
		}

		/// <summary>
		/// Find all components within a scene, regardless of the scene's loaded state
		/// </summary>
		public static List<TComponent> FindComponentsInScene<TComponent>(this Scene scene, bool includeInactive = false) where TComponent : Component
		{
			if (!scene.IsValid())
			{
				Debug.LogError("Scene is invalid");
				return null;
			}

			List<TComponent> components = new List<TComponent>();
			foreach (GameObject rootGameObject in scene.GetRootGameObjects())
			{
				components.AddRange(rootGameObject.GetComponentsInChildren<TComponent>(includeInactive));
			}

			return components;
		}

		/// <summary>
		/// Find all components within a scene, regardless of the scene's loaded state
		/// </summary>
		public static List<Component> FindComponentsInScene(this Scene scene, Type componentType, bool includeInactive = false)
		{
			if (!scene.IsValid())
			{
				Debug.LogError("Scene is invalid");
				return null;
			}

			List<Component> components = new List<Component>();
			foreach (GameObject rootGameObject in scene.GetRootGameObjects())
			{
				components.AddRange(rootGameObject.GetComponentsInChildren(componentType, includeInactive));
			}

			return components;
		}

		/// <summary>
		/// Find all components within the active scene
		/// </summary>
		public static List<TComponent> FindComponentsInActiveScene<TComponent>(bool includeInactive = false) where TComponent : Component
		{
			return FindComponentsInScene<TComponent>(SceneManager.GetActiveScene(), includeInactive);
		}

		/// <summary>
		/// Find all components within the active scene
		/// </summary>
		public static List<Component> FindComponentsInActiveScene(Type componentType, bool includeInactive = false)
		{
			return FindComponentsInScene(SceneManager.GetActiveScene(), componentType, includeInactive);
		}

		/// <summary>
		/// Find all components within all scenes (that are in the build settings), regardless of the scene's loaded state
		/// </summary>
		public static List<TComponent> FindComponentsInAllScenes<TComponent>(bool includeInactive = false) where TComponent : Component
		{
			List<TComponent> components = new List<TComponent>();

			int sceneCount = SceneManager.sceneCount;
			for (int i = 0; i < sceneCount; i++)
			{
				// Invalid scenes would give null to AddRange, which throws.
				components.AddRange(FindComponentsInScene<TComponent>(SceneManager.GetSceneAt(i), includeInactive));
			}

			return components;
		}

		/// <summary>
		/// Find a component within a scene, regardless of the scene's loaded state
		/// </summary>
		public static TComponent FindComponentInScene<TComponent>(this Scene scene, bool includeInactive = false) where TComponent : Component
		{
			if (!scene.IsValid())
			{
				Debug.LogError("Scene is invalid");
				return default(TComponent);
			}

			List<TComponent> components = new List<TComponent>();
			foreach (GameObject rootGameObject in scene.GetRootGameObjects())
			{
				components.AddRange(rootGameObject.GetComponentsInChildren<TComponent>(includeInactive));
			}

			return components.FirstOrDefault();
		}

		/// <summary>
		/// Find a component within a scene, regardless of the scene's loaded state
		/// </summary>
		public static Component FindComponentInScene(this Scene scene, Type componentType, bool includeInactive = false)
		{
			if (!scene.IsValid())
			{
				Debug.LogError("Scene is invalid");
				return null;
			}

			List<Component> components = new List<Component>();
			foreach (GameObject rootGameObject in scene.GetRootGameObjects())
			{
				components.AddRange(rootGameObject.GetComponentsInChildren(componentType, includeInactive));
			}

			return components.FirstOrDefault();
		}

		/// <summary>
		/// Find a component within the active scene
		/// </summary>
		public static TComponent FindComponentInActiveScene<TComponent>(bool includeInactive = false) where TComponent : Component
		{
			return FindComponentInScene<TComponent>(SceneManager.GetActiveScene(), includeInactive);
		}

		/// <summary>
		/// Find a component within the active scene
		/// </summary>
		public static Component FindComponentInActiveScene(Type componentType, bool includeInactive = false)
		{
			return FindComponentInScene(SceneManager.GetActiveScene(), componentType, includeInactive);
		}

		/// <summary>
		/// Find a component within all scenes (that are in the build settings), regardless of the scene's loaded state
		/// </summary>
		public static TComponent FindComponentInAllScenes<TComponent>(bool includeInactive = false) where TComponent : Component
		{
			return FindComponentsInAllScenes<TComponent>(includeInactive).FirstOrDefault();
		}

		/// <summary>
		/// Find a game object in the active scene by a query name.
		/// Supports hierarchy "path" queries in the format, for example: "Root_parent/Child/GrandChild"
		/// If you want to look for a game object not in the root of the scene, it always has to be the whole query down the full path without gaps.
		/// </summary>
		public static GameObject FindGameObject(string nameQuery)
		{
			char    hierarchySeparator = '/';
			string[] querySegments      = nameQuery.Split(hierarchySeparator);

			return FindGameObjectsInActiveScene(true, gameObject =>
				{
					// Walks up from each candidate, matching segments from last to first against
					// the object and then its parents.
					int       querySegmentIndex = querySegments.Length - 1;
					Transform currentTransform  = gameObject.transform;

					do
					{
						if (currentTransform != null && currentTransform.name.Equals(querySegments[querySegmentIndex]))
						{
							currentTransform = currentTransform.parent;
							querySegmentIndex--;
						}
						else
						{
							// A mismatch only passes when the parents have run out and the segment
							// is empty, which happens when the query starts with '/'.
							return currentTransform == null && string.IsNullOrEmpty(querySegments[querySegmentIndex]);
						}
					}
					while (querySegmentIndex >= 0);

					// Every segment matched; the object may still have unmatched ancestors above
					// it, so "B/C" also finds "A/B/C".
					return true;
				})
				.FirstOrDefault();
		}

		/// <summary>
		/// Only direct children are checked, and the first child with a matching name wins.
		/// </summary>
		static Transform GetChildWithName(this Transform transform, string childName)
		{
			foreach (Transform child in transform)
			{
				if (child.name.Equals(childName))
				{
					return child;
				}
			}

			return null;
		}
	}
}

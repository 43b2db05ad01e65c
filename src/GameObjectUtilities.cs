/*
 * Destroys the whole GameObject owning each active component of type T, not just the component.
 */
using UnityEngine;

namespace Meldator
{
	public static class GameObjectUtilities
	{
		public static void DestroyGameObjectsOfType<T>() where T : MonoBehaviour
		{
			foreach (T monoBehaviour in Object.FindObjectsOfType<T>())
			{
				Object.Destroy(monoBehaviour.gameObject);
			}
		}
	}
}

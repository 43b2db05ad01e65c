/*
 * Holds two GameObject references and destroys this component on Awake when not running in the
 * Editor.
 */
using UnityEngine;

namespace Meldator
{
	public class CollisionExtractor : MonoBehaviour
	{
		public GameObject root;
		public GameObject targetPrefab;

		void Awake()
		{
			if (!Application.isEditor)
			{
				Destroy(this);
			}
		}
	}
}

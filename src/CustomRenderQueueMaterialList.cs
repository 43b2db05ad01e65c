/*
 * Overrides the render queues of listed materials for as long as this component lives. Awake saves
 * each material's current queue and applies the configured one, and OnDestroy writes the saved
 * value back. Entries without a material are skipped in both passes.
 */
using System;
using UnityEngine;

namespace Meldator
{
	public class CustomRenderQueueMaterialList : MonoBehaviour
	{
		[Serializable]
		public class MaterialRenderQueue
		{
			public Material material;
			public int      renderQueue;
			public int      storedRenderQueue;
		}

		[SerializeField] MaterialRenderQueue[] materialRenderQueueList;
		public bool updateMaterialsInEditor;

		void Awake()
		{
			foreach (MaterialRenderQueue materialRenderQueue in materialRenderQueueList)
			{
				if (materialRenderQueue.material)
				{
					// The original must be saved before it is overwritten, or OnDestroy would
					// restore the overridden value.
					materialRenderQueue.storedRenderQueue = materialRenderQueue.material.renderQueue;
					materialRenderQueue.material.renderQueue = materialRenderQueue.renderQueue;
				}
			}
		}

		void OnDestroy()
		{
			//Revert render queues so the shared material doesn't keep or editor scripts during edits to get weird results
			foreach (MaterialRenderQueue materialRenderQueue in materialRenderQueueList)
			{
				if (materialRenderQueue.material)
				{
					materialRenderQueue.material.renderQueue = materialRenderQueue.storedRenderQueue;
				}
			}
		}

		/// <summary>
		/// Compares material references and returns false when no entry matches.
		/// </summary>
		public bool DoesMaterialExistInList(Material material)
		{
			foreach (MaterialRenderQueue materialRenderQueue in materialRenderQueueList)
			{
				if (materialRenderQueue.material == material)
				{
					return true;
				}
			}

			return false;
		}
	}
}

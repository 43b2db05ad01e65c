using System.Threading;
using UnityEngine;

namespace Meldator.Example
{
	/// <summary>
	/// Does the engine's part: builds one scene the way loading it would, then runs frames until
	/// loading is complete and prints what the library gives.
	/// </summary>
	static class Program
	{
		/// <summary>
		/// Root objects start inactive so serialized fields can be set before any component wakes,
		/// as loading a scene would; children stay inactive through their root.
		/// </summary>
		static GameObject Make(string name, GameObject parent = null)
		{
			GameObject gameObject = new GameObject(name);
			if (parent == null)
			{
				gameObject.SetActive(false);
			}
			else
			{
				gameObject.transform.SetParent(parent.transform);
			}

			return gameObject;
		}

		static void Main()
		{
			GameObject cameraObject = Make("Main Camera");
			cameraObject.tag = "MainCamera";
			cameraObject.AddComponent<Camera>();

			GameObject canvasObject = Make("Canvas");
			CanvasAutoAssignWorldCamera assign = canvasObject.AddComponent<CanvasAutoAssignWorldCamera>();
			// The object is still inactive here, so inactive components must be included or the
			// lookup finds no canvas.
			Engine.SetSerializedField(assign, "canvas", canvasObject.GetComponentsInChildren<Canvas>(true)[0]);
			Engine.SetSerializedField(assign, "autoDisableOnceCameraFound", true);

			GameObject level = Make("Level");
			Material water = new Material { name = "Water", renderQueue = 3000 };
			Material glass = new Material { name = "Glass", renderQueue = 3000 };
			CustomRenderQueueMaterialList materialList = level.AddComponent<CustomRenderQueueMaterialList>();
			Engine.SetSerializedField(materialList, "materialRenderQueueList", new[]
			{
				new CustomRenderQueueMaterialList.MaterialRenderQueue { material = water, renderQueue = 2900 },
				new CustomRenderQueueMaterialList.MaterialRenderQueue { material = glass, renderQueue = 3100 }
			});
			CollisionExtractor extractor = Make("Collision", level).AddComponent<CollisionExtractor>();

			GameObject crate = Make("Crate", Make("Props", level));
			MeshRenderer crateRenderer = crate.AddComponent<MeshRenderer>();
			crateRenderer.sharedMaterial = new Material { name = "Wood", renderQueue = 2000 };
			CustomRenderQueueRenderer crateQueue = crate.AddComponent<CustomRenderQueueRenderer>();
			Engine.SetSerializedField(crateQueue, "meshRenderer", crateRenderer);
			Engine.SetSerializedField(crateQueue, "renderQueue", 2450);
			Engine.SetSerializedField(crateQueue, "createMaterialInstance", true);

			// Activating wakes each component with its fields already set.
			cameraObject.SetActive(true);
			canvasObject.SetActive(true);
			level.SetActive(true);

			LoadingProcessHandler loading = new LoadingProcessHandler();
			loading.AddAllProcess(new TimeElapsedLoadingProcess(0.2f));
			loading.OnLoadComplete += () =>
			{
				FloatRange range = new FloatRange(1, 3);
				MeldatorLog.Log($"Loaded after {Time.frameCount} frames; main camera: {CachedMainCamera.MainCamera}");
				MeldatorLog.Log($"Canvas world camera: {assign.canvas.worldCamera}; auto-assign still enabled: {assign.enabled}", assign);
				MeldatorLog.Log($"Render queues: crate {crateRenderer.sharedMaterial.renderQueue}, water {water.renderQueue}, glass {glass.renderQueue}");
				// The extractor removes itself after the frame it woke in, so this prints True
				// while the Collision object remains.
				MeldatorLog.Log($"CollisionExtractor gone: {!extractor}");
				MeldatorLog.Log($"FindGameObject(\"Level/Props/Crate\"): {SceneUtility.FindGameObject("Level/Props/Crate")}");
				MeldatorLog.Log($"Renderers in the active scene: {SceneUtility.FindComponentsInActiveScene<MeshRenderer>().ListToString()}");
				MeldatorLog.Log($"Lerp(0.25) = {range.Lerp(0.25f)}, Random() = {range.Random()}", range);
			};

			// IsLoadingComplete only polls. The 0.2 second process goes by real time, so with at
			// least 16 ms per frame this runs about a dozen frames.
			while (!loading.IsLoadingComplete())
			{
				Engine.RunFrame();
				Thread.Sleep(16);
			}

			// The loop only checks for completion; OnLoadComplete is raised only by this call.
			loading.Complete();
		}
	}
}

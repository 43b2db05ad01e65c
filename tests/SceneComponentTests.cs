using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Meldator.Tests
{
	/// <summary>
	/// The camera cache, the scene components and the scene queries, set up the way a loaded scene
	/// sets them up and run by the engine stand-in's frame loop.
	/// </summary>
	public class SceneComponentTests : EngineTest
	{
		/// <summary>
		/// Parenting happens before activation, so a child made under an inactive parent stays
		/// inactive in the hierarchy.
		/// </summary>
		static GameObject Make(string name, GameObject parent = null, bool active = true)
		{
			GameObject gameObject = new GameObject(name);
			if (parent != null)
			{
				gameObject.transform.SetParent(parent.transform);
			}

			gameObject.SetActive(active);
			return gameObject;
		}

		static Camera MakeMainCamera()
		{
			GameObject cameraObject = Make("Main Camera");
			cameraObject.tag = "MainCamera";
			return cameraObject.AddComponent<Camera>();
		}

		static string[] Names(IEnumerable<Object> objects) => objects.Select(obj => obj.name).ToArray();

		[Fact]
		public void CachedMainCameraLooksUpAgainOnceAFrameAfterTheCameraIsDestroyed()
		{
			Camera camera = MakeMainCamera();
			Assert.Same(camera, CachedMainCamera.MainCamera);
			Assert.Same(camera.transform, CachedMainCamera.MainCameraTransform);

			// The cache is refreshed at most once a frame. After the destroy it gives null, and a
			// camera made later in the same frame is not seen until the next frame.
			Object.Destroy(camera.gameObject);
			Engine.RunFrame();
			Assert.Null(CachedMainCamera.MainCamera);
			Camera madeInTheSameFrame = MakeMainCamera();
			Assert.Null(CachedMainCamera.MainCamera);
			Assert.Null(CachedMainCamera.MainCameraTransform);

			Engine.RunFrame();
			Assert.Same(madeInTheSameFrame, CachedMainCamera.MainCamera);
			Assert.Same(madeInTheSameFrame.transform, CachedMainCamera.MainCameraTransform);
		}

		[Fact]
		public void CanvasGetsTheMainCameraOnceOneExistsAndDisablesOnlyWhenAsked()
		{
			// Every canvas object starts inactive, so both fields are set before the component
			// wakes.
			CanvasAutoAssignWorldCamera MakeCanvas(bool autoDisableOnceCameraFound)
			{
				GameObject canvasObject = Make("Canvas", active: false);
				CanvasAutoAssignWorldCamera assign = canvasObject.AddComponent<CanvasAutoAssignWorldCamera>();
				// Checks that exactly one Canvas exists once the component is added.
				Engine.SetSerializedField(assign, "canvas", Assert.Single(canvasObject.GetComponentsInChildren<Canvas>(true)));
				Engine.SetSerializedField(assign, "autoDisableOnceCameraFound", autoDisableOnceCameraFound);
				canvasObject.SetActive(true);
				return assign;
			}

			CanvasAutoAssignWorldCamera disabling = MakeCanvas(true);
			CanvasAutoAssignWorldCamera staying = MakeCanvas(false);
			// With no main camera, the component keeps looking on later frames rather than
			// disabling.
			Engine.RunFrame();
			Assert.Null(disabling.canvas.worldCamera);
			Assert.True(disabling.enabled);

			Camera camera = MakeMainCamera();
			// Both canvases receive the camera, but only the one asked to disable turns itself
			// off.
			Engine.RunFrame();
			Assert.Same(camera, disabling.canvas.worldCamera);
			Assert.Same(camera, staying.canvas.worldCamera);
			Assert.False(disabling.enabled);
			Assert.True(staying.enabled);
		}

		[Fact]
		public void CollisionExtractorIsGoneAfterTheFrameItWokeIn()
		{
			// Only the component is removed at the end of its first frame; the object stays alive.
			GameObject gameObject = Make("Collision", active: false);
			CollisionExtractor extractor = gameObject.AddComponent<CollisionExtractor>();
			gameObject.SetActive(true);
			Assert.True(extractor);

			Engine.RunFrame();
			Assert.False(extractor);
			Assert.True(gameObject);
			Assert.Empty(gameObject.GetComponentsInChildren<CollisionExtractor>(true));
		}

		[Fact]
		public void MaterialListSetsQueuesOnAwakeAndRestoresThemOnDestroy()
		{
			Material first = new Material { renderQueue = 2000 };
			Material second = new Material { renderQueue = 3000 };
			GameObject gameObject = Make("Materials", active: false);
			CustomRenderQueueMaterialList list = gameObject.AddComponent<CustomRenderQueueMaterialList>();
			// The entry without a material is skipped, and its queue of 1000 is applied to
			// nothing.
			Engine.SetSerializedField(list, "materialRenderQueueList", new[]
			{
				new CustomRenderQueueMaterialList.MaterialRenderQueue { material = first, renderQueue = 2450 },
				new CustomRenderQueueMaterialList.MaterialRenderQueue { renderQueue = 1000 },
				new CustomRenderQueueMaterialList.MaterialRenderQueue { material = second, renderQueue = 3100 }
			});
			gameObject.SetActive(true);
			Assert.Equal(new[] { 2450, 3100 }, new[] { first.renderQueue, second.renderQueue });
			Assert.True(list.DoesMaterialExistInList(second));
			Assert.False(list.DoesMaterialExistInList(new Material()));

			// Destruction is deferred, so the original queues come back only after the frame runs.
			Object.Destroy(list);
			Engine.RunFrame();
			Assert.Equal(new[] { 2000, 3000 }, new[] { first.renderQueue, second.renderQueue });
		}

		[Fact]
		public void RenderQueueRendererSetsTheSharedMaterialOrItsOwnInstance()
		{
			Material shared = new Material { renderQueue = 2000 };
			MeshRenderer MakeRenderer(bool createMaterialInstance, int renderQueue)
			{
				GameObject gameObject = Make("Renderer", active: false);
				MeshRenderer meshRenderer = gameObject.AddComponent<MeshRenderer>();
				meshRenderer.sharedMaterial = shared;
				CustomRenderQueueRenderer custom = gameObject.AddComponent<CustomRenderQueueRenderer>();
				Engine.SetSerializedField(custom, "meshRenderer", meshRenderer);
				Engine.SetSerializedField(custom, "renderQueue", renderQueue);
				Engine.SetSerializedField(custom, "createMaterialInstance", createMaterialInstance);
				gameObject.SetActive(true);
				return meshRenderer;
			}

			// Without an instance the shared material itself changes, which every renderer using
			// it sees.
			MeshRenderer other = MakeRenderer(false, 2500);
			Assert.Equal(2500, shared.renderQueue);

			// With an instance this renderer gets its own copy at 3000, and the shared material
			// keeps 2500.
			MeshRenderer instanced = MakeRenderer(true, 3000);
			Assert.NotSame(shared, instanced.sharedMaterial);
			Assert.Equal(3000, instanced.sharedMaterial.renderQueue);
			Assert.Same(shared, other.sharedMaterial);
			Assert.Equal(2500, shared.renderQueue);
		}

		[Fact]
		public void DestroyGameObjectsOfTypeDestroysActiveCarriersAtTheEndOfTheFrame()
		{
			GameObject carrier = Make("Carrier");
			Canvas carrierCanvas = carrier.AddComponent<Canvas>();
			carrier.AddComponent<CollisionExtractor>();
			GameObject child = Make("Child", carrier);
			GameObject inactiveCarrier = Make("Inactive", active: false);
			inactiveCarrier.AddComponent<CollisionExtractor>();
			GameObject bystander = Make("Bystander");

			// Only active carriers are found, and whole objects go with their children and other
			// components. Nothing is removed until the frame ends.
			GameObjectUtilities.DestroyGameObjectsOfType<CollisionExtractor>();
			Assert.True(carrier);
			Engine.RunFrame();
			Assert.False(carrier);
			Assert.False(carrierCanvas);
			Assert.False(child);
			Assert.True(inactiveCarrier);
			Assert.True(bystander);
			Assert.Equal(new[] { "Inactive", "Bystander" }, Names(SceneManager.GetActiveScene().GetRootGameObjects()));
		}

		[Fact]
		public void SceneQueriesFindObjectsAndComponentsInScenes()
		{
			GameObject root = Make("Root");
			Camera childCamera = Make("Child", root).AddComponent<Camera>();
			Canvas canvas = Make("Grand", childCamera.gameObject).AddComponent<Canvas>();
			GameObject hidden = Make("Hidden", root, false);
			hidden.AddComponent<Camera>();
			Make("HiddenChild", hidden).AddComponent<Camera>();
			Make("Other");
			Scene scene = SceneManager.GetActiveScene();

			// By default inactive objects and everything under them are left out. Results come in
			// depth-first hierarchy order.
			Assert.Equal(new[] { "Root", "Child", "Grand", "Other" }, Names(scene.FindGameObjectsInScene()));
			Assert.Equal(new[] { "Root", "Child", "Grand", "Hidden", "HiddenChild", "Other" }, Names(SceneUtility.FindGameObjectsInActiveScene(true)));
			Assert.Equal(new[] { "Hidden", "HiddenChild" }, Names(scene.FindGameObjectsInScene(true, gameObject => gameObject.name.StartsWith("Hidden"))));
			// Only the active camera counts here; passing true adds the two under Hidden for a
			// total of 3.
			Assert.Equal(new[] { childCamera }, scene.FindComponentsInScene<Camera>());
			Assert.Equal(3, SceneUtility.FindComponentsInActiveScene<Camera>(true).Count);
			Assert.Equal(new Component[] { childCamera }, scene.FindComponentsInScene(typeof(Camera)));
			Assert.Equal(3, SceneUtility.FindComponentsInActiveScene(typeof(Camera), true).Count);
			Assert.Same(canvas, scene.FindComponentInScene<Canvas>());
			Assert.Same(canvas, SceneUtility.FindComponentInActiveScene(typeof(Canvas)));
			Assert.Null(SceneUtility.FindComponentInActiveScene<MeshRenderer>());

			// Queries across all scenes follow scene order, while the active-scene query now sees
			// only the second scene.
			SceneManager.SetActiveScene(SceneManager.CreateScene("Second"));
			Camera secondCamera = Make("Second Camera").AddComponent<Camera>();
			Assert.Equal(new[] { childCamera, secondCamera }, SceneUtility.FindComponentsInAllScenes<Camera>());
			Assert.Same(canvas, SceneUtility.FindComponentInAllScenes<Canvas>());
			Assert.Same(secondCamera, SceneUtility.FindComponentInActiveScene<Camera>());
		}

		[Fact]
		public void SceneQueriesOnAnInvalidSceneLogAnErrorAndGiveNull()
		{
			Scene invalid = default(Scene);
			Assert.Null(invalid.FindGameObjectsInScene());
			Assert.Null(invalid.FindComponentsInScene<Camera>());
			Assert.Null(invalid.FindComponentsInScene(typeof(Camera)));
			Assert.Null(invalid.FindComponentInScene<Camera>());
			Assert.Null(invalid.FindComponentInScene(typeof(Camera)));
			// Each of the five queries logs one error.
			Assert.Equal(5, Log.Split('\n').Count(line => line.StartsWith("[Error] Scene is invalid")));
		}

		[Fact]
		public void FindGameObjectMatchesANameOrAPathAnchoredByALeadingSlash()
		{
			GameObject a = Make("A");
			GameObject b = Make("B", a);
			GameObject c = Make("C", b);
			GameObject inactive = Make("Off", b, false);

			Assert.Same(a, SceneUtility.FindGameObject("A"));
			Assert.Same(c, SceneUtility.FindGameObject("A/B/C"));
			// A path without a leading slash may match at any depth, so B/C finds A/B/C.
			Assert.Same(c, SceneUtility.FindGameObject("B/C"));
			Assert.Same(inactive, SceneUtility.FindGameObject("A/B/Off"));
			Assert.Null(SceneUtility.FindGameObject("A/X/C"));
			// A leading slash anchors the path at a root object, so nothing matches until a root B
			// exists.
			Assert.Null(SceneUtility.FindGameObject("/B/C"));

			GameObject rootC = Make("C", Make("B"));
			Assert.Same(rootC, SceneUtility.FindGameObject("/B/C"));
		}
	}
}

// A plain stand-in for the Unity engine, not the engine: scenes as lists of root GameObjects, one of
// them active.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	internal sealed class SceneData
	{
		internal readonly string name;
		internal readonly List<GameObject> roots = new List<GameObject>();
		internal bool loaded = true;

		internal SceneData(string name) { this.name = name; }
	}

	public struct Scene
	{
		internal readonly SceneData data;

		internal Scene(SceneData data) { this.data = data; }

		public string name => data?.name;

		/// <summary>
		/// False for default(Scene) and for a scene that is no longer loaded.
		/// </summary>
		public bool IsValid() => data != null && data.loaded;

		public GameObject[] GetRootGameObjects() => data.roots.ToArray();
	}

	public static class SceneManager
	{
		internal static readonly List<SceneData> loadedScenes = new List<SceneData>();
		internal static SceneData activeScene;

		static SceneManager() { Engine.Reset(); }

		public static int sceneCount => loadedScenes.Count;

		public static Scene GetSceneAt(int index) => new Scene(loadedScenes[index]);

		public static Scene GetActiveScene() => new Scene(activeScene);

		public static Scene CreateScene(string sceneName)
		{
			SceneData scene = new SceneData(sceneName);
			loadedScenes.Add(scene);
			return new Scene(scene);
		}

		public static void SetActiveScene(Scene scene) { activeScene = scene.data; }
	}
}

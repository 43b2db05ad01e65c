// A plain stand-in for the Unity engine, not the engine: cameras, canvases, materials and mesh
// renderers hold their settings; nothing is drawn.
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		/// <summary>
		/// The first enabled Camera on an active GameObject tagged "MainCamera", else null.
		/// </summary>
		public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(camera => camera.enabled && camera.gameObject.tag == "MainCamera");
	}

	public class Canvas : Behaviour
	{
		public Camera worldCamera { get; set; }
	}

	public class Material : Object
	{
		/// <summary>
		/// -1 stands for the shader's own queue.
		/// </summary>
		public int renderQueue { get; set; } = -1;

		public Material() { }

		public Material(Material source)
		{
			name        = source.name;
			renderQueue = source.renderQueue;
		}
	}

	public class MeshRenderer : Component
	{
		bool ownsMaterial;

		public Material sharedMaterial { get; set; }

		/// <summary>
		/// The first read gives this renderer a copy of the shared material of its own, so changing
		/// it leaves other renderers alone.
		/// </summary>
		public Material material
		{
			get
			{
				if (!ownsMaterial && sharedMaterial)
				{
					sharedMaterial = new Material(sharedMaterial);
					ownsMaterial   = true;
				}

				return sharedMaterial;
			}
		}
	}
}

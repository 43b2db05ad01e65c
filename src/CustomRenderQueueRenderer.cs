/*
 * On Awake, sets the render queue on the MeshRenderer's material: a per-renderer copy when
 * createMaterialInstance is set, otherwise the shared material that every renderer using it sees.
 */
using UnityEngine;

namespace Meldator
{
	public class CustomRenderQueueRenderer : MonoBehaviour
	{
		[SerializeField] MeshRenderer   meshRenderer;
		[Tooltip("Override RenderQueue for shader, 2000 = Opaque, 3000 = Transparent, -1 = Shader Default")]
		[SerializeField] int            renderQueue = -1;
		[Tooltip("If true, only this renderer is affected because a new material is created.")]
		[SerializeField] bool           createMaterialInstance;

		void Awake()
		{
			Material targetMaterial = createMaterialInstance ? meshRenderer.material : meshRenderer.sharedMaterial;
			targetMaterial.renderQueue = renderQueue;
		}
	}
}

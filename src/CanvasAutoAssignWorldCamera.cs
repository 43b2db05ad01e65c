/*
 * Each frame, fills the canvas's empty world camera with the cached main camera, and can disable
 * itself once a camera is assigned.
 */
using UnityEngine;

namespace Meldator
{
	[RequireComponent(typeof(Canvas))]
	public class CanvasAutoAssignWorldCamera : MonoBehaviour
	{
		public Canvas canvas;
		public bool   autoDisableOnceCameraFound;

		void Update()
		{
			if (canvas && !canvas.worldCamera)
			{
				canvas.worldCamera = CachedMainCamera.MainCamera;
				if (canvas.worldCamera && autoDisableOnceCameraFound)
				{
					enabled = false;
				}
			}
		}
	}
}

using UnityEngine;

namespace Meldator
{
	/// <summary>
	/// A class that caches the main camera's reference to avoid having to call Camera.main each usage
	/// </summary>
	public static class CachedMainCamera
	{
		public static Camera MainCamera
		{
			get
			{
				// Uses Unity's implicit bool so a destroyed camera counts as missing and triggers
				// a fresh lookup.
				if (mainCamera)
				{
					return mainCamera;
				}

				//It's not loaded, so grab the camera and it's transform.
				AssignCameraReferences();

				return mainCamera;
			}
		}

		public static Transform MainCameraTransform
		{
			get
			{
				if (mainCameraTransform)
				{
					return mainCameraTransform;
				}

				//It's not loaded, so grab the camera and it's transform.
				AssignCameraReferences();

				return mainCameraTransform;
			}
		}

		static int lastFrame = -1;
		static Camera mainCamera;
		static Transform mainCameraTransform;

		/// <summary>
		/// Looks up Camera.main at most once per frame. When no main camera exists, repeated reads
		/// in that frame return null without searching again.
		/// </summary>
		static void AssignCameraReferences()
		{
			int currentFrame = Time.frameCount;

			if (lastFrame != currentFrame)
			{
				mainCamera          = Camera.main;
				mainCameraTransform = mainCamera ? mainCamera.transform : null;
				lastFrame           = currentFrame;
			}
		}
	}
}

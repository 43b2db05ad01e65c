/*
 * Project asset lookups that do no searching as written here. Each one logs an error saying it is
 * not meant for non-Editor mode and returns nothing: default or null for single lookups, and a new
 * empty list for the plural ones.
 */
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Meldator
{
	public static class AssetUtility
	{
		public static TAsset FindAssetInProject<TAsset>(string assetName = "") where TAsset : Object
		{
			Debug.LogError("AssetUtility should not be called in non-Editor mode");
			return default(TAsset);
		}

		public static Object FindAssetInProject(System.Type assetType, string assetName = "")
		{
			Debug.LogError("AssetUtility should not be called in non-Editor mode");
			return null;
		}

		public static List<TAsset> FindAllAssetsInProject<TAsset>(string assetName = "") where TAsset : Object
		{
			// An empty list is returned rather than null, so callers can loop over the result
			// without a null check.
			List<TAsset> assets = new List<TAsset>();
			Debug.LogError("AssetUtility should not be called in non-Editor mode");
			return assets;
		}

		public static List<Object> FindAllAssetsInProject(System.Type assetType, string assetName = "")
		{
			List<Object> assets = new List<Object>();
			Debug.LogError("AssetUtility should not be called in non-Editor mode");
			return assets;
		}
	}
}

using UnityEngine;
using System.Diagnostics;

namespace Meldator
{
	public static class SerializedObjectUtility
	{
		/// <summary>
		/// Saves the state of an object and it's serialized properties so that it can be loaded with editor code later.
		/// </summary>
		[Conditional("UNITY_EDITOR")]
		public static void SaveObjectProperties(Object targetObject, params object[] args)
		{
		}
	}
}

/*
 * Type-keyed service registry whose methods here store nothing. Add, TryAdd, AddOrReplace and
 * Remove are compiled into callers only when UNITY_EDITOR is defined, and then they only log a
 * warning. Get always throws ServiceNotFoundException and TryGet returns the default value.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Meldator
{
	public static class EditorServiceLocator
	{
		public sealed class ServiceNotFoundException : Exception
		{
			public ServiceNotFoundException(Type type) : base(string.Format("ServiceNotFoundException. Type={0}", type)) { }
		}

		static Dictionary<Type, object> serviceContainer = new Dictionary<Type, object>();

		/// <summary>
		/// Recreates the container when the runtime initializes on load, so nothing carries over
		/// between play sessions.
		/// </summary>
		[RuntimeInitializeOnLoadMethod]
		public static void Init() { serviceContainer = new Dictionary<Type, object>(); }

		[Conditional("UNITY_EDITOR")]
		public static void Add<T>(T service) { Debug.LogWarning("EditorServiceLocator should not be used outside of the Editor"); }

		[Conditional("UNITY_EDITOR")]
		public static void TryAdd<T>(T service) { Debug.LogWarning("EditorServiceLocator should not be used outside of the Editor"); }

		[Conditional("UNITY_EDITOR")]
		public static void AddOrReplace<T>(T service) { Debug.LogWarning("EditorServiceLocator should not be used outside of the Editor"); }

		[Conditional("UNITY_EDITOR")]
		public static void Remove<T>(T service) { Debug.LogWarning("EditorServiceLocator should not be used outside of the Editor"); }
		/// <summary>
		/// Not conditional, so it also runs in builds, where any call throws.
		/// </summary>
		public static T Get<T>() { throw new ServiceNotFoundException(typeof(T)); }

		public static T TryGet<T>() { return default; }

		/// <summary>
		/// Clear is the only method that touches the container, and like the adders its calls exist
		/// only in Editor compilations.
		/// </summary>
		[Conditional("UNITY_EDITOR")]
		public static void Clear() { serviceContainer.Clear(); }
	}
}

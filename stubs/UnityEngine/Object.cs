// A plain stand-in for the Unity engine, not the engine: the base of every engine object, with
// destruction carried out at the end of the frame.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		static readonly List<Object> pendingDestroy = new List<Object>();

		internal bool destroyed;

		public virtual string name { get; set; }

		public override string ToString() => $"{name} ({GetType().Name})";

		/// <summary>
		/// A destroyed object counts as null.
		/// </summary>
		public static implicit operator bool(Object obj) => !(obj is null) && !obj.destroyed;

		public static bool operator ==(Object a, Object b) => a is null || b is null ? !a && !b : ReferenceEquals(a, b);

		public static bool operator !=(Object a, Object b) => !(a == b);

		public override bool Equals(object other) => (other is null || other is Object) && this == (Object)other;

		public override int GetHashCode() => base.GetHashCode();

		/// <summary>
		/// Carried out at the end of the current frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj)
			{
				pendingDestroy.Add(obj);
			}
		}

		/// <summary>
		/// Components of type T on GameObjects that are active in the hierarchy, in loaded scenes.
		/// </summary>
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return SceneManager.loadedScenes.SelectMany(scene => scene.roots.ToArray()).SelectMany(root => root.GetComponentsInChildren<T>(false)).ToArray();
		}

		internal static void DestroyPending()
		{
			while (pendingDestroy.Count > 0)
			{
				Object obj = pendingDestroy[0];
				pendingDestroy.RemoveAt(0);
				obj.DestroyNow();
			}
		}

		internal static void ForgetPending() { pendingDestroy.Clear(); }

		internal virtual void DestroyNow() { destroyed = true; }
	}
}

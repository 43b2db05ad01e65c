/*
 * Serializable min/max pairs for float and int that map between the range and a 0 to 1 factor and
 * pick random values, using Mathf and Random.
 */
using System;
using UnityEngine;

namespace Meldator
{
	public abstract class NumberRange<T>
	{
		public T min;
		public T max;

		public abstract float Lerp(float t);

		public abstract float LerpUnclamped(float t);

		public abstract float InverseLerp(float t);

		public abstract float InverseLerpSigned(float t);

		public abstract T Random();
	}

	[Serializable]
	public class FloatRange : NumberRange<float>
	{
		public FloatRange(float min, float max)
		{
			this.min = min;
			this.max = max;
		}

		public override float Lerp(float t) => Mathf.Lerp(min, max, t);

		public override float LerpUnclamped(float t) => Mathf.LerpUnclamped(min, max, t);

		public override float InverseLerp(float t) => Mathf.InverseLerp(min, max, t);

		/// <summary>
		/// Maps min to -1 and max to 1. For a range of 0 to 10, the value 2.5 gives 0.25 * 2 - 1 =
		/// -0.5. Values outside the range are clamped first.
		/// </summary>
		public override float InverseLerpSigned(float t) => Mathf.InverseLerp(min, max, t) * 2 - 1;

		public override float Random() => UnityEngine.Random.Range(min, max);
	}

	[Serializable]
	public class IntRange : NumberRange<int>
	{
		public IntRange(int min, int max)
		{
			this.min = min;
			this.max = max;
		}

		public override float Lerp(float t) => Mathf.Lerp(min, max, t);

		public override float LerpUnclamped(float t) => Mathf.LerpUnclamped(min, max, t);

		public override float InverseLerp(float t) => Mathf.InverseLerp(min, max, t);

		public override float InverseLerpSigned(float t) => Mathf.InverseLerp(min, max, t) * 2 - 1;

		/// <summary>
		/// The int overload of Random.Range excludes max, so IntRange(0, 3) yields 0, 1 or 2.
		/// </summary>
		public override int Random() => UnityEngine.Random.Range(min, max);
	}
}

// A plain stand-in for the Unity engine, not the engine: logging to standard output, frame time,
// maths, random numbers and the attributes that scripts carry.
using System;
using System.Diagnostics;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message, Object context = null) { Write("Log", message); }

		public static void LogWarning(object message, Object context = null) { Write("Warning", message); }

		public static void LogError(object message, Object context = null) { Write("Error", message); }

		static void Write(string logType, object message) { Console.WriteLine($"[{logType}] {message}"); }
	}

	public static class Time
	{
		static readonly Stopwatch sinceStartup = Stopwatch.StartNew();

		public static int frameCount { get; internal set; }

		/// <summary>
		/// Real seconds since start, unaffected by frames.
		/// </summary>
		public static float realtimeSinceStartup => (float)sinceStartup.Elapsed.TotalSeconds;
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) => LerpUnclamped(a, b, Clamp01(t));

		public static float LerpUnclamped(float a, float b, float t) => a + (b - a) * t;

		/// <summary>
		/// Clamped to 0..1; 0 when both ends are equal.
		/// </summary>
		public static float InverseLerp(float a, float b, float value) => a == b ? 0f : Clamp01((value - a) / (b - a));

		static float Clamp01(float value) => Math.Max(0f, Math.Min(1f, value));
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		/// <summary>
		/// Both ends included.
		/// </summary>
		public static float Range(float min, float max) => min + (max - min) * (generator.Next(int.MaxValue) / (float)(int.MaxValue - 1));

		/// <summary>
		/// Max left out.
		/// </summary>
		public static int Range(int min, int max) => generator.Next(min, max);
	}

	public static class Application
	{
		/// <summary>
		/// False: this is a player.
		/// </summary>
		public static bool isEditor => false;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip) { }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type requiredComponent;

		public RequireComponent(Type requiredComponent) { this.requiredComponent = requiredComponent; }
	}

	[AttributeUsage(AttributeTargets.Method)]
	public sealed class RuntimeInitializeOnLoadMethodAttribute : Attribute { }
}

using System.Diagnostics;
using System.Runtime.CompilerServices;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Meldator
{
	/// <summary>
	/// Log system that prefixes Meldator (Custom) logs with Meldator:, allows for dev only logs for when builds are made, and logs the name of the type.
	/// </summary>
	public static class MeldatorLog
	{
		private const string PREFIX = "Meldator:";

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		[DebuggerHidden]
		public static void Log(string log, object obj = null)
		{
			// Without an object the text is "Meldator:" plus the log; with one, the type name goes
			// in brackets. The context is only passed when obj is a Unity Object.
			Debug.Log(obj == null ? PREFIX + log : $"{PREFIX}[{obj.GetType().Name}] {log}", obj as Object);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		[DebuggerHidden]
		public static void LogWarning(string log, object obj = null)
		{
			Debug.LogWarning(obj == null ? PREFIX + log : $"{PREFIX}[{obj.GetType().Name}] {log}", obj as Object);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		[DebuggerHidden]
		public static void LogError(string log, object obj = null)
		{
			Debug.LogError(obj == null ? PREFIX + log : $"{PREFIX}[{obj.GetType().Name}] {log}", obj as Object);
		}

		/// <summary>
		/// These calls, including their argument evaluation, are removed from builds that define
		/// neither UNITY_EDITOR nor DEVELOPMENT_BUILD.
		/// </summary>
		[Conditional("UNITY_EDITOR")]
		[Conditional("DEVELOPMENT_BUILD")]
		[DebuggerHidden]
		public static void LogDebug(string log, object obj = null)
		{
			Debug.Log(obj == null ? PREFIX + log : $"{PREFIX}[{obj.GetType().Name}] {log}", obj as Object);
		}

		[Conditional("UNITY_EDITOR")]
		[Conditional("DEVELOPMENT_BUILD")]
		[DebuggerHidden]
		public static void LogWarningDebug(string log, object obj = null)
		{
			Debug.LogWarning(obj == null ? PREFIX + log : $"{PREFIX}[{obj.GetType().Name}] {log}", obj as Object);
		}

		[Conditional("UNITY_EDITOR")]
		[Conditional("DEVELOPMENT_BUILD")]
		[DebuggerHidden]
		public static void LogErrorDebug(string log, object obj = null)
		{
			Debug.LogError(obj == null ? PREFIX + log : $"{PREFIX}[{obj.GetType().Name}] {log}", obj as Object);
		}
	}
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Meldator.Tests
{
	/// <summary>
	/// List formatting, the player forms of the editor-only helpers, loading processes, logging and
	/// number ranges.
	/// </summary>
	public class UtilityTests : EngineTest
	{
		[Fact]
		public void ListToStringFormatsNullEmptyAndEntries()
		{
			string newLine = Environment.NewLine;
			// Output is the count in brackets followed by the entries in braces. Multiline mode
			// puts each entry and the closing brace on its own line.
			Assert.Equal("<NULL>", ArrayUtility.ListToString(null));
			Assert.Equal("[0]{}", new int[0].ListToString());
			Assert.Equal("[3]{1, 2, 3}", new[] { 1, 2, 3 }.ListToString());
			Assert.Equal($"[2]{{{newLine}a,{newLine}b{newLine}}}", new[] { "a", "b" }.ListToString(true));
		}

		[Fact]
		public void AssetUtilityLogsAnErrorAndFindsNothingInAPlayer()
		{
			Assert.Null(AssetUtility.FindAssetInProject<Material>("Crate"));
			Assert.Null(AssetUtility.FindAssetInProject(typeof(Material), "Crate"));
			Assert.Empty(AssetUtility.FindAllAssetsInProject<Material>());
			Assert.Empty(AssetUtility.FindAllAssetsInProject(typeof(Material)));
			// Each of the four calls logs one error.
			Assert.Equal(4, Log.Split('\n').Count(line => line.StartsWith("[Error] AssetUtility should not be called in non-Editor mode")));
		}

		[Fact]
		public void EditorServiceLocatorFindsNoServiceInAPlayer()
		{
			// The exception message gives the full type name.
			var exception = Assert.Throws<EditorServiceLocator.ServiceNotFoundException>(() => EditorServiceLocator.Get<Material>());
			Assert.Contains("UnityEngine.Material", exception.Message);

			// In a player, Add keeps nothing, and TryGet gives the type's default without logging.
			EditorServiceLocator.Add(new Material());
			Assert.Null(EditorServiceLocator.TryGet<Material>());
			Assert.Equal(0, EditorServiceLocator.TryGet<int>());
			Assert.Empty(Log);
		}

		[Fact]
		public void LoadingCompletesOnAnyLoadedAnyProcessElseOnEveryAllProcess()
		{
			// An empty handler is complete. A negative duration has already elapsed.
			LoadingProcessHandler handler = new LoadingProcessHandler();
			Assert.True(handler.IsLoadingComplete());
			handler.AddAllProcess(new TimeElapsedLoadingProcess(-1));
			Assert.True(handler.IsLoadingComplete());
			handler.AddAllProcess(new TimeElapsedLoadingProcess(1000));
			Assert.False(handler.IsLoadingComplete());
			handler.AddAnyProcess(new TimeElapsedLoadingProcess(1000));
			Assert.False(handler.IsLoadingComplete());
			// One loaded any-process completes loading even while an all-process is still pending.
			handler.AddAnyProcess(new TimeElapsedLoadingProcess(-1));
			Assert.True(handler.IsLoadingComplete());

			bool completed = false;
			handler.OnLoadComplete += () => completed = true;
			handler.Complete();
			Assert.True(completed);
		}

		[Fact]
		public void TimeElapsedProcessLoadsOnceItsRealTimeHasPassed()
		{
			TimeElapsedLoadingProcess process = new TimeElapsedLoadingProcess(0.1f);
			Assert.False(process.HasLoaded);
			// Time here is real time, so the test sleeps about twice the duration.
			Thread.Sleep(200);
			Assert.True(process.HasLoaded);
		}

		[Fact]
		public void MeldatorLogPrefixesEachLineAndNamesTheType()
		{
			MeldatorLog.Log("ready");
			MeldatorLog.LogWarning("slow", new Material());
			MeldatorLog.LogError("failed", "text");
			MeldatorLog.LogDebug("shown in a development build");
			// The context's type name appears in brackets. LogDebug writes at Log level in this
			// build, and the trailing empty string comes from the final newline.
			string[] expected =
			{
				"[Log] Meldator:ready", "[Warning] Meldator:[Material] slow", "[Error] Meldator:[String] failed",
				"[Log] Meldator:shown in a development build", ""
			};
			Assert.Equal(expected, Log.Split(Environment.NewLine));
		}

		[Fact]
		public void NumberRangesLerpAndClampAtTheirEnds()
		{
			FloatRange floatRange = new FloatRange(0, 10);
			// Lerp clamps t to [0, 1], so on 0 to 10, Lerp(2) gives 10 and LerpUnclamped(2) gives
			// 20. InverseLerpSigned maps the midpoint to 0, so 7.5 gives (7.5 - 5) / 5 = 0.5.
			Assert.Equal(new[] { 0f, 5f, 10f, 20f }, new[] { floatRange.Lerp(-1), floatRange.Lerp(0.5f), floatRange.Lerp(2), floatRange.LerpUnclamped(2) });
			Assert.Equal(new[] { 0f, 0.25f, 1f }, new[] { floatRange.InverseLerp(-5), floatRange.InverseLerp(2.5f), floatRange.InverseLerp(20) });
			Assert.Equal(new[] { -1f, 0f, 0.5f, 1f }, new[] { floatRange.InverseLerpSigned(-5), floatRange.InverseLerpSigned(5), floatRange.InverseLerpSigned(7.5f), floatRange.InverseLerpSigned(15) });

			IntRange intRange = new IntRange(2, 4);
			// The int range returns floats, so Lerp(0.5) on 2 to 4 gives 3 without rounding.
			Assert.Equal(new[] { 2f, 3f, 4f, 6f }, new[] { intRange.Lerp(-1), intRange.Lerp(0.5f), intRange.Lerp(2), intRange.LerpUnclamped(2) });
			Assert.Equal(new[] { 0f, 0.5f, 1f }, new[] { intRange.InverseLerp(0), intRange.InverseLerp(3), intRange.InverseLerp(9) });
			Assert.Equal(new[] { -1f, 0f, 1f }, new[] { intRange.InverseLerpSigned(0), intRange.InverseLerpSigned(3), intRange.InverseLerpSigned(9) });
		}

		[Fact]
		public void NumberRangeRandomStaysInRangeAndIntRangeLeavesOutMax()
		{
			FloatRange floatRange = new FloatRange(-1, 1);
			// Int Random leaves out the max, so 0 to 3 draws only 0, 1 and 2. Across 300 draws, a
			// value going missing is vanishingly unlikely.
			IntRange intRange = new IntRange(0, 3);
			HashSet<int> drawn = new HashSet<int>();
			for (int i = 0; i < 300; i++)
			{
				Assert.InRange(floatRange.Random(), -1f, 1f);
				drawn.Add(intRange.Random());
			}

			Assert.Equal(new[] { 0, 1, 2 }, drawn.OrderBy(value => value));
		}
	}
}

using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Meldator.Tests
{
	/// <summary>
	/// Starts each test in a fresh scene and gathers what the engine logs.
	/// </summary>
	public abstract class EngineTest : IDisposable
	{
		readonly StringWriter log = new StringWriter();
		readonly TextWriter standardOutput = Console.Out;

		protected EngineTest()
		{
			Engine.Reset();
			Console.SetOut(log);
		}

		protected string Log => log.ToString();

		public void Dispose() { Console.SetOut(standardOutput); }
	}
}

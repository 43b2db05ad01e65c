/*
 * Contract polled by LoadingProcessHandler to learn whether a single loading step has finished.
 */
using UnityEngine;

namespace Meldator
{
	public interface ILoadingProcess
	{
		bool HasLoaded { get; }
	}
}

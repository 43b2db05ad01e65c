/*
 * Reports loaded once the given duration in real-time seconds has passed after construction,
 * unaffected by time scale.
 */
using UnityEngine;

namespace Meldator
{
	public class TimeElapsedLoadingProcess : ILoadingProcess
	{
		readonly float endTime;
		public bool HasLoaded => Time.realtimeSinceStartup > endTime;

		public TimeElapsedLoadingProcess(float duration)
		{
			endTime = Time.realtimeSinceStartup + duration;
		}
	}
}

/*
 * Tracks loading steps by polling. Loading is complete as soon as any process in the any-set
 * reports loaded; otherwise it is complete only when every process in the all-set has. The caller
 * polls IsLoadingComplete, then raises OnLoadComplete through Complete.
 */
using System;
using System.Collections.Generic;

namespace Meldator
{
	public class LoadingProcessHandler
	{
		public event Action OnLoadComplete;

		readonly HashSet<ILoadingProcess> allProcesses = new HashSet<ILoadingProcess>();
		readonly HashSet<ILoadingProcess> anyProcesses = new HashSet<ILoadingProcess>();

		public bool IsLoadingComplete()
		{
			foreach (ILoadingProcess loadingAnyProcess in anyProcesses)
			{
				if (loadingAnyProcess.HasLoaded)
				{
					return true; //at least one of the loading process loaded, meaning we should return done?
				}
			}

			// With both sets empty this returns true, because the loop finds nothing unloaded.
			bool allHaveLoaded = true;
			foreach (ILoadingProcess loadingAllProcess in allProcesses)
			{
				if (!loadingAllProcess.HasLoaded)
				{
					allHaveLoaded = false; //all have loaded isn't done yet
					break;
				}
			}

			return allHaveLoaded;
		}

		/// <summary>
		/// HashSet ignores duplicate adds of the same process.
		/// </summary>
		public void AddAllProcess(ILoadingProcess loadingProcess) { allProcesses.Add(loadingProcess); }

		public void AddAnyProcess(ILoadingProcess loadingProcess) { anyProcesses.Add(loadingProcess); }

		public void Complete() { OnLoadComplete?.Invoke(); }
	}
}

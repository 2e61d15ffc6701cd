// Stand-in for UnityEngine.Advertisements (Unity Ads): an ad is always ready, and a shown ad is watched to the end.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement {
		// The placements shown, in order, for tests to read.
		internal static readonly List<string> Shown = new List<string>();

		static Advertisement(){
			Engine.OnReset(() => Shown.Clear());
		}

		public static bool IsReady(){
			return true;
		}

		public static void Show(string placementId, ShowOptions showOptions){
			Shown.Add(placementId);
			Engine.Write("Advertisement.Show " + placementId + ": the stand-in ad was watched to the end");
			if(showOptions != null && showOptions.resultCallback != null){
				showOptions.resultCallback(ShowResult.Finished);
			}
		}
	}
}

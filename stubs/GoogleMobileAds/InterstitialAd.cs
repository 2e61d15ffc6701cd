// Stand-in for GoogleMobileAds.Api.InterstitialAd (AdMob): loads at once on LoadAd; Show only logs.
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api {
	public class InterstitialAd {
		// The ad unit ids shown, in order, for tests to read.
		internal static readonly List<string> Shown = new List<string>();

		static InterstitialAd(){
			Engine.OnReset(() => Shown.Clear());
		}

		private string adUnitId;
		private bool loaded;

		public InterstitialAd(string adUnitId){
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request){
			loaded = true;
			Engine.Write("InterstitialAd.LoadAd " + adUnitId);
		}

		public bool IsLoaded(){
			return loaded;
		}

		public void Show(){
			Shown.Add(adUnitId);
			Engine.Write("InterstitialAd.Show " + adUnitId);
		}
	}
}

// Stand-in for UnityEngine.Social (Unity's social API): passes each call to the active platform.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine {
	public static class Social {
		private static ISocialPlatform active;

		static Social(){
			Engine.OnReset(() => active = null);
		}

		public static ISocialPlatform Active {
			get {
				// Falls back to Local on every platform; Unity picks Game Center on iOS.
				if(active == null) active = new Local();
				return active;
			}
			set { active = value; }
		}

		public static ILocalUser localUser {
			get { return Active.localUser; }
		}

		public static void ReportScore(long score, string board, Action<bool> callback){
			Active.ReportScore(score, board, callback);
		}

		public static void LoadAchievements(Action<IAchievement[]> callback){
			Active.LoadAchievements(callback);
		}

		public static void ShowAchievementsUI(){
			Active.ShowAchievementsUI();
		}

		public static void ShowLeaderboardUI(){
			Active.ShowLeaderboardUI();
		}
	}
}

// Stand-in for UnityEngine.SocialPlatforms.Local (the platform Social uses before another is activated): no local service here, so sign-in is refused and nothing is kept.
using System;

namespace UnityEngine.SocialPlatforms {
	public class Local : ISocialPlatform, ILocalUser {
		public ILocalUser localUser {
			get { return this; }
		}

		public string userName {
			get { return ""; }
		}

		public string id {
			get { return ""; }
		}

		public bool authenticated {
			get { return false; }
		}

		public void Authenticate(Action<bool> callback){
			Engine.Write("Social (no platform activated): sign-in refused");
			callback(false);
		}

		public void ReportScore(long score, string board, Action<bool> callback){
			callback(false);
		}

		public void LoadAchievements(Action<IAchievement[]> callback){
			callback(new IAchievement[0]);
		}

		public void ShowAchievementsUI(){
			Engine.Write("Social (no platform activated): ShowAchievementsUI");
		}

		public void ShowLeaderboardUI(){
			Engine.Write("Social (no platform activated): ShowLeaderboardUI");
		}
	}
}

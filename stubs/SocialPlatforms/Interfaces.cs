// Stand-in for the UnityEngine.SocialPlatforms interfaces (Unity's social API), with the members the scripts use.
using System;

namespace UnityEngine.SocialPlatforms {
	public interface ISocialPlatform {
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void LoadAchievements(Action<IAchievement[]> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}

	public interface IUserProfile {
		string userName { get; }
		string id { get; }
	}

	public interface ILocalUser : IUserProfile {
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
	}

	public interface IAchievement {
		string id { get; set; }
	}
}

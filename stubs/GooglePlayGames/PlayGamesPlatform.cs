// Stand-in for GooglePlayGames.PlayGamesPlatform (Google Play Games sign-in): a local player signs in at once; achievements and scores are kept per id and answered true.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {
	public class PlayGamesPlatform : ISocialPlatform {
		private static PlayGamesPlatform instance;

		static PlayGamesPlatform(){
			Engine.OnReset(() => instance = null);
		}

		public static PlayGamesPlatform Instance {
			get {
				if(instance == null) instance = new PlayGamesPlatform();
				return instance;
			}
		}

		public static PlayGamesPlatform Activate(){
			Engine.Write("PlayGamesPlatform.Activate");
			Social.Active = Instance;
			return Instance;
		}

		// What the platform received, for tests to read: the sum of the steps per achievement id,
		// the last progress per achievement id, the last score per leaderboard id.
		internal readonly Dictionary<string, int> Steps = new Dictionary<string, int>();
		internal readonly Dictionary<string, double> Progress = new Dictionary<string, double>();
		internal readonly Dictionary<string, long> Scores = new Dictionary<string, long>();
		internal string DefaultLeaderboard;

		private readonly PlayGamesLocalUser user = new PlayGamesLocalUser();

		public ILocalUser localUser {
			get { return user; }
		}

		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback){
			int kept;
			Steps.TryGetValue(achievementID, out kept);
			Steps[achievementID] = kept + steps;
			Engine.Write("PlayGamesPlatform.IncrementAchievement " + achievementID + " +" + steps);
			callback(true);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback){
			Progress[achievementID] = progress;
			Engine.Write("PlayGamesPlatform.ReportProgress " + achievementID + " " + progress);
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback){
			Scores[board] = score;
			Engine.Write("PlayGamesPlatform.ReportScore " + board + " " + score);
			callback(true);
		}

		public void LoadAchievements(Action<IAchievement[]> callback){
			// Gives only the ids that got steps or progress in this run, with no other data,
			// unlike Play Games, which loads every achievement of the game.
			callback(Steps.Keys.Union(Progress.Keys).Select(id => (IAchievement)new PlayGamesAchievement { id = id }).ToArray());
		}

		public void SetDefaultLeaderboardForUI(string lbid){
			DefaultLeaderboard = lbid;
			Engine.Write("PlayGamesPlatform.SetDefaultLeaderboardForUI " + lbid);
		}

		/// <summary>
		/// Only logs here, while the Play Games platform opens its achievements screen.
		/// </summary>
		public void ShowAchievementsUI(){
			Engine.Write("PlayGamesPlatform.ShowAchievementsUI");
		}

		public void ShowLeaderboardUI(){
			Engine.Write("PlayGamesPlatform.ShowLeaderboardUI " + DefaultLeaderboard);
		}
	}

	public class PlayGamesLocalUser : ILocalUser {
		private bool signedIn;

		public bool authenticated {
			get { return signedIn; }
		}

		public string userName {
			get { return signedIn ? "Local player" : ""; }
		}

		public string id {
			get { return signedIn ? "local_player" : ""; }
		}

		public void Authenticate(Action<bool> callback){
			signedIn = true;
			Engine.Write("PlayGamesPlatform: signed in as Local player");
			callback(true);
		}
	}

	public class PlayGamesAchievement : IAchievement {
		public string id { get; set; }
	}
}

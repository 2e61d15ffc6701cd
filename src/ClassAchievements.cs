/*
 * Reports game progress to Google Play Games through Unity's Social API. A fixed table of
 * ClassAchi entries maps platform ids to step targets and names. MakeAchiByName finds an entry by
 * name, marks it made and reports it. UpdateAchievementsAndLeaderboards reports the saved total of
 * eaten acorns as a leaderboard score, then pushes the acorns eaten since the last pass to each
 * multi-step achievement. Nothing is reported while the local user is not authenticated.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class ClassAchievements : MonoBehaviour
{
	/// <summary>
	/// Static instance assigned in Awake; the Instance getter fills it on first access if no
	/// instance has woken yet.
	/// </summary>
	static ClassAchievements m_instance;
	public static ClassAchievements Instance {
		get {
			if( m_instance == null ) {
				m_instance = new ClassAchievements();
				m_instance.Awake();
			}
			
			return m_instance;
		}
	}

	void Awake () {
		m_instance = this;
	}

	public static string BIT_10_LEVELS = "BIT_10_LEVELS";
	public static string BIT_30_LEVELS = "BIT_30_LEVELS";
	public static string BIT_60_LEVELS = "BIT_60_LEVELS";
	
	public static string SKIP_LEVEL = "SKIP_LEVEL"; 
	public static string USE_WARDROBE = "USE_WARDROBE";
	public static string EAT_50000 = "EAT_50000";

	public static string HIGHSCORES = "CgkI0b6ip4sSEAIQAA";
	
	/// <summary>
	/// Entries with steps above 1 are incremental counters fed by acorn counts; entries with 1 step
	/// are unlocked through MakeAchiByName.
	/// </summary>
	public static readonly ClassAchi[] _achievements = new ClassAchi[] { 
		new ClassAchi("CgkI0b6ip4sSEAIQAQ", 10, "EAT_10"), 
		new ClassAchi("CgkI0b6ip4sSEAIQAg", 50, "EAT_50"), 
		new ClassAchi("CgkI0b6ip4sSEAIQAw", 100, "EAT_100"), 
		new ClassAchi("CgkI0b6ip4sSEAIQCA", 500, "EAT_500"),
		new ClassAchi("CgkI0b6ip4sSEAIQBA", 1000, "EAT_1000"),
		new ClassAchi("CgkI0b6ip4sSEAIQBQ", 2000, "EAT_2000"),
		new ClassAchi("CgkI0b6ip4sSEAIQCQ", 5000, "EAT_5000"),
		new ClassAchi("CgkI0b6ip4sSEAIQBg", 10000, "EAT_10000"),
		new ClassAchi("CgkI0b6ip4sSEAIQBw", 1, EAT_50000), 
		new ClassAchi("CgkI0b6ip4sSEAIQCg", 1, USE_WARDROBE), 
		new ClassAchi("CgkI0b6ip4sSEAIQCw", 1, SKIP_LEVEL), 
		new ClassAchi("CgkI0b6ip4sSEAIQDA", 1, BIT_10_LEVELS),
		new ClassAchi("CgkI0b6ip4sSEAIQDQ", 1, BIT_30_LEVELS),
		new ClassAchi("CgkI0b6ip4sSEAIQDg", 1, BIT_60_LEVELS),
	};

	/// <summary>
	/// Linear search by name: only the first match is marked and reported, and an unknown name does
	/// nothing.
	/// </summary>
	public static void MakeAchiByName(string nameAchievement) {
		foreach(ClassAchi achi in _achievements) {
			if( achi.nameAchievement == nameAchievement ) {
				achi.setMade();
				ReportIncrementAchievement(achi.id, 100);
				break;
			}
		}
	}


	public static void ReportAchievement(string ID_ACHI, int progress, string nameAchi)
	{
		print("ClassAchievements ReportAchievement ID_ACHI="+ID_ACHI+" progress="+progress+" nameAchi="+nameAchi);
		if( !Social.localUser.authenticated )
		{
			return;
		}
	}
	
	public static void ReportIncrementAchievement(string ID_ACHI, int steps)
	{
		print("ClassAchievements ReportIncrementAchievement ID_ACHI="+ID_ACHI+" steps="+steps);
		if( !Social.localUser.authenticated )
		{
			return;
		}
		
		GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement(ID_ACHI, steps, (bool result) =>
		{
			Debug.Log( result ? "Reported Increment achievement suxes!!" : "Failed to report Increment achievement");
		});
	}
	
	static void onReportScore(bool result)
	{
		Debug.Log("ClassAchievements onReportScore: " + result);
	}

	public static ClassAchi GetLocalAchiByID(string id, Text textField = null) {

		foreach(ClassAchi achi in _achievements) {
			if( id == achi.id ) {
				return achi;
			}
		}

		return null;
	}

	public static void UpdateAchievementsAndLeaderboards()
	{
		print("ClassAchievements UpdateAchievementsAndLeaderboards "+ClassAcorn.CountAcornsEatedOnLevelForAchi);
		
		if( Social.localUser.authenticated )
		{
			int acornEated = ClassAcorn.GetCountEated();
			
			print("ClassAchievements acornEated="+acornEated);

			// HIGHSCORES is a static field changed in place, so the suffix check stops "_kids"
			// from being appended again on later calls.
			if( ClassFlags.IsKids && !HIGHSCORES.EndsWith("_kids") )
			{
				HIGHSCORES += "_kids";
			}
			
			Social.ReportScore(acornEated, HIGHSCORES, onReportScore);
			
			updateAchiNoSynhron();
		}
	}

	static void updateAchiNoSynhron() {
		
		// When no acorns were eaten since the last pass, both the loop and the reset are skipped.
		if( ClassAcorn.CountAcornsEatedOnLevelForAchi == 0 ) {
			return ;
		}
		
		foreach(ClassAchi achi in _achievements) {
			// Every multi-step achievement gets the same increment: 7 acorns eaten on a level adds
			// 7 steps to EAT_10 and to EAT_10000 alike.
			if( achi.steps > 1 ) {
				ReportIncrementAchievement(achi.id, ClassAcorn.CountAcornsEatedOnLevelForAchi);
			}
		}	
		
		// Clearing the counter stops the next pass from counting the same acorns twice.
		ClassAcorn.CountAcornsEatedOnLevelForAchi = 0;
	}
}

/*
 * Routes social features by Settings.platform; only the ANDROID and PLAYPHONE branches do
 * anything, and PLAYPHONE unlocks go to an empty method. On Android it activates Play Games, signs
 * in, caches the ids of already-completed achievements, then reports scores and achievement
 * unlocks and opens the leaderboard UI. The static loggedIn and unlockedAchievements fields are
 * shared by every caller and gate most calls. Settings.platform must already be set before Start
 * runs; until then it holds the enum's default, IOS, and nothing is activated.
 */
using UnityEngine;
using Com.Google.Android.Gms.Games.Stats;
using Com.Google.Android.Gms.Common.Api;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using System.Collections.Generic;


public class SocialFeatures : MonoBehaviour
{
	/// <summary>
	/// Static, so it outlives this component; Start skips signing in once it is true.
	/// </summary>
	public static bool loggedIn = false;
	
	/// <summary>
	/// Filled only by the load that follows a successful sign-in; unlocks reported later in the
	/// session are not added.
	/// </summary>
	public static List<string> unlockedAchievements = new List<string>();
	
	public enum Platform  {
		IOS, ANDROID, WINDOWS_PHONE, PLAYPHONE
	};
	
	void Start()
	{
		switch(Settings.platform) {
		case Platform.ANDROID:
			// Activation makes Play Games the backend for Social calls, so it has to come before
			// Authenticate below.
			PlayGamesPlatform.Activate();
			break;
		case Platform.PLAYPHONE:
			break;
		case Platform.IOS:
			break;
		case Platform.WINDOWS_PHONE:
			break;
		}
		
		if (!loggedIn) {
			Initialize();
		}
	}
	
	public void Initialize() {
		switch(Settings.platform) {
		case Platform.ANDROID:
			// Authentication is asynchronous; a failure leaves loggedIn false, so a later Start
			// tries again.
			Social.localUser.Authenticate((bool success) => {
				// handle success or failure
				if(success) {
					loggedIn = true;
					// A null or empty result only logs in debug builds and leaves the cache
					// unchanged.
					Social.LoadAchievements(achievements => {
						if (achievements != null && achievements.Length > 0) {
							foreach (IAchievement a in achievements) {
								if (a.completed) {
									unlockedAchievements.Add(a.id);
								}
							}
						}
						else {
							if (GameConstants.debug)
								Debug.Log("No Achievements Found");
						}
					});
				}
			});
			break;
		case Platform.PLAYPHONE:
			break;
		case Platform.IOS:
			break;
		case Platform.WINDOWS_PHONE:
			break;
		}
	}
	
	public static void UpdateLeaderboard(int score) {
		// Scores reported before sign-in are dropped without any retry.
		if (loggedIn) {
			switch(Settings.platform) {
			case Platform.ANDROID:
				Social.ReportScore(score, GameConstants.leaderboardId_ANDROID, success => {
					if (GameConstants.debug)
						Debug.Log("Leaderboard:"+GameConstants.leaderboardId_ANDROID+" , Success:"+success);
				});
				break;
			case Platform.PLAYPHONE:
				break;
			case Platform.IOS:
				break;
			case Platform.WINDOWS_PHONE:
				break;
			}
		}
	}
	
	public static void ShowLeaderboard() {
		switch(Settings.platform) {
		case Platform.ANDROID:
			ShowLeaderboard(GameConstants.leaderboardId_ANDROID);
			break;
		}
	}
	
	/// <summary>
	/// Maps each achievement to its platform-specific id; on platforms other than ANDROID and
	/// PLAYPHONE the call does nothing.
	/// </summary>
	public static void UpdateAchievement(GameConstants.Achievement achievement) {
		switch(achievement) {
		case GameConstants.Achievement.BRONZE:
			switch(Settings.platform) {
			case Platform.ANDROID:
				unlockGoogleAchievement(GameConstants.bronzeId_ANDROID);
				break;
			case Platform.PLAYPHONE:
				unlockPlayphoneAchievement(GameConstants.bronzeId_PLAYPHONE);
				break;
			}
			break;
		case GameConstants.Achievement.SILVER:
			switch(Settings.platform) {
			case Platform.ANDROID:
				unlockGoogleAchievement(GameConstants.silverId_ANDROID);
				break;
			case Platform.PLAYPHONE:
				unlockPlayphoneAchievement(GameConstants.silverId_PLAYPHONE);
				break;
			}
			break;
		case GameConstants.Achievement.GOLD:
			switch(Settings.platform) {
			case Platform.ANDROID:
				unlockGoogleAchievement(GameConstants.goldId_ANDROID);
				break;
			case Platform.PLAYPHONE:
				unlockPlayphoneAchievement(GameConstants.goldId_PLAYPHONE);
				break;
			}
			break;
		case GameConstants.Achievement.USEALL:
			switch(Settings.platform) {
			case Platform.ANDROID:
				unlockGoogleAchievement(GameConstants.useAllTurrets_ANDROID);
				break;
			case Platform.PLAYPHONE:
				unlockPlayphoneAchievement(GameConstants.useAllTurrets_PLAYPHONE);
				break;
			}
			break;
		case GameConstants.Achievement.GAMEOVER:
			switch(Settings.platform) {
			case Platform.ANDROID:
				unlockGoogleAchievement(GameConstants.gameOver_ANDROID);
				break;
			case Platform.PLAYPHONE:
				unlockPlayphoneAchievement(GameConstants.gameOver_PLAYPHONE);
				break;
			}	
			break;	
		}
	}
	
	
	public static void unlockPlayphoneAchievement(string achievementId) {
	}
	
	public static void unlockGoogleAchievement(string achievementId) {
		// Progress 100 marks the achievement fully complete; the call is skipped before sign-in or
		// when the login load already listed it as completed.
		if (loggedIn && !unlockedAchievements.Contains(achievementId)) {
			Social.ReportProgress(achievementId, 100.0f, success => {
				if (GameConstants.debug)
					Debug.Log("Achievement:"+achievementId+" , Success:"+success);
			});
		}
	}
	
	public static void ShowLeaderboard(string leaderboardId) {
		if (loggedIn){
			// Uses the Play Games instance directly, so it depends on Activate having run in
			// Start.
			PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboardId);
		}
		else {
			if (GameConstants.debug)
				Debug.Log ("Show Leaderboad attempt when not logged in");
		}
	}
	
	void OnApplicationQuit() {
		switch(Settings.platform) {
		case Platform.PLAYPHONE:
			break;
		}
	}
	
	public static int GetHighScore() {
		// With no default given, a missing key reads as 0.
		return PlayerPrefs.GetInt(GameConstants.highScoreKey);
	}
	
	public static void SetHighScore() {
		int highScore = GetHighScore();
		// Only a strictly higher score is stored: with 120 saved, a score of 120 changes nothing,
		// but 121 replaces it.
		if (Score.score > highScore) {
			PlayerPrefs.SetInt(GameConstants.highScoreKey, Score.score);
		}
	}
}

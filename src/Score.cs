/*
 * Keeps the run's score in a static field that Start resets and IncreaseScore adds to. Update
 * shows the score in both text fields and blanks them after game over. GameOverCalled, which
 * GameOver.GameIsOver calls, saves the high score, posts the score to the leaderboard and checks
 * achievements, in that order.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

public class Score : MonoBehaviour {

	public static int score = 0;
	public static int highScore;
	
	void Start () {
		score = 0;
	}
	
	public static void PostScoreToLeaderBoards(){
		SocialFeatures.UpdateLeaderboard(score);
	}

	public Text scoreText;
	public Text scoreShadowText;

	public static void CheckForAchievements(){

		// Each threshold is checked on its own, so a score past gold reports all three
		// achievements.
		if(score >= GameConstants.unlockBronzeAt){
			SocialFeatures.UpdateAchievement(GameConstants.Achievement.BRONZE);
		}
		if(score >= GameConstants.unlockSilverAt){
			SocialFeatures.UpdateAchievement(GameConstants.Achievement.SILVER);
		}

		if(score >= GameConstants.unlockGoldAt){
			SocialFeatures.UpdateAchievement(GameConstants.Achievement.GOLD);
		}

		// Only scores strictly above 100 set the ad flag; a score of exactly 100 clears it.
		if(score > 100){
			GameConstants.shouldShowAdd = true;
		}else {
			GameConstants.shouldShowAdd = false;
		}
	}

	public static void IncreaseScore(int increaseBy){
		score += increaseBy;
	}


	public void Update(){

		if(GameOver.GAMEOVER){ 
			scoreText.text = string.Empty;
			scoreShadowText.text = string.Empty;
		}else {
			scoreText.text = score+ string.Empty;
			scoreShadowText.text = score+ string.Empty;
		}
	}

	public static void GameOverCalled(){
		
		SocialFeatures.SetHighScore ();
		Score.PostScoreToLeaderBoards();
		CheckForAchievements();
		
		
	}
}

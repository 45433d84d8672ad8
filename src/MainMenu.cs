using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

public class MainMenu : MonoBehaviour {

	public GameObject menu;
	public Text scoreText;
	public Text scoreShadowText;

	public GameObject shadeOnFail;

	/// <summary>
	/// Reloads the main scene.
	/// </summary>
	public void Play(){
		Application.LoadLevel(GameConstants.mainSceneName);
	}

	public void Rank(){
		SocialFeatures.ShowLeaderboard();
	}

	public void Rate(){
		Application.OpenURL("market://details?id="+GameConstants.packageName);
	}

	public void GameOver(){
		Enable ();
		SetText();
		shadeOnFail.SetActive(true);
	}

	public void Enable(){
		menu.GetComponent<Animator>().Play("MenuEnter");
	}

	public void SetText(){
		// Both texts are built identically so shadow and label match.
		scoreText.text = "Score: " + Score.score+"  HighScore: "+SocialFeatures.GetHighScore();
		scoreShadowText.text = "Score: " + Score.score+"  HighScore: "+SocialFeatures.GetHighScore();
	}
}

using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A tap on an empty turret base opens the turret panel; a panel button places that turret on the base
/// once the score has unlocked it.
/// </summary>
public class AddTurrets : MonoBehaviour {

	public bool panelOpen;
	public GameObject[] turrets;

	private bool tapsEnabled = true;
	private GameObject selectedBase;
	private List<GameObject> basesWithTurrets = new List<GameObject>();
	private bool[] turretsPlaced = new bool[4];

	// Update is called once per frame
	void Update () {
		if(tapsEnabled && !Pausing.paused && Input.GetButtonDown("Fire1")){
			RaycastHit2D hitInfo = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
			if(hitInfo != null && hitInfo.collider != null && hitInfo.collider.tag.StartsWith("TurretBase") && !basesWithTurrets.Contains(hitInfo.collider.gameObject)){
				selectedBase = hitInfo.collider.gameObject;
				panelOpen = true;
				GameObject.FindGameObjectWithTag("panel").GetComponent<Animator>().Play("ShowTurretPanel");
			}
		}
	}

	/// <summary>
	/// Called by the panel's buttons with the turret's number, 1 to 4. A locked turret places nothing.
	/// </summary>
	public void AddTurret(int turretNumber){
		if(panelOpen && Score.score >= UnlockScore(turretNumber)){
			Instantiate(turrets[turretNumber - 1], selectedBase.transform.position, Quaternion.identity);
			basesWithTurrets.Add(selectedBase);
			turretsPlaced[turretNumber - 1] = true;
			ClosePanel();

			if(turretsPlaced[0] && turretsPlaced[1] && turretsPlaced[2] && turretsPlaced[3]){
				SocialFeatures.UpdateAchievement(GameConstants.Achievement.USEALL);
			}
		}
	}

	int UnlockScore(int turretNumber){
		switch(turretNumber){
		case 1:
			return GameConstants.unlockFirstTurretAt;
		case 2:
			return GameConstants.unlockSecondTurretAt;
		case 3:
			return GameConstants.unlockThirdTurretAt;
		default:
			return GameConstants.unlockFourthTurretAt;
		}
	}

	public void ClosePanel(){
		GameObject.FindGameObjectWithTag("panel").GetComponent<Animator>().Play("HideTurretPanel");
		panelOpen = false;
	}

	public void DisableTurretTaps(){
		tapsEnabled = false;
	}
}

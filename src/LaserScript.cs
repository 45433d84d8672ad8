/*
 * After Spawned shows the beam and sets the animator's shooting flag, each frame gives both light
 * sprites one shared random alpha between 0.2 and 0.3. It also sets the laser's x scale to a
 * random value between 0.9 and 1.1, so the beam flickers.
 */
using UnityEngine;

public class LaserScript : MonoBehaviour {

	public SpriteRenderer laser;
	public SpriteRenderer glow;
	public SpriteRenderer lightStart;
	public SpriteRenderer lightMiddle;
	public GameObject beam;
	public Animator laserAnim;
	bool spawned;
	public void Spawned(){
		beam.SetActive(true);
		spawned = true;
		laserAnim.SetBool("shooting", true);
	}

	// Update is called once per frame
	void Update () {
		if(spawned){
			float random = Random.Range(0.2f,0.3f);
			lightStart.color = new Color(lightStart.color.r, lightStart.color.g, lightStart.color.b, random);
			lightMiddle.color = new Color(lightMiddle.color.r, lightMiddle.color.g, lightMiddle.color.b, random);
			Vector3 scale= laser.transform.localScale;
			scale.x = Random.Range(0.9f,1.1f);
			laser.transform.localScale = scale;
		}
	}
}

/*
 * Polls the gun each frame and hides the muzzle flash while it reloads, then shows it again
 * afterwards; the private flag makes each change fire once.
 */
using UnityEngine;

public class GunReloadingWatcher : MonoBehaviour {

	private bool isReloading = false;
	public Gun gun;
	public GameObject muzzleFlash;
	public void Update () {

		if (this.isReloading) {
			if(!gun.reloading){
				this.isReloading = false;
				stoppedReloading();
			}
		} else {
			if(gun.reloading){
				this.isReloading = true;
				startedReloading();
			}
		}
	}

	public void startedReloading(){
		muzzleFlash.SetActive(false);
	}

	public void stoppedReloading(){
		muzzleFlash.SetActive(true);
	}
}

/*
 * Holds one weapon's ammunition and handling settings and counts rounds as it is fired and
 * reloaded.
 */
using UnityEngine;

public class WeaponsInfo : MonoBehaviour {
	
	//gun info
	public int reloadBullet;
	public int bullet;
	public int clipGun;
	public float shakingVal, shootDelay, reloadDelayMs;
	public AudioSource sound, reloadSound;
	public bool zoom;
	public float zoomLimit;
	public string prefabName;
	public int healthImpact;
	
	public void InitWeaspon() {
		this.bullet = this.reloadBullet;
	}
	
	public void reloadWeaspon() {
		this.bullet = this.reloadBullet;
		this.clipGun-=1;
	}
	
	public void shootBullet() {
		// Stops at zero; firing when empty leaves bullet unchanged.
		if(this.bullet!=0) this.bullet-=1;
	}
	
}

/*
 * Moves the weapon view for recoil and for being hit. Each shake turns this transform and the
 * camera slightly, then plays tPos from its start toward one of six random offsets. CreateEnd must
 * run first to record that start in tPos.from, since every target is built from it. Being hit also
 * fades lightEffect's alpha, which effectLoop makes repeat until endEffectLoop plays one longer
 * fade. Start applies the stored music and effects settings.
 */
using UnityEngine;

public class shaking : MonoBehaviour {
	public float yShaking;
	public float zShaking;
	public float xShaking;
	
	public TweenPosition tPos;	
	
	public GameObject cam;
	
	public gPlayer gplayer;
	
	public TweenAlpha lightEffect;
	
	private bool loop = false;
	
	// Use this for initialization
	void Start () {		
		if(db.GetMusic() == 1){
			GetComponent<AudioSource>().Play();
		}
		
		if(db.GetFx() == 1){
			NGUITools.soundVolume = 1;
		}else{
			NGUITools.soundVolume = 0;
		}
	}
	
	void CreateEnd(){
		tPos.from = transform.position;
	}
	
	void shakeWeapons()
	{
		// The same active shaking value is used as the yaw, whose side is random, and as a
		// negative pitch on the camera.
		float rot = gplayer.getActiveShaking();
		
		int val = Randoms.GetRandomPlayStyle();
		
		if(val == 0){
			transform.rotation *= Quaternion.Euler(0,rot,0);			
		}else{
			transform.rotation *= Quaternion.Euler(0,-rot,0);	
		}
		
			cam.transform.rotation *= Quaternion.Euler(-rot,0,0);			
	}
	
	public void OnShaking(){
		
		// rnd picks one of the six direction cases, each with a 0.7 second duration.
		int rnd = Randoms.GetRandomItem(0,5);
		float shk = gplayer.getActiveShaking();
		
		
		// Reset rewinds the tween so Play starts again from tPos.from.
		tPos.Reset();
		
		shakeWeapons();
		
		// y and z are scaled for this shot and put back after it. x is zeroed, so recoil never
		// moves sideways.
		float y0 = yShaking, z0 = zShaking;
		xShaking = 0;
		// With yShaking 0.1 and shk 0.5, this shot's offset is 0.1 * 0.5 * 2 = 0.1.
		yShaking = yShaking*shk*2;
		zShaking = zShaking*shk*2;
		
		switch(rnd){
			case 0:
				tPos.to = new Vector3(tPos.from.x-xShaking, tPos.from.y+yShaking, tPos.from.z+zShaking);
				tPos.duration = .7f;
				break;
			case 1: 
				tPos.to = new Vector3(tPos.from.x-xShaking, tPos.from.y-yShaking, tPos.from.z+zShaking);		
				tPos.duration = .7f;
				break;	
			case 2: 
				tPos.to = new Vector3(tPos.from.x-xShaking, tPos.from.y-yShaking, tPos.from.z-zShaking);				
				tPos.duration = .7f;
				break;
			case 3: 
				tPos.to = new Vector3(tPos.from.x-xShaking, tPos.from.y-yShaking, tPos.from.z-zShaking);				
				tPos.duration = .7f;
				break;
			case 4: 
				tPos.to = new Vector3(tPos.from.x+xShaking, tPos.from.y+yShaking, tPos.from.z-zShaking);
				tPos.duration = .7f;
				break;
			case 5: 
				tPos.to = new Vector3(tPos.from.x+xShaking, tPos.from.y-yShaking, tPos.from.z+zShaking);
				tPos.duration = .7f;
				break;			
		}
		yShaking = y0;
		zShaking = z0;
		
		tPos.Play(true);
	}
	
	public void OnShaking_IveBeenShot(){
		
		
		// The one-shot flash is skipped while effectLoop's repeating fade runs, so it does not
		// replace that loop.
		if(!loop){
			lightEffect.Reset();
			lightEffect.from = .7f;		
			lightEffect.to = 0;
			lightEffect.duration = 1;
			lightEffect.Play(true);
		}
		
		int rnd = Randoms.GetRandomItem(0,5);
		
		tPos.Reset();
		
		// The hit reaction uses a fixed 0.4 degree turn instead of the weapon's value, and its
		// offsets leave z unchanged over one second.
		float rot = .4f;
		
		int val = Randoms.GetRandomPlayStyle();
		
		if(val == 0){
			transform.rotation *= Quaternion.Euler(0,rot,0);			
		}else{
			transform.rotation *= Quaternion.Euler(0,-rot,0);			
		}
		
		cam.transform.rotation *= Quaternion.Euler(-rot,0,0);
		
		switch(rnd){
			case 0:
				// xShaking is used unscaled here; once OnShaking has run it is 0, so the x terms
				// add nothing.
				tPos.to = new Vector3(tPos.from.x-xShaking, tPos.from.y+yShaking, tPos.from.z);
				tPos.duration = 1f;
				break;
			case 1: 
				tPos.to = new Vector3(tPos.from.x-xShaking, tPos.from.y-yShaking, tPos.from.z);			
				tPos.duration = 1f;
				break;
			case 2: 
				tPos.to = new Vector3(tPos.from.x-xShaking, tPos.from.y-yShaking, tPos.from.z);			
				tPos.duration = 1f;
				break;
			case 3: 
				tPos.to = new Vector3(tPos.from.x+xShaking, tPos.from.y-yShaking, tPos.from.z);			
				tPos.duration = 1f;
				break;
			case 4: 
				tPos.to = new Vector3(tPos.from.x+xShaking, tPos.from.y+yShaking, tPos.from.z);				
				tPos.duration = 1f;
				break;
			case 5: 
				tPos.to = new Vector3(tPos.from.x+xShaking, tPos.from.y-yShaking, tPos.from.z);				
				tPos.duration = 1f;
				break;			
		}
		tPos.Play(true);
	}
	
	public void effectLoop(){
		loop = true;
		lightEffect.Reset();
		lightEffect.from = .7f;		
		lightEffect.to = 0;
		lightEffect.duration = 1.5f;
		// Loop style repeats the 1.5 second fade after a 0.4 second delay; endEffectLoop puts the
		// style back to Once and the delay to 0.
		lightEffect.style = UITweener.Style.Loop; 
		lightEffect.delay = .4f;
		lightEffect.Play(true);
	}
	
	public void endEffectLoop(){
		loop = false;
		lightEffect.Reset();
		lightEffect.from = .7f;		
		lightEffect.to = 0;
		lightEffect.style = UITweener.Style.Once; 
		lightEffect.duration = 2f;
		lightEffect.delay = 0f;
		lightEffect.Play(true);
	}
	
	public void CloseFx(){
		NGUITools.soundVolume = 0f;
	}
	
	public void OpenFx(){
		NGUITools.soundVolume = 1f;
	}
	
	public void CloseMusic(){
		GetComponent<AudioSource>().Stop();
	}
	
	public void OpenMusic(){
		GetComponent<AudioSource>().Play();
	}
}

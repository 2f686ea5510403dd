/*
 * Creates two weapon instances under this object from the weapons prefabs: master from the entry
 * matching db.GetPrimaryW and slave from the one matching db.GetSecondaryW. ACTIVE_WEAPONS chooses
 * which instance Shoot, reload and the getters use, and changeWeapons flips it between 0 and -1
 * while tweening the two models. The shootEn and reloadOk flags are cleared by firing and
 * reloading and set again by Invoke callbacks after each weapon's delays. bulletLabel is only
 * written with the active weapon's count, formatted "00", so 5 shows as 05.
 */
using UnityEngine;

public class gPlayer : MonoBehaviour {

	public int ACTIVE_WEAPONS;	//0 master weapons, -1 slave weapons
	
	public GameObject[] weapons;
	
	public UILabel bulletLabel;
	
	public shaking _shaking;
	
	
	/// <summary>
	/// Instances created in Start; the inactive one sits at local (0,-1,-1).
	/// </summary>
	GameObject masterWeapons;
	GameObject slaveWeapons;
	
	/// <summary>
	/// Indexes into weapons returned by findPR and findSC.
	/// </summary>
	private int PR;
	private int SC;
	
	private bool reloadOk = true;
	private int reloadWeapons;	//the ACTIVE_WEAPONS value that reload() started on
	
	
	void Start () {
		
		PR = findPR();
		SC = findSC();
		
				
		ACTIVE_WEAPONS = 0;
		
		
		masterWeapons = (GameObject)Instantiate (this.weapons[PR]);
		masterWeapons.transform.parent = gameObject.transform;
		masterWeapons.transform.localPosition = new Vector3 (0,0,0);
		masterWeapons.transform.rotation = new Quaternion(0,0,0,0);
		// Tilts the weapon 334.4 degrees about x after the rotation is reset.
		masterWeapons.transform.Rotate(new Vector3(334.4f,0,0));
		masterWeapons.GetComponent<WeaponsInfo>().InitWeaspon();
		bulletLabel.text = masterWeapons.GetComponent<WeaponsInfo>().bullet.ToString("00");
		
		slaveWeapons = (GameObject)Instantiate (this.weapons[SC]);
		slaveWeapons.transform.parent = gameObject.transform;		
		slaveWeapons.transform.localPosition = new Vector3 (-1,-1,-1);
		slaveWeapons.transform.rotation = new Quaternion(0,0,0,0);
		slaveWeapons.transform.Rotate(new Vector3(334.4f,0,0));
		// From and to are the same point, so playing the tween only places the slave at the parked
		// position that changeWeapons also uses.
		slaveWeapons.GetComponent<TweenPosition>().from = new Vector3(0,-1,-1);
		slaveWeapons.GetComponent<TweenPosition>().to = new Vector3(0,-1,-1);
		slaveWeapons.GetComponent<TweenPosition>().Reset();
		slaveWeapons.GetComponent<TweenPosition>().Play(true);

	}
	
	void Update () {
			
	}
	
	//ÖNCELİK ATAMA
	int findPR(){
		
		// Linear search by WeaponsInfo.prefabName. With no match it returns 0, so the first prefab
		// is used.
		string prim = db.GetPrimaryW();
		for (int i=0 ; i!= weapons.Length ; i++){
			string data = weapons[i].GetComponent<WeaponsInfo>().prefabName;
			Debug.Log(data+" -- "+prim);
			if (prim == data){
				return i;
			}
		}
		return 0;
	}
	
	//İKİNCİL ATAMA
	int findSC(){
		// Same search for the secondary; when neither name matches, both instances come from
		// weapons[0].
		string secon = db.GetSecondaryW();
		for (int i=0 ; i!= weapons.Length ; i++){
			string data = weapons[i].GetComponent<WeaponsInfo>().prefabName;
			if (secon == data){
				return i;
			}
		}
		return 0;
				
	}
	
	/// <summary>
	/// False from a shot until shootWait runs, and during a reload until reloadWait runs.
	/// </summary>
	bool shootEn = true;
	
	/// <summary>
	/// shootEn stays false until shootWait fires after the weapon's shootDelay in seconds. Callers
	/// poll isShootWait. An empty magazine starts a reload instead of firing; reloadWait sets it back.
	/// </summary>
	public void Shoot(){
		
		shootEn = false;
		
		// Any value other than -1 counts as the master weapon here.
		if (ACTIVE_WEAPONS != -1){						
			if (masterWeapons.GetComponent<WeaponsInfo>().bullet != 0){				
				if (db.GetFx() == 1){
					masterWeapons.GetComponent<WeaponsInfo>().sound.Play();	
				}
				
				masterWeapons.GetComponent<Animation>().Play("shoot");
				masterWeapons.GetComponent<WeaponsInfo>().shootBullet();
				bulletLabel.text = masterWeapons.GetComponent<WeaponsInfo>().bullet.ToString("00");
				
				onShaking();
				
				Invoke("shootWait",masterWeapons.GetComponent<WeaponsInfo>().shootDelay);
				
				
			}else {
				reload();
			}
		}else{
			if (slaveWeapons.GetComponent<WeaponsInfo>().bullet != 0){
				if (db.GetFx() == 1){
					slaveWeapons.GetComponent<WeaponsInfo>().sound.Play();
				}
				
				slaveWeapons.GetComponent<Animation>().Play("shoot");
				slaveWeapons.GetComponent<WeaponsInfo>().shootBullet();
				bulletLabel.text = slaveWeapons.GetComponent<WeaponsInfo>().bullet.ToString("00");
				
				onShaking();
								
				Invoke("shootWait",slaveWeapons.GetComponent<WeaponsInfo>().shootDelay);
				
			}else {
				reload();	
			}			
		}
	}
	
	/// <summary>
	/// True when the active weapon has a nonzero bullet count; it does not look at shootEn or
	/// reloadOk.
	/// </summary>
	public bool isShoot(){
		if (ACTIVE_WEAPONS != -1){						
			if (masterWeapons.GetComponent<WeaponsInfo>().bullet != 0){				
				return true;
			}else {
				return false;
			}
		}else{
			if (slaveWeapons.GetComponent<WeaponsInfo>().bullet != 0){
				return true;
			}else {
				return false;
			}		
		}
	}
	
	public bool isReload(){
		return reloadOk;
	}
	
	void shootWait(){
		shootEn = true;
	}
	
	public bool isShootWait(){
		return shootEn;
	}
	
	
	/// <summary>
	/// Ignored while a reload is pending, so a second reloadWait is never queued by this call.
	/// </summary>
	public void exReload(){
		if (reloadOk){
			reload();	
		}
	}
	
	
	
	/// <summary>
	/// Invoke takes its delay in seconds, so reloadDelayMs is converted. reloadWait refills the
	/// weapon that was active here, even if changeWeapons ran meanwhile.
	/// </summary>
	public void reload(){
		
		reloadOk = false;
		reloadWeapons = ACTIVE_WEAPONS;
		
		if (ACTIVE_WEAPONS != -1){
			if (db.GetFx() == 1){
				masterWeapons.GetComponent<WeaponsInfo>().reloadSound.Play();
			}
			masterWeapons.GetComponent<Animation>().Play("reload");			
			Invoke("reloadWait",masterWeapons.GetComponent<WeaponsInfo>().reloadDelayMs / 1000f);
		}else {
			if (db.GetFx() == 1){
				slaveWeapons.GetComponent<WeaponsInfo>().reloadSound.Play();
			}
			slaveWeapons.GetComponent<Animation>().Play("reload");
			Invoke("reloadWait",slaveWeapons.GetComponent<WeaponsInfo>().reloadDelayMs / 1000f);
		}
	}
	
	
	
	/// <summary>
	/// Refills the weapon that reload started on. The label changes only if that weapon is still
	/// active; otherwise changeWeapons shows the new count on switching back. Both flags are set
	/// back, so firing resumes.
	/// </summary>
	void reloadWait(){
		if (reloadWeapons != -1){
			masterWeapons.GetComponent<WeaponsInfo>().reloadWeaspon();
			if (ACTIVE_WEAPONS != -1) bulletLabel.text = masterWeapons.GetComponent<WeaponsInfo>().bullet.ToString("00");
		}else {
			slaveWeapons.GetComponent<WeaponsInfo>().reloadWeaspon();
			if (ACTIVE_WEAPONS == -1) bulletLabel.text = slaveWeapons.GetComponent<WeaponsInfo>().bullet.ToString("00");
		}
		reloadOk = true;
		shootEn = true;
		
	}
	
	
	
	public float getActiveShaking(){
		// Only the value 0 reads the master; every other value, not just -1, reads the slave.
		if (ACTIVE_WEAPONS == 0){
			return masterWeapons.GetComponent<WeaponsInfo>().shakingVal;
		}else {
			return slaveWeapons.GetComponent<WeaponsInfo>().shakingVal;
		}
	}
	
	public float getActiveZoomLimit(){
		if (ACTIVE_WEAPONS == 0){
			return masterWeapons.GetComponent<WeaponsInfo>().zoomLimit;
		}else {
			return slaveWeapons.GetComponent<WeaponsInfo>().zoomLimit;
		}		
	}
	
	
	public int getActiveHealtImpact(){
		if (ACTIVE_WEAPONS == 0){
			return masterWeapons.GetComponent<WeaponsInfo>().healthImpact;
		}else {
			return slaveWeapons.GetComponent<WeaponsInfo>().healthImpact;
		}	
	}
	
	
	//Slave weapons and masters weapons
	public int changeWeapons(){
		
		
		// The outgoing weapon tweens from (0,0,0) to (0,-1,-1) and the incoming one the reverse
		// way; Reset before Play(true) restarts each from its from point. Returns -1 after
		// switching to the slave and 0 after switching back.
		if (ACTIVE_WEAPONS != -1){
			ACTIVE_WEAPONS = -1;
			
			TweenPosition tom = masterWeapons.GetComponent<TweenPosition>();
			tom.from = new Vector3(0,0,0);
			tom.to = new Vector3(0,-1,-1);
			tom.Reset();
			tom.Play(true);
			
			TweenPosition tos = slaveWeapons.GetComponent<TweenPosition>();
			tos.from = new Vector3(0,-1,-1);
			tos.to = new Vector3(0,0,0);
			tos.Reset();
			tos.Play(true);
			
		}else {
			ACTIVE_WEAPONS = 0;
			
			TweenPosition tos = slaveWeapons.GetComponent<TweenPosition>();
			tos.from = new Vector3(0,0,0);
			tos.to = new Vector3(0,-1,-1);
			tos.Reset();
			tos.Play(true);
			
			TweenPosition tom = masterWeapons.GetComponent<TweenPosition>();
			tom.from = new Vector3(0,-1,-1);
			tom.to = new Vector3(0,0,0);
			tom.Reset();
			tom.Play(true);

		}
		// Shows the count of the weapon that is now active.
		if (ACTIVE_WEAPONS != -1){
			bulletLabel.text = masterWeapons.GetComponent<WeaponsInfo>().bullet.ToString("00");
		}else {
			bulletLabel.text = slaveWeapons.GetComponent<WeaponsInfo>().bullet.ToString("00");
		}
		return ACTIVE_WEAPONS;
	}
	
	
	public bool isZoom(){
		if (ACTIVE_WEAPONS != -1){
			return masterWeapons.GetComponent<WeaponsInfo>().zoom;
		}else{
			return slaveWeapons.GetComponent<WeaponsInfo>().zoom;
		}		
	}
	
	public void onShaking(){
		// Forwards to the assigned shaking component; Shoot calls this on every shot that fires.
		_shaking.OnShaking();
	}
	
	
}

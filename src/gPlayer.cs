using UnityEngine;

/// <summary>
/// Holds two weapon instances: master (primary) and slave (secondary). This class only assigns 0
/// and -1 to ACTIVE_WEAPONS. The getActive methods test == 0 and the others test != -1, and the two
/// agree only for those values.
/// </summary>
public class gPlayer : MonoBehaviour {

	public int ACTIVE_WEAPONS;	//0 master weapons, -1 slave weapons
	
	public GameObject[] weapons;
	
	public UILabel bulletLabel;
	
	public shaking _shaking;
	
	
	GameObject masterWespons;
	GameObject slaveWespons;
	
	private int PR;
	private int SC;
	
	private bool reloadOk = true;
	private int reloadWeapons;	//the ACTIVE_WEAPONS value that reload() started on
	
	
	/// <summary>
	/// Stored names are resolved to indices into weapons, with 0 used when not found, so weapons
	/// must be non-empty. The slave starts lowered at (0,-1,-1), the same spot changeWeapons moves
	/// the outgoing weapon to.
	/// </summary>
	void Start () {
		
		PR = findPR();
		SC = findSC();
		
				
		ACTIVE_WEAPONS = 0;
		
		
		masterWespons = (GameObject)Instantiate (this.weapons[PR]);
		masterWespons.transform.parent = gameObject.transform;
		masterWespons.transform.localPosition = new Vector3 (0,0,0);
		masterWespons.transform.rotation = new Quaternion(0,0,0,0);
		masterWespons.transform.Rotate(new Vector3(334.4f,0,0));
		masterWespons.GetComponent<WeaponsInfo>().InitWeaspon();
		// "00" pads to two digits: 7 shows "07" and 123 shows "123".
		bulletLabel.text = masterWespons.GetComponent<WeaponsInfo>().bullet.ToString("00");
		
		slaveWespons = (GameObject)Instantiate (this.weapons[SC]);
		slaveWespons.transform.parent = gameObject.transform;		
		slaveWespons.transform.localPosition = new Vector3 (-1,-1,-1);
		slaveWespons.transform.rotation = new Quaternion(0,0,0,0);
		slaveWespons.transform.Rotate(new Vector3(334.4f,0,0));
		slaveWespons.GetComponent<TweenPosition>().from = new Vector3(0,-1,-1);
		slaveWespons.GetComponent<TweenPosition>().to = new Vector3(0,-1,-1);
		slaveWespons.GetComponent<TweenPosition>().Reset();
		slaveWespons.GetComponent<TweenPosition>().Play(true);

	}
	
	void Update () {
			
	}
	
	//ÖNCELİK ATAMA
	int findPR(){
		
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
		string prim = db.GetSecondaryW();
		for (int i=0 ; i!= weapons.Length ; i++){
			string data = weapons[i].GetComponent<WeaponsInfo>().prefabName;
			if (prim == data){
				return i;
			}
		}
		return 0;
				
	}
	
	bool shootEn = true;
	
	/// <summary>
	/// shootEn stays false until shootWait fires after the weapon's shootDelay in seconds. Callers
	/// poll isShootWait. An empty magazine starts a reload instead of firing; reloadWait sets it back.
	/// </summary>
	public void Shoot(){
		
		shootEn = false;
		
		if (ACTIVE_WEAPONS != -1){						
			if (masterWespons.GetComponent<WeaponsInfo>().bullet != 0){				
				if (db.GetFx() == 1){
					masterWespons.GetComponent<WeaponsInfo>().sound.Play();	
				}
				
				masterWespons.GetComponent<Animation>().Play("shoot");
				masterWespons.GetComponent<WeaponsInfo>().shootBullet();
				bulletLabel.text = masterWespons.GetComponent<WeaponsInfo>().bullet.ToString("00");
				
				onShaking();
				
				Invoke("shootWait",masterWespons.GetComponent<WeaponsInfo>().shootDelay);
				
				
			}else {
				reload();
			}
		}else{
			if (slaveWespons.GetComponent<WeaponsInfo>().bullet != 0){
				if (db.GetFx() == 1){
					slaveWespons.GetComponent<WeaponsInfo>().sound.Play();
				}
				
				slaveWespons.GetComponent<Animation>().Play("shoot");
				slaveWespons.GetComponent<WeaponsInfo>().shootBullet();
				bulletLabel.text = slaveWespons.GetComponent<WeaponsInfo>().bullet.ToString("00");
				
				onShaking();
								
				Invoke("shootWait",slaveWespons.GetComponent<WeaponsInfo>().shootDelay);
				
			}else {
				reload();	
			}			
		}
	}
	
	public bool isShoot(){
		if (ACTIVE_WEAPONS != -1){						
			if (masterWespons.GetComponent<WeaponsInfo>().bullet != 0){				
				return true;
			}else {
				return false;
			}
		}else{
			if (slaveWespons.GetComponent<WeaponsInfo>().bullet != 0){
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
	/// Ignored while a reload is pending, so reload timers do not stack. reload() itself has no
	/// such check.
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
				masterWespons.GetComponent<WeaponsInfo>().reloadSound.Play();
			}
			masterWespons.GetComponent<Animation>().Play("reload");			
			Invoke("reloadWait",masterWespons.GetComponent<WeaponsInfo>().reloadDelayMs / 1000f);
		}else {
			if (db.GetFx() == 1){
				slaveWespons.GetComponent<WeaponsInfo>().reloadSound.Play();
			}
			slaveWespons.GetComponent<Animation>().Play("reload");
			Invoke("reloadWait",slaveWespons.GetComponent<WeaponsInfo>().reloadDelayMs / 1000f);
		}
	}
	
	
	
	void reloadWait(){
		if (reloadWeapons != -1){
			masterWespons.GetComponent<WeaponsInfo>().reloadWeaspon();
			if (ACTIVE_WEAPONS != -1) bulletLabel.text = masterWespons.GetComponent<WeaponsInfo>().bullet.ToString("00");
		}else {
			slaveWespons.GetComponent<WeaponsInfo>().reloadWeaspon();
			if (ACTIVE_WEAPONS == -1) bulletLabel.text = slaveWespons.GetComponent<WeaponsInfo>().bullet.ToString("00");
		}
		reloadOk = true;
		shootEn = true;
		
	}
	
	
	
	public float getActiveShaking(){
		if (ACTIVE_WEAPONS == 0){
			return masterWespons.GetComponent<WeaponsInfo>().shakingVal;
		}else {
			return slaveWespons.GetComponent<WeaponsInfo>().shakingVal;
		}
	}
	
	public float getActiveZoomLimit(){
		if (ACTIVE_WEAPONS == 0){
			return masterWespons.GetComponent<WeaponsInfo>().zoomLimit;
		}else {
			return slaveWespons.GetComponent<WeaponsInfo>().zoomLimit;
		}		
	}
	
	
	public int getActiveHealtImpact(){
		if (ACTIVE_WEAPONS == 0){
			return masterWespons.GetComponent<WeaponsInfo>().healthImpact;
		}else {
			return slaveWespons.GetComponent<WeaponsInfo>().healthImpact;
		}	
	}
	
	
	//Slave weapons and masters weapons
	public int changeWeapons(){
		
		
		if (ACTIVE_WEAPONS != -1){
			ACTIVE_WEAPONS = -1;
			
			TweenPosition tom = masterWespons.GetComponent<TweenPosition>();
			tom.from = new Vector3(0,0,0);
			tom.to = new Vector3(0,-1,-1);
			tom.Reset();
			tom.Play(true);
			
			TweenPosition tos = slaveWespons.GetComponent<TweenPosition>();
			tos.from = new Vector3(0,-1,-1);
			tos.to = new Vector3(0,0,0);
			tos.Reset();
			tos.Play(true);
			
		}else {
			ACTIVE_WEAPONS = 0;
			
			TweenPosition tos = slaveWespons.GetComponent<TweenPosition>();
			tos.from = new Vector3(0,0,0);
			tos.to = new Vector3(0,-1,-1);
			tos.Reset();
			tos.Play(true);
			
			TweenPosition tom = masterWespons.GetComponent<TweenPosition>();
			tom.from = new Vector3(0,-1,-1);
			tom.to = new Vector3(0,0,0);
			tom.Reset();
			tom.Play(true);

		}
		if (ACTIVE_WEAPONS != -1){
			bulletLabel.text = masterWespons.GetComponent<WeaponsInfo>().bullet.ToString("00");
		}else {
			bulletLabel.text = slaveWespons.GetComponent<WeaponsInfo>().bullet.ToString("00");
		}
		return ACTIVE_WEAPONS;
	}
	
	
	public bool isZoom(){
		if (ACTIVE_WEAPONS != -1){
			return masterWespons.GetComponent<WeaponsInfo>().zoom;
		}else{
			return slaveWespons.GetComponent<WeaponsInfo>().zoom;
		}		
	}
	
	public void onShaking(){
		_shaking.OnShaking();
	}
	
	
}

/*
 * One on/off switch for music (mode 0) or effects (mode 1). On enable it reads the stored setting
 * into status and shows the matching active and passive sprites. togle flips status, sends OpenFx,
 * OpenMusic, CloseFx or CloseMusic to the menu object for an immediate change, and swaps the
 * sprites. The setting is written back only in OnDisable, so a change is not stored until the
 * switch is disabled.
 */
using UnityEngine;

public class togleonoffbutton : MonoBehaviour {
	
	public GameObject onActive;
	public GameObject onPassive;
	public GameObject offActive;
	public GameObject offPassive;
	
	public int mode = 0; // 0 = MUSIC || 1 = FX
	public bool inMenu;
	public GameObject menu;
	
	bool	status = false;
	
	void OnEnable () {
		if(mode == 0){
			if(db.GetMusic() == 1){
				onActive.SetActiveRecursively(true);
				onPassive.SetActiveRecursively(false);
				offActive.SetActiveRecursively(false);
				offPassive.SetActiveRecursively(true);
				status = true;
			}else{
				onActive.SetActiveRecursively(false);
				onPassive.SetActiveRecursively(true);
				offActive.SetActiveRecursively(true);
				offPassive.SetActiveRecursively(false);
				status = false;
			}
		}else{
			if(db.GetFx() == 1){
				onActive.SetActiveRecursively(true);
				onPassive.SetActiveRecursively(false);
				offActive.SetActiveRecursively(false);
				offPassive.SetActiveRecursively(true);
				status = true;
			}else{
				onActive.SetActiveRecursively(false);
				onPassive.SetActiveRecursively(true);
				offActive.SetActiveRecursively(true);
				offPassive.SetActiveRecursively(false);
				status = false;
			}
		}
	}
	
	void OnDisable(){
		// A true status stores 1 and a false one stores 0, for whichever setting mode selects.
		if(status){
			if(mode == 0){
				db.SetMusic(1);
			}else{
				db.SetFx(1);
			}
		}else{
			if(mode == 0){
				db.SetMusic(0);
			}else{
				db.SetFx(0);
			}
		}
	}
	
	void togle(){
		// SendMessage calls the method by name, so menu must carry a component with these four
		// methods.
		if(!status){
			if(mode == 1)
				menu.SendMessage("OpenFx");
			else
				menu.SendMessage("OpenMusic");
				    	
			status = true;
			onActive.SetActiveRecursively(true);
			onPassive.SetActiveRecursively(false);
			
			offActive.SetActiveRecursively(false);
			offPassive.SetActiveRecursively(true);
		}else{
			if(mode == 1)
				menu.SendMessage("CloseFx");
			else
				menu.SendMessage("CloseMusic");
			
			status = false;
			onActive.SetActiveRecursively(false);
			onPassive.SetActiveRecursively(true);
			
			offActive.SetActiveRecursively(true);
			offPassive.SetActiveRecursively(false);
		}
	}
}

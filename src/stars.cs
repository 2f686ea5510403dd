/*
 * Shows the earned stars on a level button. On enable all stars are hidden; then, if the parent's
 * level is unlocked, the first N are shown, where N is the stored THM0_ or THM1_ count for that
 * level.
 */
using UnityEngine;

public class stars : MonoBehaviour {
	
	public GameObject[] starsAry;
	
	private UISprite levelButton;
	private int level;
	
	public enum thema{
		City = 0,
		Factory = 1
	};
	
	public thema _thema = thema.City;
	
	void OnEnable () {
		for(int i=0; i !=starsAry.Length; i++){
			starsAry[i].SetActiveRecursively(false);
		}
		
		level = transform.parent.GetComponent<levelSelectButton>().level;
		if(!isActive()){return; }
		int maxLevel = 0;
		
		if(_thema == thema.City){
			maxLevel = PlayerPrefs.GetInt("THM0_"+level,0);
		}else{
			maxLevel = PlayerPrefs.GetInt("THM1_"+level,0);
		}
		
		// maxLevel must not exceed starsAry.Length.
		if(maxLevel != 0){
			for(int i=0; i != maxLevel; i++){
				starsAry[i].SetActiveRecursively(true);
			}
		}
	}
	
	bool isActive(){
		int tmpMap = 0;
		if(_thema == thema.City){
			tmpMap = 0;
		}else{
			tmpMap = 1;
		}
		
		// OPENLEVEL_ defaults to 1, so only level 1 is open at first. A locked level gets the
		// locked sprite on every sprite under the parent and a zero-size collider, so it cannot be
		// pressed.
		if(PlayerPrefs.GetInt("OPENLEVEL_"+tmpMap, 1) < level){
		
			for(int i=0; i!= transform.parent.childCount; i++){
				if(transform.parent.GetChild(i).GetComponent<UISprite>())
					transform.parent.GetChild(i).GetComponent<UISprite>().spriteName = "levelSelect_a";
			}
			
			transform.parent.GetComponent<BoxCollider>().size = new Vector3(0,0,0);
			return false;
		}
		return true;
	}
}

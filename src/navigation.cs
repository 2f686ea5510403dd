/*
 * Shows level-select pages. On enable it hides every page, reads MODE and ACT_MAP from
 * PlayerPrefs, picks one of four page arrays (campaign or not, map 0 or not) and shows its first
 * page. The arrow buttons appear only when that array has more than one page. rightClick and
 * leftClick step through pages with wrap-around, but only for the campaign map-0 array; otherwise
 * they do nothing.
 */
using UnityEngine;

public class navigation : MonoBehaviour {
	
	public GameObject[] levelselect_c;
	public GameObject[] levelselect_c_factory;
	
	public GameObject[] levelselect_s;
	public GameObject[] levelselect_s_factory;
	
	public GameObject leftButton;
	public GameObject rightButton;
	
	
	/// <summary>
	/// Page currently shown; reset to 0 on every enable.
	/// </summary>
	private int index = 0;
	private int pageCount;
	
	private int mode;
	private int map;
	void OnEnable () {
		
		allDisable();
		
		index = 0;
		// With no default, a missing key reads as 0, which takes the non-campaign, map-0 branch.
		mode = PlayerPrefs.GetInt("MODE");
		map = PlayerPrefs.GetInt("ACT_MAP");
		
		Debug.Log(mode+"-"+map);
		if(mode == 1){		// campaign
			if(map == 0){	// city			
				pageCount = levelselect_c.Length;
				if(levelselect_c.Length > 1){
					leftButton.SetActiveRecursively(true);
					rightButton.SetActiveRecursively(true);
				}else{
					leftButton.SetActiveRecursively(false);
					rightButton.SetActiveRecursively(false);
				}
				
				// Index 0 is shown, so each array used here must hold at least one page.
				levelselect_c[index].SetActiveRecursively(true);	
			}else{			// factory
				pageCount = levelselect_c_factory.Length;
				if(levelselect_c_factory.Length > 1){
					leftButton.SetActiveRecursively(true);
					rightButton.SetActiveRecursively(true);
				}else{
					leftButton.SetActiveRecursively(false);
					rightButton.SetActiveRecursively(false);
				}
				
				levelselect_c_factory[index].SetActiveRecursively(true);	
			}
		}else{
			
			if(map == 0){	// city			
				pageCount = levelselect_s.Length;
				if(levelselect_s.Length > 1){
					leftButton.SetActiveRecursively(true);
					rightButton.SetActiveRecursively(true);
				}else{
					leftButton.SetActiveRecursively(false);
					rightButton.SetActiveRecursively(false);
				}
				levelselect_s[index].SetActiveRecursively(true);	
			}else{			// factory
				pageCount = levelselect_s_factory.Length;
				if(levelselect_s_factory.Length > 1){
					leftButton.SetActiveRecursively(true);
					rightButton.SetActiveRecursively(true);
				}else{
					leftButton.SetActiveRecursively(false);
					rightButton.SetActiveRecursively(false);
				}
				levelselect_s_factory[index].SetActiveRecursively(true);	
				
			}
		}
		
	}
	
	void OnDisable () {
	}
	
	
	void allDisable(){
		for(int i=0; i != levelselect_c.Length; i++){
			levelselect_c[i].SetActiveRecursively(false);
		}
		
		for(int i=0; i != levelselect_c_factory.Length; i++){
			levelselect_c_factory[i].SetActiveRecursively(false);
		}
		
		for(int i=0; i != levelselect_s.Length; i++){
			levelselect_s[i].SetActiveRecursively(false);
		}
		
		for(int i=0; i != levelselect_s_factory.Length; i++){
			levelselect_s_factory[i].SetActiveRecursively(false);
		}
	}
	
	void rightClick(){
		if(mode == 1 &&  map == 0){
			
			index++;
			
			// Wraps past the end: with 3 pages, index 2 goes to 3 and then back to 0.
			if(index >= pageCount)
				index = 0;
			
			for(int i=0; i != levelselect_c.Length; i++){
				if(i != index)
					levelselect_c[i].SetActiveRecursively(false);
			}
			
			Debug.Log(index);
			levelselect_c[index].SetActiveRecursively(true);
		}
	}
	
	void leftClick(){
		if(mode == 1 && map == 0){
				
			index--;
			
			// Wraps below zero: from 0 it goes to pageCount-1, which is 2 with 3 pages.
			if(index < 0)
				index = pageCount-1;
			
			for(int i=0; i != levelselect_c.Length; i++){
				if(i != index)
					levelselect_c[i].SetActiveRecursively(false);
			}
			
			Debug.Log(index);
			levelselect_c[index].SetActiveRecursively(true);
		}
	}
	
}

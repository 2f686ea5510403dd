/*
 * Forwards a click to the menu as loadSelectLevel with this button's level.
 */
using UnityEngine;

public class levelSelectButton : MonoBehaviour {
	
	public int level;
	public GameObject menu;
	
	void OnClick(){
		menu.SendMessage("loadSelectLevel", level);
	}
}

/*
 * Passes this button's itemNo to the flagsMenu on its parent.
 */
using UnityEngine;

public class flagbutton : MonoBehaviour {
	
	public int itemNo;
	void OnClick(){
		transform.parent.GetComponent<flagsMenu>().OnClickItem(itemNo);
	}
}

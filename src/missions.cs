/*
 * Fills the mission screen: on enable, the title shows the localized LEVEL word and ACT_LEVEL as
 * two digits (3 becomes "03").
 */
using UnityEngine;

public class missions : MonoBehaviour {
	public UILabel missionText;
	public UILabel title;
	
	void OnEnable () {

		title.text= Localization.Localize("LEVEL")+" "+PlayerPrefs.GetInt("ACT_LEVEL",0).ToString("00");
	}

	public void setText(string mText){
		missionText.text = mText;
	}
}

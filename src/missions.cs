using UnityEngine;

public class missions : MonoBehaviour {
	public UILabel missionText;
	public UILabel title;
	
	void OnEnable () {

		string ttl = Localization.Localize("LEVEL");
		// The level number is padded to two digits; for example, level 7 shows as "07".
		title.text= ttl+" "+PlayerPrefs.GetInt("ACT_LEVEL",0).ToString("00");
	}

	public void setText(string mText){
		missionText.text = mText;
	}
}

/*
 * Loads sensitivity into the slider on enable, keeps the last slider value but never below 0.2
 * (0.1 becomes 0.2), and saves it on disable.
 */
using UnityEngine;

public class pausePanelControl : MonoBehaviour {
	public UISlider sensSlider; 
	float slideVal = .5f;
	
	void OnEnable () {
		sensSlider.sliderValue = db.GetSens();	
		Debug.Log("Slide Set Value "+db.GetSens());
	}
	
	void OnDisable(){
		db.SetSens(slideVal);		
	}
	void OnSliderChange(){
		slideVal = sensSlider.sliderValue;
		if(slideVal < 0.2f){ slideVal = 0.2f; }
	}
}

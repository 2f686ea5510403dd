/*
 * Forwards presses on the slider's thumb to the slider's event receiver by SendMessage:
 * OnPresThumbExt on press and OnReleaseThumbEx on release.
 */
using UnityEngine;

public class sliderEx : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		UIEventListener listener = UIEventListener.Get(GetComponent<UISlider>().thumb.gameObject);
		listener.onPress += this.OnPressThumb;
	}
	
	void OnPressThumb (GameObject go, bool pressed){
		if(pressed){
			GetComponent<UISlider>().eventReceiver.SendMessage("OnPresThumbExt");			
		}else{
			GetComponent<UISlider>().eventReceiver.SendMessage("OnReleaseThumbEx");			
		}
	}
}

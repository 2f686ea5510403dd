using UnityEngine;

/// <summary>
/// Holds the promotion's picture and its popup. The popup opens by itself once a run.
/// </summary>
public class NetworkPopup_Controller : MonoBehaviour {
	
	public Texture2D iconTexture;
	public GameObject popup;
	
	private static NetworkPopup_Controller instance = null;
	
	void Awake(){
		instance = this;
	}
	
	void Start(){
		displayPopup(false);
	}
	
	public static bool isIconReady(){
		return instance != null && instance.iconTexture;
	}
	
	public static Texture2D getIconTexture(){
		return instance.iconTexture;
	}
	
	// Opens when forced, or the first time in a run; once open, the icon stops spinning.
	public static void displayPopup(bool force){
		if(!force && NetworkPopup_Variables.didDisplayAd){ return; }
		NetworkPopup_Variables.didDisplayAd = true;
		instance.popup.SetActiveRecursively(true);
		NetworkPopup_Icon.setSpinning(false);
	}
}

/*
 * Shows a clickable network popup icon with a spinner, driven through static methods that act on
 * the last started instance. Start registers the instance, loads the icon texture from
 * NetworkPopup_Controller and stops the spinner. A click opens the popup and starts spinning, and
 * Update turns the spinner while the shared flag is set.
 */
using UnityEngine;

public class NetworkPopup_Icon : MonoBehaviour {
	public UITexture uiTexture = null;
	public UITexture spinnerTexture = null;
	public GameObject spinner = null;

	public UIButtonMessage uiButtonMessage = null;

	private static bool isSpinning = false;

	private static NetworkPopup_Icon instance = null;
	
	void Start () 
	{
		instance = this;
		
		setTexture();
		setSpinning(false);
	}


	public static void setSpinning(bool shouldSpin)
	{
		// Calls made before any instance has run Start are ignored.
		if (instance == null) return;

		NetworkPopup_Icon.isSpinning = shouldSpin;
		instance.spinner.active = shouldSpin;
	}

	public static void setActive(bool isActive)
	{
		if (instance == null) return;

		instance.uiTexture.enabled = isActive;
		instance.spinnerTexture.enabled = isActive;
		instance.uiButtonMessage.enabled = isActive;

		if(isActive == true)
		{
			instance.setTexture();
		}
	}

	private void setTexture()
	{
		if(NetworkPopup_Controller.isIconReady())
		{
			uiTexture.material.mainTexture = NetworkPopup_Controller.getIconTexture();
		}
		else
		{
			// If the controller's icon is not ready, the textures and button are disabled instead
			// of showing an empty icon.
			setActive(false);
		}
	}




	void Update () 
	{
		if(NetworkPopup_Icon.isSpinning)
		{
			// Turns 1000 degrees per second around Z, scaled by frame time so speed doesn't depend
			// on frame rate.
			spinner.transform.Rotate(new Vector3(0.0f, 0.0f, -1000.0f) * Time.deltaTime);
		}
	}

	private void buttonClicked()
	{
		NetworkPopup_Controller.displayPopup(true);
		NetworkPopup_Icon.setSpinning(true);
	}
}

/*
 * Desktop mouse control for the aiming view; on Android, Update returns at once. Holding the left
 * button drags the view. A right click swaps the main and scope cameras along with their cursor
 * and slider.
 */
using UnityEngine;

public class mouseManager : MonoBehaviour {
	public GameObject camHandle;
	public Camera mainCam;
	public Camera sniperCam;
	
	public GameObject miniCursor;
	public GameObject zoomCursor;
	public GameObject zoomSlider;
	
	Vector2 startPos;
	bool start = false;
	
	bool sniperCamStatus = false;
	
	// Update is called once per frame
	void Update () {
		
	if(Application.platform == RuntimePlatform.Android ){ return; }

	 if(Input.GetMouseButton(0)){                // if left button pressed...
						
			// The first held frame only records the origin; later frames rotate by the movement
			// since the previous frame, then move the origin.
			if(!start){
				startPos = Input.mousePosition;
				start = true;
			}else{
				float difx = startPos.x - Input.mousePosition.x;
				float dify = startPos.y - Input.mousePosition.y;

				rotateCam(difx,dify);
				
				startPos = Input.mousePosition;
			}
				
		}else if(Input.GetMouseButtonDown(1))
		{
			if(!sniperCamStatus)
			{
				mainCam.enabled = false;
				sniperCam.enabled = true;
				sniperCamStatus = true;
				
				
				miniCursor.SetActiveRecursively(false);
				zoomCursor.SetActiveRecursively(true);
				zoomSlider.SetActiveRecursively(true);
			}
			else
			{
				sniperCam.enabled = false;
				mainCam.enabled = true;
				sniperCamStatus = false;
				
				zoomCursor.SetActiveRecursively(false);
				zoomSlider.SetActiveRecursively(false);
				miniCursor.SetActiveRecursively(true);
			}
			
			// GetMouseButtonDown is true only in the frame of the press, so holding the button
			// switches the scope once.
		}else if(!Input.GetMouseButton(2)){
			startPos = new Vector2();
			start = false;
		}
	}
	
	void rotateCam(float difx,float dify){
		// Every 30 pixels give one degree: a 60-pixel move left makes difx 60 and yaws the handle
		// by -2 degrees, while vertical movement pitches only the main camera.
		camHandle.transform.rotation *= Quaternion.Euler(0,-(difx/30),0);			
		
		mainCam.transform.rotation *= Quaternion.Euler((dify/30),0,0);			
	}

	public void OnShoot(){
	}
}

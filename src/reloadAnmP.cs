using UnityEngine;

public class reloadAnmP : MonoBehaviour {
	public bool isReloadFinish;
	// Use this for initialization
	void Start () {
		
	}
	
	void ReloadFinish(){
		isReloadFinish = false;	
	}
}

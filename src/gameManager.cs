using UnityEngine;

public class gameManager : MonoBehaviour {
	
	public shaking _shaking;
	public GameObject endPanel;
	
	// An enemy's shot reached the player.
	public void IveBeenShot(Vector3 enemyPosition){
		_shaking.OnShaking_IveBeenShot();
	}
	
	public void OnScenarioEnd(){
		endPanel.SetActiveRecursively(true);
	}
}

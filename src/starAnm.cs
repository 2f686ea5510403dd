/*
 * Restarts the TweenScale from a near-zero scale up to 70 by 75 whenever startAnm is called.
 */
using UnityEngine;

public class starAnm : MonoBehaviour {
	TweenScale twS;
	
	void OnEnable(){
		
	}
	
	public void startAnm(){
		
		
		twS = GetComponent<TweenScale>();
		twS.from = new Vector3(.001f,.001f,.001f);
		
		twS.to = new Vector3(70,75,0);
		
		twS.Reset();
		twS.Play(true);
	}
}

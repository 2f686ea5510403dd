/*
 * Shows a time string and restarts its alpha fade from 1 to 0 on each call.
 */
using UnityEngine;

public class timeAnm : MonoBehaviour {
	
	public UILabel timelb;
	public TweenAlpha tweenAlpha;
	
	public void SetTime(string time_sn){
		tweenAlpha.Reset();
		tweenAlpha.from = 1;
		tweenAlpha.to = 0;		
		tweenAlpha.Play(true);
		timelb.text = time_sn;
	}
}

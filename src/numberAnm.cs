using UnityEngine;

public class numberAnm : MonoBehaviour {

	public AudioClip endSound;
	
	// Use this for initialization
	void Start () {	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Plays endSound through NGUI only when one is assigned.
	/// </summary>
	void endAnm01(){
		if(endSound){
			NGUITools.PlaySound(endSound);
		}
	}
}

/*
 * Highlights the flag whose GameObject name equals Localization.instance.currentLanguage: full
 * alpha for that flag, 0.3 for the rest, both on Start and on each enable. A click dims every
 * flag, lights the chosen one and sets currentLanguage to its name.
 */
using UnityEngine;

public class flagsMenu : MonoBehaviour {
	
	public GameObject[] flags;
	
	void OnEnable(){
		string loc = Localization.instance.currentLanguage;
		Debug.Log(loc);
		for (int i=0;i!=flags.Length;i++){
			if (flags[i].gameObject.name == loc){
				flags[i].GetComponent<UISprite>().alpha = 1;
			}else {
				flags[i].GetComponent<UISprite>().alpha = 0.3f;
			}
		}
		Debug.Log("On Enable");
		
	}
	
	
	
	void Start () {
		string loc = Localization.instance.currentLanguage;
		for (int i=0;i!=flags.Length;i++){
			
			if (flags[i].gameObject.name == loc){
				flags[i].GetComponent<UISprite>().alpha = 1;
			}else {
				flags[i].GetComponent<UISprite>().alpha = 0.3f;
			}
		}
		Debug.Log("On Start");
	}
	
	/// <summary>
	/// item indexes flags directly, so it must lie in 0..Length-1.
	/// </summary>
	public void OnClickItem(int item){
		for (int i=0;i!=flags.Length;i++){
			flags[i].GetComponent<UISprite>().alpha = 0.3f;
		}
		flags[item].GetComponent<UISprite>().alpha = 1;
		
		Localization.instance.currentLanguage = flags[item].gameObject.name;
	}
}

/*
 * Sets the yes and no text meshes to localized strings each time it is enabled.
 */
using UnityEngine;

public class rateUp : MonoBehaviour {
	
	public TextMesh no;
	public TextMesh yes;
	void OnEnable(){
		no.text = Localization.Localize("NO");
		yes.text = Localization.Localize("YES");
	}
}

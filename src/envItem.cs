using UnityEngine;

public class envItem : MonoBehaviour {
	
	public UISprite sprit;
	public string prefabName;
	public int xp;
	public GameObject buyMark;
	
	// Shows the owned marker when db holds the item.
	public void refreshIsBuy(){
		buyMark.SetActiveRecursively(db.isButItem(prefabName));
	}
}

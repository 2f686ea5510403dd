using UnityEngine;

public class weaponProperty : MonoBehaviour {
	
	public bool primary;
	public bool zoom;
	public envanterPanel envanter;
	
	// Primary items go to the primary slot; secondary, health and armor items to the other.
	public void OnClickItem(){
		envItem item = GetComponent<envItem>();
		if(primary){
			envanter.OnWeaponPrimaryClick(item.xp, item.sprit.spriteName, item.prefabName, db.isButItem(item.prefabName));
		}else{
			envanter.OnWeaponSecondaryClick(item.xp, item.sprit.spriteName, item.prefabName, db.isButItem(item.prefabName));
		}
	}
}

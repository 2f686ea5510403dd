/*
 * Static accessors over PlayerPrefs keys: settings with defaults, coins, weapon choices, health
 * and armor, and an owned-item list cached in memory. The cache starts empty, so isButItem is
 * false for every item until InitItemList reloads it from ITEMS. BuyItem writes the whole cache
 * back to ITEMS.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The player's saved data, kept in PlayerPrefs. Owned items are prefab names in ITEMS, comma
/// separated; InitItemList loads them.
/// </summary>
public class db {
	
	static List<string> itemList = new List<string>();
	
	public static float GetSens(){ return PlayerPrefs.GetFloat("SENS", 0.5f); }
	public static void SetSens(float sens){ PlayerPrefs.SetFloat("SENS", sens); }
	
	public static int GetMusic(){ return PlayerPrefs.GetInt("MUSIC", 1); }
	public static void SetMusic(int music){ PlayerPrefs.SetInt("MUSIC", music); }
	
	public static int GetFx(){ return PlayerPrefs.GetInt("FX", 1); }
	public static void SetFx(int fx){ PlayerPrefs.SetInt("FX", fx); }
	
	public static int getGlobalCoin(){ return PlayerPrefs.GetInt("COIN", 0); }
	
	// Spends price coins.
	public static void UpdateGOX(int price){
		// Nothing keeps the balance from going negative: 1000 coins less a price of 1200 stores
		// -200.
		PlayerPrefs.SetInt("COIN", getGlobalCoin() - price);
	}
	
	public static string GetPrimaryW(){ return PlayerPrefs.GetString("PRIMARY_W", ""); }
	public static void SetPrimaryW(string prefabName){ PlayerPrefs.SetString("PRIMARY_W", prefabName); }
	
	public static string GetSecondaryW(){ return PlayerPrefs.GetString("SECONDARY_W", ""); }
	public static void SetSecondaryW(string prefabName){ PlayerPrefs.SetString("SECONDARY_W", prefabName); }
	
	public static void SetSecondaryDefaultWeapon(string prefabName){ PlayerPrefs.SetString("SECONDARY_DEF_W", prefabName); }
	
	// Clears the stored choice; envanterPanel's InitDefaults equips it again.
	public static void ResetWSelect(){
		SetPrimaryW("");
		SetSecondaryW("");
	}
	
	public static void InitItemList(){
		// RemoveEmptyEntries makes an unset ITEMS give an empty list, and "m4,,awp" give two
		// items.
		itemList = new List<string>(PlayerPrefs.GetString("ITEMS", "").Split(new char[]{','}, System.StringSplitOptions.RemoveEmptyEntries));
	}
	
	public static void BuyItem(string prefabName){
		if(!itemList.Contains(prefabName)){
			itemList.Add(prefabName);
		}
		// Rewritten even when the item was already owned. For example, [m4] plus awp stores
		// "m4,awp", and buying m4 again stores the same string.
		PlayerPrefs.SetString("ITEMS", string.Join(",", itemList.ToArray()));
	}
	
	public static bool isButItem(string prefabName){
		return itemList.Contains(prefabName);
	}
	
	public static int getHealth(){ return PlayerPrefs.GetInt("HEALTH", 0); }
	
	public static int buyHealth(){
		PlayerPrefs.SetInt("HEALTH", getHealth() + 1);
		// The stored count plus one is read back, so 2 becomes 3.
		return getHealth();
	}
	
	public static int getArmor(){ return PlayerPrefs.GetInt("ARMOR", 0); }
	/// <summary>
	/// Armor is a flag: however often this is called, the stored value is 1.
	/// </summary>
	public static void setArmor(){ PlayerPrefs.SetInt("ARMOR", 1); }
}

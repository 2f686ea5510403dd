/*
 * Runs an inventory screen with three tabs (primary, secondary, armor) and a buy-then-employ flow
 * for weapons, health and armor. OnEnable resets the dialogs and labels, then calls Start, which
 * refreshes every item's bought state, picks defaultPrimary and defaultSecondary by matching
 * db.GetPrimaryW and db.GetSecondaryW against each envItem.prefabName, and schedules InitDefaults
 * one second later. Item clicks record the chosen item in dataPref, dataSec or dataArmor and
 * switch the buy and employ buttons. The buy buttons copy one of those records into activeItemData
 * and open buyDialogPanel, and OnClick_BuyOk then acts on activeItemData.typ. testOk is called
 * after most button changes so that the ok markers override them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class envanterPanel : MonoBehaviour {

	public GameObject mainMenu;
		
	/// <summary>
	/// Tab index passed to setActv by Start: 0 primary, 1 secondary, 2 armor; any other value only
	/// sets actvPanel and leaves the panels as they were.
	/// </summary>
	public int startpanel;
	public UILabel coinLabel;
	public GameObject primaryPanel;
	public GameObject secondaryPanel;
	public GameObject armorPanel;
	public GameObject secondaryPropertyPanel;
	public UILabel primaryLb;
	public UILabel secondaryLb;
	public UILabel armorLb;
	public UILabel secArmLabel;
	
	public Color activeColor;
	public Color passiveColor;
	
	public UISprite primarySprite;
	public UISprite secondarySprite;
		
	public GameObject propSecondary;
	public GameObject propArmor;
	
	public GameObject buyDialogPanel;
	
	public UILabel xpPr;
	public UILabel xpSc;
	
	public GameObject buttonBuyPR;
	public GameObject buttonBuySC;
	public GameObject employPR;
	public GameObject employSC;
	
	public List<GameObject> itemList_Primary;
	public List<GameObject> itemList_secondary;
	public List<GameObject> itemList_armor;
	
	/// <summary>
	/// Value struct, so assigning dataPref or dataSec to activeItemData copies it, and setting typ
	/// on the copy leaves the source unchanged. xp holds the price as text and is parsed with
	/// Convert.ToInt32 when buying.
	/// </summary>
	struct itemDataInfo{
		public string prefabName;
		public string xp;
		public int typ;
	}
	
	public UILabel buyInfo;
	public UILabel xpInfo;
	
	public GameObject defaultPrimary;
	public GameObject defaultSecondary;
	
	public GameObject okPrimary;
	public GameObject okSecondary;
	
	public GameObject msjDialog;
	public UILabel msjLabel;
		
	public GameObject startNorm;
	public GameObject startPasif;
	
	public GameObject[] defaultWeapons;
	public weaponPropertyPanel slidePanels;
	
	public GameObject loadingPanel;
	
	public UILabel healthNo;
	public UILabel armorHealtLabel;
	
	public GameObject armor_ok;
	public GameObject armor_buy;
	
	
	/// <summary>
	/// Last tab given to setActv; OnWeaponSecondaryClick and OnClick_BuySC use it to tell the
	/// secondary tab (1) from the armor tab (2).
	/// </summary>
	private int actvPanel;
	private itemDataInfo dataPref;
	private itemDataInfo dataSec;
	private itemDataInfo dataArmor;
	/// <summary>
	/// Item waiting in the buy dialog; OnClick_BuyOk reads prefabName, xp and typ from it.
	/// </summary>
	private itemDataInfo activeItemData;
	
	/// <summary>
	/// Also sends "refreshCoin" to mainMenu so its own coin display matches this label.
	/// </summary>
	void refreshCoin(){
		coinLabel.text = db.getGlobalCoin().ToString();
		mainMenu.SendMessage("refreshCoin");
	}
	
	/// <summary>
	/// Run by name through Invoke one second after Start. Applies defaultPrimary and
	/// defaultSecondary: shows their sprites, passes their prefab names to db.BuyItem and the Set
	/// calls, and fills dataPref and dataSec so the buy and employ buttons work before any item is
	/// clicked. Ends by hiding loadingPanel, which Start showed.
	/// </summary>
	void InitDefaults(){
		primarySprite.spriteName = defaultPrimary.GetComponent<envItem>().sprit.spriteName;
		
		db.BuyItem(defaultPrimary.GetComponent<envItem>().prefabName);
		db.SetPrimaryW(defaultPrimary.GetComponent<envItem>().prefabName);
		// The result picks which of the buy and employ buttons is visible for the primary slot.
		bool buttonPref = db.isButItem(defaultPrimary.GetComponent<envItem>().prefabName);
		
		xpPr.text = defaultPrimary.GetComponent<envItem>().xp.ToString();
		
		defaultPrimary.GetComponent<weaponProperty>().OnClickItem();
		
		Debug.Log(defaultPrimary.name);
		Debug.Log(defaultPrimary.GetComponent<weaponProperty>().primary);
		Debug.Log(defaultPrimary.GetComponent<weaponProperty>().zoom);
		
		
		
		if (buttonPref){
			buttonBuyPR.SetActiveRecursively(false);
			employPR.SetActiveRecursively(true);
			
		}else {
			buttonBuyPR.SetActiveRecursively(true);
			employPR.SetActiveRecursively(false);
		}
		
		secondarySprite.spriteName = defaultSecondary.GetComponent<envItem>().sprit.spriteName;
		defaultSecondary.GetComponent<weaponProperty>().OnClickItem();
		
		db.BuyItem(defaultSecondary.GetComponent<envItem>().prefabName);
		db.SetSecondaryW(defaultSecondary.GetComponent<envItem>().prefabName);
		bool buttonSec = db.isButItem(defaultSecondary.GetComponent<envItem>().prefabName);
		
		xpSc.text = defaultSecondary.GetComponent<envItem>().xp.ToString();
				
		// Receives the sprite name, not the prefab name.
		db.SetSecondaryDefaultWeapon(secondarySprite.spriteName);
		
		if (buttonSec){
			buttonBuySC.SetActiveRecursively(false);
			employSC.SetActiveRecursively(true);
		}else {
			buttonBuySC.SetActiveRecursively(true);
			employSC.SetActiveRecursively(false);
		}

		dataPref.prefabName = defaultPrimary.GetComponent<envItem>().prefabName;
		dataPref.xp = defaultPrimary.GetComponent<envItem>().xp.ToString();
		dataPref.typ = 0;

		dataSec.prefabName = defaultSecondary.GetComponent<envItem>().prefabName;
		dataSec.xp = defaultSecondary.GetComponent<envItem>().xp.ToString();
		dataSec.typ = 0;
		
		
		// Runs last, so for a default that is already equipped its ok marker replaces the buttons
		// set above.
		testOk();
		
		loadingPanel.SetActiveRecursively(false);

	}
	
	/// <summary>
	/// On a match, shows the ok marker and hides both buy and employ. Otherwise it only hides the
	/// marker and keeps whatever buttons the caller set, so callers set the buttons first. The
	/// match compares the shown sprite name with the stored string and succeeds only when the two
	/// are equal.
	/// </summary>
	void testOk(){
		string primW = db.GetPrimaryW();
		string secW = db.GetSecondaryW();
		
		if (primarySprite.spriteName == primW){
			okPrimary.SetActiveRecursively(true);
			employPR.SetActiveRecursively(false);
			buttonBuyPR.SetActiveRecursively(false);
			
		}else{
			okPrimary.SetActiveRecursively(false);
		}
		
		if (secondarySprite.spriteName == secW){
			okSecondary.SetActiveRecursively(true);
			employSC.SetActiveRecursively(false);
			buttonBuySC.SetActiveRecursively(false);
						
			
		}else{
			okSecondary.SetActiveRecursively(false);
		}
	}
		
	/// <summary>
	/// Calls Start directly, so each reopening redoes the default lookup and schedules InitDefaults
	/// again. db.ResetWSelect runs after that lookup.
	/// </summary>
	void OnEnable(){
		refreshCoin();
		
		loadingPanel.SetActiveRecursively(false);
		
		employPR.SetActiveRecursively(false);
		employSC.SetActiveRecursively(false);
		
		propArmor.SetActiveRecursively(false);
		
		this.buyDialogPanel.SetActiveRecursively(false);
		msjDialog.SetActiveRecursively(false);
		startNorm.SetActiveRecursively(false);		
		healthNo.text = db.getHealth().ToString();
				
		Start();
		
		db.ResetWSelect();
		
		
		if (db.getArmor() == 0){
			armor_ok.SetActiveRecursively(false);
			armor_buy.SetActiveRecursively(true);
		}else {
			armor_ok.SetActiveRecursively(true);
			armor_buy.SetActiveRecursively(false);
		}
		
	}
	
	
	void Start () {
		db.InitItemList();
		setActv(startpanel);
		setActv(startpanel);
		
		AllRefreshBuy();
		
		// When this is empty, the defaults assigned in the inspector are kept.
		if (db.GetPrimaryW()!=string.Empty){		
			string prim = db.GetPrimaryW();
			string secon = db.GetSecondaryW();
			
			// Both stay 0 when nothing matches, so the first list entry is used. Example: prim
			// matching entry 2 gives defaultPrimary = itemList_Primary[2].
			int foundPrimary = 0;
			int foundSecondary = 0;
			
			for (int i=0 ; i!=itemList_Primary.Count ; i++){
				if (prim == itemList_Primary[i].GetComponent<envItem>().prefabName){
					foundPrimary = i;
					Debug.Log("Find "+i+prim+"-"+itemList_Primary[i].GetComponent<envItem>().prefabName);
					break;
				}
			}
			
			for (int ii=0 ; ii!=itemList_secondary.Count ; ii++){
				if (secon == itemList_secondary[ii].GetComponent<envItem>().prefabName){
					foundSecondary = ii;
					break;
				}
			}
			defaultPrimary = itemList_Primary[foundPrimary];
			defaultSecondary = itemList_secondary[foundSecondary];
		}
		// Stays visible until InitDefaults hides it.
		loadingPanel.SetActiveRecursively(true);
		Invoke("InitDefaults",1f);
		
		testStart();
			
	}
	
	/// <summary>
	/// Shows only the chosen tab's panel and gives its label activeColor, the other labels
	/// passiveColor.
	/// </summary>
	void setActv(int sel){
		actvPanel = sel;
		switch (sel){
			case 0: {armorPanel.SetActiveRecursively(false); secondaryPanel.SetActiveRecursively(false); primaryPanel.SetActiveRecursively(true); primaryLb.color = activeColor; secondaryLb.color = passiveColor;armorLb.color = passiveColor;break;}
			case 1: {armorPanel.SetActiveRecursively(false); primaryPanel.SetActiveRecursively(false); secondaryPanel.SetActiveRecursively(true); primaryLb.color = passiveColor; secondaryLb.color = activeColor;armorLb.color = passiveColor;break;}
			case 2: {primaryPanel.SetActiveRecursively(false); secondaryPanel.SetActiveRecursively(false); armorPanel.SetActiveRecursively(true); primaryLb.color = passiveColor; secondaryLb.color = passiveColor;armorLb.color = activeColor;break;}
		}
	}
	
	
	void Update () {
		
	}
	
	void OnPrimary(){
		setActv(0);
		AllRefreshBuy();
	}
	
	void OnSecondary(){
		setActv(1);
		AllRefreshBuy();
	}
	
	void OnArmor(){
		setActv(2);
		AllRefreshBuy();
	}
	
	
	/// <summary>
	/// dataPref takes the clicked item in every case. If the sprite equals db.GetSecondaryW(), both
	/// buttons are hidden so the weapon can't be taken into both slots, and testOk is skipped.
	/// Otherwise buy=true offers employ and buy=false offers purchase.
	/// </summary>
	public void OnWeaponPrimaryClick(int xp,string sprite,string prefabName,bool buy){
		
		Debug.Log("OnWeaponPrimaryClick");
		
		
		dataPref.prefabName = prefabName;
		dataPref.xp = xp.ToString();
		
		if (db.GetSecondaryW() == sprite){
			buttonBuyPR.SetActiveRecursively(false);
			employPR.SetActiveRecursively(false);
			xpPr.text = xp.ToString();
			
			primarySprite.spriteName = sprite;
		}else {
				
	
			if (buy) {
				employPR.SetActiveRecursively(true);
				buttonBuyPR.SetActiveRecursively(false);
			}else {
				employPR.SetActiveRecursively(false);
				buttonBuyPR.SetActiveRecursively(true);			
			}
			xpPr.text = xp.ToString();
			primarySprite.spriteName = sprite;
			testOk();
		}
		
	}
	
	
	/// <summary>
	/// Serves both the secondary and the armor tab. actvPanel decides whether dataSec or dataArmor
	/// receives the item. An owned "armor03" shows neither button. At the end, a sprite equal to
	/// db.GetPrimaryW() hides both buttons.
	/// </summary>
	public void OnWeaponSecondaryClick(int xp,string sprite,string prefabName,bool buy){
		
		Debug.Log("OnWeaponSecondaryClick");
		secondarySprite.spriteName = sprite;
		
		if (prefabName == "armor01"){
			armorHealtLabel.text = "HEALTH";
		}else if (prefabName == "armor03"){
			armorHealtLabel.text = "ARMOR";
		}
				
		if (buy){
			if (prefabName == "armor03"){
				employSC.SetActiveRecursively(false);
				buttonBuySC.SetActiveRecursively(false);
			}else {
				employSC.SetActiveRecursively(true);
				buttonBuySC.SetActiveRecursively(false);
			}
			
		}else {
			employSC.SetActiveRecursively(false);
			buttonBuySC.SetActiveRecursively(true);			
		}
	
		if (actvPanel==1){
			dataSec.prefabName = prefabName;
			dataSec.xp = xp.ToString();
			
			xpSc.text = xp.ToString();
			secondaryPropertyPanel.SetActiveRecursively(true);
			secArmLabel.text = Localization.Localize("SECONDARY");
			propArmor.SetActiveRecursively(false);
			propSecondary.SetActiveRecursively(true);
		}else if (actvPanel==2) {
			dataArmor.prefabName = prefabName;
			dataArmor.xp = xp.ToString();
			xpSc.text = xp.ToString();
			secondaryPropertyPanel.SetActiveRecursively(false);
			secArmLabel.text = Localization.Localize("ARMOR");
			propArmor.SetActiveRecursively(true);
			propSecondary.SetActiveRecursively(false);
		}
		
		if (db.GetPrimaryW() == sprite){
			employSC.SetActiveRecursively(false);
			buttonBuySC.SetActiveRecursively(false);
			
			secondarySprite.spriteName = sprite;
		}else {
			testOk();
		}
		
		
	}
	
	/// <summary>
	/// Calls refreshIsBuy on every primary and secondary entry; itemList_armor is not walked, and
	/// armor uses the armor_ok and armor_buy toggle instead.
	/// </summary>
	public void AllRefreshBuy(){
		
		db.InitItemList();
		
		for (int i=0; i!=itemList_Primary.Count ; i++){
			itemList_Primary[i].GetComponent<envItem>().refreshIsBuy();
		}
		
		for (int i=0; i!=itemList_secondary.Count ; i++){
			itemList_secondary[i].GetComponent<envItem>().refreshIsBuy();
		}
		
		if (db.getArmor() == 0){
			armor_ok.SetActiveRecursively(false);
			armor_buy.SetActiveRecursively(true);
		}else {
			armor_ok.SetActiveRecursively(true);
			armor_buy.SetActiveRecursively(false);
		}
		
		
	}
	
	void OnClick_BuyPR(){
		// Example: with 300 coins and xp "450", the check fails and mainMenu receives "OnOpenBuy"
		// instead of the dialog opening.
		if (db.getGlobalCoin() >= System.Convert.ToInt32(dataPref.xp) ){
			xpInfo.text = dataPref.xp;
			activeItemData = dataPref;
			activeItemData.typ = 0;
			
		
			activeItemData.xp = dataPref.xp;
			buyDialogPanel.SetActiveRecursively(true);
		}else {
			mainMenu.SendMessage("OnOpenBuy");
		}
		
	}
	
	void OnClick_BuySC(){
		if (actvPanel == 1){
			if (db.getGlobalCoin() >= System.Convert.ToInt32(dataSec.xp) ){
				xpInfo.text = dataSec.xp;
				activeItemData = dataSec;
				activeItemData.typ = 1;
			
				activeItemData.xp = dataSec.xp;
				buyDialogPanel.SetActiveRecursively(true);
			}else {
				mainMenu.SendMessage("OnOpenBuy");
			}
		}else if (actvPanel == 2){
		}
		
	}
	
	
	/// <summary>
	/// Refuses, with message 0, when dataPref names the weapon already given to db.GetSecondaryW().
	/// If both slots then show the same sprite, the secondary buttons are hidden.
	/// </summary>
	void OnClick_EmployPR(){
		string secon = db.GetSecondaryW();
		if (secon!=string.Empty){
			if (secon == dataPref.prefabName){
				showDialog(0);
			}else {
				db.SetPrimaryW(dataPref.prefabName);
			}
			
			Debug.Log(dataPref.prefabName);
		}else {
			db.SetPrimaryW(dataPref.prefabName);
		}
		testOk();
		
		if (secondarySprite.spriteName == primarySprite.spriteName){
			employSC.SetActiveRecursively(false);
			buttonBuySC.SetActiveRecursively(false);
		}
	}
	
	void OnClick_EmploySC(){
		string prim = db.GetPrimaryW();
		if (prim!=string.Empty){
			if (prim == dataSec.prefabName){
				showDialog(0);
			}else {
				db.SetSecondaryW(dataSec.prefabName);
			}
			Debug.Log(dataSec.prefabName);
		}else {
			db.SetSecondaryW(dataSec.prefabName);
		}
		testOk();
		if (secondarySprite.spriteName == primarySprite.spriteName){
			employPR.SetActiveRecursively(false);
			buttonBuyPR.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// "armor01" is not passed to BuyItem; its price goes to UpdateGOX and the label shows
	/// db.buyHealth(). For typ 0 and 1, the item is then employed at once through OnClick_EmployPR
	/// or OnClick_EmploySC. For typ 2, "armor01" keeps the buy button so health can be bought
	/// again, while "armor03" hides both buttons.
	/// </summary>
	void OnClick_BuyOk(){
				
		if (activeItemData.prefabName == "armor01"){
			db.UpdateGOX(System.Convert.ToInt32(activeItemData.xp));
			healthNo.text = db.buyHealth().ToString();
			
		}else {
			db.BuyItem(activeItemData.prefabName);
			db.UpdateGOX(System.Convert.ToInt32(activeItemData.xp));
			if (activeItemData.prefabName == "armor03"){
				db.setArmor();
			}
		}
		
		
		buyDialogPanel.SetActiveRecursively(false);
		
		
		AllRefreshBuy();
		
		Debug.Log(activeItemData.typ);
		if (activeItemData.typ == 0){
			buttonBuyPR.SetActiveRecursively(false);
			employPR.SetActiveRecursively(true);
			OnClick_EmployPR();
			
		}else if (activeItemData.typ == 1){
			buttonBuySC.SetActiveRecursively(false);
			employSC.SetActiveRecursively(true);
			OnClick_EmploySC();
		}else if (activeItemData.typ == 2){
			if (activeItemData.prefabName ==  "armor01"){
				buttonBuySC.SetActiveRecursively(true);
				employSC.SetActiveRecursively(false);
		
			}else {
				buttonBuySC.SetActiveRecursively(false);
				employSC.SetActiveRecursively(false);
			}
			
			
		}
		
		refreshCoin();
	}
	
	void OnClick_BuyExit(){
		buyDialogPanel.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Code 1 opens the dialog without setting msjLabel, so the label keeps its earlier text.
	/// </summary>
	void showDialog(int MSG_CODE){
		switch (MSG_CODE){
			case 0:	{
						msjDialog.SetActiveRecursively(true);
						msjLabel.text = "iki silah birden ayni olamaz !";
						break;
					}
			case 1: {
						msjDialog.SetActiveRecursively(true);
						break;
					}
					 
		}
	}
	
	/// <summary>
	/// Calls testOk to restore the ok markers after the message is closed.
	/// </summary>
	void showMsgOk(){
		msjDialog.SetActiveRecursively(false);
		testOk();
		
	}
	
	
	/// <summary>
	/// startDeyal runs 0.5 s later, and OnStartNorm waits 1 s before this, so a click leads to a
	/// level load about 1.5 s later.
	/// </summary>
	void startGame(){
		
		loadingPanel.SetActiveRecursively(true);
		
		Invoke("startDeyal",0.5f);
		
	}
	
	void startDeyal(){
		// "ACT_MAP" unset or 0 loads navMaps; any other value loads navMaps2.
		if (PlayerPrefs.GetInt("ACT_MAP",0) == 0){
			Application.LoadLevel("navMaps");
		}else {
			Application.LoadLevel("navMaps2");
		}
		
	}
	
	void OnStartNorm(){
		Invoke("startGame",1f);
	}
	
	void OnStartPasif(){
		
	}
	
	void testStart(){
		
		startNorm.SetActiveRecursively(true);
		startPasif.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Fixed price of 450. All three fields are set directly, because activeItemData may still hold
	/// a copy of an earlier weapon.
	/// </summary>
	void newHealthClick(){
		if (db.getGlobalCoin() >= 450 ){
			xpInfo.text = "450";
		
			activeItemData.prefabName = "armor01";
			activeItemData.typ = 2;
			activeItemData.xp = "450";
			buyDialogPanel.SetActiveRecursively(true);
		}else {
			mainMenu.SendMessage("OnOpenBuy");
		}
	}
	
	/// <summary>
	/// Same flow as newHealthClick, for "armor03" at 5000.
	/// </summary>
	void newArmorBuy(){
		if (db.getGlobalCoin() >= 5000 ){
			xpInfo.text = "5000";
		
			activeItemData.prefabName = "armor03";
			activeItemData.typ = 2;
			activeItemData.xp = "5000";
			buyDialogPanel.SetActiveRecursively(true);
		}else {
			mainMenu.SendMessage("OnOpenBuy");
		}
	}
	
}

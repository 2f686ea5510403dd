/*
 * Drives the main menu. The panels array holds the screens, and actv_panel records which one is up
 * (0 main, 1 map list, 3 or 4 level list, 5 panels[3]) so that Escape and back step up one level.
 * Button handlers write MODE, ACT_MAP and ACT_LEVEL to PlayerPrefs for other components to read.
 * While enabled it listens to billing events: init leads to billingSupportedEvent, which queries
 * productList, and each returned SKU goes to the buy panel.
 */
using UnityEngine;

public class menu : MonoBehaviour {
	
	/// <summary>
	/// Screens by index: 0 is the main screen, 1 is map and level selection, and 3 is shown once a
	/// level is chosen or the shop flag is set.
	/// </summary>
	public GameObject[] panels;
	public GameObject maps;
	public GameObject _buyPanel;
	public GameObject levelSelect;
	public GameObject settingPanel;
	public GameObject loadingPanel;
	
	public UILabel campaignLabel;
	public UILabel SurvivalLabel;
	public UILabel mapsLabel;
	public UILabel coinMain;

	public GameObject rateMenu;

	public GameObject networkButton;
	
	/// <summary>
	/// Product ids sent to queryInventory once billing is reported as supported.
	/// </summary>
	string[] productList = {
	"real_sniper_01",
	"real_sniper_02",
	"real_sniper_03",
	"real_sniper_04",
	"real_sniper_05",
	"real_sniper_06"
	};
	
	string key ="YOUR_GOOGLE_PLAY_PUBLIC_KEY";
	
	void refreshCoin(){
		coinMain.text = db.getGlobalCoin().ToString();
	}
	
	int actv_panel=0;
	
	void OnEnable() {
		// Handlers are added before init so billingSupportedEvent has a listener.
		refreshCoin();
		
		
		networkButton.SetActiveRecursively(true);
		
		// Listen to billing events.        
		GoogleIABManager.billingSupportedEvent += GoogleIABManager_billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += GoogleIABManager_billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += GoogleIABManager_queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += GoogleIABManager_queryInventoryFailedEvent;
		
		// Pass your public key to the SDK
		GoogleIAB.init(key);			
	}
	
	/// <summary>
	/// The manager events are static, so without removing these handlers each enable would stack
	/// another subscription.
	/// </summary>
	void OnDisable() {
		// Remove all event handlers
		GoogleIABManager.billingSupportedEvent -= GoogleIABManager_billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= GoogleIABManager_billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= GoogleIABManager_queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= GoogleIABManager_queryInventoryFailedEvent;
	}
	
	
	void Start () {
		FacebookAndroid.init(true);
		
		
		
		// A non-zero SHOPOPEN opens panels[3] directly and is cleared at once, so the next load
		// shows the main screen.
		if(PlayerPrefs.GetInt("SHOPOPEN",0) == 0)
		{
			coinMain.text = db.getGlobalCoin().ToString();
			panels[0].SetActiveRecursively(true);
			
			networkButton.SetActiveRecursively(true);
			
			if(panels.Length != 0){
				for(int i=0; i != panels.Length; i++){
					if(i != 0){
						panels[i].SetActiveRecursively(false);
					}
				}
			}
			levelSelect.SetActiveRecursively(false);
		}
		else
		{
			PlayerPrefs.SetInt("SHOPOPEN",0);
			actv_panel = 5;
			panels[3].SetActiveRecursively(true);
			
			networkButton.SetActiveRecursively(false);
			
			if(panels.Length != 0){
				for(int i=0; i != panels.Length; i++){
					if(i != 3)
						panels[i].SetActiveRecursively(false);
				}
			}
			
			levelSelect.SetActiveRecursively(false);
		}

		// Music starts only when the stored setting is 1.
		if(db.GetMusic() == 1){
			GetComponent<AudioSource>().Play();
		}
	}
		
	
	// event fired when billing service is not supported
	void GoogleIABManager_billingNotSupportedEvent(string obj){
        Debug.Log("Billing Error");
	}
	
    // event fired when inventory request fails
    void GoogleIABManager_queryInventoryFailedEvent(string obj)
    {
		loadingPanel.SetActiveRecursively(false);
        Debug.Log("queryInventoryFailedEvent: " + obj);
    }

    // event fired when inventory request is ok
    void GoogleIABManager_queryInventorySucceededEvent(System.Collections.Generic.List<GooglePurchase> purchases, System.Collections.Generic.List<GoogleSkuInfo> skus)
    {
        Debug.Log("queryInventorySucceededEvent");
        Debug.Log("queryInventorySucceededEvent " + purchases.Count + "-" + skus.Count);		
	
		// i is the SKU's position in the returned list, passed to addSku as its slot; purchases is
		// only logged.
		int i = 0;
		foreach(GoogleSkuInfo sk in skus){
			Debug.Log(sk.price+" / "+sk.productId +" / "+ sk.title + " / " + sk.description + " / "+ sk.type);
			_buyPanel.GetComponent<buyPanel>().addSku(sk, i);			
			i++;
		}
    }	

	// event fired when plugin is supported
	void GoogleIABManager_billingSupportedEvent(){
		Debug.Log("billingSupportedEvent");
		// The result arrives in queryInventorySucceededEvent or queryInventoryFailedEvent.
		GoogleIAB.queryInventory(productList);
	}	
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(actv_panel == 0)
				Application.Quit();
			else
				OnClick_Back();
			
		}
	}
	
	void OnClick_Campaign()
	{
		// MODE 1 marks campaign and 0 survival; the map buttons branch on it.
		PlayerPrefs.SetInt("MODE",1);
		panels[0].SetActiveRecursively(false);
		
		networkButton.SetActiveRecursively(false);
		
		panels[1].SetActiveRecursively(true);
		maps.SetActiveRecursively(true);
		
		levelSelect.SetActiveRecursively(false);		
		
		actv_panel = 1;
		
		campaignLabel.text = Localization.Localize("MAPS") ;
		mapsLabel.text = Localization.Localize("CAMPAIGN") ;
		
	}
	
	void OnClick_Survival(){
		PlayerPrefs.SetInt("MODE",0);
		
		panels[0].SetActiveRecursively(false);
		
		networkButton.SetActiveRecursively(false);
		
		panels[1].SetActiveRecursively(true);
		maps.SetActiveRecursively(true);
		
		levelSelect.SetActiveRecursively(false);		
		
		actv_panel = 1;
		
		campaignLabel.text =Localization.Localize("MAPS");
		mapsLabel.text =  Localization.Localize("SURVIVAL");
	}
	
	void OnClick_Back(){
		// These checks run in sequence, not as else-if, so their order matters: from 3 or 4, the
		// third block sets actv_panel to 1 only after the 1-or-2 block has been passed, so one
		// press goes back only to the map list.
		if(actv_panel == 0){
			Application.Quit();
		}
		
		if(actv_panel == 1 || actv_panel == 2){
			panels[2].SetActiveRecursively(false);
			panels[1].SetActiveRecursively(false);
			
			panels[0].SetActiveRecursively(true);
			
			networkButton.SetActiveRecursively(true);
			
			actv_panel = 0;
		}
		
		if(actv_panel == 3 || actv_panel == 4){
			panels[2].SetActiveRecursively(false);
			
			panels[1].SetActiveRecursively(true);
			maps.SetActiveRecursively(true);
			
			campaignLabel.text = Localization.Localize("MAPS");
					
			levelSelect.SetActiveRecursively(false);
			actv_panel = 1;
		}
		
		if(actv_panel == 5){
			panels[0].SetActiveRecursively(true);
			
			networkButton.SetActiveRecursively(true);
			
			if(panels.Length != 0){
				for(int i=0; i != panels.Length; i++){
					if(i != 0)
						panels[i].SetActiveRecursively(false);
				}
			}			
			
			actv_panel = 0;
		}
	}
	
	void onClick_CampaignMap01(){
		
		PlayerPrefs.SetInt("ACT_MAP",0);
		campaignLabel.text = Localization.Localize("LEVEL");
		
		maps.SetActiveRecursively(false);
		
		
		// Survival (MODE 0) skips the level list, fixes ACT_LEVEL at 1 and goes straight to
		// panels[3] with actv_panel 5.
		actv_panel = 3;
		if(PlayerPrefs.GetInt("MODE",0) == 0){
			PlayerPrefs.SetInt("ACT_LEVEL",1);
			actv_panel = 5;
			panels[3].SetActiveRecursively(true);
			
			if(panels.Length != 0){
				for(int i=0; i != panels.Length; i++){
					if(i != 3)
						panels[i].SetActiveRecursively(false);
				}
			}
		}else
			levelSelect.SetActiveRecursively(true);
	}
	
	void onClick_CampaignMap02(){
		campaignLabel.text = Localization.Localize("LEVEL");
		maps.SetActiveRecursively(false);
		
		
		// Same as the first map but with ACT_MAP 1 and actv_panel 4, which OnClick_Back treats
		// like 3.
		actv_panel = 4;
		PlayerPrefs.SetInt("ACT_MAP",1);
		
		if(PlayerPrefs.GetInt("MODE",0) == 0){
			PlayerPrefs.SetInt("ACT_LEVEL",1);
			actv_panel = 5;
			panels[3].SetActiveRecursively(true);
			
			if(panels.Length != 0){
				for(int i=0; i != panels.Length; i++){
					if(i != 3)
						panels[i].SetActiveRecursively(false);
				}
			}
		}else
			levelSelect.SetActiveRecursively(true);
		

	}
	
	void TempLClick(){
		actv_panel = 5;
		panels[3].SetActiveRecursively(true);
			
			if(panels.Length != 0){
				for(int i=0; i != panels.Length; i++){
					if(i != 3)
						panels[i].SetActiveRecursively(false);
				}
			}
	}
	
	/// <summary>
	/// Stores the picked level and switches to panels[3]; back from there returns to the main
	/// screen.
	/// </summary>
	void loadSelectLevel(int level){
		PlayerPrefs.SetInt("ACT_LEVEL",level);
			actv_panel = 5;
			panels[3].SetActiveRecursively(true);
			
			if(panels.Length != 0){
				for(int i=0; i != panels.Length; i++){
					if(i != 3)
						panels[i].SetActiveRecursively(false);
				}
			}
	}
	void OnOpenBuy(){
		_buyPanel.SetActiveRecursively(true);
	}
	
	void CloseSetting(){
		settingPanel.SetActiveRecursively(false);
	}
	
	void OpenSetting(){
		settingPanel.SetActiveRecursively(true);
	}

	void OnClickFacebook(){
		Application.OpenURL("");
	}
	
	/// <summary>
	/// Sets NGUI's global sound volume; nothing is written to storage here.
	/// </summary>
	public void CloseFx(){
		NGUITools.soundVolume = 0f;
	}
	
	public void OpenFx(){
		NGUITools.soundVolume = 1f;
	}
	
	public void CloseMusic(){
		GetComponent<AudioSource>().Stop();
	}
	
	public void OpenMusic(){
		GetComponent<AudioSource>().Play();
	}
	
    public void BtnMore()
    {
        Application.OpenURL("market://search?q=pub:Garnodor");
    }

    public void BtnRate()
    {
        PlayerPrefs.SetInt("RATEUS_",1);
        PlayerPrefs.SetInt("AlreadyRated", 1);
        rateMenu.SetActiveRecursively(false);
        Application.OpenURL("market://details?id=mobi.garnodor.realsniper");
    }

    public void BtnRateCancel()
    {
        rateMenu.SetActiveRecursively(false);
    }
}

/*
 * Sets up a game scene from the mode, map and level saved in PlayerPrefs. It picks a camera start
 * pose and a level object from one of eight inspector lists, turns that level on, and installs a
 * single lightmap for the map. Start must run GetActLevel before InitLightMaps, since the lightmap
 * choice reads the map that GetActLevel loads. The end and pause handlers hide their panels, show
 * the loading panel and load another scene, and advancing writes the next 1-based level number
 * back to PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelControl : MonoBehaviour {

	public GameObject camHandle, camHandleLook;
	public List<GameObject> levels;
	public List<GameObject> levelc;
	public List<GameObject> levels_factory;
	public List<GameObject> levelc_factory;
	public List<GameObject> camPos_Survival;
	public List<GameObject> camPos_Campaign;
	public List<GameObject> camPos_Survival_factory;
	public List<GameObject> camPos_Campaign_factory;

	public GameObject survivalMap, factoryMap;
	public GameObject area01, area02;
	public GameObject endPanel, pausePanel, loadingPanel;
	private AsyncOperation ascLoad;
	
	private int mode;
	private int map;
	private int selectLevel;
	
	public Texture2D lightMap01, lightMap02;
	
	void InitLightMaps() {
		
		// Replaces the scene's whole lightmap array with this one entry, so only index 0 exists
		// afterwards; map 0 takes lightMap02 and any other map value takes lightMap01.
		LightmapData[] vLightmapDatas = new LightmapData[1];
		
		if(map==0) {
			vLightmapDatas[0] = new LightmapData();
			vLightmapDatas[0].lightmapFar = lightMap02;
		} else {
			vLightmapDatas[0] = new LightmapData();
			vLightmapDatas[0].lightmapFar = lightMap01;
		}
		
		LightmapSettings.lightmaps = vLightmapDatas;
	}
	
	// Use this for initialization
	void Start () {
		GetActLevel();
		InitLightMaps();
	}

	private void GetActLevel() {
		
		CloseLoading();
		
		mode = PlayerPrefs.GetInt("MODE", 0);
		map = PlayerPrefs.GetInt("ACT_MAP", 0);
		// PlayerPrefs stores the level 1-based, while the lists are indexed from zero, so
		// ACT_LEVEL 3 selects entry 2.
		selectLevel = PlayerPrefs.GetInt("ACT_LEVEL", 0) - 1;

		// Mode 0 reads the survival lists and mode 1 the campaign lists; map 0 uses the plain
		// lists and map 1 the factory lists. Any other mode or map matches no branch, which leaves
		// every level inactive and the camera where the scene placed it.
		switch(mode) {
			
			case 0:
			
				if(map==0) {
					area01.SetActiveRecursively(false);
					area02.SetActiveRecursively(false);
								
					camHandle.transform.rotation = camPos_Survival[selectLevel].transform.rotation;
					camHandle.transform.position = camPos_Survival[selectLevel].transform.position;	
					camHandleLook.transform.rotation = camPos_Survival[selectLevel].transform.rotation;
					camHandleLook.transform.position = camPos_Survival[selectLevel].transform.position;
					
					levels[selectLevel].SetActiveRecursively(true);
					// Sent only after both handles have their pose, so whatever handles CreateEnd
					// on camHandle sees the camera already at the level start.
					camHandle.SendMessage("CreateEnd");
				} else {
					if(map==1) {
						area01.SetActiveRecursively(false);
						area02.SetActiveRecursively(false);
						
						camHandle.transform.rotation = camPos_Survival_factory[selectLevel].transform.rotation;
						camHandle.transform.position = camPos_Survival_factory[selectLevel].transform.position;	
						camHandleLook.transform.rotation = camPos_Survival_factory[selectLevel].transform.rotation;
						camHandleLook.transform.position = camPos_Survival_factory[selectLevel].transform.position;
					
						levels_factory[selectLevel].SetActiveRecursively(true);
						camHandle.SendMessage("CreateEnd");
					}
				}				
				
			break;
			
			case 1:
				
				if(map==0) {					
					// For campaign on map 0 the marker's tag chooses the area: map1 enables
					// area01, map2 enables area02, and any other tag leaves both areas as they
					// were.
					if(camPos_Campaign[selectLevel].gameObject.tag=="map1") {
						area01.SetActiveRecursively(true);
						area02.SetActiveRecursively(false);
					}else {
						if(camPos_Campaign[selectLevel].gameObject.tag=="map2") {
							area01.SetActiveRecursively(false);
							area02.SetActiveRecursively(true);
						}
					}
									
					camHandle.transform.rotation = camPos_Campaign[selectLevel].transform.rotation;
					camHandle.transform.position = camPos_Campaign[selectLevel].transform.position;	
					camHandleLook.transform.rotation = camPos_Campaign[selectLevel].transform.rotation;
					camHandleLook.transform.position = camPos_Campaign[selectLevel].transform.position;
					
					levelc[selectLevel].SetActiveRecursively(true);
					camHandle.SendMessage("CreateEnd");
					
				} else {
					
					if(map==1) {
						area01.SetActiveRecursively(false);
						area02.SetActiveRecursively(false);
						
						camHandle.transform.rotation = camPos_Campaign_factory[selectLevel].transform.rotation;
						camHandle.transform.position = camPos_Campaign_factory[selectLevel].transform.position;	
						camHandleLook.transform.rotation = camPos_Campaign_factory[selectLevel].transform.rotation;
						camHandleLook.transform.position = camPos_Campaign_factory[selectLevel].transform.position;
					
						levelc_factory[selectLevel].SetActiveRecursively(true);
						camHandle.SendMessage("CreateEnd");
					}
					
					
				}
			
				
				
			break;
			
		}
		
	}
	
	void restartGame() {
		OpenLoading();
		pausePanel.SetActiveRecursively(false);
		endPanel.SetActiveRecursively(false);
		
		// The stored level is not changed here, so the reloaded scene rebuilds the same level.
		if(map == 0) {
			ascLoad = Application.LoadLevelAsync("navMaps");
		} else {
			ascLoad = Application.LoadLevelAsync("navMaps2");
		}
	}
	
	void mainMenu() {
		OpenLoading();
		pausePanel.SetActiveRecursively(false);
		endPanel.SetActiveRecursively(false);
		ascLoad = Application.LoadLevelAsync("menu");
	}

	void shopMenu() {
		
		// Reads PlayerPrefs afresh instead of the fields. In campaign mode it advances the stored
		// level before going to the menu, on map 0 while the zero-based index is below 19 and
		// otherwise below 7. Example: ACT_LEVEL 5 gives index 4, which becomes 5 and is stored as
		// 6; on map 0, ACT_LEVEL 20 stays 20.
		int vMode = PlayerPrefs.GetInt("MODE", 0);
		int vMap = PlayerPrefs.GetInt("ACT_MAP", 0);
		int vSelectLevel = PlayerPrefs.GetInt("ACT_LEVEL", 0) - 1;
		
		//REWARDS if not full levels
		
		if(vMode==1) {
			
			if(vMap==0) {
								
				if(19 > vSelectLevel) {
					vSelectLevel++;
					PlayerPrefs.SetInt("ACT_LEVEL", vSelectLevel+1);
				}
				
			} else {
				
				if(7 > vSelectLevel) {
					vSelectLevel++;
					PlayerPrefs.SetInt("ACT_LEVEL", vSelectLevel+1);
				}
				
			}
			
		}
		
		OpenLoading();
		endPanel.SetActiveRecursively(false);
		
		PlayerPrefs.SetInt("SHOPOPEN", 1);
		
		ascLoad = Application.LoadLevelAsync("menu");
	}
	
	void nextLevel() {
		endPanel.SetActiveRecursively(false);
		OpenLoading();
		Debug.Log(selectLevel + " - " + camPos_Campaign.Count);
		
		// Advances only while the camera marker list for this mode and map has another entry. With
		// 5 markers, index 3 becomes 4, is stored as 5, and the map's scene loads synchronously;
		// index 4 goes to the menu instead. Any mode other than 0 takes the campaign branch here.
		if(mode==0) {
			if(map==0) {
				if((camPos_Survival.Count-1) > selectLevel) {
					selectLevel++;
					PlayerPrefs.SetInt("ACT_LEVEL", selectLevel+1);
					Application.LoadLevel("navMaps");
				} else {
					Application.LoadLevel("menu");
				}
			} else {
				if((camPos_Survival_factory.Count-1) > selectLevel) {
					selectLevel++;
					PlayerPrefs.SetInt("ACT_LEVEL", selectLevel+1);
					Application.LoadLevel("navMaps2");
				} else {
					Application.LoadLevel("menu");
				}
			}
			
		} else {
			if(map==0) {
				if((camPos_Campaign.Count-1) > selectLevel) {
					selectLevel++;
					PlayerPrefs.SetInt("ACT_LEVEL", selectLevel+1);
					Application.LoadLevel("navMaps");
				} else {
					Application.LoadLevel("menu");
				}
			} else {
				if((camPos_Campaign_factory.Count-1) > selectLevel) {
					selectLevel++;
					PlayerPrefs.SetInt("ACT_LEVEL", selectLevel+1);
					Application.LoadLevel("navMaps2");
				} else {
					Application.LoadLevel("menu");
				}
			}
			
		}
	}

	void OnEnable() {
		CloseLoading();
	}
	
	#region Loading
	
	void OpenLoading() {
		this.loadingPanel.SetActiveRecursively(true);
	}
	
	void CloseLoading() {
		this.loadingPanel.SetActiveRecursively(false);
	}
	
	#endregion
	
}

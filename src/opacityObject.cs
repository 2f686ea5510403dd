/*
 * Dims the linked sprite to 0.4 alpha while disabled and restores full alpha while enabled.
 */
using UnityEngine;

public class opacityObject : MonoBehaviour {
	public GameObject opacitItem;

	void OnEnable()
	{
		opacitItem.GetComponent<UISprite>().alpha = 1;
	}

	void OnDisable()
	{
		try{
		opacitItem.GetComponent<UISprite>().alpha = 0.4f;
		}catch{}
	}
}

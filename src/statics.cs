/*
 * Holds three integer codes; as const members they are reached through the class name.
 */
using UnityEngine;

public class statics : MonoBehaviour {
	
	public const int SNIPER				= 0;
	public const int STANDARTWEAPONS	= -1;
	public const int HEAD				= 2;
}

using UnityEngine;


//Below are just some variable that need to stay persistant
public static class NetworkPopup_Variables 
{
	/// <summary>
	/// Static, so it holds for the whole run but resets on restart.
	/// </summary>
	public static bool didDisplayAd = false;
}

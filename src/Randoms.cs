/*
 * Static helpers that return a random value, either drawn directly from a range or picked from one
 * fixed private table with every entry equally likely. All draws share one System.Random created
 * once for the class, so callers need no instance.
 */
using UnityEngine;
using System;
 
public class Randoms : MonoBehaviour {
	private static float[] WALKTIMEDISTANCE = {0.2f, 2.8f, 0.6f, 2.4f, 1f, 3f, 2f, 1.6f, 1.8f, 1.4f, 2.2f, 0.8f, 2.6f, 0.4f, 1.2f};
	private static int[] PLAYSTYLE = {0, 1, 1, 0, 1, 0, 1, 0, 0, 0, 1, 1, 0, 1, 0, 0, 1, 1, 0, 1, 1, 1, 0, 0, 1, 0, 1, 0, 1};
	private static int[] HITSTYLE1 = {1, 2, 3, 0, 0, 3, 2, 1, 3, 0, 2, 3, 1};
	private static int[] HITCROUCH = {1, 0, 0, 1, 0, 1, 1, 1, 0, 0, 0, 1, 1};
	private static int[] DEATHCROUCH = {0, 1, 1, 0, 1, 0, 0, 1, 1, 0, 1, 0, 1};
	private static int[] DEATHSTYLE1 = {1, 2, 3, 0, 4, 4, 0, 3, 2, 0, 1, 3, 4, 0, 2, 3, 1};
	private static float[] SHAKING = {-0.2f, -0.4f, -0.6f, -0.8f, -1f, -0.2f, 0.4f, 0.6f, 0.8f, 1f};

	private static System.Random gRng = new System.Random();
 
	public static float GetWALKTIMEDISTANCE() {
		// Next(0, Length) covers every valid index, so a table can change size without edits here.
		return WALKTIMEDISTANCE[ gRng.Next( 0, WALKTIMEDISTANCE.Length ) ];
	}
	
	/// <summary>
	/// Returns min up to max minus one, since the upper bound of Next is exclusive; min equal to
	/// max returns min, and min above max throws ArgumentOutOfRangeException. GetRandomTime behaves
	/// the same.
	/// </summary>
	public static int GetRandomItem(int min, int max) {
		return gRng.Next(min, max);		
	}
	
	public static int GetRandomTime(int min, int max) {
		return gRng.Next(min, max);		
	}
	
	public static int GetRandomPlayStyle() {
		return PLAYSTYLE[ gRng.Next( 0, PLAYSTYLE.Length ) ];
	}
	
	public static int GetRandomHitStyle01() {
		return HITSTYLE1[ gRng.Next( 0, HITSTYLE1.Length ) ];
	}
	
	public static int GetRandomHitCrouch() {
		return HITCROUCH[ gRng.Next( 0, HITCROUCH.Length ) ];
	}
	
	public static int GetRandomDeathCrouch() {
		return DEATHCROUCH[ gRng.Next( 0, DEATHCROUCH.Length ) ];
	}
	
	public static int GetRandomDeathStyle1() {
		return DEATHSTYLE1[ gRng.Next( 0, DEATHSTYLE1.Length ) ];
	}
	
	public static float GetRandomShaking() {
		return SHAKING[ gRng.Next( 0, SHAKING.Length ) ];
	}

}

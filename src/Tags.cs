/*
 * Holds the tag string Player checks to lose a life.
 */
using UnityEngine;

public class Tags {
		
	public static string OverObject = "GameOver";

}

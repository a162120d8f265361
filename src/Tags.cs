using UnityEngine;

/// <summary>
/// Tag strings passed to GameObject.FindWithTag to find shared scene objects.
/// </summary>
public class Tags  {

	public static  string eating_Btn = "eatingbtn";
	public static  string Player = "Player";
	public static  string horse_lifeUI = "lifeUI";
	
}

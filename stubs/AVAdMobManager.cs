// Stand-in for the ad service (not in this project): logs each call.
using UnityEngine;

public class AVAdMobManager
{
	public static AVAdMobManager Instance = new AVAdMobManager();
	
	public void ShowBanner()
	{
		Debug.Log("Ads: banner shown");
	}
	
	public void HideBanner()
	{
		Debug.Log("Ads: banner hidden");
	}
}

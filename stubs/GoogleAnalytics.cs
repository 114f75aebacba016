// Stand-in for the analytics service (not in this project): logs each event.
using UnityEngine;

public class GoogleAnalytics
{
	public static GoogleAnalytics Instance = new GoogleAnalytics();
	
	public void LogEvent(string category, string action, string label, long value)
	{
		Debug.Log("Analytics: " + category + " / " + action + " / " + label + " / " + value);
	}
}

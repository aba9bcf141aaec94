// Stand-in for the Google Analytics plug-in: no network; each hit is printed.
using UnityEngine;

public class GoogleAnalytics
{
	public static readonly GoogleAnalytics Instance = new GoogleAnalytics();

	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
	{
		Debug.Log("Analytics: event " + eventCategory + " / " + eventAction + " / " + eventLabel + " / " + value);
	}

	public void LogScreen(string title) { Debug.Log("Analytics: screen " + title); }
}

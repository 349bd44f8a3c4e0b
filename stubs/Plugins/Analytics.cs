// Stand-in for the AppsFlyer and Google Analytics plug-ins: events are only logged.
using System;
using UnityEngine;

public static class AppsFlyerTrackerCallbacks
{
	public static void TrackEvent(string eventName, string[] keys, string[] values)
	{
		string pairs = "";
		int count = Math.Min(keys == null ? 0 : keys.Length, values == null ? 0 : values.Length);
		for (int i = 0; i < count; i++)
			pairs += " " + keys[i] + "=" + values[i];
		Debug.Log("AppsFlyer event " + eventName + pairs);
	}
}

public static class Analytics
{
	public class Tracker
	{
		public void sendEventHit(string category, string action, string label)
		{
			Debug.Log("Analytics event " + category + " / " + action + " / " + label);
		}
	}

	public static Tracker gua = new Tracker();
}

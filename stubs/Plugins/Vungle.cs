// Stand-in for the Vungle ads plug-in: an ad is available once initialised and, when played, is watched to the end.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AdFinishedEventArgs
{
	public double TimeWatched { get; set; }
	public double TotalDuration { get; set; }
	public bool IsCompletedView { get; set; }
}

public static class Vungle
{
	static bool initialized;
	static bool playing;

	public static event Action<AdFinishedEventArgs> onAdFinishedEvent;

	public static void init(string androidAppId, string iosAppId, string windowsAppId)
	{
		Debug.Log("Vungle init " + androidAppId);
		initialized = true;
	}

	public static bool isAdvertAvailable()
	{
		return initialized && !playing;
	}

	// The next ad is available again on the next frame.
	public static void playAdWithOptions(Dictionary<string, object> options)
	{
		if (!isAdvertAvailable()) {
			Debug.Log("Vungle playAdWithOptions: no ad available");
			return;
		}
		playing = true;
		Engine.Later(() => playing = false);
		Debug.Log("Vungle ad played and watched to the end");
		if (onAdFinishedEvent != null)
			onAdFinishedEvent(new AdFinishedEventArgs { TimeWatched = 30, TotalDuration = 30, IsCompletedView = true });
	}
}

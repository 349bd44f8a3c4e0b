// Stand-in for the Unity Ads plug-in: an ad is ready once initialised and, when shown, is watched to the end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool initialized;
		static bool showing;

		public static bool isSupported {
			get { return true; }
		}

		public static void Initialize(string gameId, bool testMode)
		{
			Debug.Log("Unity Ads Initialize " + gameId);
			initialized = true;
		}

		public static bool IsReady(string placement)
		{
			return initialized && !showing;
		}

		// The next ad is ready again on the next frame.
		public static void Show(string placement, ShowOptions options)
		{
			ShowResult result = ShowResult.Failed;
			if (IsReady(placement)) {
				showing = true;
				Engine.Later(() => showing = false);
				result = ShowResult.Finished;
			}
			Debug.Log("Unity Ads Show " + placement + ": " + result);
			if (options != null && options.resultCallback != null)
				options.resultCallback(result);
		}
	}
}

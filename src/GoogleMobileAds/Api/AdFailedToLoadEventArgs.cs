using System;

#if (UNITY_ANDROID || UNITY_IPHONE || UNITY_EDITOR) && ADMOB_HACKS
namespace GoogleMobileAds.Api
{
	public class AdFailedToLoadEventArgs : System.EventArgs 
	{
		public AdFailedToLoadEventArgs()
		{

		}
		public string Message { get; set;}
	}
}
#endif

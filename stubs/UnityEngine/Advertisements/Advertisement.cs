// Part of the Unity engine stand-in (plain, no ad network): UnityEngine.Advertisements, the Unity Ads service.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	/// <summary>No ad is ready unless the host or a test says so; Show prints what is shown and reports the result they set.</summary>
	public static class Advertisement
	{
		/// <summary>Host/test: whether an ad is ready (every zone alike). False at first.</summary>
		public static bool ready;

		/// <summary>Host/test: the result the next shown ad reports. Finished at first.</summary>
		public static ShowResult nextResult = ShowResult.Finished;

		/// <summary>Host/test: the zone of the last ad shown ("" for the default zone), null before any.</summary>
		public static string lastShownZone;

		/// <summary>Host/test: whether the device supports ads. True at first (an Android build).</summary>
		public static bool isSupported = true;

		public static bool isInitialized { get; private set; }

		public static void Initialize(string appId, bool testMode = false)
		{
			isInitialized = true;
			Debug.Log("Advertisement: initialized with game id " + appId + (testMode ? " (test mode)" : ""));
		}

		public static bool IsReady() { return ready; }

		public static bool IsReady(string zoneId) { return ready; }

		public static void Show() { Show(null, null); }

		public static void Show(string zoneId) { Show(zoneId, null); }

		/// <summary>Shows an ad when one is ready (reporting nextResult), else reports Failed.</summary>
		public static void Show(string zoneId, ShowOptions options)
		{
			string zone = string.IsNullOrEmpty(zoneId) ? "default zone" : "zone " + zoneId;
			ShowResult result = ready ? nextResult : ShowResult.Failed;
			if (ready)
			{
				lastShownZone = zoneId ?? "";
				Debug.Log("Advertisement: showing an ad in the " + zone + ": " + result);
			}
			else Debug.Log("Advertisement: no ad ready in the " + zone);
			if (options != null && options.resultCallback != null) options.resultCallback(result);
		}
	}
}

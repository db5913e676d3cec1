// Stand-in for the engine's ad service (UnityEngine.Advertisements): ads are not supported on this
// platform, nothing is fetched or shown, and Show answers its callback at once.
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
		public static bool isSupported { get { return false; } }

		public static void Initialize(string gameId, bool testMode) { }

		public static void Show(string placementId, ShowOptions options)
		{
			Console.WriteLine("ad: video asked for, none shown");
			if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Failed);
		}
	}
}

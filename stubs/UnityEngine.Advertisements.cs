// Stand-in for Unity Ads. The ad service is not rebuilt: every placement is ready, and a shown ad
// ends with showResult (Finished, unless a test sets another).
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Finished,
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static ShowResult showResult = ShowResult.Finished;

		public static bool IsReady(string placementId)
		{
			return true;
		}

		public static void Show(string placementId, ShowOptions options = null)
		{
			Debug.Log("Advertisement.Show: " + placementId + " " + showResult);
			if (options != null && options.resultCallback != null)
				options.resultCallback(showResult);
		}
	}
}

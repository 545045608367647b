// Stand-in for the GameAnalytics SDK: each event is logged.
using UnityEngine;

namespace GameAnalyticsSDK
{
	public enum GAResourceFlowType
	{
		Source,
		Sink,
	}

	public static class GameAnalytics
	{
		/// <summary>
		/// This stub only logs; the GameAnalytics SDK sends the event to its servers.
		/// </summary>
		public static void NewDesignEvent(string eventName)
		{
			Debug.Log("GameAnalytics design: " + eventName);
		}

		public static void NewResourceEvent(GAResourceFlowType flowType, string currency, float amount, string itemType, string itemId)
		{
			Debug.Log("GameAnalytics resource: " + flowType + " " + currency + " " + amount + " " + itemType + " " + itemId);
		}

		public static void NewBusinessEventGooglePlay(string currency, int amount, string itemType, string itemId, string cartType, string receipt, string signature)
		{
			Debug.Log("GameAnalytics business: " + itemId + " " + amount + " " + currency);
		}
	}
}

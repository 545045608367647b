using GameAnalyticsSDK;
using UnityEngine;

/// <summary>
/// Sends the game's events to GameAnalytics.
/// </summary>
public static class AnalyticsManager
{
	public static void GameStart()
	{
		GameAnalytics.NewDesignEvent("GameStart");
	}

	public static void GameStartComplete()
	{
		GameAnalytics.NewDesignEvent("GameStartComplete");
	}

	/// <summary>
	/// Sends a play step the first time it is reached, never again.
	/// </summary>
	public static void CheckAndPlayStep(ePLAY_STEP step)
	{
		var key = "PLAY_STEP_" + step;
		if (PlayerPrefs.GetInt(key, 0) == 1)
			return;
		PlayerPrefs.SetInt(key, 1);
		GameAnalytics.NewDesignEvent(key);
	}

	public static void GemTrackingAdd(int count, eTRACKING_TYPE type, eTRACKING_ID id)
	{
		GameAnalytics.NewResourceEvent(GAResourceFlowType.Source, "Gem", count, type.ToString(), id.ToString());
	}

	public static void GemTrackingUse(int count, eTRACKING_TYPE type, eTRACKING_ID id)
	{
		GameAnalytics.NewResourceEvent(GAResourceFlowType.Sink, "Gem", count, type.ToString(), id.ToString());
	}
}

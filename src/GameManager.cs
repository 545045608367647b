using System;
using UnityEngine;

/// <summary>
/// Game state, kept in PlayerPrefs: the scenes, the terms and push flags, energy, gems, gold and
/// materials.
/// </summary>
public static class GameManager
{
	public const string SCENE_OPENING = "Opening";
	public const string SCENE_GARRISON = "Garrison";

	public const int MAX_ENERGY = 8;
	public const int ENERGY_PRICE = 30;
	/// <summary>
	/// One energy comes back every 900 s (15 min) while energy is below the full count.
	/// </summary>
	public const int ENERGY_CHARGE_SECONDS = 900;

	public static CAccount ACCOUNT = new CAccount();
	public static CCharacter CHARACTER = new CCharacter();

	public static bool isFreeModeAds = true;

	public static bool SHOW_OPENNING
	{
		get { return PlayerPrefs.GetInt("SHOW_OPENNING", 1) == 1; }
		set { PlayerPrefs.SetInt("SHOW_OPENNING", value ? 1 : 0); }
	}

	public static bool ACCESS_TERMS_KOR
	{
		get { return PlayerPrefs.GetInt("ACCESS_TERMS_KOR", 0) == 1; }
		set { PlayerPrefs.SetInt("ACCESS_TERMS_KOR", value ? 1 : 0); }
	}

	public static bool ACCESS_TERMS_GLOBAL
	{
		get { return PlayerPrefs.GetInt("ACCESS_TERMS_GLOBAL", 0) == 1; }
		set { PlayerPrefs.SetInt("ACCESS_TERMS_GLOBAL", value ? 1 : 0); }
	}

	public static bool PUSH_ALARM
	{
		get { return PlayerPrefs.GetInt("PUSH_ALARM", 1) == 1; }
		set
		{
			PlayerPrefs.SetInt("PUSH_ALARM", value ? 1 : 0);
			SDKManager.EnablePush = value;
		}
	}

	public static DateTime energyTime
	{
		get { return new DateTime(long.Parse(PlayerPrefs.GetString("ENERGY_TIME", DateTime.Now.Ticks.ToString()))); }
		set { PlayerPrefs.SetString("ENERGY_TIME", value.Ticks.ToString()); }
	}

	/// <summary>
	/// The energy now, with the points that came back since energyTime added.
	/// </summary>
	public static int GetEnergy()
	{
		int energy = PlayerPrefs.GetInt("ENERGY", MAX_ENERGY);
		if (energy < MAX_ENERGY)
		{
			var time = energyTime;
			int charged = 0;
			while (energy + charged < MAX_ENERGY && time.AddSeconds(ENERGY_CHARGE_SECONDS) <= DateTime.Now)
			{
				time = time.AddSeconds(ENERGY_CHARGE_SECONDS);
				++charged;
			}
			if (charged > 0)
			{
				energyTime = time;
				energy += charged;
				PlayerPrefs.SetInt("ENERGY", energy);
			}
		}
		return energy;
	}

	public static void AddEnergy(int count)
	{
		PlayerPrefs.SetInt("ENERGY", Math.Min(GetEnergy() + count, MAX_ENERGY));
	}

	public static void FullEnergy()
	{
		PlayerPrefs.SetInt("ENERGY", MAX_ENERGY);
	}

	/// <summary>
	/// Spends gems. False, and nothing spent, when there are too few.
	/// </summary>
	public static bool UseCash(int count)
	{
		if (GetMaterial(eITEM_INDEX.CASH) < count)
			return false;
		AddMaterial(eITEM_INDEX.CASH, -count);
		return true;
	}

	static string MaterialKey(eITEM_INDEX index)
	{
		switch (index)
		{
		case eITEM_INDEX.CASH:
			return "TOTAL_CASH";
		case eITEM_INDEX.COIN:
			return "TOTAL_COIN";
		}
		return index.ToString();
	}

	public static int GetMaterial(eITEM_INDEX index)
	{
		return PlayerPrefs.GetInt(MaterialKey(index), 0);
	}

	public static void AddMaterial(eITEM_INDEX index, int count)
	{
		PlayerPrefs.SetInt(MaterialKey(index), GetMaterial(index) + count);
	}

	/// <summary>
	/// 50, 100 or 150 as the reward's name says, and 1 for an item.
	/// </summary>
	public static int GetAdsRewardCount(eAD_REWARD_TYPE type)
	{
		var name = type.ToString();
		return name.StartsWith("ITEM") ? 1 : int.Parse(name.Substring(name.IndexOf('_') + 1));
	}

	public static void Payment(Data_Shop_CashRow row)
	{
		AddMaterial(eITEM_INDEX.CASH, row.m_Cash);
	}
}

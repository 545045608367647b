using UnityEngine;

/// <summary>
/// The account's level, exp, gems, gold and kingdom rewards, kept in PlayerPrefs.
/// </summary>
public class CAccount
{
	public int accountLevel { get { return PlayerPrefs.GetInt("ACCOUNT_LEVEL", 1); } }
	public int accountExp { get { return PlayerPrefs.GetInt("ACCOUNT_EXP", 0); } }
	public int totalCash { get { return GameManager.GetMaterial(eITEM_INDEX.CASH); } }
	public int totalCoin { get { return GameManager.GetMaterial(eITEM_INDEX.COIN); } }

	/// <summary>
	/// True while the reward of the bonus row is not taken.
	/// </summary>
	public bool HaveAccountReward(int index)
	{
		return PlayerPrefs.GetInt("ACCOUNT_REWARD_" + index, 0) != 1;
	}
}

using UnityEngine;

/// <summary>
/// The heroes' states and levels, kept in PlayerPrefs.
/// </summary>
public class CCharacter
{
	public enum eSTATE
	{
		BUY,
		HAVE,
	}

	public eSTATE GetCharacterState(int index)
	{
		return (eSTATE)PlayerPrefs.GetInt("CHARACTER_STATE_" + index, (int)eSTATE.BUY);
	}

	/// <summary>
	/// The level, 0-based.
	/// </summary>
	public int GetCharacterLevel(int index)
	{
		return PlayerPrefs.GetInt("CHARACTER_LEVEL_" + index, 0);
	}
}

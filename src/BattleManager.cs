using UnityEngine;

/// <summary>
/// Battle state: the selected hero.
/// </summary>
public class BattleManager
{
	public static int SELECT_CHARACTER { get { return PlayerPrefs.GetInt("SELECT_CHARACTER", 1); } }
}

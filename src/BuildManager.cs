/// <summary>
/// Build settings: the game's version.
/// </summary>
public class BuildManager
{
	public static BuildManager instance = new BuildManager();

	public string GAME_VERSION = "1.0.0";
}

using UnityEngine;

/// <summary>
/// One energy icon of the lobby, lit or not.
/// </summary>
public class UIEnergy : MonoBehaviour
{
	public UISprite spFill;

	public void Show(bool isFill)
	{
		NGUIExtensions.SetActive(spFill, isFill);
	}
}

using UnityEngine;

/// <summary>
/// Base of the scene panels. The back key closes the top popup, unless that popup refuses the key
/// close.
/// </summary>
public abstract class PanelBase : MonoBehaviour
{
	protected virtual void OnShow(PanelParam param)
	{
	}

	protected virtual void OnHide()
	{
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			var popup = PopupManager.TopPopup;
			if (popup != null && popup.IsKeyClose)
			{
				popup.Hide();
			}
		}
	}
}

// Stand-in for the NGUI kit: the widgets keep what the scripts set, and the host prints them and
// turns typed clicks into UIEventListener clicks.
using UnityEngine;

/// <summary>
/// Base of the drawn widgets.
/// </summary>
public class UIWidget : MonoBehaviour
{
	public int height;
}

/// <summary>
/// A text. Each line of text is printed one line height high.
/// </summary>
public class UILabel : UIWidget
{
	public const int LINE_HEIGHT = 20;
	public string text = string.Empty;

	public Vector2 printedSize { get { return new Vector2(0, LINE_HEIGHT * text.Split('\n').Length); } }
}

public class UISprite : UIWidget
{
	public string spriteName = string.Empty;
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

public class UIToggle : MonoBehaviour
{
	public bool value;
}

public class UIProgressBar : MonoBehaviour
{
	public float value;
}

public class UIScrollView : MonoBehaviour
{
	public void ResetPosition()
	{
	}
}

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;
}

/// <summary>
/// Click handler of an object.
/// </summary>
public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	public static UIEventListener Get(GameObject go)
	{
		return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
	}
}

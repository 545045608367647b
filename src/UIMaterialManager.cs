using System.Collections;
using UnityEngine;

/// <summary>
/// Lobby effects: item icons for the reward fly-in, and the "+count" text, each shown for a while.
/// </summary>
public class UIMaterialManager : MonoBehaviour
{
	static UIMaterialManager s_this = null;

	void Awake()
	{
		s_this = this;
	}

	public static void Show(eITEM_INDEX item, Vector3 position)
	{
		var sp = s_this.Add<UISprite>("icon", 1.5f);
		sp.spriteName = "ICON_" + item;
		sp.transform.localPosition = position;
	}

	public static void ShowText(eITEM_INDEX item, int count, float seconds)
	{
		s_this.Add<UILabel>("text", seconds).text = "+" + count;
	}

	T Add<T>(string name, float seconds) where T : Component
	{
		var go = new GameObject(name);
		go.transform.parent = transform;
		StartCoroutine(coDestroy(go, seconds));
		return go.AddComponent<T>();
	}

	IEnumerator coDestroy(GameObject go, float seconds)
	{
		yield return new WaitForSeconds(seconds);
		Destroy(go);
	}
}

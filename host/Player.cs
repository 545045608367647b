// The start. The Unity engine cannot run here, so this does its part for this game and no more:
// it builds the scenes in code, runs the frames, takes typed commands and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Starts the game at a scene, then runs "click PATH", "back" and "wait SECONDS" typed one a line
/// until "quit", printing the screen after each.
/// </summary>
public static class Player
{
	const int ENERGY_ICONS = 8;

	static string s_scene = string.Empty;

	public static void Main(string[] args)
	{
		Load(args.Length > 0 ? args[0] : "Title");
		Console.Write(Screen());
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			var words = line.Trim().Split(new char[] { ' ' }, 2);
			float seconds;
			if (words[0] == "click" && words.Length > 1)
			{
				if (!Click(words[1]))
					Console.WriteLine("no active object at " + words[1]);
			}
			else if (words[0] == "back")
				Back();
			else if (words[0] == "wait" && words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
				Wait(seconds);
			else
				Console.WriteLine("commands: click PATH, back, wait SECONDS, quit");
			Console.Write(Screen());
		}
	}

	/// <summary>
	/// Starts the game afresh at the scene: every object goes, kept ones too, and one frame runs.
	/// </summary>
	public static void Load(string scene)
	{
		foreach (var go in GameObject.s_roots.ToArray())
			UnityEngine.Object.Destroy(go);
		SceneManager.sceneBuilder = Build;
		SceneManager.LoadScene(scene);
		MonoBehaviour.RunFrame();
	}

	/// <summary>
	/// A tap on the active object at PATH, then one frame. False when there is no such object.
	/// </summary>
	public static bool Click(string path)
	{
		var go = Find(path);
		bool found = go != null;
		var button = found ? go.GetComponent<UIButton>() : null;
		if (found && (button == null || button.isEnabled))
		{
			var toggle = go.GetComponent<UIToggle>();
			if (toggle != null)
				toggle.value = !toggle.value;
			var listener = go.GetComponent<UIEventListener>();
			if (listener != null && listener.onClick != null)
				listener.onClick(go);
		}
		MonoBehaviour.RunFrame();
		return found;
	}

	public static void Back()
	{
		Input.s_escape = true;
		MonoBehaviour.RunFrame();
	}

	public static void Wait(float seconds)
	{
		for (int i = 0; i < seconds * 30; ++i)
			MonoBehaviour.RunFrame();
		MonoBehaviour.RunFrame();
	}

	public static GameObject Find(string path)
	{
		IEnumerable<GameObject> level = GameObject.s_roots;
		GameObject found = null;
		foreach (var name in path.Split('/'))
		{
			found = level.FirstOrDefault((go) => go.name == name && go.activeSelf);
			if (found == null)
				return null;
			level = found.transform.mChildren.Select((t) => t.gameObject);
		}
		return found;
	}

	/// <summary>
	/// The scene's name, then a line for each active object: its path and what it shows.
	/// </summary>
	public static string Screen()
	{
		var text = new StringBuilder("== " + s_scene + " ==\n");
		foreach (var go in GameObject.s_roots)
			Print(go, go.name, text);
		return text.ToString();
	}

	static void Print(GameObject go, string path, StringBuilder text)
	{
		if (!go.activeSelf)
			return;
		text.Append(path);
		foreach (var c in go.mComponents)
		{
			if (c is UILabel)
				text.Append(" \"" + ((UILabel)c).text + "\"");
			else if (c is UISprite)
				text.Append(" <" + ((UISprite)c).spriteName + ">");
			else if (c is UIButton)
				text.Append(((UIButton)c).isEnabled ? " [button]" : " [disabled]");
			else if (c is UIToggle)
				text.Append(((UIToggle)c).value ? " [x]" : " [ ]");
			else if (c is UIProgressBar)
				text.Append(" " + ((UIProgressBar)c).value.ToString("0.00", CultureInfo.InvariantCulture));
		}
		text.Append('\n');
		foreach (var child in go.transform.mChildren)
			Print(child.gameObject, path + "/" + child.gameObject.name, text);
	}

	static void Build(string scene)
	{
		s_scene = scene;
		if (scene == "Title")
		{
			Root(typeof(SDKManager)).SetActive(true);
			var title = Root(typeof(PanelTitle));
			title.GetComponent<PanelTitle>().btnStart.gameObject.SetActive(false);
			title.SetActive(true);
			AddPopups();
		}
		else if (scene == GameManager.SCENE_GARRISON)
		{
			Root(typeof(SDKManager)).SetActive(true);
			var main = Root(typeof(PanelMain));
			var fill = main.GetComponent<PanelMain>().goEnergyFill;
			for (int i = 0; i < ENERGY_ICONS; ++i)
				Wire(Child(fill.transform, "energy[" + i + "]", typeof(UIEnergy)));
			main.SetActive(true);
			Root(typeof(UIMaterialManager)).SetActive(true);
			AddPopups();
		}
	}

	/// <summary>
	/// The popup root: a PopupManager with an inactive child for every popup of the game.
	/// </summary>
	static void AddPopups()
	{
		var root = Root(typeof(PopupManager));
		root.name = "Popups";
		var types = typeof(PopupBase).Assembly.GetTypes().Where((t) => t.IsSubclassOf(typeof(PopupBase)) && !t.IsAbstract);
		foreach (var type in types.OrderBy((t) => t.Name))
		{
			var popup = Child(root.transform, type.Name, type);
			popup.gameObject.SetActive(false);
			if (popup is PopupAccessTerms)
				((PopupAccessTerms)popup).prefabTextItem = TextItemPrefab();
			Wire(popup);
		}
		root.SetActive(true);
	}

	/// <summary>
	/// A prefab of a text line, kept out of the scene so that only its copies show.
	/// </summary>
	static GameObject TextItemPrefab()
	{
		var prefab = new GameObject("prefabTextItem");
		prefab.transform.Detach();
		prefab.AddComponent<UILabel>();
		prefab.AddComponent<UIDragScrollView>();
		return prefab;
	}

	/// <summary>
	/// An inactive scene root with the component, its fields wired.
	/// </summary>
	static GameObject Root(Type type)
	{
		var go = new GameObject(type.Name);
		go.SetActive(false);
		Wire(go.AddComponent(type));
		return go;
	}

	static Component Child(Transform parent, string name, Type type)
	{
		var go = new GameObject(name);
		go.transform.parent = parent;
		return type == null ? go.transform : go.AddComponent(type);
	}

	/// <summary>
	/// As the editor would: each unset public field of a component type gets a child with that
	/// component, an array two, and a GameObject field an empty child.
	/// </summary>
	static void Wire(Component c)
	{
		foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			var type = f.FieldType;
			if (f.GetValue(c) != null)
				continue;
			if (type == typeof(GameObject))
				f.SetValue(c, Child(c.transform, f.Name, null).gameObject);
			else if (type.IsArray)
			{
				var array = Array.CreateInstance(type.GetElementType(), 2);
				for (int i = 0; i < array.Length; ++i)
					array.SetValue(Child(c.transform, f.Name + "[" + i + "]", type.GetElementType()), i);
				f.SetValue(c, array);
			}
			else if (type.IsSubclassOf(typeof(Component)))
				f.SetValue(c, Child(c.transform, f.Name, type));
		}
	}
}

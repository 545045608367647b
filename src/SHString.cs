using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's texts, from Resources/Text/STRING.txt: key, Korean, English, tab-separated.
/// </summary>
public class SHString
{
	public enum eLocalize
	{
		KOR,
		ENG,
	}

	static Dictionary<string, string[]> s_table = null;

	public static eLocalize _Localize
	{
		get { return Application.systemLanguage == SystemLanguage.Korean ? eLocalize.KOR : eLocalize.ENG; }
	}

	/// <summary>
	/// The text of the key in the current language, or null when the table has none.
	/// </summary>
	public static string Get(string key)
	{
		if (s_table == null)
		{
			s_table = new Dictionary<string, string[]>();
			var asset = Resources.Load("Text/STRING", typeof(TextAsset)) as TextAsset;
			foreach (var line in asset.text.Replace("\r", "").Split('\n'))
			{
				var cells = line.Split('\t');
				if (cells.Length > 2)
					s_table[cells[0]] = cells;
			}
		}

		string[] texts;
		return s_table.TryGetValue(key, out texts) ? texts[1 + (int)_Localize] : null;
	}
}

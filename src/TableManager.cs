using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// A row of a table, found by its unique index.
/// </summary>
public class TableRow
{
	public int m_UniqueIndex;
}

public class Data_Shop_CashRow : TableRow
{
	public string m_ID_GooglePlay;
	public int m_InCent;
	public int m_Cash;
}

public class Data_AccountLevelRow : TableRow
{
	public int m_AccountEXP;
}

public class Data_Shop_CharacterRow : TableRow
{
	public int m_Level;
	public int m_CashPrice;
}

public class Data_AccountBonusRow : TableRow
{
}

/// <summary>
/// A table loaded from Resources/Table/NAME.txt: tab-separated, the field names on the first line.
/// </summary>
public class TableData<T> where T : TableRow, new()
{
	public Dictionary<int, T> m_Data = new Dictionary<int, T>();

	public TableData(string name)
	{
		var asset = Resources.Load("Table/" + name, typeof(TextAsset)) as TextAsset;
		var lines = asset.text.Replace("\r", "").Split('\n');
		var fields = lines[0].Split('\t');
		for (int i = 1; i < lines.Length; ++i)
		{
			if (lines[i].Length == 0)
				continue;
			var cells = lines[i].Split('\t');
			var row = new T();
			for (int c = 0; c < fields.Length; ++c)
			{
				var field = typeof(T).GetField(fields[c]);
				field.SetValue(row, Convert.ChangeType(cells[c], field.FieldType, CultureInfo.InvariantCulture));
			}
			m_Data[row.m_UniqueIndex] = row;
		}
	}

	/// <summary>
	/// The row, or null when the table has none.
	/// </summary>
	public T GetRow(int index)
	{
		T row;
		m_Data.TryGetValue(index, out row);
		return row;
	}
}

/// <summary>
/// The game's tables.
/// </summary>
public static class TableManager
{
	public static TableData<Data_Shop_CashRow> _DATA_SHOP_CASH = new TableData<Data_Shop_CashRow>("DATA_SHOP_CASH");
	public static TableData<Data_AccountLevelRow> _DATA_ACCOUNTLEVEL = new TableData<Data_AccountLevelRow>("DATA_ACCOUNTLEVEL");
	public static TableData<Data_Shop_CharacterRow> _DATA_SHOP_CHARACTER = new TableData<Data_Shop_CharacterRow>("DATA_SHOP_CHARACTER");
	public static TableData<Data_AccountBonusRow> _DATA_ACCOUNTBONUS = new TableData<Data_AccountBonusRow>("DATA_ACCOUNTBONUS");
}

using UnityEngine;
using System;
using System.Collections.Generic;

public static class TableManager
{
	public static readonly Data_Build _DATA_BUILD = new Data_Build("Table/Build");
}

public class Data_BuildRow
{
	public string m_Resource;
}

// A row a line: type, level, resource path.
public class Data_Build
{
	protected Dictionary<(eBUILD_TYPE, int), Data_BuildRow> mRows = new();

	public Data_Build(string path)
	{
		TextAsset asset = Resources.Load(path) as TextAsset;
		foreach (string line in asset.text.Split('\n', StringSplitOptions.RemoveEmptyEntries))
		{
			string[] cell = line.Split(',');
			mRows[(Enum.Parse<eBUILD_TYPE>(cell[0]), int.Parse(cell[1]))] = new Data_BuildRow { m_Resource = cell[2] };
		}
	}

	public Data_BuildRow GetRow(eBUILD_TYPE type, int level)
	{
		return mRows.GetValueOrDefault((type, level));
	}
}

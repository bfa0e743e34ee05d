using System;
using System.Collections.Generic;

public enum eBUILD_TYPE
{
	TYPE_NONE,
	TYPE_TENT,
	TYPE_WORKSHOP
}

public enum eBUILD_STATE
{
	NONE,
	CONSTRUCT,
	COMPLETE
}

public class BuildInfo
{
	protected Dictionary<int, (eBUILD_TYPE type, eBUILD_STATE state, int level)> mBuilds = new();

	public event Action<int> EventUpdate;

	public eBUILD_TYPE GetType(int idx)		{ return mBuilds.GetValueOrDefault(idx).type; }
	public eBUILD_STATE GetState(int idx)	{ return mBuilds.GetValueOrDefault(idx).state; }
	public int GetLevel(int idx)			{ return mBuilds.GetValueOrDefault(idx).level; }

	public void SetBuild(int idx, eBUILD_TYPE type, eBUILD_STATE state, int level)
	{
		mBuilds[idx] = (type, state, level);
		if (EventUpdate != null)
			EventUpdate(idx);
	}
}

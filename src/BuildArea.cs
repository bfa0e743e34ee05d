using UnityEngine;
using System;

public class BuildArea : MonoBehaviour
{
	public int uniqueIndex = 0;
	public Transform trBuildingPoint;		
	public Transform trUINamePoint;	
	
	#if UNITY_EDITOR
	void OnValidate()
	{
		string[] leaf = this.name.Split('_');
		if (leaf.Length == 2)
		{
			uniqueIndex = int.Parse(leaf[1]);
		}
	}
	#endif
}

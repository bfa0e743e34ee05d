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
		string[] parts = this.name.Split('_');
		if (parts.Length == 2)
		{
			uniqueIndex = int.Parse(parts[1]);
		}
	}
	#endif
}

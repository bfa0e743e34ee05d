/*
 * Collects child BuildArea components by uniqueIndex on Awake and, while enabled, rebuilds the
 * building object of an index whenever GameManager.BUILD raises EventUpdate for it. UpdateBuild
 * picks the construction prefab, the table resource for the type and level, or the blank prefab as
 * fallback, then replaces any earlier object at that index under the area's building point.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class BuildRoot : MonoBehaviour
{
	public GameObject prefabBlank;
	public GameObject prefabConstruction;
	public GameObject prefabCompleteEffect;

	public Dictionary<int, BuildArea> mAreas = new Dictionary<int, BuildArea>();
	protected Dictionary<int, GameObject> mBuildObject = new Dictionary<int, GameObject>();
    

	void Awake()
	{
		// 빌딩 영역설정
		BuildArea[] areas = GetComponentsInChildren<BuildArea>();
		foreach (BuildArea area in areas)
		{
			// A duplicate uniqueIndex is only logged, and the first area found keeps the key.
			if (mAreas.ContainsKey (area.uniqueIndex) )
				Debug.Log ("same build area key : " + area.uniqueIndex );
			else
				mAreas.Add (area.uniqueIndex, area);
		}
	}

	void OnEnable()
	{
		GameManager.BUILD.EventUpdate += EventConstruction;
	}
	
	void OnDisable()
	{
		GameManager.BUILD.EventUpdate -= EventConstruction;
	}

	public int GetCount()				{ return mAreas.Count; }
	public BuildArea GetArea(int idx)	{ return mAreas.ContainsKey(idx) ? mAreas[idx] : null; }


    public void Create()
	{
		// Walks indices 0 to count minus 1, so it reaches only areas whose uniqueIndex falls in
		// that range.
		for (int i=0; i<GetCount(); i++)
			UpdateBuild(i, true);
    }

	void EventConstruction(int idx)
	{
		UpdateBuild(idx, false);
	}

	public void UpdateBuild(int idx, bool isCreate)
	{		
		// 빌드 타입 및 레벨 확인
		eBUILD_TYPE eType = GameManager.BUILD.GetType(idx);
		eBUILD_STATE buildState = GameManager.BUILD.GetState(idx);
		int level = GameManager.BUILD.GetLevel(idx);
		Data_BuildRow data = TableManager._DATA_BUILD.GetRow(eType, level);

		// 빌드 상태 및 프리팹 로딩
		GameObject buildObject = null;
		if (buildState == eBUILD_STATE.CONSTRUCT)
		{
			buildObject = Instantiate(prefabConstruction) as GameObject;
		}
		else if ( eType != eBUILD_TYPE.TYPE_NONE )
		{
			// The body runs at most once: a missing row or resource breaks out with buildObject
			// still null, which drops to the blank prefab.
			while( data != null )
			{
				UnityEngine.Object eachBuildPrefab = Resources.Load(data.m_Resource);
				if( data == null || eachBuildPrefab == null )
					break;
				buildObject = Instantiate( eachBuildPrefab ) as GameObject;
				buildObject.name = data.m_Resource;
				break;
			}
		}

		if( buildObject == null )
			buildObject = Instantiate(prefabBlank) as GameObject;

		// 기존 건물이 있다면 제거
		bool isRecreate = false;
		if (mBuildObject.ContainsKey(idx) == true)
		{
			// Table-loaded objects are named by resource while the others keep Unity's clone
			// names, so a new level with a different resource gives true.
			isRecreate = mBuildObject[idx].name != buildObject.name;

			Destroy( mBuildObject[idx] );
			mBuildObject.Remove(idx);
		}

		BuildArea area = GetArea (idx);
		buildObject.transform.parent = area.trBuildingPoint;
		buildObject.transform.localPosition = Vector3.zero;

		if (buildState == eBUILD_STATE.COMPLETE && !isCreate && isRecreate)
		{
			// 건설완료 이펙트
			GameObject completeEffect = Instantiate(prefabCompleteEffect, area.trBuildingPoint.position, Quaternion.identity) as GameObject;
			Destroy( completeEffect, 3f );
		}			

		// 새로만든 건물 추가
		mBuildObject.Add(idx, buildObject);
	}	
}

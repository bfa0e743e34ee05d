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
		BuildArea[] Rows = GetComponentsInChildren<BuildArea>();
		foreach (BuildArea Row in Rows)
		{
			if (mAreas.ContainsKey (Row.uniqueIndex) )
				Debug.Log ("same build area key : " + Row.uniqueIndex );
			else
				mAreas.Add (Row.uniqueIndex, Row);
		}
	}

	void OnEnable()
	{
		GameManager.BUILD.EventUpdate += EventContruction;
	}
	
	void OnDisable()
	{
		GameManager.BUILD.EventUpdate -= EventContruction;
	}

	public int GetCount()				{ return mAreas.Count; }
	public BuildArea GetArea(int idx)	{ return mAreas.ContainsKey(idx) ? mAreas[idx] : null; }


    public void Create()
	{
		for (int i=0; i<GetCount(); i++)
			UpdateBuild(i, true);
    }

	void EventContruction(int idx)
	{
		UpdateBuild(idx, false);
	}

	public void UpdateBuild(int idx, bool isCreate)
	{		
		// 빌드 타입 및 레벨 확인
		eBUILD_TYPE eType = GameManager.BUILD.GetType(idx);
		eBUILD_STATE BuildState = GameManager.BUILD.GetState(idx);
		int level = GameManager.BUILD.GetLevel(idx);
		Data_BuildRow Data = TableManager._DATA_BUILD.GetRow(eType, level);

		// 빌드 상태 및 프리팹 로딩
		GameObject buildObject = null;
		if (BuildState == eBUILD_STATE.CONSTRUCT)
		{
			buildObject = Instantiate(prefabConstruction) as GameObject;
		}
		else if ( eType != eBUILD_TYPE.TYPE_NONE )
		{
			while( Data != null )
			{
				UnityEngine.Object eachBuildPrefab = Resources.Load(Data.m_Resource);
				if( Data == null || eachBuildPrefab == null )
					break;
				buildObject = Instantiate( eachBuildPrefab ) as GameObject;
				buildObject.name = Data.m_Resource;
				break;
			}
		}

		if( buildObject == null )
			buildObject = Instantiate(prefabBlank) as GameObject;

		// 기존 건물이 있다면 제거
		bool isRecreate = false;
		if (mBuildObject.ContainsKey(idx) == true)
		{
			isRecreate = mBuildObject[idx].name != buildObject.name;

			Destroy( mBuildObject[idx] );
			mBuildObject.Remove(idx);
		}

		BuildArea area = GetArea (idx);
		buildObject.transform.parent = area.trBuildingPoint;
		buildObject.transform.localPosition = Vector3.zero;

		if (BuildState == eBUILD_STATE.COMPLETE && !isCreate && isRecreate)
		{
			// 건설완료 이펙트
			GameObject completeEffect = Instantiate(prefabCompleteEffect, area.trBuildingPoint.position, Quaternion.identity) as GameObject;
			Destroy( completeEffect, 3f );
		}			

		// 새로만든 건물 추가
		mBuildObject.Add(idx, buildObject);
	}	
}

// Plays the Unity host: builds the camp scene and runs its frames. Args: screen width and height.
using System;
using System.Threading;
using UnityEngine;

(Screen.width, Screen.height) = (int.Parse(args[0]), int.Parse(args[1]));
Camp camp = new Camp();
GameManager.BUILD.SetBuild(0, eBUILD_TYPE.TYPE_WORKSHOP, eBUILD_STATE.CONSTRUCT, 1);
GameManager.BUILD.SetBuild(1, eBUILD_TYPE.TYPE_TENT, eBUILD_STATE.COMPLETE, 2);
camp.buildRoot.Create();
GameManager.BUILD.SetBuild(0, eBUILD_TYPE.TYPE_WORKSHOP, eBUILD_STATE.COMPLETE, 1);
GameCamera.Shake();
for (float end = Time.realtimeSinceStartup + 0.25f; Time.realtimeSinceStartup < end; Thread.Sleep(16))
	Host.RunFrame();
Host.RunFrame();

for (int i = 0; i < camp.buildRoot.GetCount(); i++)
	Console.WriteLine("area " + i + ": " + Camp.BuildingAt(camp.buildRoot.GetArea(i)));
BuildManager manager = BuildManager.instance;
Console.WriteLine($"main camera {GameCamera.mainCamera.transform.localPosition}, camp camera {CampCamera.mainCamera.name}");
Console.WriteLine($"pad {camp.pad.transform.localPosition}, scale {camp.pad.transform.localScale}");
Console.WriteLine($"version {manager.GAME_VERSION}, market {manager.MARKET_TYPE}, built {manager.BUILD_DATE}");
Console.WriteLine($"barycentric {_Random.BarycentricCoordinate()}");

// The camp scene: built inactive, its fields set, then activated, as a scene load wakes it.
public class Camp
{
	public readonly GameObject root = new GameObject("Camp");
	public readonly GameCamera gameCamera;
	public readonly BuildRoot buildRoot;
	public readonly UIAnchorPad pad;

	public Camp()
	{
		root.SetActive(false);
		gameCamera = Add<GameCamera>("GameCamera", root);
		gameCamera.main = Add<Camera>("MainCamera", gameCamera.gameObject);
		gameCamera.main.transform.localPosition = new Vector3(0f, 20f, -20f);
		gameCamera.mainEffect = Add<Camera>("EffectCamera", gameCamera.gameObject);
		gameCamera.main2D = Add<Camera>("UICamera", gameCamera.gameObject);
		Add<CampCamera>("CampCamera", root).main = gameCamera.main;
		BuildManager manager = Add<BuildManager>("BuildManager", root);
		manager.GAME_VERSION_MAJOR = 1;
		manager.GAME_VERSION_MINOR = 5;
		buildRoot = Add<BuildRoot>("BuildRoot", root);
		buildRoot.prefabBlank = Child("Blank", root);
		buildRoot.prefabConstruction = Child("Construction", root);
		buildRoot.prefabCompleteEffect = Child("CompleteEffect", root);
		for (int i = 0; i < 3; i++)
		{
			BuildArea area = Add<BuildArea>("Area_" + i, buildRoot.gameObject);
			area.transform.localPosition = new Vector3(10f * i, 0f, 0f);
			area.trBuildingPoint = Child("BuildingPoint", area.gameObject).transform;
		}
		pad = Add<UIAnchorPad>("Pad", gameCamera.main2D.gameObject);
		pad.xPosition = new Vector3(0f, -40f, 0f);
		pad.xScale = 0.8f;
		root.SetActive(true);
	}

	public static string BuildingAt(BuildArea area)
	{
		return area.trBuildingPoint.GetComponentsInChildren<Transform>()[1].name;
	}

	public static GameObject Child(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	public static T Add<T>(string name, GameObject parent) where T : Component, new()
	{
		return Child(name, parent).AddComponent<T>();
	}
}

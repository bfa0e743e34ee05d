using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

// One class: the tests run one at a time.
public class CampTests : IDisposable
{
	readonly List<GameObject> mObjects = new();
	readonly StringWriter mConsole = new();

	public CampTests() { Console.SetOut(mConsole); }

	class Effect : MonoBehaviour
	{
		public static Effect LAST;
		void Awake() { LAST = this; }
	}

	GameObject New(string name, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.SetActive(active);
		mObjects.Add(go);
		return go;
	}

	Camp Open()
	{
		Camp camp = new Camp();
		mObjects.Add(camp.root);
		return camp;
	}

	public void Dispose()
	{
		mObjects.ForEach(go => UnityEngine.Object.Destroy(go));
		Host.RunFrame();
	}

	[Fact]
	public void SceneStartRegistersItsCameras()
	{
		Assert.Null(GameCamera.mainCamera);
		GameCamera gameCamera = Open().gameCamera;
		Assert.Same(gameCamera.main, GameCamera.mainCamera);
		Assert.Same(gameCamera.main2D, GameCamera.uiCamera);
		Assert.Same(gameCamera.main, CampCamera.mainCamera);
	}

	[Fact]
	public void AreaTakesItsIndexFromItsName()
	{
		Assert.Equal(7, New("Area_7").AddComponent<BuildArea>().uniqueIndex);
		GameObject go = New("Area_1_2", false);
		BuildArea area = go.AddComponent<BuildArea>();
		area.uniqueIndex = 4;
		go.SetActive(true);
		Assert.Equal(4, area.uniqueIndex);
	}

	[Fact]
	public void BuildManagerReportsTheScenesBuild()
	{
		Assert.Null(BuildManager.instance);
		Open();
		BuildManager manager = BuildManager.instance;
		Assert.Equal("1.05", manager.GAME_VERSION);
		Assert.Equal(BuildManager.eTARGET_MARKET.GOOGLE, manager.MARKET_TYPE);
		Application.platform = RuntimePlatform.IPhonePlayer;
		Assert.Equal(BuildManager.eTARGET_MARKET.IOS, manager.MARKET_TYPE);
		Application.platform = RuntimePlatform.Android;
		Assert.Equal(BuildManager.eTARGET_MARKET.GOOGLE, manager.MARKET_TYPE);
		DateTime built = File.GetLastWriteTime(typeof(BuildManager).Assembly.Location);
		Assert.InRange(built - manager.BUILD_DATETIME, TimeSpan.Zero, TimeSpan.FromMinutes(5));
		Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d$", manager.BUILD_DATE);
	}

	[Fact]
	public void PadTakesItsLayoutOnATabletOnly()
	{
		Vector3 scale = new Vector3(0.8f, 0.8f, 1f);
		(Screen.width, Screen.height) = (1920, 1080);
		UIAnchorPad pad = Open().pad;
		Assert.Equal((Vector3.zero, Vector3.one), (pad.transform.localPosition, pad.transform.localScale));
		Screen.width = 1440;
		Assert.Equal(scale, Open().pad.transform.localScale);
		pad.type = UIAnchorPad.eUPDATE_TYPE.Enable;
		pad.enabled = false;
		pad.enabled = true;
		Assert.Equal(scale, pad.transform.localScale);
		pad.transform.localScale = Vector3.one;
		pad.type = UIAnchorPad.eUPDATE_TYPE.Update;
		Host.RunFrame();
		Assert.Equal((new Vector3(0f, -40f, 0f), scale), (pad.transform.localPosition, pad.transform.localScale));
	}

	[Fact]
	public void RandomVectorsStayInRange()
	{
		Vector3 v = _Random.Vector3();
		Assert.All(new[] { v.x, v.y, v.z }, c => Assert.InRange(c, 0f, 1f));
		v = _Random.BarycentricCoordinate();
		Assert.Equal(1.0, v.x + v.y + v.z, 5);
	}

	[Fact]
	public void ShakeSwingsTheMainCameraThenRestoresIt()
	{
		GameCamera.Shake();
		Transform main = Open().gameCamera.main.transform;
		Vector3 home = main.localPosition;
		bool swung = false;
		GameCamera.Shake(0.2f);
		for (float end = Time.realtimeSinceStartup + 0.25f; Time.realtimeSinceStartup < end; Thread.Sleep(5))
		{
			Host.RunFrame();
			Vector3 d = main.localPosition - home;
			Assert.All(new[] { d.x, d.y, d.z }, c => Assert.InRange(c, -1f, 1f));
			swung |= d.x != 0f;
		}
		Host.RunFrame();
		Assert.True(swung);
		Assert.Contains("Handheld.Vibrate", mConsole.ToString());
		Assert.Equal(home, main.localPosition);
	}

	[Fact]
	public void BuildRootGathersItsAreasByIndex()
	{
		GameObject root = New("BuildRoot", false);
		BuildRoot buildRoot = root.AddComponent<BuildRoot>();
		BuildArea first = Camp.Add<BuildArea>("Area_1", root);
		Camp.Add<BuildArea>("Area_1", root);
		Camp.Add<BuildArea>("Area_4", root);
		root.SetActive(true);
		Assert.Contains("same build area key : 1", mConsole.ToString());
		Assert.Equal(2, buildRoot.GetCount());
		Assert.Same(first, buildRoot.GetArea(1));
		Assert.Null(buildRoot.GetArea(2));
	}

	[Fact]
	public void CreateShowsEachAreasBuilding()
	{
		GameManager.BUILD.SetBuild(0, eBUILD_TYPE.TYPE_TENT, eBUILD_STATE.CONSTRUCT, 1);
		GameManager.BUILD.SetBuild(1, eBUILD_TYPE.TYPE_TENT, eBUILD_STATE.COMPLETE, 2);
		GameManager.BUILD.SetBuild(2, eBUILD_TYPE.TYPE_TENT, eBUILD_STATE.COMPLETE, 3);
		BuildRoot buildRoot = Open().buildRoot;
		buildRoot.Create();
		Host.RunFrame();
		BuildArea[] areas = Enumerable.Range(0, 3).Select(buildRoot.GetArea).ToArray();
		Assert.Equal(new[] { "Construction(Clone)", "Buildings/Tent_2", "Blank(Clone)" }, areas.Select(Camp.BuildingAt));
		Transform[] atPoint = areas[1].trBuildingPoint.GetComponentsInChildren<Transform>();
		Assert.Equal(atPoint[0].position, atPoint[1].position);
	}

	[Fact]
	public void CompletingABuildingReplacesItWithAnEffect()
	{
		GameManager.BUILD.SetBuild(0, eBUILD_TYPE.TYPE_WORKSHOP, eBUILD_STATE.CONSTRUCT, 1);
		Camp camp = Open();
		camp.buildRoot.prefabCompleteEffect.AddComponent<Effect>();
		camp.buildRoot.Create();
		GameManager.BUILD.SetBuild(0, eBUILD_TYPE.TYPE_WORKSHOP, eBUILD_STATE.COMPLETE, 1);
		Host.RunFrame();
		BuildArea area = camp.buildRoot.GetArea(0);
		Assert.Equal("Buildings/Workshop_1", Camp.BuildingAt(area));
		Assert.Equal(area.trBuildingPoint.position, Effect.LAST.transform.position);
		Assert.False(Effect.LAST == null);
		Thread.Sleep(3000);
		Host.RunFrame();
		Assert.True(Effect.LAST == null);
		camp.buildRoot.enabled = false;
		GameManager.BUILD.SetBuild(0, eBUILD_TYPE.TYPE_WORKSHOP, eBUILD_STATE.CONSTRUCT, 1);
		Host.RunFrame();
		Assert.Equal("Buildings/Workshop_1", Camp.BuildingAt(area));
	}

	[Fact]
	public void TableGivesTheRowsResourcePath()
	{
		Assert.Equal("Buildings/Tent_2", TableManager._DATA_BUILD.GetRow(eBUILD_TYPE.TYPE_TENT, 2).m_Resource);
		Assert.Null(TableManager._DATA_BUILD.GetRow(eBUILD_TYPE.TYPE_TENT, 3));
	}
}

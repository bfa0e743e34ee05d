/*
 * Registers itself as the static instance and records the main camera's starting local position,
 * which the shake coroutine swings around and then restores. The static accessors return null
 * until an instance has awoken.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.SceneManagement;

public class GameCamera : MonoBehaviour
{
	private Vector3		mainCameraDefaultPosition = Vector3.zero;
	public static GameCamera instance
	{
		get;
		protected set;
	}

	public Camera main;
	public Camera mainEffect;
	public Camera main2D;
	
	public Transform trRayCastMesh;
	
	void Awake() 
	{ 
		instance = this; 
		mainCameraDefaultPosition = main.transform.localPosition;
	}
	
	void Start()
	{	
	}
		
	public static Camera mainCamera
	{
		get 
		{ 
			return (null == instance) ? null : instance.main; 
		}
	}
	
	public static Camera mainEffectCamera
	{
		get 
		{ 
			return (null == instance) ? null : instance.mainEffect; 
		}
	}

	public static Camera uiCamera
	{
		get 
		{ 
			return (null == instance) ? null : instance.main2D; 
		}
	}

	public static void Shake(float time = 0.2f)
	{
		if (null == instance) return;
		instance.StartCoroutine(instance.coShake(time));
	}

	/// <summary> 화면 흔들림 </summary>
	IEnumerator coShake(float time)
	{
		float startuptime = Time.realtimeSinceStartup;
		TweenPosition tweener = TweenPosition.Begin(main.gameObject, 0.03f, mainCameraDefaultPosition);
		tweener.style = UITweener.Style.Once;
		// Uses real time, so the shake length ignores time scale; each time the 0.03-second tween
		// finishes and disables itself it is re-armed, giving about six swings for the default 0.2
		// seconds.
		while (startuptime + time > Time.realtimeSinceStartup)
		{
			if (tweener.enabled == false)
			{
				// Each axis is plus or minus 1, so the camera swings between two opposite corner
				// offsets about 1.73 units from its default.
				Vector3 subVector = Vector3.one;
				subVector.x = UnityEngine.Random.Range(0, 2) == 0 ? -1 : 1;
				subVector.y = UnityEngine.Random.Range(0, 2) == 0 ? -1 : 1;
				subVector.z = UnityEngine.Random.Range(0, 2) == 0 ? -1 : 1;				
				tweener.from = mainCameraDefaultPosition + subVector;
				tweener.to = mainCameraDefaultPosition - subVector;
				tweener.PlayForward();
				if (GameManager.VIBRATION) Handheld.Vibrate();		// 폰 진동
			}

			yield return null;
		}

		tweener.enabled = false;
		main.transform.localPosition = mainCameraDefaultPosition;
	}
}

/*
 * Keeps the latest awakened instance so mainCamera returns its camera, or null before any Awake.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CampCamera : MonoBehaviour
{
	public static CampCamera instance
	{
		get;
		protected set;
	}

	public Camera main;

	void Awake() { instance = this; }
	
	public static Camera mainCamera
	{
		get 
		{ 
			return (null == instance) ? null : instance.main; 
		}
	}
}

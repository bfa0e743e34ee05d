// A stand-in for NGUI's tweeners, a Unity add-on that no registry serves: only what GameCamera calls.
using UnityEngine;

public class UITweener : MonoBehaviour
{
	public enum Style
	{
		Once
	}

	public Style style;
	protected float mDuration;
	protected float mStartTime;

	public void PlayForward()
	{
		mStartTime = Time.realtimeSinceStartup;
		enabled = true;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tween = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
		tween.from = go.transform.localPosition;
		tween.to = pos;
		tween.mDuration = duration;
		tween.PlayForward();
		return tween;
	}

	// By the share of its real-time duration passed; a Once tween stops at its end.
	void Update()
	{
		float factor = (Time.realtimeSinceStartup - mStartTime) / mDuration;
		transform.localPosition = factor < 1f ? from + Vector3.Scale(to - from, new Vector3(factor, factor, factor)) : to;
		enabled = factor < 1f;
	}
}

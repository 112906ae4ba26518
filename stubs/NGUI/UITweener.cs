// Stand-in for NGUI's tweens (UITweener, TweenScale, TweenPosition, TweenAlpha, TweenColor): while
// enabled, a tween waits its delay, then runs its value from `from` to `to` (or back) over its
// duration in real time, and disables itself at the end, telling eventReceiver (callWhenFinished).
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float delay;
	public float duration = 1f;
	public GameObject eventReceiver;
	public string callWhenFinished;
	float factor;
	bool forward = true;
	bool delayDone;
	float waited;

	/// <summary>Sets the tweened value at this point of the way from `from` (0) to `to` (1).</summary>
	protected abstract void Sample(float factor);

	public void Play() { Play(true); }

	public void PlayForward() { Play(true); }

	public void Play(bool forward)
	{
		this.forward = forward;
		enabled = true;
	}

	public void ResetToBeginning()
	{
		factor = forward ? 0f : 1f;
		delayDone = false;
		waited = 0f;
		Sample(factor);
	}

	// NGUI's tweens ignore the time scale: a paused game still animates its menus.
	void Update()
	{
		float step = Engine.FrameTime;
		if (!delayDone)
		{
			waited += step;
			if (waited < delay) return;
			delayDone = true;
			step = waited - delay;
		}
		float change = duration > 0f ? step / duration : 1f;
		factor = Mathf.Clamp01(factor + (forward ? change : -change));
		Sample(factor);
		if (forward ? factor < 1f : factor > 0f) return;
		enabled = false;
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished)) eventReceiver.SendMessage(callWhenFinished, this);
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void Sample(float factor) { transform.localScale = Vector3.Lerp(from, to, factor); }
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void Sample(float factor)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null) widget.alpha = Mathf.Lerp(from, to, factor);
	}
}

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	protected override void Sample(float factor)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null) widget.color = Color.Lerp(from, to, factor);
	}
}

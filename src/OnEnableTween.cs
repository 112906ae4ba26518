/*
 * Replays the scale tween from its start, with no delay, whenever the object is enabled with a
 * nonzero X scale.
 */
using UnityEngine;

public class OnEnableTween : MonoBehaviour
{
	public TweenScale TTS;
	void OnEnable ()
	{
		if (this.gameObject.transform.localScale.x != 0)
		{
			TTS.delay = 0;
			TTS.ResetToBeginning ();
			TTS.Play (true);
		}
	}
}

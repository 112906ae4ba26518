/*
 * Restarts the scale tween from its beginning and plays it forward.
 */
using UnityEngine;

public class Play1TweenStar : MonoBehaviour
{
	public TweenScale TWS;

	void PlaySecond()
	{
		TWS.ResetToBeginning ();
		TWS.enabled = true;
		TWS.Play (true);
	}
}

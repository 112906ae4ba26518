using UnityEngine;

// The different scale tweens of one object (e.g. [0] pop in, [1] pop out), for the callers to play
// one at a time.
public class TweenScaleDif : MonoBehaviour {

	public TweenScale[] Scales;
}

using UnityEngine;

// The different alpha tweens of one object (e.g. [0] fade in, [1] fade out), for the callers to
// play one at a time.
public class TweenAlphaDif : MonoBehaviour {

	public TweenAlpha[] Alphas;
}

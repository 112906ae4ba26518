using UnityEngine;

// The different position tweens of one object (e.g. [0] slide in, [1] slide out), for the callers
// to play one at a time.
public class TweenPositionDif : MonoBehaviour {

	public TweenPosition[] positions;
}

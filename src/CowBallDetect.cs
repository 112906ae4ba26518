using UnityEngine;

// A part of a cow that feels hits: a ball, or an explosion (ExplodeScript sets HitByBall),
// knocks the cow it belongs to.
public class CowBallDetect : MonoBehaviour {

	public bool HitByBall;
	public CowAnimation Cow;

	void OnCollisionEnter(Collision coll) {
		if(Placement.LevelPlaying && coll.collider.tag.Equals("Proj")){
			HitByBall = true;
		}
	}

	void Update() {
		// Handled in Update so that an explosion setting HitByBall works just like a ball hit.
		if(HitByBall){
			HitByBall = false;
			Cow.BomB();
		}
	}
}

using UnityEngine;

// The tractor the cash cow stands on: CCH is the cow it carries. A ball hitting the tractor counts
// as a tractor hit and knocks the cow; explosions reach the cow through it (ExplodeScript).
public class CashCowHolder : MonoBehaviour {

	public CowAnimation CCH;
	private bool TractorHit;

	void OnCollisionEnter(Collision coll) {
		// TractorHit lets only the first ball count toward GMTractor, and nothing here clears it.
		if(Placement.LevelPlaying && !TractorHit && coll.collider.tag.Equals("Proj")){
			TractorHit = true;
			GameMemory.GMTractor++;
			CCH.BomB();
		}
	}
}

using UnityEngine;

// The default ("cash") cow: the CowDHolder's ChildCow. When a ball, a hard knock or an explosion gets it,
// it is counted as shot once, pays its gold and plays its hit animation.
public class CowAnimation : MonoBehaviour {

	public Animation AnimMe;
	public string HitAnimName = "CowHit";
	public float KnockSpeed = 4f;
	private bool FirstHit;
	private bool Shot;

	void OnCollisionEnter(Collision coll) {
		// A ball always counts. Other knocks count only after the first contact and when the
		// squared relative speed is above KnockSpeed, so 4 means a speed above 2.
		if(Placement.LevelPlaying && !Placement.FloorMoving && (coll.collider.tag.Equals("Proj") || FirstHit && coll.relativeVelocity.sqrMagnitude > KnockSpeed)){
			CowShot();
		}else if(Placement.LevelPlaying && !FirstHit){
			FirstHit = true;
		}
	}

	// Caught in an explosion (ExplodeScript), directly or through its CashCowHolder or CowBallDetect.
	public void BomB() {
		CowShot();
	}

	private void CowShot() {
		// Shot makes the cow pay and count only once, whatever hits it next.
		if(Shot){
			return;
		}
		Shot = true;
		GameMemory.GMDefCow++;
		GameMemory.GMDefCow1Run++;
		GameMemory.GMCowsShot++;
		GameMemory.CowsSinceRunStart++;
		GameMemory.GMCow1Run++;
		int Gold = Prices.SCowGoldStart + (Prices.SCowGoldPerLevel * GameMemory.CashCowUpgradeLevel);
		if(GameMemory.WhichSheep.Equals("Fluffy")){
			Gold += 2;
		}
		GameMemory.CowCoinsInCurrentRound += Gold;
		// The pop-up shows the gold times GoldDoubleBought, while the round total adds it
		// unmultiplied.
		PopUpNumberSystem.GoldNumber(transform.position + new Vector3(0, 1.5f, 0), Gold * GameMemory.GoldDoubleBought);
		AnimMe.Play(HitAnimName);
	}
}

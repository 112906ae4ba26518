using UnityEngine;

// The bomb cow (on the root of its prefab, beside a collider tagged "Cow"): a ball, a hard knock or
// another explosion lights it; after FuseTime it blows up with a fresh Explosion and disappears.
// DUL, the daily's upgrade level, makes the blast bigger as the explosion upgrade does.
public class Bomb : MonoBehaviour {

	public int DUL;
	public GameObject Explosion;
	public float FuseTime = 0.2f;
	public float KnockSpeed = 4f;
	private bool FirstHit;
	private bool Lit;

	void OnCollisionEnter(Collision coll) {
		// A ball always lights it. Other knocks count only after its first contact, and only when
		// the squared relative speed is above KnockSpeed (4 means a speed above 2).
		if(Placement.LevelPlaying && !Placement.FloorMoving && (coll.collider.tag.Equals("Proj") || FirstHit && coll.relativeVelocity.sqrMagnitude > KnockSpeed)){
			BomBBomb();
		}else if(Placement.LevelPlaying && !FirstHit){
			FirstHit = true;
		}
	}

	public void BomBBomb() {
		if(Lit){
			return;
		}
		Lit = true;
		GameMemory.GMBombCow++;
		GameMemory.GMBombCow1Run++;
		GameMemory.GMCowsShot++;
		GameMemory.CowsSinceRunStart++;
		GameMemory.GMCow1Run++;
		Invoke("Explode", FuseTime);
	}

	private void Explode() {
		GameObject Boom = (GameObject)Instantiate(Explosion, transform.position, Quaternion.identity);
		ExplodeScript Blast = Boom.GetComponent<ExplodeScript>();
		// Each daily upgrade level adds 0.3 to the radius and 2 to the force, so DUL 3 gives +0.9
		// and +6.
		Blast.Radius += 0.3f * DUL;
		Blast.Force += 2f * DUL;
		gameObject.SetActive(false);
		Blast.EXPLODE();
		Destroy(Boom);
	}

	public void ResetTheBomb() {
		// Stops a fuse that is still burning, so a reset bomb does not blow up later.
		CancelInvoke("Explode");
		Lit = false;
		FirstHit = false;
		gameObject.SetActive(true);
	}
}

using UnityEngine;

// A ball that blows up shortly after its first hit, with the explosion set in the inspector.
public class BallExplode : MonoBehaviour {

	public ExplodeScript Explosion;
	public float TimeBeforeExplode = 0.5f;
	private bool Landed;

	void OnCollisionEnter(Collision coll) {
		if(!Landed){
			Landed = true;
			Invoke("Explode", TimeBeforeExplode);
		}
	}

	private void Explode() {
		Explosion.transform.parent = null;
		Explosion.gameObject.SetActive(true);
		Explosion.EXPLODE();
		Destroy(gameObject);
	}

	public void Vanish() {
		CancelInvoke("Explode");
		Destroy(gameObject);
	}
}

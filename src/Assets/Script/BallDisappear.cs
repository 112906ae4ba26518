using UnityEngine;

// A plain ball: once it has hit something it disappears after a while.
public class BallDisappear : MonoBehaviour {

	public float TimeBeforeVanish = 5f;
	private bool Landed;

	void OnCollisionEnter(Collision coll) {
		if(!Landed){
			Landed = true;
			Invoke("Vanish", TimeBeforeVanish);
		}
	}

	public void Vanish() {
		CancelInvoke("Vanish");
		Destroy(gameObject);
	}
}

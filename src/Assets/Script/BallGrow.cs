using UnityEngine;

// A ball that grows to GrowTo times its size over GrowTime seconds after it is fired.
public class BallGrow : MonoBehaviour {

	public float GrowTo = 2f;
	public float GrowTime = 1f;
	public float TimeBeforeVanish = 8f;
	private Vector3 StartScale;
	private float Grown;

	void Start() {
		StartScale = transform.localScale;
		Invoke("Vanish", TimeBeforeVanish);
	}

	void Update() {
		if(Grown < GrowTime){
			Grown += Time.deltaTime;
			if(Grown > GrowTime){
				Grown = GrowTime;
			}
			transform.localScale = StartScale * (1f + (GrowTo - 1f) * Grown / GrowTime);
		}
	}

	public void Vanish() {
		CancelInvoke("Vanish");
		Destroy(gameObject);
	}
}

using UnityEngine;

// The critters around the ring (each with a CritterAnim): each new stage shows one of them at random, or none.
public class CritterSystem : MonoBehaviour {

	public GameObject[] Critters;
	public float ChanceOfCritter = 50f;

	public void AddRandom() {
		for(int i = 0; i < Critters.Length; i++){
			Critters[i].SetActive(false);
		}
		if(Critters.Length > 0 && Random.Range(0f, 100f) < ChanceOfCritter){
			Critters[Random.Range(0, Critters.Length)].SetActive(true);
		}
	}
}

/*
 * On its first collision the star hides an uncounted goalCubeD block and adds it to the topple
 * count and bar. It then always leaves smoke and destroys itself.
 */
using UnityEngine;

public class NinjaStar : MonoBehaviour {
	public GameObject SmokeBomb;

	void OnCollisionEnter(Collision coll) {
		if (coll.gameObject.GetComponent<goalCubeD>() != null && !coll.gameObject.GetComponent<goalCubeD>().counted) {
			coll.gameObject.GetComponent<goalCubeD>().counted = true;
			coll.gameObject.SetActive(false);
			CheckingBlocks.NumOfBlocksToppled++;
			ToppleBar.Counter();
		}
		Instantiate(SmokeBomb,transform.position,Quaternion.identity);
		Destroy(gameObject);
	}
}

/*
 * Adds one to GameMemory.GMLampHit for every collision on this object.
 */
using UnityEngine;

public class LampHit : MonoBehaviour {  
	
	void OnCollisionEnter(Collision coll) {
		GameMemory.GMLampHit++;
	}
}

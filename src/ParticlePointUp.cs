/*
 * Start and Update are empty, so this adds no behaviour.
 */
using UnityEngine;

public class ParticlePointUp : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}

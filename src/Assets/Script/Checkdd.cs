/*
 * Writes a console log message when this component is disabled and another when it is destroyed.
 */
using UnityEngine;

public class Checkdd : MonoBehaviour {

	void OnDestroy () {
		Debug.Log("Destroyed");
	}

    void OnDisable()
    {
        Debug.Log("DISABLED");
    }

}

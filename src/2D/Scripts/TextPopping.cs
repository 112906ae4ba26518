/*
 * Hides a popped text object three seconds after the most recent StartTimer call.
 */
using UnityEngine;

public class TextPopping : MonoBehaviour {

	public void StartTimer() {
        // Cancelling first makes each new pop restart the full delay.
        CancelInvoke("SelfDes");
        Invoke("SelfDes", 3f);
    }

    public void SelfDes() {
        this.transform.position = new Vector3(-100, -100, -100);
        this.gameObject.SetActive(false);
    }
}

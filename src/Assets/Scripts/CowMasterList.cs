using UnityEngine;

public class CowMasterList : MonoBehaviour {

	public GameObject[] Cows;
	public static GameObject[] SCows;
	// Use this for initialization
	private void Awake(){
		SCows = Cows;
	}
}

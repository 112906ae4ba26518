/*
 * One bacon slot's label, picture and Wait/Take/Taken buttons; TakeIt swaps Take for Taken.
 */
using UnityEngine;
using Prime31;

public class BaconGiver : MonoBehaviour {

	public UILabel BName;
	public GameObject BButtonWait;
	public GameObject BButtonTake;
	public GameObject BButtonTaken;
	public GameObject BPic;
 
	void TakeIt()
	{
		BButtonTake.SetActive(false);
		BButtonTaken.SetActive(true);
	}

}

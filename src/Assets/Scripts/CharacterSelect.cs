/*
 * Mounts one chosen character model on the current wagon's holder. Awake copies the inspector list
 * into static CLS, so static SetChar, which needs Awake to have run, can swap in prefab W flipped
 * 180 degrees on x and record the choice.
 */
using UnityEngine;

public class CharacterSelect : MonoBehaviour {
	
	public GameObject[] CharacterList;
	public GameObject CurrentCharacter;
	public GameObject CharHolder;
	private Vector3 CharPosition;
	
	private static GameObject[] CLS;
	public static GameObject CCS;
	public static int CCSNUM;
	public static GameObject CH;
	
	private void Awake(){
		CLS = CharacterList;
		CH = WagonChosen.CurCharHold;
		CharHolder = CH;
	}
	
	public static void SetChar(int W){
		CCSNUM = W;
		CH = WagonChosen.CurCharHold;
		if(CCS != null ){
			Destroy(CCS);
		}
		GameObject Holder = (GameObject) Instantiate(CLS[W], CH.transform.position , CH.transform.rotation);
		Holder.transform.parent = CH.transform;
		Holder.transform.localEulerAngles = new Vector3(180, 0 , 0);
		CCS = Holder;
		GameMemory.SelectChar(W);
	}
}

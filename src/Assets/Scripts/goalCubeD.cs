using UnityEngine;

// One block of a module: its material, whether it was counted as toppled, and the pose it settled in.
public class goalCubeD : MonoBehaviour {

	public enum MaterialChoices { Randomization = 0, Metal = 1 };

	public MaterialChoices ChooseMaterial = MaterialChoices.Randomization;
	public bool isWall;
	public bool isWood = true;
	public bool isMetal;
	public int MatChosen;
	public Material StartMat;

	public bool Hit;
	public bool BlockSet;
	public bool counted;
	public bool countDestroyed;

	public Vector3 startPos;
	public Vector3 startRot;
	public Quaternion StartQuart;
	public Vector3 StartSize;
	public Vector3 ParentPos;

	// While a module is being placed its blocks are triggers: touching anything outside the module marks it.
	void OnTriggerEnter(Collider coll) {
		if(coll.transform.parent != transform.parent && !coll.tag.Equals("Floor")){
			Hit = true;
		}
	}

	public void BlockSetMethod() {
		startPos = transform.localPosition;
		startRot = transform.localEulerAngles;
		StartQuart = transform.localRotation;
		StartSize = transform.localScale;
		if(transform.parent != null){
			ParentPos = transform.parent.localPosition;
		}
	}

	public void SetWood() {
		isWood = true;
		isMetal = false;
	}

	public void SetMetal() {
		isWood = false;
		isMetal = true;
	}
}

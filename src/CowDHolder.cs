using UnityEngine;

// On the root of the default (cash) cow prefab: the cow inside it that has the rigidbody (and its CowAnimation).
public class CowDHolder : MonoBehaviour {

	/// <summary>
	/// ResetTheCow moves this child back and makes its rigidbody kinematic.
	/// </summary>
	public GameObject ChildCow;
}

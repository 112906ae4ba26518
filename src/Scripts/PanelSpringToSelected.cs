/*
 * ClickedItem points the SpringPanel at SpringToThisPos and enables it so it moves there.
 */
using UnityEngine;

public class PanelSpringToSelected : MonoBehaviour
{
	public Vector3 SpringToThisPos;

	void ClickedItem()
	{
		Debug.Log ("H");
		this.GetComponent<SpringPanel> ().target = SpringToThisPos;
		this.GetComponent<SpringPanel>().enabled = true;
	}
}

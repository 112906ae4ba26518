using UnityEngine;

// One row of the friends ladder, on the row prefab FriendList copies for each friend: the friend's
// Facebook id, the name, score and place labels, the picture (PictureObj's UITexture shows the
// material of this object's MeshRenderer) and the row's buttons: brag (the player's own row), send
// bacon, and the bacon already sent.
public class FriendBar : MonoBehaviour {

	/// <summary>
	/// Compared with the comma list GameMemory.SentBaconTo to choose which bacon button shows.
	/// </summary>
	public string UID;
	public UILabel UName;
	public UILabel UScore;
	public UILabel UPositionNr;
	public GameObject PictureObj;
	public GameObject BragScoreObj;
	public GameObject SendBaconObj;
	public GameObject BaconButton;
}

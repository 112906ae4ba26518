using UnityEngine;
using System.Collections.Generic;

// The Facebook friends known this session, the player among them, in the order they were added
// (from the graph request's friends list and the player's own "me"); FriendList draws the ladder
// from them and BaconClaim finds the bacon senders in them. IDlist holds every id added. It sits
// on the level's "Services": each level load starts the list afresh.
public class FriendsScript : MonoBehaviour {

	/// <summary>
	/// FriendList and IDlist are static, so they outlive the scene; Awake is what empties them.
	/// </summary>
	public static List<Friend> FriendList = new List<Friend>();
	public static List<string> IDlist = new List<string>();

	// A level starts with no friends known: the last level's rows are gone with it.
	void Awake()
	{
		FriendList.Clear();
		IDlist.Clear();
		// global:: is needed here: inside this class FriendList names the static list above, not
		// the FriendList class whose ListOfIDs is cleared.
		global::FriendList.ListOfIDs.Clear();
	}

	// A friend whose row exists already comes with it (and the picture to show in it, if loaded).
	public static void AddFriend(string Name, string ID, int Score, string FaceIMG, Texture Face, FriendBar FbarObj)
	{
		Friend NewFriend = new Friend();
		NewFriend.Name = Name;
		NewFriend.ID = ID;
		NewFriend.Score = Score;
		NewFriend.FaceIMG = FaceIMG;
		NewFriend.FbarObj = FbarObj;
		if (FbarObj != null)
		{
			FbarObj.UID = ID;
			FbarObj.UName.text = Name.ToUpper();
			FbarObj.UScore.text = Score.ToString();
			if (Face != null)
			{
				FbarObj.GetComponent<MeshRenderer>().material.mainTexture = Face;
				FbarObj.PictureObj.GetComponent<UITexture>().material = FbarObj.GetComponent<MeshRenderer>().material;
			}
		}
		FriendList.Add(NewFriend);
		// IDlist stays index-aligned with FriendList. Nothing rejects a repeated ID, so adding one
		// twice gives two entries in both lists.
		IDlist.Add(ID);
	}
}

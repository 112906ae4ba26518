// One Facebook friend on the friends ladder (the player is one of them): who it is, the picture's
// address, the best score the score server gave, and the row (FriendBar) that shows the friend.
public class Friend {

	public string Name;
	public string ID;
	/// <summary>
	/// Zero until FriendList fetches it. For the player, it is kept at least at BestScore.
	/// </summary>
	public int Score;
	public string FaceIMG;
	public FriendBar FbarObj;
}

/*
 * Fills three friend "bacon" slots from GameMemory.BaconID1–3 when the panel is enabled. OnEnable
 * shows the loading panel, and BaconClaiming then hides the slots and matches each ID against
 * FriendsScript.FriendList for a name and picture. It sets each slot's Wait/Take/Taken button from
 * the matching BaconNTaken flag, then re-shows the slots and hides the loading panel. Separately,
 * FixedUpdate turns on OkayButton once the filled IDs match AmountOfBacon.
 */
using UnityEngine;
using Prime31;

public class BaconClaim : MonoBehaviour {

	public GameObject B1;
	public GameObject B2;
	public GameObject B3;
	public BaconGiver BG1;
	public BaconGiver BG2;
	public BaconGiver BG3;
	Friend BF1;
	Friend BF2;
	Friend BF3;

	public Texture DefaultFace;
	public GameObject OkayButton;
	public GameObject LoadingP;
 
	/// <summary>
	/// OkayButton is only ever activated here, never hidden, so it stays visible once any case
	/// matches. IDs count as filled when longer than one character. For example, AmountOfBacon 2
	/// with IDs 1 and 2 filled and ID 3 blank matches, and an empty first ID matches whatever the
	/// amount.
	/// </summary>
	void FixedUpdate()
	{
		if(GameMemory.AmountOfBacon == 3 && GameMemory.BaconID1.Length > 1 && GameMemory.BaconID2.Length > 1 && GameMemory.BaconID3.Length > 1)
		{
			OkayButton.SetActive(true);
		}
		else if (GameMemory.AmountOfBacon == 2 && GameMemory.BaconID1.Length > 1 && GameMemory.BaconID2.Length > 1 && GameMemory.BaconID3.Length < 2)
		{
			OkayButton.SetActive(true);
		}
		else if (GameMemory.AmountOfBacon == 1 && GameMemory.BaconID1.Length > 1 && GameMemory.BaconID2.Length < 2 && GameMemory.BaconID3.Length < 2)	
		{
			OkayButton.SetActive(true);			
		}
		else if (GameMemory.BaconID1.Length < 2)
		{
			OkayButton.SetActive(true);			
		}
	}
	void CloseIt()
	{
		gameObject.SetActive(false);
	}
	/// <summary>
	/// The loading panel stays up only for the synchronous rebuild, since BaconClaiming hides it
	/// before returning.
	/// </summary>
	void OnEnable()
	{
		LoadingP.SetActive(true);
		BaconClaiming();
	}
	
	public bool BaconClaiming()
	{
		B1.SetActive(false);
		B2.SetActive(false);
		B3.SetActive(false);
		
		if(GameMemory.BaconID1.Length > 0)
		{
			// Every friend checked before the match sets the slot to "FREE BACON!" with Take or
			// Taken; the matching friend then overwrites name and picture and breaks. If nobody
			// matches, the slot keeps "FREE BACON!" and its previous picture, and an empty
			// FriendList leaves the slot unchanged.
			foreach(Friend pepp in FriendsScript.FriendList)
			{
				if(pepp.ID.Equals(GameMemory.BaconID1))
				{
					BF1 = pepp;
					BG1.BName.text = BF1.Name.ToUpper();
					
					// The slot takes the friend bar's picture material itself rather than copying
					// its texture.
					BG1.BPic.GetComponent<UITexture>().material = BF1.FbarObj.PictureObj.GetComponent<UITexture>().material;
					// A taken flag of 0 shows Take, any other value shows Taken, and Wait is
					// hidden in both cases.
					if (GameMemory.Bacon1Taken == 0)
					{
						BG1.BButtonWait.SetActive (false);
						BG1.BButtonTaken.SetActive(false);
						BG1.BButtonTake.SetActive (true);
					}
					else
					{
						BG1.BButtonWait.SetActive (false);
						BG1.BButtonTake.SetActive(false);
						BG1.BButtonTaken.SetActive (true);
					}
					
					break;
				}
				BG1.BName.text = "FREE BACON!";
				
				if (GameMemory.Bacon1Taken == 0)
				{
					BG1.BButtonWait.SetActive (false);
					BG1.BButtonTaken.SetActive(false);
					BG1.BButtonTake.SetActive (true);
				}
				else
				{
					BG1.BButtonWait.SetActive (false);
					BG1.BButtonTake.SetActive(false);
					BG1.BButtonTaken.SetActive (true);
				}
			}
		}
		else
		{
			// With no ID stored, the slot shows the default face and only the Wait button.
			BG1.BName.text = "NO BACON YET";
			BG1.BPic.GetComponent<UITexture>().material.mainTexture = DefaultFace;
			
			BG1.BButtonTaken.SetActive(false);
			BG1.BButtonTake.SetActive (false);
			BG1.BButtonWait.SetActive (true);
		}
		// Slots 2 and 3 repeat slot 1's logic, each with its own ID, taken flag and BaconGiver.
		if(GameMemory.BaconID2.Length > 0)
		{
			foreach(Friend pepp in FriendsScript.FriendList)
			{
				if(pepp.ID.Equals(GameMemory.BaconID2))
				{
					BF2 = pepp;
					BG2.BName.text = BF2.Name.ToUpper();
					BG2.BPic.GetComponent<UITexture>().material = BF2.FbarObj.PictureObj.GetComponent<UITexture>().material;
					if (GameMemory.Bacon2Taken == 0)
					{
						BG2.BButtonWait.SetActive (false);
						BG2.BButtonTaken.SetActive(false);
						BG2.BButtonTake.SetActive (true);
					}
					else
					{
						BG2.BButtonWait.SetActive (false);
						BG2.BButtonTake.SetActive(false);
						BG2.BButtonTaken.SetActive (true);
					}
					
					break;
				}
				BG2.BName.text = "FREE BACON!";
				if (GameMemory.Bacon2Taken == 0)
				{
					BG2.BButtonWait.SetActive (false);
					BG2.BButtonTaken.SetActive(false);
					BG2.BButtonTake.SetActive (true);
				}
				else
				{
					BG2.BButtonWait.SetActive (false);
					BG2.BButtonTake.SetActive(false);
					BG2.BButtonTaken.SetActive (true);
				}
			}
		}
		else
		{
			BG2.BName.text = "NO BACON YET";
			BG2.BPic.GetComponent<UITexture>().material.mainTexture = DefaultFace;

			BG2.BButtonTaken.SetActive(false);
			BG2.BButtonTake.SetActive (false);
			BG2.BButtonWait.SetActive (true);
		}
		if(GameMemory.BaconID3.Length > 0)
		{
			foreach(Friend pepp in FriendsScript.FriendList)
			{
				if(pepp.ID.Equals(GameMemory.BaconID3))
				{
					BF3 = pepp;
					BG3.BName.text = BF3.Name.ToUpper();
					BG3.BPic.GetComponent<UITexture>().material = BF3.FbarObj.PictureObj.GetComponent<UITexture>().material;
					if (GameMemory.Bacon3Taken == 0)
					{
						BG3.BButtonWait.SetActive (false);
						BG3.BButtonTaken.SetActive(false);
						BG3.BButtonTake.SetActive (true);
					}
					else
					{
						BG3.BButtonWait.SetActive (false);
						BG3.BButtonTake.SetActive(false);
						BG3.BButtonTaken.SetActive (true);
					}
					
					break;
				}
				BG3.BName.text = "FREE BACON!";	
				if (GameMemory.Bacon3Taken == 0)
				{
					BG3.BButtonWait.SetActive (false);
					BG3.BButtonTaken.SetActive(false);
					BG3.BButtonTake.SetActive (true);
				}
				else
				{
					BG3.BButtonWait.SetActive (false);
					BG3.BButtonTake.SetActive(false);
					BG3.BButtonTaken.SetActive (true);
				}
			}
		}
		else
		{
			BG3.BName.text = "NO BACON YET";
			BG3.BPic.GetComponent<UITexture>().material.mainTexture = DefaultFace;
			
			BG3.BButtonTaken.SetActive(false);
			BG3.BButtonTake.SetActive (false);
			BG3.BButtonWait.SetActive (true);
		}
		
	
		B1.SetActive(true);
		B2.SetActive(true);
		B3.SetActive(true);
		LoadingP.SetActive(false);
		// Returns true on every path.
		return true;
		
		
	}		
}

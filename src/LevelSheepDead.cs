/*
 * Gives a dead level sheep the same hit reactions as the living one, without animation. A tagged
 * projectile plays the angry particles and increments GMSheepHit, and rocket cow contacts
 * increment GMRockCowSheep.
 */
using UnityEngine;

public class LevelSheepDead : MonoBehaviour
{
	public ParticleSystem PAngryS;

	public void PlayAngry()
	{
		if (!PAngryS.isPlaying)
			PAngryS.Play ();
	}

	void OnCollisionEnter(Collision coll) {
		if (coll.collider.tag.Equals ("Proj"))
		{
			PlayAngry ();
			GameMemory.GMSheepHit++;
		} else if (coll.transform.root.GetComponent<CowSpawner>() != null)
		{
			if (coll.transform.root.GetComponent<CowSpawner>().ThisCow == CowSpawner.CowType.RocketCow)
			{
				if (coll.transform.parent.GetComponent<Rocket>() != null && !coll.transform.parent.GetComponent<Rocket>().HasBeenPlayed)
				{
					PlayAngry ();
					coll.transform.parent.GetComponent<Rocket> ().HasBeenPlayed = true;
					GameMemory.GMRockCowSheep++;
				} else if (coll.transform.root.GetComponent<CowSpawner>().Cow.GetComponent<RocketCowHolder>() != null && !coll.transform.root.GetComponent<CowSpawner>().Cow.GetComponent<RocketCowHolder>().RCS.HasBeenPlayed)
				{
					coll.transform.root.GetComponent<CowSpawner>().Cow.GetComponent<RocketCowHolder>().RCS.HasBeenPlayed = true;
					GameMemory.GMRockCowSheep++;
					PlayAngry ();
				}
			}
		} else if (coll.transform.GetComponent<Rocket >() != null)
		{

			// Setting HasBeenPlayed on first contact keeps later contacts from counting the same
			// rocket while the flag stays set.
			if (!coll.transform.GetComponent<Rocket> ().HasBeenPlayed)
			{
				coll.transform.GetComponent<Rocket> ().HasBeenPlayed = true;
				GameMemory.GMRockCowSheep++;
				PlayAngry ();
			}
		}else if (coll.transform.GetComponent<RocketCowHolder >() != null )
		{
			if (!coll.transform.GetComponent<RocketCowHolder>().RCS.HasBeenPlayed)
			{
				coll.transform.GetComponent<RocketCowHolder>().RCS.HasBeenPlayed = true;
				GameMemory.GMRockCowSheep++;
				PlayAngry ();
			}
		}
	}
}

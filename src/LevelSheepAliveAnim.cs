/*
 * Animates a level sheep with a random idle loop and a cosmetic hat, and reacts to hits. OnEnable
 * resets the animation and schedules PlayAnim, which plays a random clip and reschedules itself.
 * PlaySheep interrupts that loop for one fixed clip before resuming it. Collisions play the angry
 * particles and increment GameMemory hit counters.
 */
using UnityEngine;

public class LevelSheepAliveAnim : MonoBehaviour
{
	public Animation OwnAnim;
	float RandomTimer;
	public AnimationClip[] AnimList;
	public AnimationClip WinAnim;
	AnimationClip CurAnimClip;
	Vector3 rot;
	public ParticleSystem PAngryS;
	public GameObject[] Hats;

	void OnEnable ()
	{
		OwnAnim = GetComponent<Animation> ();
		// Cancelling first means a re-enable does not stack a second PlayAnim loop on top of one
		// still pending.
		CancelInvoke ("PlayAnim");
		OwnAnim [OwnAnim.clip.name].time = 0;
		OwnAnim.Stop ();
		RandomTimer = 0;
		Invoke ("PlayAnim", 2);
		// Assumes at least four hats. Random.Range(0,100) yields 0 to 99, so the under-25 test
		// gives a 25% chance that one random hat is shown.
		Hats[0].SetActive(false);
		Hats[1].SetActive(false);
		Hats[2].SetActive(false);
		Hats[3].SetActive(false);
		if (Random.Range (0, 100) < 25)
		{
			Hats[Random.Range(0,Hats.Length)].SetActive(true);
		}

	}

	public void PlayAnim ()
	{
		CurAnimClip = AnimList [Random.Range (0, AnimList.Length)];
		OwnAnim [CurAnimClip.name].time = 0;
		// The next clip starts 2 to 5 seconds after this one ends; e.g. a 1.5 s clip with a roll
		// of 3 waits 4.5 s.
		RandomTimer = Random.Range(2.0f,5) + CurAnimClip.length;
		OwnAnim.clip = CurAnimClip;
		OwnAnim.Play ();
		Invoke ("PlayAnim", RandomTimer);
	}

	public void PlaySheep()
	{
		CancelInvoke ("PlayAnim");
		// Stopping the loop and delaying by 0.05 to 0.2 s staggers sheep that receive this call
		// together.
		Invoke ("PlaySheepAnim",Random.Range(0.05f,0.2f));
	}

	void PlaySheepAnim()
	{
		CurAnimClip = OwnAnim["IdleLevelSheepAnimation3"].clip;
		OwnAnim.clip = CurAnimClip;
		OwnAnim.Play ();
		RandomTimer = Random.Range(2.0f,5) + CurAnimClip.length;
		Invoke ("PlayAnim", RandomTimer);
	}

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
					coll.transform.parent.GetComponent<Rocket> ().HasBeenPlayed = true;
					GameMemory.GMRockCowSheep++;
					PlayAngry ();
				}else if (coll.transform.root.GetComponent<CowSpawner>().Cow.GetComponent<RocketCowHolder>() != null && !coll.transform.root.GetComponent<CowSpawner>().Cow.GetComponent<RocketCowHolder>().RCS.HasBeenPlayed)
				{
					coll.transform.root.GetComponent<CowSpawner>().Cow.GetComponent<RocketCowHolder>().RCS.HasBeenPlayed = true;
					GameMemory.GMRockCowSheep++;
					PlayAngry ();
				}
			}
		} else if (coll.transform.GetComponent<Rocket >() != null)
		{
			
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

/*
 * Decides, for each spawn point, whether a cow appears and of which kind, then replaces the
 * placeholder Cow child with the matching prefab. OnEnable hides the object the first time it is
 * enabled, and CowCollCheck turns it back on. CowCollCheck removes the spawner when an object from
 * another group overlaps its cow. SetCow then applies round-based chance rolls and the shared
 * Placement counters, and resolves the Random types into concrete ones through CowChoose, which
 * repeats the same gating. The local positions and rotations recorded after each spawn, plus RCSP
 * for rockets, are what ResetTheCow restores; a spawner that fails a check destroys its own
 * GameObject and returns false.
 */
using UnityEngine;

public class CowSpawner : MonoBehaviour
{
	public GameObject Cow;
	public Vector3 CowPos;
	public enum CowType
	{
		DefaultCow,
		RocketCow,
		BombCow,
		BalloonCow,
		RandomCow,
		RandomSpecialCow,
		RandomADDCows,
		PiggyBank
	}
	public static CowType[] CowTypeHolder = new CowType[] {CowType.DefaultCow,CowType.RocketCow,CowType.DefaultCow,CowType.BombCow,CowType.DefaultCow,CowType.DefaultCow};
	/// <summary>
	/// Pool for RandomSpecialCow: a rocket or a bomb, one chance in two each.
	/// </summary>
	public static CowType[] CowSpecialTypes = new CowType[] {CowType.RocketCow,CowType.BombCow};
	/// <summary>
	/// Pool for RandomCow and the non-pig RandomADDCows case. Four of the six entries are
	/// DefaultCow, so a draw gives a plain cow two times in three, and a rocket or a bomb one time
	/// in six each. It holds no PiggyBank, which is what ends the reroll recursion in CowChoose.
	/// </summary>
	public static CowType[] CowAFTERADD = new CowType[] {CowType.DefaultCow,CowType.RocketCow,CowType.DefaultCow,CowType.BombCow,CowType.DefaultCow,CowType.DefaultCow};
	/// <summary>
	/// Makes OnEnable hide the spawner only on its first enable.
	/// </summary>
	private bool FirstOff = true;
	/// <summary>
	/// SetCow overwrites this with CowMasterList.SCows. The branches below use index 0 for rocket,
	/// 1 for piggy bank, 2 for bomb and 3 for plain cow.
	/// </summary>
	public GameObject[] CowObjTypesSet = new GameObject[4];
	public Vector3 Position;
	public Vector3 Rotation;
	private Quaternion rotCowSpawn;
	public bool CanRotate = false;
	public Vector3 CowSPos;
	public Vector3 CowSRot;
	public bool CheckedColl = false;
	/// <summary>
	/// When true, the overlap scan is skipped, SetCow forces its roll to zero, and every gate that
	/// starts with !CheckedSpawn no longer applies.
	/// </summary>
	public bool CheckedSpawn = false;
	public CowType ThisCow = CowType.DefaultCow;
	public int UpgradeLvlDaily;
	public float RandRoll;
	private Quaternion CowSpawnRot;
	private Vector3 RCSP;
	/// <summary>
	/// Percent thresholds: a roll greater than the chance removes the spawner, so a value of 85
	/// keeps rolls 0 to 85.
	/// </summary>
	public float ChanceToSpawnRocket = 85;
	public float ChanceToSpawnBomb = 85;
	public float ChanceToSpawnNormal = 85;

	private void OnEnable () {
		// Balloon cows are handled as bombs everywhere below, so the type is converted on each
		// enable.
		if(ThisCow == CowType.BalloonCow)
		{
			ThisCow = CowType.BombCow;
		}
		if(FirstOff)
		{
			FirstOff = false;
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Destroys this spawner and returns false when something outside its own group overlaps its
	/// cow. Otherwise it returns true, and it always returns true when CheckedSpawn is set.
	/// </summary>
	public bool CowCollCheck () {
	gameObject.SetActive(true);
	// Searches a radius of 2.3 around the placeholder cow's current world position.
	Collider[] Colliders = Physics.OverlapSphere(Cow.transform.position,2.3f);
	CheckedColl = true;
	if(!CheckedSpawn)
	{
		foreach (Collider coll in Colliders) {
			bool NotTooClose = false;
				// && binds tighter than ||, so this reads as (different parent and not named
				// Gengon001) or tagged SBD or tagged Cow. Everything else in the sphere is
				// ignored.
				if(coll.transform.parent != transform.parent && !coll.transform.name.Equals("Gengon001") || coll.tag.Equals("SBD") || coll.tag.Equals("Cow"))
				{
					// The collider is part of a cow prefab, whose group sits four parents up. A
					// different group removes this spawner; a matching or shallower hierarchy
					// counts as harmless.
					if(coll.transform.parent != null && coll.transform.parent.name.Equals("Cow"))
					{
						if(coll.transform.parent.parent != null)
						{
							if(coll.transform.parent.parent.parent != null)
							{
								if(coll.transform.parent.parent.parent.parent != null)
								{
									if(coll.transform.parent.parent.parent.parent != transform.parent)
									{
									Destroy(gameObject);
									return false;
									}
									else
									{
										NotTooClose = true;
									}
								}
								NotTooClose = true;
							}
							NotTooClose = true;
						}
						NotTooClose = true;
					}
					// A collider that is itself named Cow is compared three parents up instead.
					if(coll.name.Equals("Cow"))
					{
						if(coll.transform.parent.parent.parent != transform.parent)
						{
							Destroy(gameObject);
							return false;
						}
						else
						{
							NotTooClose = true;
						}
					}
					// Any qualifying overlap that was not recognised as part of a cow removes the
					// spawner.
					if(!NotTooClose)
					{
						Destroy(gameObject);
						return false;
					}
				}
		}
	}
	return true;
	}

	/// <summary>
	/// forcedSpawn, like CheckedSpawn, sets the roll to zero, so the chance test passes for any
	/// non-negative chance. The count cap still applies unless Placement.PlayDaily is set. This
	/// method sets rotCowSpawn and CowObjTypesSet, and CowChoose relies on both.
	/// </summary>
	public bool SetCow (bool forcedSpawn = false){
	CowObjTypesSet = CowMasterList.SCows;
	// A random yaw between 0 and 360 degrees is applied to the placeholder now and reused for the
	// spawned prefab.
	if(CanRotate)
	{
		rotCowSpawn = Quaternion.identity;
		float rdmRot = Random.Range(0.0f,360.0f);
		rotCowSpawn.eulerAngles = new Vector3(0.0f,rdmRot,0.0f);
		Cow.transform.rotation = rotCowSpawn;
		
	}
	else
	{
		rotCowSpawn = transform.rotation;
	}
	// Uses the integer overload, so the roll is 0 to 99. Example with ChanceToSpawnNormal at 85:
	// rolls 86 to 99 fail, which is 14 in 100.
	float randRoll = Random.Range(0,100);
	if(forcedSpawn || CheckedSpawn)
	{randRoll = 0;}
	RandRoll = randRoll;
	CowSpawnRot = rotCowSpawn;
	if(ThisCow == CowType.DefaultCow)
	{
		// From round 2 on, outside daily play, a failed roll or a reached MaxCowSpwn removes this
		// spawner.
		if(!CheckedSpawn && GameMemory.CurrentRound > 1 && randRoll>ChanceToSpawnNormal && !Placement.PlayDaily || Placement.CowsSpawned >= Placement.MaxCowSpwn && !Placement.PlayDaily)
		{
			Destroy(gameObject);
			return false;
		}
		if(!CheckedSpawn && GameMemory.CurrentRound <= 1 && !Placement.PlayDaily) //If this is the first round
		{
			// In round 1 the very first cow always spawns, and later ones face the same roll and
			// cap.
			if(Placement.CowsSpawned == 0)
			{
				
			}
			else if(randRoll > ChanceToSpawnNormal || Placement.CowsSpawned >= Placement.MaxCowSpwn)
			{
				Destroy(gameObject);
				return false;
			}
		}
		
		// The placeholder is discarded only once the spawn is certain. CowsSpawned counts every
		// plain, rocket and bomb cow toward MaxCowSpwn.
		Destroy(Cow.gameObject);
		Placement.CowsSpawned +=1;
		
		// Created far away at (-200,-200,-200), then parented and moved to a local offset, so the
		// world spawn point does not matter.
		Cow = (GameObject)Instantiate(CowObjTypesSet[3], new Vector3(-200,-200,-200),rotCowSpawn);
		
		Cow.transform.parent = transform;
		Cow.transform.localPosition = new Vector3(0.0f,1.5f,0.5f);
		// Spawner and cow local transforms are recorded here; ResetTheCow puts the cow back from
		// Position and Rotation.
		CowSPos=transform.localPosition;
		CowSRot=transform.localEulerAngles;
		Position = Cow.transform.localPosition;
		Rotation = Cow.transform.localEulerAngles;
		CowPos = Cow.transform.localPosition;
		
		return true;
	}
	if(ThisCow == CowType.RocketCow)
	{
		if(!CheckedSpawn && GameMemory.CurrentRound > 1 && randRoll>ChanceToSpawnRocket && !Placement.PlayDaily || Placement.CowsSpawned >= Placement.MaxCowSpwn && !Placement.PlayDaily)
		{
			Destroy(gameObject);
			return false;
		}
		if(!CheckedSpawn && GameMemory.CurrentRound <= 1 && !Placement.PlayDaily) //If this is the first round
		{
			if(Placement.CowsSpawned == 0)
			{
				
			}
			else if(randRoll > ChanceToSpawnRocket || Placement.CowsSpawned >= Placement.MaxCowSpwn)
			{
				Destroy(gameObject);
				return false;
			}
		}
		
		Destroy(Cow.gameObject);
		
		Placement.CowsSpawned +=1;
		Cow = (GameObject)Instantiate(CowObjTypesSet[0], new Vector3(-200,-200,-200),rotCowSpawn);
		
		Cow.transform.parent = transform;
		
		Cow.transform.localPosition = new Vector3(-0.41f,0.0f,0.43f);
		// With random rotation, the rocket faces the world origin at its own height; otherwise it
		// gets a fixed yaw of 270 degrees.
		if(CanRotate)
		{Cow.transform.LookAt(new Vector3(0.0f,Cow.transform.position.y,0.0f));}
		else{Cow.transform.localEulerAngles = new Vector3(0.0f,270.0f,0.0f);}
		// The starting local position of the rocket child, restored by ResetTheCow.
		RCSP = Cow.GetComponent<RocketCowHolder>().RC.transform.localPosition;
		CowSPos=transform.localPosition;
		CowSRot=transform.localEulerAngles;
		Position = Cow.transform.localPosition;
		Rotation = Cow.transform.localEulerAngles;
		CowPos = Cow.transform.localPosition;
		// A non-zero daily level becomes DUL, which replaces RocketCowUpgradeLevel in Rocket.Fly.
		if(UpgradeLvlDaily!=0)
		{Cow.GetComponent<RocketCowHolder>().RCS.DUL=UpgradeLvlDaily;
		}
		
		return true;
	}
	if(ThisCow == CowType.BombCow)
	{
		if(!CheckedSpawn && GameMemory.CurrentRound > 1 && randRoll>ChanceToSpawnBomb && !Placement.PlayDaily|| Placement.CowsSpawned >= Placement.MaxCowSpwn && !Placement.PlayDaily)
		{
			Destroy(gameObject);
			return false;
		}
		if(!CheckedSpawn && GameMemory.CurrentRound <= 1 && !Placement.PlayDaily) //If this is the first round
		{
			if(Placement.CowsSpawned == 0)
			{
				
			}
			else if(randRoll > ChanceToSpawnBomb || Placement.CowsSpawned >= Placement.MaxCowSpwn)
			{
				Destroy(gameObject);
				return false;
			}
		}
		Destroy(Cow.gameObject);
		Cow = (GameObject)Instantiate(CowObjTypesSet[2], new Vector3(-200,-200,-200),rotCowSpawn);
		Cow.transform.parent = transform;
		Cow.transform.localPosition = new Vector3(0.0f,-0.03f,0.0f);
		// Bomb cows use the chosen rotation as a local rotation under the spawner.
		Cow.transform.localRotation = CowSpawnRot;
		Placement.CowsSpawned +=1;
		CowSPos=transform.localPosition;
		CowSRot=transform.localEulerAngles;
		Position = Cow.transform.localPosition;
		Rotation = Cow.transform.localEulerAngles;
		CowPos = Cow.transform.localPosition;
		if(UpgradeLvlDaily!=0)
		{Cow.GetComponent<Bomb>().DUL=UpgradeLvlDaily;
		}
		return true;
	}
	if(ThisCow == CowType.PiggyBank)
	{
		Debug.Log("Piggy "+CheckedSpawn+" "+Placement.PiggySpawned+" "+GameMemory.TutorialLevels+" "+GameMemory.CurrentRound);
		// Outside the tutorial (TutorialLevels 0), an earlier pig (unless CheckedSpawn) or a round
		// below 3 hands the choice to CowChoose, as does TuTReset at 1. The PiggyBank branch there
		// then decides again.
		if(!CheckedSpawn && Placement.PiggySpawned == 1 && GameMemory.TutorialLevels == 0 || GameMemory.CurrentRound < 3 && GameMemory.TutorialLevels == 0 || GameMemory.TuTReset == 1)
			{return CowChoose();}
		
		// Pigs are not counted in CowsSpawned and skip the cap. PiggySpawned set to 1 is the
		// marker that the checks above and in CowChoose test.
		Placement.PigSpawnedNow = true;
		Placement.PiggySpawned = 1;
		Destroy(Cow.gameObject);
		
		Cow = (GameObject)Instantiate(CowObjTypesSet[1], new Vector3(-200,-200,-200),rotCowSpawn);
		
		Cow.transform.parent = transform;
		Cow.transform.localPosition = new Vector3(0.0f,1.5f,0.0f);
		CowSPos=transform.localPosition;
		CowSRot=transform.localEulerAngles;
		Position = Cow.transform.localPosition;
		Rotation = Cow.transform.localEulerAngles;
		CowPos = Cow.transform.localPosition;
		
		return true;
	}
	// The concrete type is stored in ThisCow, so ResetTheCow later sees it.
	if(ThisCow == CowType.RandomCow)
	{
		ThisCow = 	CowAFTERADD[Random.Range(0,CowAFTERADD.Length)];
		return CowChoose();
		
	}
	if(ThisCow == CowType.RandomSpecialCow)
	{
		ThisCow = 	CowSpecialTypes[Random.Range(0,CowSpecialTypes.Length)];
		return CowChoose();
		
	}
	// A pig requested for this round takes priority over the regular pool.
	if(ThisCow == CowType.RandomADDCows)
	{
		if(Placement.SetPigThisRound)
		{
			ThisCow = CowType.PiggyBank;
		}
		else
		{
			ThisCow = 	CowAFTERADD[Random.Range(0,CowAFTERADD.Length)];
		}
		return CowChoose();
		
	}

	// Types with no branch above remove the spawner.
	Destroy(gameObject);
	return false;
	}

	/// <summary>
	/// Second pass for types resolved from the Random kinds or a deferred pig. Unlike SetCow, it
	/// rolls 0 to 100 (101 values, so a chance of 85 fails on 15 of them) and never zeroes the
	/// roll. It also removes the spawner at the cap even in daily play.
	/// </summary>
	private bool CowChoose () {

	if(Placement.CowsSpawned >= Placement.MaxCowSpwn) //If the spawned count has reached the max, destroy the cowSpawner Obj
	{
		Destroy(gameObject);
		return false;
	}
	float randRoll = Random.Range(0,101);
	if(ThisCow == CowType.DefaultCow)
	{
		if(!CheckedSpawn && GameMemory.CurrentRound > 1 && randRoll>ChanceToSpawnNormal && !Placement.PlayDaily || Placement.CowsSpawned >= Placement.MaxCowSpwn)
		{
			Destroy(gameObject);
			return false;
		}
		if(!CheckedSpawn && GameMemory.CurrentRound <= 1 && !Placement.PlayDaily) //If this is the first round
		{
			if(Placement.CowsSpawned == 0)
			{
				
			}
			else if(randRoll > ChanceToSpawnNormal || Placement.CowsSpawned >= Placement.MaxCowSpwn)
			{
				Destroy(gameObject);
				return false;
			}
		}
		
		Placement.CowsSpawned +=1;
		Destroy(Cow.gameObject);
		Cow = (GameObject)Instantiate(CowObjTypesSet[3], new Vector3(-200,-200,-200),rotCowSpawn);
		
		Cow.transform.parent = transform;
		Cow.transform.localPosition = new Vector3(0.0f,1.5f,0.5f);
		CowSPos=transform.localPosition;
		CowSRot=transform.localEulerAngles;
		Position = Cow.transform.localPosition;
		Rotation = Cow.transform.localEulerAngles;
		CowPos = Cow.transform.localPosition;
		return true;
	}
	if(ThisCow == CowType.RocketCow)
	{
		if(!CheckedSpawn && GameMemory.CurrentRound > 1 && randRoll>ChanceToSpawnRocket && !Placement.PlayDaily || Placement.CowsSpawned >= Placement.MaxCowSpwn)
		{
			Destroy(gameObject);
			return false;
		}
		if(!CheckedSpawn && GameMemory.CurrentRound <= 1 && !Placement.PlayDaily) //If this is the first round
		{
			if(Placement.CowsSpawned == 0)
			{
				
			}
			else if(randRoll > ChanceToSpawnRocket || Placement.CowsSpawned >= Placement.MaxCowSpwn) 
			{
				Destroy(gameObject);
				return false;
			}
		}
		Destroy(Cow.gameObject);
		Cow = (GameObject)Instantiate(CowObjTypesSet[0], new Vector3(-200,-200,-200),rotCowSpawn);
		
		Cow.transform.parent = transform;
		Cow.transform.localPosition = new Vector3(-0.41f,0.0f,0.43f);
		if(CanRotate)
		{Cow.transform.LookAt(new Vector3(0.0f,Cow.transform.position.y,0.0f));}
		else{Cow.transform.localEulerAngles = new Vector3(0.0f,270.0f,0.0f);}
		RCSP = Cow.GetComponent<RocketCowHolder>().RC.transform.localPosition;
		Placement.CowsSpawned +=1;
		CowSPos=transform.localPosition;
		CowSRot=transform.localEulerAngles;
		Position = Cow.transform.localPosition;
		Rotation = Cow.transform.localEulerAngles;
		CowPos = Cow.transform.localPosition;
		if(UpgradeLvlDaily!=0)
		{Cow.GetComponent<RocketCowHolder>().RCS.DUL=UpgradeLvlDaily;
		}
		return true;
	}
	if(ThisCow == CowType.BombCow)
	{
		if(!CheckedSpawn && GameMemory.CurrentRound > 1 && randRoll>ChanceToSpawnBomb && !Placement.PlayDaily || Placement.CowsSpawned >= Placement.MaxCowSpwn)
		{
			Destroy(gameObject);
			return false;
		}
		if(!CheckedSpawn && GameMemory.CurrentRound <= 1 && !Placement.PlayDaily) //If this is the first round
		{
			if(Placement.CowsSpawned == 0)
			{
				
			}
			else if(randRoll > ChanceToSpawnBomb || Placement.CowsSpawned >= Placement.MaxCowSpwn)
			{
				Destroy(gameObject);
				return false;
			}
		}
		Destroy(Cow.gameObject);
		Cow = (GameObject)Instantiate(CowObjTypesSet[2], new Vector3(-200,-200,-200),rotCowSpawn);
		
		Cow.transform.parent = transform;
		Cow.transform.localPosition = new Vector3(0.0f,-0.03f,0.0f);
		Cow.transform.localRotation = CowSpawnRot;
		Placement.CowsSpawned +=1;
		CowSPos=transform.localPosition;
		CowSRot=transform.localEulerAngles;
		Position = Cow.transform.localPosition;
		Rotation = Cow.transform.localEulerAngles;
		CowPos = Cow.transform.localPosition;
		if(UpgradeLvlDaily!=0)
		{Cow.GetComponent<Bomb>().DUL=UpgradeLvlDaily;
		}
		return true;
	}
	if(ThisCow == CowType.PiggyBank)
	{
			
			// A pig needs SetPigThisRound, no earlier pig, and round 3 or later. Otherwise a
			// regular type is drawn and this method runs again; since CowAFTERADD holds no
			// PiggyBank, the recursion goes only one level deep.
			if(!Placement.SetPigThisRound || Placement.PiggySpawned == 1 || GameMemory.CurrentRound < 3)
			{
					ThisCow = 	CowAFTERADD[Random.Range(0,CowAFTERADD.Length)];
					return CowChoose();
			}
			
			
			// Clearing the request allows at most one pig per SetPigThisRound.
			Placement.SetPigThisRound = false;
			Placement.PigSpawnedNow = true;
			Placement.PiggySpawned = 1;
			Destroy(Cow.gameObject);
			Cow = (GameObject)Instantiate(CowObjTypesSet[1], new Vector3(-200,-200,-200),rotCowSpawn);
			Cow.transform.parent = transform;
			Cow.transform.localPosition = new Vector3(0.0f,1.5f,0.0f);
			CowSPos=transform.localPosition;
			CowSRot=transform.localEulerAngles;
			Position = Cow.transform.localPosition;
			Rotation = Cow.transform.localEulerAngles;
			CowPos = Cow.transform.localPosition;
			
			return true;
	}

	Destroy(gameObject);
	return false;
	}

	/// <summary>
	/// Puts an already spawned cow back in place for reuse; PiggyBank cows are left as they are.
	/// </summary>
	public void ResetTheCow()
	{
	
		if(ThisCow == CowType.BalloonCow)
		{
			ThisCow = CowType.BombCow;
		}
		if(ThisCow == CowType.BombCow)
		{
			Cow.GetComponent<Bomb>().ResetTheBomb();
			// Bombs return to the spawner's origin with the recorded rotation, not to the recorded
			// Position.
			Cow.transform.localPosition = Vector3.zero;
			Cow.transform.localEulerAngles = Rotation;
		}
		else if(ThisCow == CowType.RocketCow)
		{
			Cow.GetComponent<RocketCowHolder>().RCS.ResetRocket();
			Cow.transform.localPosition = Position;
			Cow.GetComponent<RocketCowHolder>().RC.transform.localPosition = RCSP;
		}
		else if(ThisCow == CowType.DefaultCow)
		{
			// For plain cows, the recorded holder offsets are applied to the holder's ChildCow.
			// Making it kinematic stops physics from moving it.
			Cow.GetComponent<CowDHolder>().ChildCow.transform.localPosition = Position;
			Cow.GetComponent<CowDHolder>().ChildCow.transform.localEulerAngles = Rotation;
			Cow.GetComponent<CowDHolder>().ChildCow.rigidbody.isKinematic = true;
		}
	
	}
}

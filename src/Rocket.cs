/*
 * Drives a rocket cow. A qualifying collision or a BombFly call launches it once per flight,
 * paying gold and updating GameMemory stats. Fly then adds growing thrust every 0.02 s until
 * TimeOut ends the flight, and the fifteenth collision of a flight detaches the Board as its own
 * physics body. ResetRocket restores everything Start captured and cancels all scheduled calls, so
 * the rocket can launch again.
 */
using UnityEngine;

public class Rocket : MonoBehaviour {

// Rocket fire and explosion script
public bool flying = false;
public AudioClip BlastOff;
public AudioSource OwnEffect;
public AudioSource OwnFlight;
public AudioClip Flight;
public AudioClip FlightEnd;
public GameObject ExplosionParticles;
public ParticleSystem Plume1;
public ParticleSystem Plume2;
public ParticleSystem GoldParticles;
public TrailRenderer MooLine;
public float FlightSpeed = 1.0f;

public GameObject Shadow;
private Vector3 CollDir;

public GameObject Board;
private Vector3 CowPos;
private Vector3 CowRot;
private Vector3 PCowPos;
public Quaternion ThisCowRot;
private int hitCount = 0;
private bool FlightSoundOn = false;
private bool firsthit = false;
public float BlastOffTimer = 1.0f;
public float EndSoundTimer = 0.5f;
private float flightPower = 0;
private bool detatch = false;
public int DUL;
public bool HasBeenPlayed = false;

public ExplodeScript ThisRocketBomb;

/// <summary>
/// Captures the rest poses that ResetRocket returns to.
/// </summary>
private void Start()
{
CowPos = Board.transform.localPosition;
CowRot = Board.transform.localEulerAngles;
PCowPos = transform.localPosition;
}

public void StopInvoke()
{
	CancelInvoke("Fly");
}
/// <summary>
/// Launches without needing a collision; ignored while already flying.
/// </summary>
public void BombFly()
{
	if(!flying)
	{
		flying = true;
		GameMemory.GMRockCow++;
		GameMemory.GMCowsShot++;
		GameMemory.CowsSinceRunStart++;
		GameMemory.GMCow1Run++;
		GameMemory.GMRockCow1Run++;
		MooLine.enabled = true;
		if(GameMemory.WhichSheep.Equals("Fluffy"))
		{
			// Gold per launch is SCowGoldStart plus SCowGoldPerLevel times CashCowUpgradeLevel,
			// plus 2 with the Fluffy sheep. For example, 5 + 1×3 = 8, or 10 with Fluffy. The popup
			// shows that amount times GoldDoubleBought.
			GameMemory.CowCoinsInCurrentRound += 2+Prices.SCowGoldStart+(Prices.SCowGoldPerLevel*GameMemory.CashCowUpgradeLevel);
			PopUpNumberSystem.GoldNumber(transform.position+new Vector3(0,1.5f,0), (2+Prices.SCowGoldStart+(Prices.SCowGoldPerLevel*GameMemory.CashCowUpgradeLevel))*GameMemory.GoldDoubleBought);
		}
		else
		{
			GameMemory.CowCoinsInCurrentRound += Prices.SCowGoldStart+(Prices.SCowGoldPerLevel*GameMemory.CashCowUpgradeLevel);
			PopUpNumberSystem.GoldNumber(transform.position+new Vector3(0,1.5f,0), (Prices.SCowGoldStart+(Prices.SCowGoldPerLevel*GameMemory.CashCowUpgradeLevel))*GameMemory.GoldDoubleBought);
		}
		GoldParticles.gameObject.SetActive(true);
		// Unparented so the gold burst stays where the rocket launched.
		GoldParticles.transform.parent = null;
		GoldParticles.transform.eulerAngles = new Vector3(270,0,0);
		GoldParticles.Play(true);
		Plume1.gameObject.SetActive(true);
		Plume2.gameObject.SetActive(true);
		
		OwnEffect.clip = BlastOff;
		if(gameObject.activeSelf)
		{OwnEffect.Play();}
		// Gravity goes off and Fly runs every 0.02 s. FlightSoundStart, after BlastOffTimer, arms
		// the flight timer.
		rigidbody.useGravity=false;
		InvokeRepeating("Fly",0.0f,0.02f);
		Invoke("FlightSoundStart",BlastOffTimer);
	}
}
private void EndSound()
{
	OwnEffect.clip = FlightEnd;
	if(gameObject.activeSelf)
	{OwnEffect.Play();}
}
private void OnCollisionEnter (Collision coll) {
	hitCount += 1;
	// On the 15th collision of a flight, the Board becomes a separate rigidbody at the root and is
	// added to Placement.RocketCowAlone; ResetRocket reattaches it.
	if(flying && hitCount == 15 && !detatch)
	{
		detatch = true;
		Shadow.SetActive(true);
		Board.AddComponent("Rigidbody");
		Board.rigidbody.WakeUp();
		
		Board.transform.parent = Board.transform.root;
		Placement.RocketCowAlone.Add(Board);
		Board.transform.localScale += new Vector3(0.01f,0.01f,0.01f);
	}
	else if(firsthit && (coll.relativeVelocity.sqrMagnitude > 4 && Placement.LevelPlaying && !Placement.FloorMoving) ||(Placement.LevelPlaying && coll.transform.tag.Equals("Cow") && coll.transform.parent != transform.parent && !Placement.FloorMoving || !Placement.FloorMoving && coll.transform.tag.Equals("Proj")))
	{
		if(!flying)//No flying buddy, start it!
		{
			flying = true;
			GameMemory.GMRockCow++;
			GameMemory.GMCowsShot++;
			GameMemory.CowsSinceRunStart++;
			GameMemory.GMCow1Run++;
			GameMemory.GMRockCow1Run++;
			MooLine.enabled = true;
			
			if(GameMemory.WhichSheep.Equals("Fluffy"))
			{
				GameMemory.CowCoinsInCurrentRound += 2+Prices.SCowGoldStart+(Prices.SCowGoldPerLevel*GameMemory.CashCowUpgradeLevel);
				PopUpNumberSystem.GoldNumber(transform.position+new Vector3(0,1.5f,0), (2+Prices.SCowGoldStart+(Prices.SCowGoldPerLevel*GameMemory.CashCowUpgradeLevel))*GameMemory.GoldDoubleBought);
			}
			else
			{
				GameMemory.CowCoinsInCurrentRound += Prices.SCowGoldStart+(Prices.SCowGoldPerLevel*GameMemory.CashCowUpgradeLevel);
				PopUpNumberSystem.GoldNumber(transform.position+new Vector3(0,1.5f,0), (Prices.SCowGoldStart+(Prices.SCowGoldPerLevel*GameMemory.CashCowUpgradeLevel))*GameMemory.GoldDoubleBought);
			}
			GoldParticles.gameObject.SetActive(true);
			GoldParticles.transform.parent = null;
			GoldParticles.transform.eulerAngles = new Vector3(270,0,0);
			GoldParticles.Play(true);
			Plume1.gameObject.SetActive(true);
			Plume2.gameObject.SetActive(true);
			
			OwnEffect.clip = BlastOff;
		if(gameObject.activeSelf)
		{OwnEffect.Play();}
			
			rigidbody.useGravity=false;
			InvokeRepeating("Fly",0.0f,0.02f);
			Invoke("FlightSoundStart",BlastOffTimer);
			
		}
	}
	else if(Placement.LevelPlaying && !firsthit)
	{
		// The first contact during play only sets firsthit, so a slow first touch does not launch
		// the rocket.
		firsthit = true;
	}
	
}
/// <summary>
/// The first tick after FlightSoundOn schedules TimeOut at 3 + 0.5 × level seconds and EndSound
/// EndSoundTimer earlier. DUL replaces RocketCowUpgradeLevel when it is set; for example, level 2
/// gives 4 s and 3.5 s. Clearing the flag keeps this to once per flight.
/// </summary>
private void Fly()
{
	if(FlightSoundOn)
	{
		if(DUL!=0) {	Invoke("TimeOut",3.0f+0.5f*DUL);
		Invoke("EndSound",3.0f+0.5f*DUL-EndSoundTimer);
		}
		else {
		Invoke("EndSound",3.0f+0.5f*GameMemory.RocketCowUpgradeLevel-EndSoundTimer);
		Invoke("TimeOut",3.0f+0.5f*GameMemory.RocketCowUpgradeLevel);
		}
		FlightSoundOn = false;
		if(gameObject.activeSelf)
		{
		OwnFlight.clip = Flight;
		OwnFlight.Play();
		}
	}
	// Thrust grows by 0.5 per tick, or 25 per second at 50 ticks, and caps at 90 after 180 ticks
	// (3.6 s). Acceleration mode ignores mass.
	flightPower+= 0.5f;
		if(flightPower > 90)
		{flightPower = 90;}
		rigidbody.AddForce(transform.forward * (flightPower),ForceMode.Acceleration);
		
		
}
/// <summary>
/// Ends powered flight and hands the rocket back to gravity; with the Sgt sheep it also explodes
/// through ThisRocketBomb.
/// </summary>
private void TimeOut()
{
	if(MooLine != null)
	{
		MooLine.enabled = false;
	}
	flightPower = 0;
	Plume1.gameObject.SetActive(false);
	Plume2.gameObject.SetActive(false);
	FlightSoundOn = false;
	rigidbody.useGravity=true;
	CancelInvoke("FlightSoundStart");
	CancelInvoke("Fly");
	OwnEffect.Stop();
	OwnFlight.Stop();
	if(GameMemory.WhichSheep.Equals("Sgt"))
	{	ThisRocketBomb.EXPLODE();
	}
}

public void ResetTheBlock()
{
}
private void FlightSoundStart()
{
	FlightSoundOn = true;
}
/// <summary>
/// Removes the Board rigidbody added on detach, restores the poses from Start, and cancels all four
/// scheduled methods, so no stale TimeOut or Fly runs after reuse.
/// </summary>
public void ResetRocket()
{
	detatch = false;
	Shadow.SetActive(false);
	MooLine.enabled = false;
	flightPower = 0;
	Plume1.gameObject.SetActive(false);
	Plume2.gameObject.SetActive(false);
	hitCount = 0;
	Destroy(Board.rigidbody);
	rigidbody.isKinematic = true;
	Board.transform.parent = transform;
	transform.localPosition = PCowPos;
	Board.transform.localPosition = CowPos;
	Board.transform.localEulerAngles = CowRot;
	transform.localEulerAngles = new Vector3(270,0,0);
	gameObject.SetActive(true);
	Board.SetActive(true);
	rigidbody.useGravity=true;
	OwnEffect.Stop();
	OwnFlight.Stop();
	CancelInvoke("TimeOut");
	CancelInvoke("FlightSoundStart");
	CancelInvoke("Fly");
	CancelInvoke("EndSound");
	flying = false;
	FlightSoundOn = false;
}

}

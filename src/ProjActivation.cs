using UnityEngine;
using System.Collections.Generic;

// Sits on the turret's spawn point (Movement.SpawnLock): launches the balls along the turret's forward.
public class ProjActivation : MonoBehaviour {

	public GameObject Ball;
	public GameObject PowerBall;
	public float ShotSpeed = 40f;
	public float FlightTime = 2f;

	public static bool PowerShotON;
	public static bool NextPowerShotON;
	public static bool ShotON;

	private static List<GameObject> BallsFired = new List<GameObject>();

	public void Fire() {
		Movement.ShotsAvailable--;
		bool Power = PowerShotON || NextPowerShotON;
		// An armed power shot is used now; one picked up meanwhile is armed for the next shot.
		if(PowerShotON){
			PowerShotON = NextPowerShotON;
		}
		NextPowerShotON = false;
		GameObject ToFire = Ball;
		if(Power){
			ToFire = PowerBall;
			Movement.CurrentPowerUpEffect.SetActive(PowerShotON);
		}
		GameObject Shot = (GameObject)Instantiate(ToFire, transform.position, transform.rotation);
		Shot.rigidbody.AddForce(transform.forward * ShotSpeed, ForceMode.VelocityChange);
		BallsFired.Add(Shot);
		ShotON = true;
		CancelInvoke("ShotLanded");
		Invoke("ShotLanded", FlightTime);
	}

	// A power shot picked up while the ball was in flight is armed once it has landed.
	private void ShotLanded() {
		ShotON = false;
		if(NextPowerShotON && !PowerShotON && GUIMaster.CurrentlyIngame){
			PowerShotON = true;
			NextPowerShotON = false;
			Movement.CurrentPowerUpEffect.SetActive(true);
		}
	}

	public static void DeleteBalls() {
		foreach(GameObject Shot in BallsFired){
			if(Shot != null){
				Destroy(Shot);
			}
		}
		BallsFired.Clear();
		ShotON = false;
	}
}

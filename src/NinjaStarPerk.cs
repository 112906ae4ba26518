/*
 * Throws a ninja star from this object at a target. It aims at a block's box-collider center or at
 * a spawner's cow.
 */
using UnityEngine;

public class NinjaStarPerk : MonoBehaviour {
	
	public GameObject NinjaStarToThrow;
	public NinjaStar SentNinjaStar;
	
	Vector3 FlyThisWay;
	Vector3 FlyToThisPoint;
	public void ThrowNinjaStar(GameObject TargetToHit) {
		// Rocket and bomb cows are aimed 1 unit higher than other cows.
		if(TargetToHit.GetComponent<CowSpawner>() != null){
			if(TargetToHit.GetComponent<CowSpawner>().ThisCow == CowSpawner.CowType.RocketCow || TargetToHit.GetComponent<CowSpawner>().ThisCow == CowSpawner.CowType.BombCow){
				FlyToThisPoint = TargetToHit.GetComponent<CowSpawner>().Cow.transform.position+new Vector3(0,1,0);
			}else{
				FlyToThisPoint = TargetToHit.GetComponent<CowSpawner>().Cow.transform.position;
			}
		}
		
		// The direction is taken from the spawned star's position, which is this object's
		// position.
		GameObject FiredNinjaStar = (GameObject)Instantiate(NinjaStarToThrow, transform.position, Quaternion.identity);
		if(TargetToHit.GetComponent<goalCubeD>() != null){
			FlyThisWay =  TargetToHit.GetComponent<BoxCollider>().bounds.center - FiredNinjaStar.transform.position;
		}else{
			FlyThisWay = FlyToThisPoint - FiredNinjaStar.transform.position;
		}
		FlyThisWay.Normalize();
		if(TargetToHit.GetComponent<goalCubeD>() != null){
			FiredNinjaStar.transform.LookAt(TargetToHit.GetComponent<BoxCollider>().bounds.center);
		}else{
			FiredNinjaStar.transform.LookAt(FlyToThisPoint);
		}
		// VelocityChange ignores mass, so the star leaves at 15 units per second along the
		// normalized direction, already facing the target.
		FiredNinjaStar.rigidbody.AddForce(FlyThisWay * 15f, ForceMode.VelocityChange);
	}
	
}

/*
 * Shakes this object's local position each physics step while a level is playing, driven by the
 * static Shake and ShakeHeavy flags. Each step offsets it from StartPos by a random amount scaled
 * by ShakeAmount (tripled when heavy), then lowers ShakeAmount by 0.001 and ShakeTime by 0.02, so
 * a shake lasts about ten steps from 0.2 before position and rotation are restored. StartPos is
 * taken from ShakePosStartFrom only on the first shake.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour {
	
	public static bool Shake;
	public static bool ShakeHeavy;
	
	public static float ShakeAmount;
	public static float ShakeTime;
	public static Vector3 StartPos;
	
	public bool shakefromhere;
	
	public Vector3 ShakePosStartFrom;
	public Vector3 ShakeRotStartFrom;
	
	private bool FirstShake;
	// Use this for initialization
	private void Start () {
		ShakeTime = 0.2f;
		ShakeAmount = 0.05f;
	}
	
	private void FixedUpdate () {
		if(!Placement.LevelPlaying){
			shakefromhere = false;
			if(ShakeTime < 0.2f){
				transform.localPosition = StartPos;
				ShakeTime = 0.2f;
				ShakeAmount = 0.05f;
			}
		}
		// Entering play clears any Shake raised beforehand, so a stale request does not fire on
		// the first playing step.
		if(!shakefromhere && Placement.LevelPlaying){
			shakefromhere = true;
			Shake = false;
		}
		if(shakefromhere && !Placement.LevelPlaying){
			shakefromhere = false;
		}
		if(shakefromhere && Shake && Placement.LevelPlaying){
			if(!FirstShake){
				StartPos = ShakePosStartFrom;
				FirstShake = true;
			}
			transform.localPosition = StartPos + new Vector3( Random.insideUnitCircle.x  * ShakeAmount , Random.insideUnitCircle.y * ShakeAmount ,  0 );
			ShakeAmount -= 0.001f;
			ShakeTime -= 0.02f;
			if(ShakeTime <= 0){
				transform.localEulerAngles = ShakeRotStartFrom;
				transform.localPosition = StartPos;
				Shake = false;
				ShakeTime = 0.2f;
				ShakeAmount = 0.05f;
			}
		}
		
		if(shakefromhere && ShakeHeavy && Placement.LevelPlaying){
			if(!FirstShake){
				StartPos = ShakePosStartFrom;
				FirstShake = true;
			}
			transform.localPosition = StartPos + new Vector3( Random.insideUnitCircle.x  * (ShakeAmount * 3 ) , Random.insideUnitCircle.y * (ShakeAmount * 3) ,  0 );
			ShakeAmount -= 0.001f;
			ShakeTime -= 0.02f;
			if(ShakeTime <= 0){
				transform.localEulerAngles = ShakeRotStartFrom;
				transform.localPosition = StartPos;
				ShakeHeavy = false;
				ShakeTime = 0.2f;
				ShakeAmount = 0.05f;
			}
		}
	}
}

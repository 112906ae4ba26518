/*
 * Removes a pickup when its lifetime runs out or play leaves the in-game state. ItemPickedUp marks
 * which item kind it grants.
 */
using UnityEngine;

public class PickUp : MonoBehaviour {
	
	public float SurvivalLength;
	public Animation Round;
	
	/// <summary>
	/// Inside FixedUpdate, Time.deltaTime is the fixed step, so SurvivalLength counts down in
	/// seconds.
	/// </summary>
	void FixedUpdate () {
		SurvivalLength -= Time.deltaTime;
        
       	if(SurvivalLength <= 0 || !GUIMaster.CurrentlyIngame || GUIMaster.CurrentlyEndGameMenu){
			Destroy(gameObject);
		}
	}
	
	public ItemsToPickup ItemPickedUp;
	public enum ItemsToPickup {gold,powershot,timebobble,Gem};
}

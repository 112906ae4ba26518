/*
 * Pays a coin reward once, either when blowG is called or on the first collision. GoldBlown is
 * shared by both paths, so the reward is never paid twice. The amount is SCowGoldStart plus
 * SCowGoldPerLevel times CashCowUpgradeLevel, with 2 more when the selected sheep is "Fluffy", and
 * a popup number shows 1.5 units above the object. The collision path also needs GoldParticles
 * assigned and plays them at the contact point.
 */
using UnityEngine;

public class GoldOn : MonoBehaviour {

	public bool GoldBlown;
	public ParticleSystem GoldParticles;
	
	
	public void blowG() {
		if(!GoldBlown){
			GoldBlown = true;
			if(GameMemory.WhichSheep.Equals("Fluffy")){
				// For example, with start 5, per level 2 and level 3 this adds 5 + 6 + 2 = 13 for
				// Fluffy. The popup value is multiplied by GoldDoubleBought.
				GameMemory.CowCoinsInCurrentRound += 2+Prices.SCowGoldStart+(Prices.SCowGoldPerLevel*GameMemory.CashCowUpgradeLevel);
				PopUpNumberSystem.GoldNumber(transform.position+new Vector3(0,1.5f,0),(2+Prices.SCowGoldStart+(Prices.SCowGoldPerLevel*GameMemory.CashCowUpgradeLevel))*GameMemory.GoldDoubleBought);
			}else{
				GameMemory.CowCoinsInCurrentRound += Prices.SCowGoldStart+(Prices.SCowGoldPerLevel*GameMemory.CashCowUpgradeLevel);
				PopUpNumberSystem.GoldNumber(transform.position+new Vector3(0,1.5f,0),(Prices.SCowGoldStart+(Prices.SCowGoldPerLevel*GameMemory.CashCowUpgradeLevel))*GameMemory.GoldDoubleBought);
			}
		}
	}
	void OnCollisionEnter(Collision coll) {
		if(!GoldBlown && GoldParticles !=null && coll.collider.gameObject !=null){
			GoldBlown = true;
			GoldParticles.transform.position = coll.contacts[0].point;
			// Unparenting keeps the burst where it was placed instead of following this object.
			GoldParticles.transform.parent = null;
			if(GameMemory.WhichSheep.Equals("Fluffy")){
				GameMemory.CowCoinsInCurrentRound += 2+Prices.SCowGoldStart+(Prices.SCowGoldPerLevel*GameMemory.CashCowUpgradeLevel);
				PopUpNumberSystem.GoldNumber(transform.position+new Vector3(0,1.5f,0),(2+Prices.SCowGoldStart+(Prices.SCowGoldPerLevel*GameMemory.CashCowUpgradeLevel))*GameMemory.GoldDoubleBought);
			}else{
				GameMemory.CowCoinsInCurrentRound += Prices.SCowGoldStart+(Prices.SCowGoldPerLevel*GameMemory.CashCowUpgradeLevel);
				PopUpNumberSystem.GoldNumber(transform.position+new Vector3(0,1.5f,0),(Prices.SCowGoldStart+(Prices.SCowGoldPerLevel*GameMemory.CashCowUpgradeLevel))*GameMemory.GoldDoubleBought);
			}
			// An X angle of 270 turns the particle object's forward axis to world up.
			GoldParticles.transform.eulerAngles = new Vector3(270,0,0);
			GoldParticles.Play();
		}
	}
}

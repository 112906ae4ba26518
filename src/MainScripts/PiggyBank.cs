using UnityEngine;

// A piggy bank. On BreakPig's PigChances object it is the loot table a broken piggy draws from, in
// percent of a roll of 1..100: first gold, item, hat token or gem; then within gold the pile (each
// pile's gold is drawn from its [min, max) range), within tokens the hat, within items the zapper
// (else a power shot); and the colour of the reward's label for each kind.
// On the piggy cow a stage can hold it is the piggy itself: a ball or an explosion breaks it, and
// it is opened (BreakPig) when the run ends.
public class PiggyBank : MonoBehaviour {

	public float ChanceOfGold = 60;
	public float ChanceOfItem = 20;
	public float ChanceOfToken = 10;
	public float ChanceOfGem = 10;

	public float CTinyGoldPile = 40;
	public float CSmallGoldPile = 30;
	public float CMediumGoldPile = 15;
	public float CLargeGoldPile = 10;
	public float CVLargeGoldPile = 5;
	public int[] TinyGoldAmount = { 200, 401 };
	public int[] SmallGoldAmount = { 400, 701 };
	public int[] MediumGoldAmount = { 700, 1101 };
	public int[] LargeGoldAmount = { 1100, 1601 };
	public int[] VLargeGoldAmount = { 1600, 3001 };

	public float CPirateHat = 34;
	public float CSoldierHat = 33;
	public float CLadyHat = 33;

	public float CZapper = 50;
	public float CPowerShot = 50;

	public Color GoldColor = new Color(1f, 0.84f, 0f, 1f);
	public Color ItemColor = new Color(0.4f, 0.8f, 1f, 1f);
	public Color TokenColor = new Color(0.85f, 0.5f, 1f, 1f);

	bool Broken;

	void OnCollisionEnter(Collision coll)
	{
		if (coll.collider.tag.Equals("Proj"))
			BomB();
	}

	// Broken by a ball or an explosion: the piggy is the player's, to open when the run ends.
	public void BomB()
	{
		if (Broken)
			return;
		Broken = true;
		GameMemory.GMPig++;
		Placement.PiggyShot++;
		SoundMusic.PlayEffect(SoundMusic.EffectType.Piggy);
		gameObject.SetActive(false);
	}
}

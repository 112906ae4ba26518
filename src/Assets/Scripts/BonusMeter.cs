using UnityEngine;

// The combo bonus meter: combos lower pos (CheckingBlocks), which then creeps back to StartPos.
public class BonusMeter : MonoBehaviour {

	public static float pos;
	public UISprite Meter;
	public float StartPos = 1f;
	public float ReturnSpeed = 0.05f;

	void Awake() {
		pos = StartPos;
	}

	void Update() {
		if(pos < 0){
			pos = 0;
		}
		if(pos < StartPos){
			pos += ReturnSpeed * Time.deltaTime;
			if(pos > StartPos){
				pos = StartPos;
			}
		}
		Meter.fillAmount = 1f - pos / StartPos;
	}
}

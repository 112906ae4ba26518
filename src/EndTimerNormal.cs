using UnityEngine;

// On the game-over countdown of a normal run (GUIMaster.GameOverTimer): counts CheckingBlocks.EndGameTimer
// down while CanCountDown (an ammo crate or a purchase pauses it) and ends the run at zero.
public class EndTimerNormal : MonoBehaviour {

	public static bool CanCountDown;
	public GUIMaster MasterMenu;
	public UILabel TimerLabel;

	void OnEnable() {
		CanCountDown = true;
	}

	void Update() {
		if(CanCountDown && CheckingBlocks.EndGameCheck){
			CheckingBlocks.EndGameTimer -= Time.deltaTime;
			if(CheckingBlocks.EndGameTimer <= 0){
				CheckingBlocks.EndGameTimer = 0;
				CanCountDown = false;
				MasterMenu.PlayerLostTheGame();
			}
		}
		// Shows whole seconds rounded up: 2.3 left reads 3, and only exactly zero reads 0.
		TimerLabel.text = ((int)(CheckingBlocks.EndGameTimer + 0.99f)).ToString();
	}
}

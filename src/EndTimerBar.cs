using UnityEngine;

// On the countdown bar of a daily or tutorial run (GUIMaster.GameOverTimerNoReSupply): counts
// CheckingBlocks.EndGameTimer down while CanCountDown and, at zero, fails the stage (in the
// tutorial with the tutorial's fail popup, before the stage is played again).
public class EndTimerBar : MonoBehaviour {

	public static bool CanCountDown;
	public GUIMaster MasterMenu;
	public UISprite TimerBar;
	public float StartTime = 4f;

	/// <summary>
	/// CanCountDown is set again each time the bar is shown; EndGameTimer itself is not reset here.
	/// </summary>
	void OnEnable() {
		CanCountDown = true;
	}

	void Update() {
		if(CanCountDown && CheckingBlocks.EndGameCheck){
			CheckingBlocks.EndGameTimer -= Time.deltaTime;
			if(CheckingBlocks.EndGameTimer <= 0){
				CheckingBlocks.EndGameTimer = 0;
				CanCountDown = false;
				if(GameMemory.TutorialLevels == 1){
					Tutorial.FailLevel();
				}
				MasterMenu.PlayerLostTheGameDaily();
			}
		}
		// The fill is the remaining share of StartTime: 2 seconds left of 4 fills half the bar.
		TimerBar.fillAmount = CheckingBlocks.EndGameTimer / StartTime;
	}
}

using UnityEngine;

// On a "stage clear" panel (CheckingBlocks.StageClearPanel / StageClearPanelPerfect): hides the panel
// after ShowTime; in the tutorial it then shows the level-one popup after the first stage, and when
// the last tutorial stage was cleared (TutEnd) it ends the run with the end screen.
public class StageClearReset : MonoBehaviour {

	public static bool TutEnd;
	public GUIMaster MasterMenu;
	public float ShowTime = 2f;
	private bool FirstTutorialStage;

	void OnEnable() {
		FirstTutorialStage = GameMemory.TUTORIALENABLED == 1 && GameMemory.CurrentRound == 0;
		Invoke("ResetPanel", ShowTime);
	}

	// Hidden (by ResetPanel, or before its time when the run was left): the tutorial's end is handled or dropped.
	void OnDisable() {
		CancelInvoke("ResetPanel");
		TutEnd = false;
	}

	private void ResetPanel() {
		bool EndRun = TutEnd;
		gameObject.SetActive(false);
		if(EndRun){
			MasterMenu.MenuOpen(GUIMaster.Menus.EndGame);
		}else if(FirstTutorialStage){
			Tutorial.LevelOneCompleted();
		}
	}
}

using UnityEngine;

// The in-game bar showing how much of the stage's goal (CheckingBlocks.ProcentageRequired of its blocks) is toppled.
public class ToppleBar : MonoBehaviour {

	public UISprite Bar;
	public UILabel ToppleLabel;
	public float FillSpeed = 1.5f;

	private static ToppleBar Instance;
	private float Target;
	private float Shown;

	void Awake() {
		Instance = this;
	}

	void Update() {
		Shown = Mathf.MoveTowards(Shown, Target, FillSpeed * Time.deltaTime);
		Bar.fillAmount = Shown;
	}

	// Reads the toppled count again after a block was counted (or a stage started).
	public static void Counter() {
		float Goal = CheckingBlocks.NumOfBlocks * CheckingBlocks.ProcentageRequired;
		if(Goal > 0){
			Instance.Target = CheckingBlocks.NumOfBlocksToppled / Goal;
		}else{
			Instance.Target = 0;
		}
		if(Instance.Target > 1){
			Instance.Target = 1;
		}
		Instance.ToppleLabel.text = ((int)(Instance.Target * 100)).ToString() + "%";
	}

	// A stage was cleared: the bar drains while the next one is built.
	public static void ResetLabel() {
		Instance.Target = 0;
		Instance.ToppleLabel.text = "0%";
	}

	// A run starts or ends: the bar is emptied at once.
	public static void ResetQuickLabel() {
		Instance.Target = 0;
		Instance.Shown = 0;
		Instance.Bar.fillAmount = 0;
		Instance.ToppleLabel.text = "0%";
	}
}

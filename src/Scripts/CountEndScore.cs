using UnityEngine;

// The end screen's score: counts up from 0 to the run's score over CountTime seconds, beside the best score.
public class CountEndScore : MonoBehaviour {

	public UILabel ScoreLabel;
	public UILabel BestScoreLabel;
	public float CountTime = 1.5f;
	private int FinalScore;
	private float Counted;
	private bool Counting;

	public void StartScoreCount() {
		FinalScore = GameMemory.CurrentScore;
		Counted = 0;
		Counting = true;
		ScoreLabel.text = "0";
		BestScoreLabel.text = GameMemory.BestScore.ToString();
	}

	void Update() {
		if(Counting){
			Counted += FinalScore * Time.deltaTime / CountTime;
			if(Counted >= FinalScore){
				Counted = FinalScore;
				Counting = false;
				SoundMusic.PlayEffect(SoundMusic.EffectType.PointsScore);
			}
			ScoreLabel.text = ((int)Counted).ToString();
		}
	}
}

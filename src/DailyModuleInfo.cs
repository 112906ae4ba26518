using UnityEngine;

// On each daily module (Resources "Special/[Special]N"): the balls the daily gives with each vehicle.
public class DailyModuleInfo : MonoBehaviour {

	public int BallAmoutOL = 3;
	public int BallAmoutFE = 3;
	public int BallAmountRB = 3;
	public int BallAmountBH = 3;
	public int BallAmountJ = 3;
}

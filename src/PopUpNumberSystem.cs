using UnityEngine;

// The numbers that pop up in the world: score for toppled blocks, gold for cows and pickups.
// A pool of copies of NumberTemplate (an object with a UILabel) is shown in turn, each for ShowTime seconds.
public class PopUpNumberSystem : MonoBehaviour {

	public static Camera PopCam;
	public GameObject NumberTemplate;
	public int PoolSize = 20;
	public float ShowTime = 1f;
	public Color WoodColor = new Color(1f, 1f, 1f, 1f);
	public Color MetalColor = new Color(0.7f, 0.8f, 1f, 1f);
	public Color GoldColor = new Color(1f, 0.85f, 0.2f, 1f);

	private static PopUpNumberSystem Instance;
	private GameObject[] Numbers;
	private float[] TimeLeft;
	private int NextNumber;

	void Awake() {
		Instance = this;
		Numbers = new GameObject[PoolSize];
		TimeLeft = new float[PoolSize];
		for(int i = 0; i < PoolSize; i++){
			Numbers[i] = (GameObject)Instantiate(NumberTemplate);
			Numbers[i].transform.parent = transform;
			Numbers[i].SetActive(false);
		}
	}

	void Update() {
		for(int i = 0; i < Numbers.Length; i++){
			if(Numbers[i].activeSelf){
				TimeLeft[i] -= Time.deltaTime;
				if(TimeLeft[i] <= 0){
					Numbers[i].SetActive(false);
				}
			}
		}
	}

	public static void NewNumber(Vector3 Position, bool Metal, int Value) {
		Instance.Show(Position, "+" + Value, Metal ? Instance.MetalColor : Instance.WoodColor);
	}

	public static void GoldNumber(Vector3 Position, int Amount) {
		Instance.Show(Position, "+" + Amount, Instance.GoldColor);
	}

	private void Show(Vector3 Position, string Text, Color TextColor) {
		GameObject Number = Numbers[NextNumber];
		TimeLeft[NextNumber] = ShowTime;
		NextNumber = (NextNumber + 1) % Numbers.Length;
		Number.SetActive(false);
		Number.transform.position = Position;
		if(PopCam != null){
			Number.transform.LookAt(PopCam.transform.position + PopCam.transform.forward * 1000);
		}
		UILabel Label = Number.GetComponent<UILabel>();
		Label.text = Text;
		Label.color = TextColor;
		Number.SetActive(true);
	}
}

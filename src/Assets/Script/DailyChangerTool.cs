using UnityEngine;

public class DailyChangerTool : MonoBehaviour {
    public bool ChangeDaily;
    public int DailyNumberToTry;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        // One-shot toggle: the flag clears itself, so the day is set once per tick of the box.
        if (ChangeDaily == true)
        {
            ChangeDaily = false;
            GameMemory.CurrentDailyDay = DailyNumberToTry;
        }
	}
}

// Stand-in for NGUI's controls (UIToggle, UISlider, UIInput, UIPanel): they keep the values the game
// sets on them; a toggle tells its receiver (functionName) when it starts, as NGUI does; an input
// also takes the text typed into it.
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	public bool startsActive;
	public GameObject eventReceiver;
	public string functionName;

	void Start()
	{
		if (eventReceiver != null && !string.IsNullOrEmpty(functionName)) eventReceiver.SendMessage(functionName);
	}
}

public class UISlider : MonoBehaviour
{
	float amount;

	/// <summary>The slider's position, from 0 to 1.</summary>
	public float value { get { return amount; } set { amount = Mathf.Clamp01(value); } }
}

public class UIInput : MonoBehaviour
{
	public string savedAs;

	public string value { get; set; } = "";

	// The phone's keyboard: text typed into the field (the host's "tap FIELD Type TEXT").
	void Type(string text) { value += text; }
}

public class UIPanel : MonoBehaviour
{
}

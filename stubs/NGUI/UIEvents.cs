// Stand-in for NGUI's touch events (UICamera, UIImageButton, UIButtonMessage): a touch that begins on
// a button's collider (in the camera's event layers) presses the button, OnPress(true), and the
// touch's end releases it, OnPress(false); an image button shows its pressed sprite meanwhile and a
// button message sends its function to its target on the press or the release.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public int eventReceiverMask = -1;
	GameObject pressed;

	void Update()
	{
		foreach (Touch touch in Input.touches)
		{
			RaycastHit hit;
			if (touch.phase == TouchPhase.Began && Physics.Raycast(GetComponent<Camera>().ScreenPointToRay(touch.position), out hit, 1000f, eventReceiverMask))
			{
				pressed = hit.collider.gameObject;
				pressed.SendMessage("OnPress", true);
			}
			else if ((touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) && pressed != null)
			{
				GameObject released = pressed;
				pressed = null;
				released.SendMessage("OnPress", false);
			}
		}
	}
}

public class UIImageButton : MonoBehaviour
{
	public UISprite target;
	public string normalSprite;
	public string pressedSprite;

	void OnPress(bool isPressed) { target.spriteName = isPressed ? pressedSprite : normalSprite; }
}

public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger { OnPress, OnRelease }

	public GameObject target;
	public string functionName;
	public Trigger trigger;

	void OnPress(bool isPressed)
	{
		if (isPressed == (trigger == Trigger.OnPress)) target.SendMessage(functionName);
	}
}

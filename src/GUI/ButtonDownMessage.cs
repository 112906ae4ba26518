using UnityEngine;

// NGUI's UIButtonMessage, sent as soon as the button is pressed down rather than on release: on the
// button's collider object; calls functionName on target (this object when none is set), passing
// the button's GameObject.
public class ButtonDownMessage : MonoBehaviour {

	public GameObject target;
	public string functionName;

	void OnPress(bool isDown)
	{
		if (isDown && enabled)
			Send();
	}

	void Send()
	{
		if (string.IsNullOrEmpty(functionName))
			return;
		if (target == null)
			target = gameObject;
		target.SendMessage(functionName, gameObject);
	}
}

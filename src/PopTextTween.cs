/*
 * Lets any code replay the scale tween that the latest Start stored in a static field.
 */
using UnityEngine;

public class PopTextTween : MonoBehaviour
{
	public UILabel TextToPop;
	public TweenScale TSN;
	static TweenScale TSStatic;
	void Start()
	{
		TSStatic = TSN;
	}

	public static void PopText()
	{
		TSStatic.ResetToBeginning();
		TSStatic.Play (true);
	}
}

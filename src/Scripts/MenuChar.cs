/*
 * Shows one menu character at a time: AlterMenuChar hides every entry of the shared static array,
 * then activates the one at the given index.
 */
using UnityEngine;

public class MenuChar : MonoBehaviour
{
	public GameObject[] Chars;
	static GameObject[] CharSta;

	void Awake()
	{
		CharSta = Chars;
	}

	void OnEnable()
	{
		AlterMenuChar (GameMemory.LastCharUsed);
	}

	public void EnableChar()
	{
		CharSta = Chars;
	}

	public static void AlterMenuChar(int CH)
	{
		Disable ();
		CharSta [CH].SetActive (true);	
	}

	static void Disable()
	{
		for (int i = 0; i < CharSta.Length; i++)
		{
			CharSta[i].SetActive(false);
		}
	}
}

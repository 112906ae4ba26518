/*
 * Moves the object back and forth in local X between 53 and -700. When the lerp factor reaches 1,
 * the endpoints swap and the factor restarts at 0.
 */
using UnityEngine;

public class PRRankScroll : MonoBehaviour
{
	bool AtStart = true,
	AtEnd;
	Vector3 StartPos,
	EndPos;
	float TimerToRun;
	public float TimeToEnd = 5f;

	void Start ()
	{
		StartPos = new Vector3(53, -7.390346f, -0.3434649f);
		EndPos = StartPos;
		EndPos = new Vector3 (-700, EndPos.y, EndPos.z);
	}

	void Update ()
	{
		if (TimerToRun >= 1 && AtStart)
		{
			AtStart = false;
			AtEnd = true;
			Vector3 previousEnd = EndPos;
			EndPos = StartPos;
			StartPos = previousEnd;
			TimerToRun = 0;
		}
		else if (TimerToRun >= 1 && AtEnd)
		{
			AtStart = true;
			AtEnd = false;
			TimerToRun = 0;
			Vector3 previousEnd = EndPos;
			EndPos = StartPos;
			StartPos = previousEnd;
		}
		this.transform.localPosition = Vector3.Lerp (StartPos, EndPos, TimerToRun);
		// Dividing by TimeToEnd makes each leg last that many seconds, 5 by default.
		TimerToRun += Time.deltaTime / TimeToEnd;
	}
}

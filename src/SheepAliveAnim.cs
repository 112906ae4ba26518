using UnityEngine;

// The sheep shown in the sheep garage: plays one of its idle clips at random, then the next one a
// few seconds after it ends, for as long as the sheep is shown.
public class SheepAliveAnim : MonoBehaviour {

	public AnimationClip[] AnimList;
	public float MinPause = 2f;
	public float MaxPause = 5f;

	void OnEnable()
	{
		PlayAnim();
	}

	void OnDisable()
	{
		CancelInvoke("PlayAnim");
	}

	public void PlayAnim()
	{
		// Cancels first so calling this directly never leaves two chains running.
		CancelInvoke("PlayAnim");
		Animation OwnAnim = GetComponent<Animation>();
		AnimationClip CurAnimClip = AnimList[Random.Range(0, AnimList.Length)];
		OwnAnim.clip = CurAnimClip;
		OwnAnim[CurAnimClip.name].time = 0;
		OwnAnim.Play();
		// A 3 s clip with pauses of 2 to 5 s restarts after 5 to 8 s.
		Invoke("PlayAnim", Random.Range(MinPause, MaxPause) + CurAnimClip.length);
	}
}

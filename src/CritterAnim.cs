using UnityEngine;

public class CritterAnim : MonoBehaviour {

public Animation AnimMe;
public float minimumWait; 
public float maxWait;
public AnimationClip[] CritterClips;  //Different animations for this critter. pick one at random after a wait.

private float CurWait;

private void OnEnable()
{
	CurWait = Random.Range(minimumWait,maxWait);
	Invoke("PlayAnim",CurWait);
}

private void PlayAnim()
{
	AnimMe.clip = CritterClips[Random.Range(0,CritterClips.Length)]; //pick a random anim
	AnimMe.Play();
	// The next random pause starts only once the clip's length has passed, so clips never overlap.
	Invoke("RepeatAnim",AnimMe.clip.length);
}
private void RepeatAnim() //Needed after the anim is over
{
	CurWait = Random.Range(minimumWait,maxWait);
	Invoke("PlayAnim",CurWait);
}
}

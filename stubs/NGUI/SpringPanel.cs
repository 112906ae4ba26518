// Stand-in for NGUI's SpringPanel: while enabled it eases its object's local position toward the
// target (faster with a higher strength, in real time) and disables itself once there.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
	const float Close = 0.01f;

	public Vector3 target;
	public float strength = 10f;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel spring = go.GetComponent<SpringPanel>() ?? go.AddComponent<SpringPanel>();
		spring.target = pos;
		spring.strength = strength;
		spring.enabled = true;
		return spring;
	}

	void Update()
	{
		float share = 1f - (float)System.Math.Exp(-strength * Engine.FrameTime);
		Vector3 now = Vector3.Lerp(transform.localPosition, target, share);
		if ((target - now).magnitude < Close)
		{
			now = target;
			enabled = false;
		}
		transform.localPosition = now;
	}
}

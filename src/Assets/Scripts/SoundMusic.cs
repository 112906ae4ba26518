using UnityEngine;
using System.Collections;

// The game's sound effects, one AudioSource each (EffectSources in EffectType order), silent while
// the sound is off; and the volume fades Music asks for.
public class SoundMusic : MonoBehaviour {

	public enum EffectType {
		AmmoCrate, BallGone, BuyVehicle, ClaimStar, DriveIdleS, DriveOver, FloorDown, FloorUp, GuiUp, LvlUp, NotificationIn,
		NotificationOut, PickUpGold, PickUpPower, Piggy, PiggyUp, PointsScore, SkipStar, TicToc, UseGold, WheelDrive, Zapper
	};

	public AudioSource[] EffectSources;
	private static AudioSource[] SEffectSources;
	private static SoundMusic Instance;
	private static int AbsFadeNumber;

	void Awake()
	{
		SEffectSources = EffectSources;
		Instance = this;
	}

	public static void PlayEffect(EffectType Effect)
	{
		if (GameMemory.SOUNDSTATE == 1)
			SEffectSources[(int)Effect].Play();
	}

	public static void StopEffect(EffectType Effect)
	{
		SEffectSources[(int)Effect].Stop();
	}

	// Fades the source to Procentage of its volume over Timer seconds, after Delay.
	public static void OutsideFade(AudioSource Source, float Timer, float Procentage, float Delay)
	{
		Instance.StartCoroutine(Fade(Source, Timer, Source.volume * Procentage, Delay, -1));
	}

	// Fades the source to the volume Procentage over Timer seconds, after Delay.
	public static void OutsideFadeAbs(AudioSource Source, float Timer, float Procentage, float Delay)
	{
		AbsFadeNumber++;
		Instance.StartCoroutine(Fade(Source, Timer, Procentage, Delay, AbsFadeNumber));
	}

	public static void StopFadeABS()
	{
		AbsFadeNumber++;
	}

	static IEnumerator Fade(AudioSource Source, float Timer, float Target, float Delay, int AbsNumber)
	{
		yield return new WaitForSeconds(Delay);
		float Start = Source.volume;
		for (float Passed = 0; Passed < Timer; Passed += Time.deltaTime)
		{
			if (AbsNumber >= 0 && AbsNumber != AbsFadeNumber)
				yield break;
			Source.volume = Mathf.Lerp(Start, Target, Passed / Timer);
			yield return null;
		}
		if (AbsNumber < 0 || AbsNumber == AbsFadeNumber)
			Source.volume = Target;
	}
}

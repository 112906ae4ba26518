/*
 * Drives the wagon's wheel animations and wheel sounds through static state, so other code can
 * call Left, Right and Stop without holding a reference. Start copies the inspector wheels, speeds
 * and audio source into static fields that the static methods use. The W fields stay null until
 * some instance has run Start. Left and Right spin the wheels at animSpeed times SAnimSpeedGame in
 * opposite directions and start the drive effect once per movement. Stop sets every wheel speed to
 * zero and clears the direction flags.
 */
using UnityEngine;


public class TrainAnim : MonoBehaviour {

    public Animation Wheel1;
    public Animation Wheel2;
    public Animation Wheel3;
    public Animation Wheel4;
	public static bool Running = false;
    public static bool LeftB;
    public static bool RightB;
	public static Animation W1;
	public static Animation W2;
	public static Animation W3;
	public static Animation W4;
	public float AnimSpeedPublic=5;
    public static float animSpeed;
    private static float SAnimSpeedGame;
    public float AnimSpeedGame;
    public bool isTrain;
    public static AudioClip TrainMove;
    public static string Aname;
    public string AnimName;
    static bool playSound;
    public bool SoundPlayed;
    public static bool playAnims;
    public AudioSource ChooSource;
    static AudioSource SChooSource;
    static float ChooRandom;

    // Use this for initialization
    void Start()
    {
        // This is a countdown to the extra sound. Integer Range gives a whole number from 60 to
        // 179.
        ChooRandom = UnityEngine.Random.Range(60, 180);
        SChooSource = ChooSource;

        SAnimSpeedGame = AnimSpeedGame;
        animSpeed = AnimSpeedPublic;
        // Wagon 1 loops its first wheel at speed -1. Other wagons play it at animSpeed, like the
        // remaining wheels.
        if (Wheel1 != null) { W1 = Wheel1; if (WagonChosen.CurWagonSelected == 1) { W1.wrapMode=WrapMode.Loop; W1[W1.clip.name].speed = -1f; } else { W1[W1.clip.name].speed = animSpeed; } W1.Play(); }
		if (Wheel2 != null){W2=Wheel2;W2[W2.clip.name].speed =animSpeed; W2.Play();}
		if (Wheel3 != null){W3=Wheel3;W3[W3.clip.name].speed =animSpeed; W3.Play();}
		if (Wheel4 != null){W4=Wheel4;W4[W4.clip.name].speed =animSpeed; W4.Play();}
	}

	public static void Left()
	{
		Running=true;
        // For wagon 1 the first wheel turns opposite to the others. Only here and in Right does
        // ChooRandom count down, by Time.deltaTime per call, so it tracks driving time when called
        // every frame.
        if (W1 != null) { if(WagonChosen.CurWagonSelected==1) {ChooRandom-=Time.deltaTime; W1.wrapMode = WrapMode.Loop; W1[W1.clip.name].speed = animSpeed * SAnimSpeedGame; } else { W1[W1.clip.name].speed = -animSpeed * SAnimSpeedGame; } W1.Play(); }
		if (W2 != null) { if(WagonChosen.TrainSelected) { }W2[W2.clip.name].speed = -animSpeed * SAnimSpeedGame; W2.Play(); }
		if (W3 != null) { if(WagonChosen.TrainSelected) { }W3[W3.clip.name].speed = -animSpeed * SAnimSpeedGame; W3.Play(); }
		if (W4 != null) { if(WagonChosen.TrainSelected) { }W4[W4.clip.name].speed = -animSpeed * SAnimSpeedGame; W4.Play(); }
        // playSound stops the drive effect from restarting on every call until Stop clears it.
        if (playSound == false) { SoundMusic.PlayEffect(SoundMusic.EffectType.WheelDrive); playSound = true; }
        
        LeftB=true;
        // When the countdown reaches zero, the sound plays once and a new float delay between 60
        // and 180 is drawn.
        if (ChooRandom <= 0 && SChooSource != null)
        {
            SChooSource.Play();
            ChooRandom = UnityEngine.Random.Range(60f, 180f);
        }
    }

	public static void Right()
	{
		Running=true;
        if (W1 != null) { if (WagonChosen.CurWagonSelected == 1) { ChooRandom -= Time.deltaTime;W1.wrapMode = WrapMode.Loop; W1[W1.clip.name].speed = -animSpeed * SAnimSpeedGame; } else { W1[W1.clip.name].speed = animSpeed * SAnimSpeedGame; } W1.Play(); }
		if (W2 != null) { if (WagonChosen.TrainSelected) { } W2[W2.clip.name].speed = animSpeed * SAnimSpeedGame; W2.Play(); }
		if (W3 != null) { if (WagonChosen.TrainSelected) { } W3[W3.clip.name].speed = animSpeed * SAnimSpeedGame; W3.Play(); }
		if (W4 != null) { if (WagonChosen.TrainSelected) { } W4[W4.clip.name].speed = animSpeed * SAnimSpeedGame; W4.Play(); }
        if (playSound == false) { playSound = true; SoundMusic.PlayEffect(SoundMusic.EffectType.WheelDrive); }
        if (ChooRandom <= 0 && SChooSource != null)
        {
            SChooSource.Play();
            ChooRandom = UnityEngine.Random.Range(60f, 180f);
        }
        RightB=true;
    }

	public static void Stop()
	{
        playSound = false;
        // Only wagon 0 stops the drive effect here; other wagons leave it as it is.
        if(WagonChosen.CurWagonSelected==0)
        {
            SoundMusic.StopEffect(SoundMusic.EffectType.WheelDrive);
        }

		Running=false;
		// A speed of 0 holds the wheels in place instead of stopping the clips; Left and Right set
		// a speed and call Play again.
		if (W1!=null) {W1[W1.clip.name].speed =0;}
		if (W2!=null) {W2[W2.clip.name].speed =0;}
		if (W3!=null) {W3[W3.clip.name].speed =0;}
		if (W4!=null) {W4[W4.clip.name].speed =0;}
        LeftB=false;
        RightB=false;
	}
}

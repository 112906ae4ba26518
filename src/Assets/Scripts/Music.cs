/*
 * Keeps one shared music player reachable from any script. Awake copies the inspector-assigned
 * clips, AudioSource, low-pass filter and fade settings into static fields, so the static methods
 * work only after Awake has run. The playback methods swap the clip on that single source, and
 * menu music starts only when GameMemory.SOUNDSTATE is 1. Muffling, muting and their reversals set
 * fixed volumes of 0.4, 0 and 0.75, and fades are handed to SoundMusic.
 */
using UnityEngine;

public class Music : MonoBehaviour
{
    public AudioClip Menu, Game;
    public AudioSource MusicPlayer;
    private static AudioClip SMenu, SGame;
    private static AudioSource SMusicPlayer;
    public AudioLowPassFilter LPF;
    private static AudioLowPassFilter SLPF;
    public float FadeDownTimer,FadeUpTimer,FadeDownDelay,FadeUpDelay;
    public static float SFadeDownTimer, SFadeUpTimer, SFadeDownDelay, SFadeUpDelay;
    public static bool IsMuted=false,IsMuffled=false,IsFaded=false;

    private void Awake()
    {
        SFadeDownTimer = FadeDownTimer;
        SFadeUpTimer = FadeUpTimer;
        SFadeDownDelay = FadeDownDelay;
        SFadeUpDelay = FadeUpDelay;
        SLPF = LPF;
        SMenu = Menu;
        SGame = Game;
        SMusicPlayer = MusicPlayer;
        // Comes after the copies because it reads SMusicPlayer and SMenu.
        PlayMenuMusic();
    }
    
    public static void MuffleMusic()
    {
        IsMuffled = true;
        SMusicPlayer.volume = 0.4f;
        SLPF.enabled = true;
    }

    public static void UNMuffleMusic()
    {
        IsMuffled = false;
        SMusicPlayer.volume = 0.75f;
        SLPF.enabled = false;
    }

    public static void MuteMusic()
    {
        IsMuted = true;
        // Only the volume drops; the clip keeps playing.
        SMusicPlayer.volume = 0;
    }

    public static void UnMuteMusic()
    {
        IsMuted = false;
        SMusicPlayer.volume = 0.75f;
    }

    public static void PlayMenuMusic()
    {
        SMusicPlayer.clip = SMenu;
        if (GameMemory.SOUNDSTATE == 1)
            SMusicPlayer.Play();
    }

    public static void PlayJingleStart()
    {
        SMusicPlayer.clip = SMenu;
        // Starts partway into the menu clip and, unlike PlayMenuMusic, plays regardless of
        // SOUNDSTATE.
        SMusicPlayer.time = 6.132f;
        SMusicPlayer.Play();
    }

    public static void PlayGameMusic()
    {
        SMusicPlayer.clip = SGame;
        SMusicPlayer.Play();
    }

    public static void FadeMusic(float Timer, float Procentage,float delay)
    {
        SoundMusic.OutsideFade(SMusicPlayer, Timer, Procentage, delay);
    }
    public static void FadeMusicAbs(float Timer, float Procentage,float delay)
    {
        // Flips on every call, so it matches the fade state only if calls alternate.
        IsFaded = !IsFaded;
        SoundMusic.OutsideFadeAbs(SMusicPlayer, Timer, Procentage, delay);
    }
    public static void StopMusicFade()
    {
        SoundMusic.StopFadeABS();
    }
}

using UnityEngine;

public class PlaySound : MonoBehaviour
{
    public AudioSource OwnSource;				// Reference to the audio source
    public AudioClip OwnAudio;					// Audio Clip for the BGM
    public bool PlayOnAwake;					// If true, will play when the component activates

    private void Awake()
    {
        // The clip is assigned here so it is in place before the autoplay below or PlaySoundNow
        // calls Play.
        OwnSource.clip = OwnAudio;				// Set current audio clip to whatever was linked in the component
		
        if(PlayOnAwake)							// If Play On Awake is set to true in the component, then play at the scene load.
		{
			OwnSource.Play();					// Play the audio
		}
    }
	
	/// <summary>
	/// Calling Play while the clip is still playing restarts it from the beginning.
	/// </summary>
	public void PlaySoundNow()					// Public Voids can be used to call the audio when a button is pressed.
	{									
		OwnSource.Play();						// Before this however, do not set Play on Awake to true in the component.
	}
}

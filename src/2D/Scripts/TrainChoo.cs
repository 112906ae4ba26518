/*
 * Plays the train whistle at random intervals, but only while GUIMaster reports that play is in
 * progress.
 */
using System;
using UnityEngine;

public class TrainChoo : MonoBehaviour {

    public AudioClip Choo;
    public AudioSource ChooSource;
    public float RandomStart;
    public float RandomEnd;

	void Start () {
        Invoke("PlayChoo", UnityEngine.Random.Range(RandomStart, RandomEnd));
    }
	
    void PlayChoo() {
        if (GUIMaster.CurrentlyIngame) ChooSource.Play();
        // Rescheduled even when nothing plays, so the loop keeps going.
        Invoke("PlayChoo", UnityEngine.Random.Range(RandomStart, RandomEnd));
    }
}

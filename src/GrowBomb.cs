/*
 * Turns a floating projectile into a timed bomb. Its first collision switches gravity on and
 * schedules Vanish after `time` seconds. Vanish releases the child explosion, shakes the camera
 * hard and destroys the bomb 0.1 s later. With DestroyOnHit, any collision explodes it at once,
 * and each collision plays a hit clip.
 */
using UnityEngine;

public class GrowBomb : MonoBehaviour {
	public AudioSource OwnAudioSource;
    public AudioClip[] BallHit;
	private float SoundVol = 1f;
    private float Vel = -1f;
	private bool colled = false;
	
	public float time = 3;
	public GameObject BombExplode;
	public ParticleSystem FirstHitParticle;
	public ParticleSystem FirstHitParticleExtraEffect;
	public bool DestroyOnHit;
	
	
	void calledMe(){
		Invoke("Vanish",time);
		FirstHitParticle.gameObject.SetActive(true);
		FirstHitParticleExtraEffect.gameObject.SetActive(true);
	}
	
	void OnCollisionEnter(Collision coll) {
		if(OwnAudioSource.enabled){
			if(Vel<0){
				Vel = coll.relativeVelocity.sqrMagnitude;
			}
			// Volume is the squared impact speed relative to the first hit, plus 0.2. A first hit
			// of 100 gives 1.2, and a later hit of 25 gives 0.45.
			SoundVol = (coll.relativeVelocity.sqrMagnitude/Vel)+0.2f;
			SoundPlay(coll.gameObject);	
		}
		
		// Detaching keeps the explosion alive after this object goes. Destroy takes effect at the
		// end of the frame, so the gravity check below still runs.
		if(DestroyOnHit){
			BombExplode.transform.parent = null;
			BombExplode.SetActive(true);
			Destroy(gameObject);
		}
		if(!rigidbody.useGravity){
			rigidbody.useGravity = true;
			calledMe();
		}
	}
	
	public void Vanish(){
		BombExplode.transform.parent = null;
		BombExplode.SetActive(true);
		CameraControl.ShakeHeavy = true;
		Invoke("Des",0.1f);
	}
	
	void Des() {
		Destroy(gameObject);
	}
	
	
	
     /// <summary>
     /// A new random clip starts only when none is playing, so quick bounces don't restart the
     /// sound.
     /// </summary>
     void SoundPlay(GameObject Obj){
        if(!OwnAudioSource.isPlaying){ 
            OwnAudioSource.volume = SoundVol;
            OwnAudioSource.clip = BallHit[Random.Range(0,BallHit.Length)];
            OwnAudioSource.Play();
        }
    }
}

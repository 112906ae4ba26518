/*
 * Runs a one-shot explosion. The first EXPLODE call shakes the camera, spawns the smoke prefab and
 * hits every collider in a sphere that grows with GameMemory.ExplosionCowUpgradeLevel. Cow-tagged
 * colliders get their own reaction, and any collider with a rigidbody gets an impulse explosion
 * force.
 */
using UnityEngine;

public class ExplodeScript : MonoBehaviour {
    public GameObject BoomSmoke;

    public float Radius = 6f;
    public float Force = 30f;
    public float UpwardsForce = 1.0F;
    /// <summary>
    /// Set by the first EXPLODE, so later calls skip the blast.
    /// </summary>
    private bool blown = false;

    public void EXPLODE() {
       
	    if (!blown)
	    {
	        blown = true;
		    CameraControl.Shake = true;
            Instantiate(BoomSmoke, transform.position, Quaternion.identity);		
		    // The radius widens by 0.3 per upgrade level, so Radius 6 at level 2 gives 6.6. The
		    // force below grows by 2 per level, so 30 becomes 34.
		    Collider[] colliders = Physics.OverlapSphere(transform.position, Radius + 0.3f*GameMemory.ExplosionCowUpgradeLevel);
		    foreach (Collider hit in colliders){
			
			    // Only the first matching component in this order reacts, so a cow carrying
			    // several of them reacts once.
			    if (hit.tag.Equals("Cow")){
					if(hit.GetComponent<RocketCowHolder>() != null){
						hit.GetComponent<RocketCowHolder>().RCS.BombFly();
					}else if(hit.GetComponent<Bomb>() != null){
						hit.GetComponent<Bomb>().BomBBomb();
					}else if(hit.GetComponent<CowAnimation>() != null){
						hit.GetComponent<CowAnimation>().BomB();
					}else if(hit.GetComponent<CashCowHolder>() != null){
                        hit.GetComponent<CashCowHolder>().CCH.BomB();
                    }else if (hit.GetComponent<CowBallDetect>() != null){
					
                        hit.GetComponent<CowBallDetect>().HitByBall = true;
                    }else if (hit.GetComponent<PiggyBank>() != null){
						hit.GetComponent<PiggyBank>().BomB();
                    }
			    }
			
			    if (hit.rigidbody != null)
			    	hit.rigidbody.AddExplosionForce(Force+2f*GameMemory.ExplosionCowUpgradeLevel, transform.position, Radius+0.3f*GameMemory.ExplosionCowUpgradeLevel, UpwardsForce,ForceMode.Impulse);
		    }		
	    }
		// This runs on every call, repeats included.
		gameObject.SetActive(false);
	}
}

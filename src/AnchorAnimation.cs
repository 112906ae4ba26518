/*
 * Replays a position tween from its saved endpoints each time the object is enabled, except the
 * first enable when StartsOn is set.
 */
using UnityEngine;

public class AnchorAnimation : MonoBehaviour {

    public bool StartsOn;

    public TweenPosition TWP;


    Vector3 FromF;
    Vector3 ToF;
	void Awake ()
    {
        // Saved once so that each replay restores the original endpoints.
        FromF = TWP.from;
        ToF = TWP.to;
        if (StartsOn)
        {
            TWP.enabled = true;
        }
        
	}

    void OnEnable()
    {
        // On the first enable with StartsOn set, only the flag is cleared, because Awake has
        // already enabled the tween.
        if (!StartsOn)
        {
            TWP.from = FromF;
            TWP.to = ToF;
            TWP.delay = 0;
            TWP.enabled = false;
            TWP.ResetToBeginning();
            TWP.enabled = true;
            TWP.ResetToBeginning();
            TWP.Play(true);
        }
        else
            StartsOn = false;
    }
}

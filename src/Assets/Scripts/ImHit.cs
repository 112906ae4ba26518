/*
 * Raises Placement.FlaggedAsHit when a non-Floor collider from another parent enters this trigger.
 */
using UnityEngine;

public class ImHit : MonoBehaviour {

    void OnTriggerEnter(Collider coll)
    {
        if (coll.transform.parent != transform.parent && !coll.tag.Equals("Floor"))
        {
            Placement.FlaggedAsHit = true;
        }
    }
}

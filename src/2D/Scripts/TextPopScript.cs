/*
 * Pops a prepared text object, chosen by name, onto the face of a block and turns it to face the
 * way the camera looks; TextPopping hides it again after a delay.
 */
using UnityEngine;

public class TextPopScript : MonoBehaviour {

	public GameObject CamToUse; 
    public GameObject TextTemplate;
    private static GameObject MainCam;
    public GameObject[] ValuesToShow;
    private static GameObject[] ValuesToShowInternal;
    private static GameObject CurrentValue;

    /// <summary>
    /// Copies the inspector references into statics so the static PopThisText can use them; until
    /// Start runs they are null.
    /// </summary>
    void Start() {
        ValuesToShowInternal = ValuesToShow;
        MainCam = CamToUse;
    }

    public static void PopThisText(GameObject Block,string TheString) {
        BoxCollider A = Block.GetComponent<BoxCollider>();

        CurrentValue = null;
        for(int i = 0; i < ValuesToShowInternal.Length; i++) {
            // There is no break, so if several objects share the name, the last one in the array
            // wins; with no match nothing is shown.
            if (ValuesToShowInternal[i].name.Equals(TheString)) CurrentValue = ValuesToShowInternal[i];
        }
    
        if(CurrentValue != null) {
            CurrentValue.SetActive(true);
            // Placed half the collider's z size ahead of the block's position along its forward
            // axis.
            CurrentValue.transform.position = Block.transform.position + Block.transform.forward*(A.size.z/2);
            CurrentValue.GetComponent<TextPopping>().StartTimer();
            // Aims at a point 1000 units along the camera's forward axis, so the text faces the
            // camera's view direction rather than the camera itself.
            CurrentValue.transform.LookAt(MainCam.transform.position + MainCam.transform.forward * 1000);
        }
    }
}

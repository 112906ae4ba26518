/*
 * Gives keyboard control over a free camera and the screen. Number keys toggle the GUI objects,
 * swap the main camera for this object (setting the static CamPROn), toggle Num, and change
 * movement speed and Time.timeScale. X toggles the cursor. Arrow keys and Page Up/Down move this
 * object each frame.
 */
using UnityEngine;

public class PRSCRIPT : MonoBehaviour {

    public float speedvar = 1.0f;
    public GameObject[] GuiToDisable;
    public GameObject Num;
    /// <summary>
    /// Each flag holds the current state of one toggle, so the same key alternates on and off.
    /// </summary>
    private bool Off = false,CamOff=false,NumOff=false,CurOff=false;
    public Movement MV;
    public static bool CamPROn=false;

    // Update is called once per frame
    void Update()
    {
        // The else-if keeps one press from toggling twice in a frame, since the first branch
        // changes the flag the second one tests.
        if (Input.GetKeyDown(KeyCode.Alpha1)&& !Off)
        {
            foreach (GameObject G in GuiToDisable)
            {
                Off = true;
                G.SetActive(false);
            }
        }
        else if (Input.GetKeyDown(KeyCode.Alpha1)&& Off)
        {
            foreach (GameObject G in GuiToDisable)
            {
                Off = false;
                G.SetActive(true);
            }
        }
        if (Input.GetKeyDown(KeyCode.Alpha2) && !CamOff)
        {
            CamPROn = true;
            CamOff = true;
            MV.MainCam.gameObject.SetActive(false);
            // Turns on this object's listener while the main camera is off, so audio is heard from
            // here.
            gameObject.GetComponent<AudioListener>().enabled = true;
        }
        else if (Input.GetKeyDown(KeyCode.Alpha2) && CamOff)
        {
            CamPROn = false;
            CamOff = false;
            MV.MainCam.gameObject.SetActive(true);
            gameObject.GetComponent<AudioListener>().enabled = false;
        }
        if (Input.GetKeyDown(KeyCode.Alpha0) && !NumOff)
        {
            NumOff = true;
            Num.SetActive(false);
        }
        else if (Input.GetKeyDown(KeyCode.Alpha0) && NumOff)
        {
            NumOff = false;
            Num.SetActive(true);
        }
        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            // Key 3 resets the speed to 0.01, and keys 4 and 5 step it by 0.01; below zero the
            // movement keys run backwards.
            speedvar = 0.01f;
        }
        if (Input.GetKeyDown(KeyCode.Alpha4))
        {
            speedvar -= 0.01f;
        }
        if (Input.GetKeyDown(KeyCode.Alpha5))
        {
            speedvar += 0.01f;
        }
        if (Input.GetKeyDown(KeyCode.Alpha6))
        {
            // Key 6 restores normal game speed, and keys 7 and 8 step it by 0.01 per press.
            Time.timeScale = 1;
        }
        if (Input.GetKeyDown(KeyCode.Alpha7))
        {
            Time.timeScale -= 0.01f;
        }
        if (Input.GetKeyDown(KeyCode.Alpha8))
        {
            Time.timeScale += 0.01f;
        }
        if (Input.GetKeyDown(KeyCode.X) && !CurOff)
        {
            Debug.Log("1");
            CurOff = true;
            Screen.showCursor = false;
        }
        else if (Input.GetKeyDown(KeyCode.X) && CurOff)
        {
            Debug.Log("2");
            CurOff = false;
            Screen.showCursor = true;
        }
        // Speed is per frame and not scaled by Time.deltaTime: at speedvar 1 and 60 frames per
        // second the object moves 60 units a second.
        if(Input.GetKey(KeyCode.UpArrow))
        {
            this.transform.position += this.transform.forward * speedvar;
        }
        if (Input.GetKey(KeyCode.DownArrow))
        {
            this.transform.position -= this.transform.forward* speedvar;
        }
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            this.transform.position -= this.transform.right * speedvar;
        }
        if (Input.GetKey(KeyCode.RightArrow))
        {
            this.transform.position += this.transform.right * speedvar;
        }
        if(Input.GetKey(KeyCode.PageUp))
        {
            this.transform.position += Vector3.up * speedvar;
        }
        if (Input.GetKey(KeyCode.PageDown))
        {
            this.transform.position -= Vector3.up * speedvar;
        }
    }
}

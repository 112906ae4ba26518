/*
 * Shows notice panels as banners that slide in, stack and slide out one at a time.
 * AddNoticeToQueue puts a panel and its index into the parallel NoticeList and NotList. A chain of
 * Invoke calls then runs: NoticeSomething slides the newest in, OutNow schedules removal,
 * WaitTilDeath slides the oldest out, and ResetOne hides it and frees its slot. PushNotices shifts
 * visible panels down before each new one. IsInvoking checks and the IsNoticing flag keep these
 * steps from overlapping. Mission notices share index 5 but spread over slots 5 to 7, taking their
 * text in order from AddMission.
 */
using UnityEngine;
using System.Collections.Generic;
using I2.Loc;

public class Notifications : MonoBehaviour
{
    public GameObject[] NoticeSigns;
    bool pig1Collected = false;
    public const int PIG1 = 2;
    int MishVisible = 0;
    /// <summary>
    /// Holds the sign index for each entry of NoticeList at the same position.
    /// </summary>
    private List<int> NotList = new List<int>();
    private List<GameObject> NoticeList = new List<GameObject>();
    /// <summary>
    /// Panels on screen, oldest first; ResetOne removes index 0.
    /// </summary>
    private List<GameObject> VisibleList = new List<GameObject>();
    private Vector3 FromPos = new Vector3(500, 0, 0);
    private Vector3 ToPos = new Vector3(-200, 0, 0);
    public bool Mis1Taken = false,Mis2Taken=false;
    public UILabel Mis1C, Mis2C, Mis3C,CurrentMissionLevel;
    /// <summary>
    /// First-in, first-out texts, one consumed by each mission notice when it is shown.
    /// </summary>
    private List<string> LastMissionText = new List<string>();
    private bool NewNoticesAllowed = false,IsNoticing=false;
    private static float livetimer = 3;

    public void AddMission(int Mish)
    {
        string text=Missionsets.MissionTexts[Mish];
        LastMissionText.Add(text);
    }

    public void AddNoticeToQueue(int NotToAdd)
    {
        if (NotToAdd == 0)
            return;
        // Picks the first free mission slot. A slot counts as taken if its panel is active or its
        // label is enabled, and the label marks a notice still waiting in the queue. Example: with
        // slot 5 on screen, a new 5 becomes 6; if all three are taken it stays 5.
        if (NotToAdd==5 && !NoticeSigns[5].activeSelf && Mis1C.enabled==false)
        {
            Mis1C.enabled = true;
        }
        else if (NotToAdd==5 && !NoticeSigns[6].activeSelf && Mis2C.enabled==false)
        {
            Mis2C.enabled = true;
            NotToAdd = 6;
        }
        else if (NotToAdd == 5 && !NoticeSigns[7].activeSelf && Mis3C.enabled==false)
        {
            Mis3C.enabled = true;
            NotToAdd = 7;
        }

        NoticeList.Add(NoticeSigns[NotToAdd]);
        NotList.Add(NotToAdd);

        // With one to three visible and nothing scheduled, the visible panels are shifted down
        // before the new one is added. With none visible, it shows at once. Otherwise it retries
        // once after 0.5 s if this is the only one waiting.
        if ((VisibleList.Count>0) && (VisibleList.Count<4) && !IsInvoking("OutNow") && !IsInvoking("WaitForPush") && !IsInvoking("ResetOne") && !IsInvoking("WaitForReset"))
        {
            PushNotices();
        }
        else if (VisibleList.Count == 0 && !IsInvoking("OutNow") && !IsInvoking("WaitForPush") && !IsInvoking("ResetOne"))
        {
            NoticeSomething();
        }
        else if (NoticeList.Count == 1)
        {
            Invoke("TryAgain", 0.5f);
        }
    }

    private void TryAgain()
    {
        // Does not reschedule itself; later notices are picked up by OutNow or ResetOne.
        if (NoticeList.Count==1 && !IsInvoking("OutNow") && !IsInvoking("WaitForPush") && !IsInvoking("ResetOne"))
        {
            NoticeSomething();
        }
    }

    private void PushNotices()
    {
        // A pending removal would change the list during the shift, so this waits 1.1 s, just past
        // ResetOne's 1 s delay, and tries again.
        if (!IsInvoking("ResetOne"))
        {
            for (int k = 0; k < VisibleList.Count; k++)
            {
                VisibleList[k].GetComponent<TweenPosition>().from = VisibleList[k].transform.localPosition;
                // Moves each panel 80 units down from where it is, e.g. from y 0 to y −80.
                VisibleList[k].GetComponent<TweenPosition>().to=new Vector3(VisibleList[k].transform.localPosition.x,(VisibleList[k].transform.localPosition.y-80),VisibleList[k].transform.localPosition.z);
                VisibleList[k].GetComponent<TweenPosition>().ResetToBeginning();
                VisibleList[k].GetComponent<TweenPosition>().Play(true);
            }
            Invoke("WaitForPush", 1);         
        }
        else
        {
            Invoke("WaitForReset",1.1f);
        }
    }

    private void WaitForReset()
    {
        PushNotices();
    }

    private void WaitForPush()
    {
        NoticeSomething();
    }

    private void NoticeSomething()
    {
        // Blocks a second slide-in until OutNow clears the flag a second later.
        if (IsNoticing)
            return;
        IsNoticing = true;
        VisibleList.Add(NoticeList[0]);
        NoticeList.RemoveAt(0);
        VisibleList[VisibleList.Count - 1].SetActive(true);
        if (NotList[0] == PIG1) { pig1Collected = true;}
        else if(NotList[0]==5 || NotList[0] == 6 || NotList[0] == 7){
            // AddMission must have queued a text first, or LastMissionText[0] is out of range.
            if(NotList[0]==5){Mis1C.GetComponent<Localize>().SetTerm(LastMissionText[0], null);}
            else if(NotList[0]==6){Mis2C.GetComponent<Localize>().SetTerm(LastMissionText[0], null);}
            else {Mis3C.GetComponent<Localize>().SetTerm(LastMissionText[0], null);}
            LastMissionText.RemoveAt(0);
        }
        NotList.RemoveAt(0);
        VisibleList[VisibleList.Count - 1].GetComponent<TweenPosition>().from = FromPos;
        VisibleList[VisibleList.Count - 1].GetComponent<TweenPosition>().to = ToPos;
        VisibleList[VisibleList.Count - 1].GetComponent<TweenPosition>().Play(true);
        SoundMusic.PlayEffect(SoundMusic.EffectType.NotificationOut);
        Invoke("OutNow",1);
    }

    private void OutNow()
    {
        IsNoticing = false;
        // Pushes the next notice only while fewer than three are visible.
        if (NoticeList.Count > 0 && VisibleList.Count < 3 && !IsInvoking("WaitForPush"))
        {
            PushNotices();
        }
        if (VisibleList.Count > 0)
        {
            Invoke("WaitTilDeath", livetimer);
        }
    }

    private void WaitTilDeath()
    {
        // Acts only once the oldest panel's tween has stopped; otherwise nothing is rescheduled
        // from here.
        if (VisibleList.Count>0 && VisibleList[0]!=null && VisibleList[0].GetComponent<TweenPosition>().enabled==false && !IsInvoking("ResetOne"))
        {
            VisibleList[0].GetComponent<TweenPosition>().from = new Vector3(500, VisibleList[0].transform.localPosition.y, 0);
            VisibleList[0].GetComponent<TweenPosition>().to = VisibleList[0].transform.localPosition;
            // Playing backwards runs from the panel's current position to x 500 at the same
            // height, sliding it off.
            VisibleList[0].GetComponent<TweenPosition>().Play(false);
            SoundMusic.PlayEffect(SoundMusic.EffectType.NotificationIn);
            Invoke("ResetOne", 1);
        }
    }

    private void ResetOne()
    {
        // Frees what the leaving panel held, so AddNoticeToQueue can reuse a mission slot.
        if (VisibleList[0].name.Equals("Panel InfobarMission1"))
        {
            Mis1C.enabled = false;
        }
        else if (VisibleList[0].name.Equals("Panel InfobarMission2"))
        {
            Mis2C.enabled = false;
        }
        else if (VisibleList[0].name.Equals("Panel InfobarMission3"))
        {
            Mis3C.enabled = false;
        }
        else if (VisibleList[0].name.Equals("Panel InfobarMissionSet"))
        {
            Missionsets.MissionSetWaitBuy = false;
        }
        else if (VisibleList[0].name.Equals("Panel Piggy1"))
        {
            pig1Collected = false;
        }        
        VisibleList[0].SetActive(false);
        VisibleList.RemoveAt(0);
        if(NoticeList.Count>0 && !IsInvoking("WaitForPush"))
        {
            PushNotices();
        }
        else if (VisibleList.Count>0)
        {
            // With nothing queued, each remaining panel leaves 2 s after the previous one.
            Invoke("WaitTilDeath", 2);
        }
    }
}

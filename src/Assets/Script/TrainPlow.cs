/*
 * Handles whatever enters the train plow's trigger. Pickups raise run and lifetime counters and
 * act by type. Gold adds coins and shows a popup, gems record a found bug, power shots light
 * particles and arm or queue a shot, and time bobbles are just destroyed. Other objects, except
 * Proj and Roof tags, award plow gold, are hidden through whichever cow or block component they
 * carry, and count as driven over. Proj objects vanish only when ProjVanish is set.
 */
using UnityEngine;
using Prime31;
public class TrainPlow : MonoBehaviour {

    /// <summary>
    /// Spawned at each plowed object; ParticlePuffNG is used instead for vanishing projectiles.
    /// </summary>
    public GameObject ParticlePuff;
    public GameObject ParticlePuffNG;
    public bool ProjVanish;
    public static int GoldGained=0;
    public GameObject PowerShotParticle;
    public GameObject PowerShotParticle2;

    void OnTriggerEnter(Collider coll)
    {


        // NinjaStar colliders are ignored before any pickup or plow check.
        if (coll.tag.Equals("NinjaStar")) { return; }

        // Every pickup counts as driven over and picked up, whatever its type.
        if(coll.collider.GetComponent<PickUp>()!=null) //if we hit a pick up
        {
            GameMemory.GMDrivenOver++;
            GameMemory.GMDrivenOver1Run++;
            GameMemory.GMPickupAll++;
            GameMemory.GMPickup1Run++;
            if(coll.collider.GetComponent<PickUp>().ItemPickedUp==PickUp.ItemsToPickup.gold) //if it's a gold bag
            {
                // The popup shows CoinAdded times GoldDoubleBought; for example, 100 shows as 200
                // when it is 2. The sound comes from the PickUpGold effect played just above.
                int CoinAdded=100;
                GameMemory.GMPickupGP++;
                GameMemory.GMPickupGP1Run++;
                SoundMusic.PlayEffect(SoundMusic.EffectType.PickUpGold);
                GameMemory.GetCoinNoSound(CoinAdded);
                FlurryAnalytics.logEvent("Picked Up Gold Pile");


                // The popup is placed 2 units along the object's up axis, then 10 units along the
                // wagon camera's forward vector.
                Vector3 GoldplacerHigh = coll.transform.position + (coll.transform.up * 2);
                GoldplacerHigh += GUIMaster.WagonCam.gameObject.transform.forward * 10;

                PopUpNumberSystem.GoldNumber(GoldplacerHigh, CoinAdded*GameMemory.GoldDoubleBought);
                Destroy(coll.collider.gameObject);
                TalkingSheep.SendSheepIn(TalkingSheep.TalkCases.GoldGot);
            }
           else if (coll.collider.GetComponent<PickUp>().ItemPickedUp == PickUp.ItemsToPickup.timebobble)
           {
               Destroy(coll.collider.gameObject);
               
           }
           // This is a fresh if chain. Destroy only takes effect at frame end, so the PickUp
           // component is still readable here, but a pickup has one ItemPickedUp value, so only
           // one branch acts.
           if (coll.collider.GetComponent<PickUp>().ItemPickedUp == PickUp.ItemsToPickup.Gem) //if it's a gem
           {
               int BugsFound = 1;
               GameMemory.GMBugsFound++;
               SoundMusic.PlayEffect(SoundMusic.EffectType.PickUpGold);
               GameMemory.FoundBug(BugsFound);
               FlurryAnalytics.logEvent("Picked Up Gem");

               Destroy(coll.collider.gameObject);
               TalkingSheep.SendSheepIn(TalkingSheep.TalkCases.GemGot);
           }
           else if (coll.collider.GetComponent<PickUp>().ItemPickedUp == PickUp.ItemsToPickup.powershot) //if it's a powershot ammo
           {
               FlurryAnalytics.logEvent("Picked Up PowerShot");

               GameMemory.GMPickupPS++;
               GameMemory.GMPickupPS1Run++;
               SoundMusic.PlayEffect(SoundMusic.EffectType.PickUpPower);

               if (PowerShotParticle != null)
               {
                   PowerShotParticle.SetActive(true);

               }
               if(PowerShotParticle2!=null)
               {
                   PowerShotParticle2.SetActive(true);
               }

               // With no shot active the power shot is armed at once; otherwise it is queued
               // through NextPowerShotON. Both paths count the ammo as used.
               if(ProjActivation.PowerShotON==false&&ProjActivation.ShotON==false)
               {
                   ProjActivation.PowerShotON = true;
                   GameMemory.GMPowerAmmoUsed++;
               }
               else
               {
                   ProjActivation.NextPowerShotON = true;
                   GameMemory.GMPowerAmmoUsed++;
               }

               Destroy(coll.collider.gameObject);
               TalkingSheep.SendSheepIn(TalkingSheep.TalkCases.PowerGot);

           }

           // Once GMDrivenOver is 5000 or more, every further hit reports the achievement again
           // and appends its ID and a comma to the saved string.
           if (GameMemory.GMDrivenOver >= 5000)
           {
               if (GameMemory.AndroidIsSignedIn == 1) { PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_PLACEHOLDER", true); }
               PlayerPrefs.SetString("AndAchiementList", PlayerPrefs.GetString("AndAchiementList") + "ACHIEVEMENT_ID_PLACEHOLDER,");
           }
        }
        else if (!coll.tag.Equals("Proj")&&!coll.tag.Equals("Roof")) //if it's not a pickup...proceed
        {
             // Plow gold is 1 per object, or 5 when the sheep is Thor; the popup shows it times
             // GoldDoubleBought.
             int GoldAddition = 1;
             if (GameMemory.WhichSheep.Equals("Thor")) { GoldAddition = 5; }

             GameMemory.CowCoinsInCurrentRound +=GoldAddition; 
             FlurryAnalytics.logEvent("Plow Gold");

             Vector3 GoldplacerHigh = coll.transform.position + (coll.transform.up * 2);
             GoldplacerHigh += GUIMaster.WagonCam.gameObject.transform.forward * 10;

             PopUpNumberSystem.GoldNumber(GoldplacerHigh, GoldAddition * GameMemory.GoldDoubleBought);
             // For objects under a CowSpawner root, a rocket cow only has its rocket or board
             // hidden. Any other cow type is reset and its whole root deactivated.
             if (coll.transform.root.GetComponent<CowSpawner>() != null)
             {
                 if (coll.transform.root.GetComponent<CowSpawner>().ThisCow == CowSpawner.CowType.RocketCow)
                 {
                     // HasBeenPlayed is checked on the parent Rocket or the holder's RCS and set
                     // on first hit, so each rocket raises GMRockCowPlayer once.
                     if (coll.transform.parent.GetComponent<Rocket>() != null && !coll.transform.parent.GetComponent<Rocket>().HasBeenPlayed)
                     {
                         coll.transform.parent.GetComponent<Rocket>().HasBeenPlayed = true;
                         GameMemory.GMRockCowPlayer++;
                     }
                     else if (coll.transform.root.GetComponent<CowSpawner>().Cow.GetComponent<RocketCowHolder>() != null && !coll.transform.root.GetComponent<CowSpawner>().Cow.GetComponent<RocketCowHolder>().RCS.HasBeenPlayed)
                     {
                         coll.transform.root.GetComponent<CowSpawner>().Cow.GetComponent<RocketCowHolder>().RCS.HasBeenPlayed = true;
                         GameMemory.GMRockCowPlayer++;
                     }
                     if (coll.transform.parent.GetComponent<Rocket>() != null)
                     {
                         Instantiate(ParticlePuff, (coll.gameObject.transform.position), Quaternion.identity);
                         coll.transform.parent.GetComponent<Rocket>().gameObject.SetActive(false);
                     }
                     else if (coll.transform.parent.name.Equals("Cow"))
                     {
                         Instantiate(ParticlePuff, (coll.gameObject.transform.position), Quaternion.identity);
                         coll.transform.root.GetComponent<CowSpawner>().Cow.GetComponent<RocketCowHolder>().RC.GetComponent<Rocket>().Board.SetActive(false);
                     }
                 }
                 else
                 {
                     Instantiate(ParticlePuff, (coll.gameObject.transform.position), Quaternion.identity);
                     coll.transform.root.GetComponent<CowSpawner>().ResetTheCow();
                     coll.transform.root.gameObject.SetActive(false);
                 }
             }
             else if (coll.GetComponent<RocketCowHolder>() != null)
             {
                 // A holder hit directly also counts once. A parent named Cow hides just the
                 // plumes and board; otherwise the whole RC object is turned off.
                 if(!coll.GetComponent<RocketCowHolder>().RCS.HasBeenPlayed)
                 {
                       coll.GetComponent<RocketCowHolder>().RCS.HasBeenPlayed=true;
                       GameMemory.GMRockCowPlayer++;
                 }
                 Instantiate(ParticlePuff, (coll.gameObject.transform.position), Quaternion.identity);
                 if (coll.transform.parent.name.Equals("Cow"))
                 {
                     if(coll.GetComponent<RocketCowHolder>().RCS.Plume1!=null)
                          coll.GetComponent<RocketCowHolder>().RCS.Plume1.gameObject.SetActive(false);
                     if (coll.GetComponent<RocketCowHolder>().RCS.Plume2 != null)
                         coll.GetComponent<RocketCowHolder>().RCS.Plume2.gameObject.SetActive(false);
                     if (coll.GetComponent<RocketCowHolder>().RCS.Board != null)
                         coll.GetComponent<RocketCowHolder>().RCS.Board.SetActive(false);
                 }
                 else
                 {
                     coll.GetComponent<RocketCowHolder>().RC.SetActive(false);
                 }
             }
             else if (coll.GetComponent<CashCowHolder>() != null)
             {
                 // The cash cow's spawner sits two levels above CCH; it is reset before being
                 // deactivated.
                 Instantiate(ParticlePuff, (coll.GetComponent<CashCowHolder>().CCH.gameObject.transform.position), Quaternion.identity);
                 coll.GetComponent<CashCowHolder>().CCH.gameObject.transform.parent.parent.GetComponent<CowSpawner>().ResetTheCow();
                 coll.GetComponent<CashCowHolder>().CCH.gameObject.transform.parent.parent.gameObject.SetActive(false);
             }
             else if (coll.GetComponent<CowSpawner>() != null)
             {
                 Instantiate(ParticlePuff, (coll.gameObject.transform.position), Quaternion.identity);
                 coll.GetComponent<CowSpawner>().ResetTheCow();
                 coll.gameObject.SetActive(false);
             }
             else if (coll.GetComponent<CowAnimation>() != null)
             {
                 Instantiate(ParticlePuff, (coll.gameObject.transform.position), Quaternion.identity);
                 // A CowAnimation sits two levels below its CowSpawner, which is reset and
                 // deactivated.
                 coll.transform.parent.transform.parent.GetComponent<CowSpawner>().ResetTheCow();
                 coll.transform.parent.transform.parent.gameObject.SetActive(false);
             }
             else if(coll.transform.name.Equals("ExplosionCow")&&coll.GetComponent<GoldOn>().GoldBlown==false)
             {
                 coll.GetComponent<GoldOn>().blowG();
                 Instantiate(ParticlePuff, (coll.gameObject.transform.position), Quaternion.identity);
                 coll.gameObject.SetActive(false);
             }
             else
             {
                 if(coll.GetComponent<goalCubeD>()!=null)
                 {
                     // A goalCubeD block raises the topple counts only while both counted and
                     // countDestroyed are false; neither flag is changed here.
                     if(!coll.GetComponent<goalCubeD>().counted&&!coll.GetComponent<goalCubeD>().countDestroyed)
                     {
                         CheckingBlocks.NumOfBlocksToppled++;
                         GameMemory.BlocksSinceRunStart++;
                     }
                 }
                 Instantiate(ParticlePuff, (coll.gameObject.transform.position), Quaternion.identity);
                 coll.gameObject.SetActive(false);
             }
             // The drive-over counters and sound apply after every non-pickup branch above.
             GameMemory.GMDrivenOver++;
             GameMemory.GMDrivenOver1Run++;
             SoundMusic.PlayEffect(SoundMusic.EffectType.DriveOver);

             if(GameMemory.GMDrivenOver>=5000)
             {
                 if (GameMemory.AndroidIsSignedIn == 1) { PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_PLACEHOLDER", true); }
                 PlayerPrefs.SetString("AndAchiementList", PlayerPrefs.GetString("AndAchiementList") + "ACHIEVEMENT_ID_PLACEHOLDER,");
             }
        }

        else if (ProjVanish&&coll.tag.Equals("Proj")) //if it's one of our balls
        {
            SoundMusic.PlayEffect(SoundMusic.EffectType.BallGone);
            Instantiate(ParticlePuffNG, (coll.gameObject.transform.position), Quaternion.identity);
            if (coll.GetComponent<BallDisappear>() != null) { coll.GetComponent<BallDisappear>().Vanish(); }
            else if (coll.GetComponent<BallExplode>() != null) { coll.GetComponent<BallExplode>().Vanish(); }
            else if (coll.GetComponent<BallGrow>() != null) { coll.GetComponent<BallGrow>().Vanish(); }
        }
        


	}
}

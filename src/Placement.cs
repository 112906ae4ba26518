/*
 * Builds, starts, restores and tears down each round's layout of blocks, cows and filler objects,
 * and drives the Floor animation around those steps. A round runs InitiateNewRound, then a timed
 * ExplodeBlocks cascade for the old layout, then NewRound, which sets difficulty weights and calls
 * SpawnNewCubes every 0.02 s. That loop instantiates candidate modules, CubeRecall accepts or
 * discards each one, and SETBLOCK fixes the accepted ones. Once enough are placed it adds cows and
 * fillers and calls MoveFloorUp, which releases physics in Activate a second later. Reset instead
 * lowers the floor and puts every object back through ResetPos before raising it again. Static
 * flags such as LevelPlaying, FloorMoving, FMUP and FMDOWN, and static lists such as CowPosList,
 * are shared with other scripts, and the order of steps rests on Invoke delays rather than direct
 * calls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Placement : MonoBehaviour
{

    private void Awake()
    {
        // when waking up for the first time, the floor IS down

        FMDOWN = true;

    }

    /// <summary>
    /// Coroutine that yields null once, so a caller that starts it with StartCoroutine resumes on
    /// the next frame.
    /// </summary>
    IEnumerator WaitAFrame()
    {
        yield return null;
    }

    /// <summary>
    /// Starts a retry of the current layout. It sets the shared flags for a descending floor, plays
    /// the down animation and sound, and schedules ResetPos 1.4 s later, after the animation has
    /// had time to finish.
    /// </summary>
    public void Reset()
    {
        Placement.LevelPlaying = false;
        Placement.Resetting = true;
        Placement.FloorMoving = true;
        Placement.FMDOWN = true;
        Placement.FMUP = false;
        this.Floor.GetComponent<Animation>().Play("FloorMoveDown");
        SoundMusic.PlayEffect(SoundMusic.EffectType.FloorDown);
        this.Invoke("ResetPos", 1.4f);
        // Gives back the shot count that NewRound saved in BallNumber, so a retry starts with the
        // same number of shots as the first attempt.
        Movement.ShotsAvailable = this.BallNumber;
    }

    /// <summary>
    /// Restores every object in ObjectsSpawned to the state recorded at placement, then resets the
    /// topple count and raises the floor one second later. Null entries are skipped, so objects
    /// already destroyed are ignored.
    /// </summary>
    private void ResetPos()
    {
        foreach (GameObject obj in ObjectsSpawned)
        { 

                  if (obj != null)
                  {
          
                      if (obj.GetComponent<CowSpawner>() != null)
                      {
                          // A cow spawner that has lost its parent is put back under SpawnHolder
                          // at its stored spawn position and rotation before the cow itself is
                          // reset.
                          if (obj.transform.parent == null)
                          {
                              obj.transform.parent = SpawnHolder.transform;
                              obj.transform.position = obj.GetComponent<CowSpawner>().CowSPos;
                              obj.transform.eulerAngles = obj.GetComponent<CowSpawner>().CowSRot;
                          }
                          else { }
          
          
          
                          // Rocket cows keep their physics body on RC inside RocketCowHolder, so
                          // that body is frozen instead of one on Cow itself; other cows are
                          // frozen on Cow when it has a Rigidbody, and are only reset when it has
                          // none.
                          if (obj.GetComponent<CowSpawner>().ThisCow == CowSpawner.CowType.RocketCow)
                          {
                              obj.GetComponent<CowSpawner>().Cow.GetComponent<RocketCowHolder>().RC.rigidbody.isKinematic = true;
                              obj.GetComponent<CowSpawner>().ResetTheCow();
          
                              obj.SetActive(true);
                          }
                          else if (obj.GetComponent<CowSpawner>().Cow.rigidbody != null)
          
                          {
                              obj.GetComponent<CowSpawner>().Cow.rigidbody.isKinematic = true;
                              obj.GetComponent<CowSpawner>().ResetTheCow();
          
                              obj.SetActive(true);
                          
                          }
                          else
                          {
                              obj.GetComponent<CowSpawner>().ResetTheCow();
          
                          }
          
                          
                      }

                      // Each non-null object is reactivated whether or not it is a cow, so
                      // anything hidden during play comes back.
                      obj.SetActive(true);

                      // Only non-wall blocks with a Rigidbody are restored here; walls keep
                      // whatever state they have. The object is made kinematic first so it does
                      // not fall while its transform is rewritten.
                      if (obj.rigidbody != null && !obj.rigidbody.GetComponent<goalCubeD>().isWall)
                      {
                            
                            obj.rigidbody.isKinematic = true;
                            // When the block sits inside a module, the module is reattached under
                            // SpawnHolder, so the block keeps its local offsets inside the module;
                            // a loose block is attached to SpawnHolder directly.
                            if (obj.transform.parent != null)
                            {
                                obj.transform.parent.transform.parent = SpawnHolder.transform;
  
                            }
                            else if (obj.transform.parent == null)
                            {
                                obj.transform.parent = SpawnHolder.transform;
                            }

                            goalCubeD info = obj.GetComponent<goalCubeD>();
                            // MatChosen is 0 for wood and 1 for metal, as written by SETBLOCK; the
                            // matching setter is called again so the block regains that material's
                            // behaviour.
                            if (info.MatChosen == 0)
                            {
                                info.SetWood();
                            }
                            else if (info.MatChosen == 1)
                            {
                                info.SetMetal();
                            }
                          
                            // Scale, rotation and position are local values, so they are applied
                            // after the parent is settled, and the module's own local position is
                            // then restored from ParentPos.
                            obj.transform.localScale = info.StartSize;
                            obj.transform.localEulerAngles = info.startRot;
                            obj.transform.localPosition = info.startPos;
                            obj.transform.parent.transform.localPosition = info.ParentPos;

                            // These flags are cleared so the topple count treats the block as
                            // standing and not yet counted.
                            info.BlockSet = true;
                            info.countDestroyed = false;
                            info.counted = false;
                            obj.renderer.material = info.StartMat;
              }

                  }

        }

        // The shared topple count is zeroed only after every block is standing again.
        CheckingBlocks.NumOfBlocksToppled = 0;

        this.Invoke("MoveFloorUp", 1f);
    }


    /// <summary>
    /// Ends the current round and prepares the next one. It clears the placement lists and the
    /// CheckingBlocks counters, then either goes straight to NewRound on the first round or clears
    /// the old layout with the bang cascade before calling NewRound 0.5 s later.
    /// </summary>
    public void InitiateNewRound()
    {

        Placement.CowPosList.Clear();
        CowsSpawned = 0;

        LevelPlaying = false;
        FloorMoving = true;
        RememberStuffUntilFalse = false;
        this.isInvokeOver = true;
        blockPlaced = false;

        ItemsSpawned.Clear();
        this.ListOfPlaces.Clear();
        this.ListOfRotations.Clear();

        CheckingBlocks.BlocksToCheck.Clear();
        CheckingBlocks.NumOfBlocksToppled = 0;
        CheckingBlocks.NumOfBlocks = 0;


        if (FirstRoundException)
        {
          // On the first round there is no old layout to clear, so NewRound runs at once and the
          // pig counter starts from zero.
          PigToSpawnChance = 0;
          this.Invoke("NewRound", 0f);

        }

        else
        {
          // Spreads 0.3 s over all objects: with 10 objects each bang is 0.03 s apart, so the
          // cascade ends around 0.3 s, before NewRound at 0.5 s. With an empty list the float
          // division gives infinity, but ExplodeBlocks returns before using the interval.
          timeforbangs = 0.3f / ObjectsSpawned.Count;
          ExplodeBlocks();
          this.Invoke("NewRound", 0.5f);
            
        }
       

    }

    /// <summary>
    /// Marks the floor as rising, plays the up animation and sound, and calls Activate one second
    /// later when the floor has arrived, so physics is not released while the layout is still
    /// moving.
    /// </summary>
    public void MoveFloorUp()
    {

        FMUP = true; FMDOWN = false;
        FloorMoving = true;

        SoundMusic.PlayEffect(SoundMusic.EffectType.FloorUp);

        Floor.GetComponent<Animation>().Play("FloorMoveUp");

        this.Invoke("Activate", 1f);



    }

    /// <summary>
    /// Clears the layout with the bang cascade from the first object while lowering the floor.
    /// FMDOWN is set only by FloorIsDown one second later, so other scripts see the floor as down
    /// only once the animation has had that second.
    /// </summary>
    public void FloorToStart()
    {
       
       
        BangCount = 0;
        timeforbangs = 0.3f / ObjectsSpawned.Count;
        ExplodeBlocks();

        Floor.GetComponent<Animation>().Play("FloorMoveDown");

        LevelPlaying = false;
        FMUP = false; FloorMoving = false;
        this.Invoke("FloorIsDown", 1f);
    }

    private void FloorIsDown()
    {
        FMDOWN = true;
    }

    /// <summary>
    /// Starts play on a raised floor. Each cow type releases its own physics body, other objects
    /// with a BoxCollider become solid, and every non-wall block stops being kinematic and is woken
    /// so gravity acts at once. It then sets the shared flags to the playing state and applies the
    /// sheep perks that belong to this round.
    /// </summary>
    public void Activate()
    {
        ToppleBar.Counter();

        foreach (GameObject G in ObjectsSpawned)
        {
 
            if (G != null)
            {
                if (G.GetComponent<CowSpawner>() != null )
                {
                    // Balloon cows are left as they are, so they keep whatever physics state they
                    // were spawned with.
                    if (G.GetComponent<CowSpawner>().ThisCow == CowSpawner.CowType.BalloonCow)
                    {
                    }
                    else if (G.GetComponent<CowSpawner>().ThisCow == CowSpawner.CowType.BombCow)
                    {
                        // A bomb cow may have no Rigidbody yet, so one is added before it is
                        // released and woken.
                        if (G.GetComponent<CowSpawner>().Cow.rigidbody == null)
                        {
                            G.GetComponent<CowSpawner>().Cow.AddComponent<Rigidbody>();
                        }

                        G.GetComponent<CowSpawner>().Cow.rigidbody.isKinematic = false;
                        G.GetComponent<CowSpawner>().Cow.rigidbody.WakeUp();
                    }
                    else if (G.GetComponent<CowSpawner>().ThisCow == CowSpawner.CowType.RocketCow)
                    {
                        G.GetComponent<CowSpawner>().Cow.GetComponent<RocketCowHolder>().RC.rigidbody.isKinematic = false;

                    }
                    else if (G.GetComponent<CowSpawner>().ThisCow == CowSpawner.CowType.DefaultCow)
                    {
                        G.GetComponent<CowSpawner>().Cow.GetComponent<CowDHolder>().ChildCow.rigidbody.isKinematic = false;
                    }
                    else if (G.GetComponent<CowSpawner>().ThisCow == CowSpawner.CowType.PiggyBank)
                    {
                        G.GetComponent<CowSpawner>().Cow.rigidbody.isKinematic = false;
                    }
                    else { }

                   

                    if (G.transform.parent == (SpawnHolder.transform))
                    {
                    }

                }
                else if (G.GetComponent<BoxCollider>() != null)
                {
                    // Non-cow objects with a BoxCollider stop being triggers here, so fillers only
                    // start blocking once play begins.
                    G.GetComponent<BoxCollider>().isTrigger = false;
                }

                if (G.rigidbody != null && G.GetComponent<goalCubeD>() != null &&   !G.GetComponent<goalCubeD>().isWall)

                {
                    G.rigidbody.isKinematic = false;
                    G.rigidbody.WakeUp();
                }
            }
        }

            // Pausing is only allowed when the tutorial is off. TrackP.TrySpawnF(false) runs only
            // after the first round, outside tutorial levels and once MaxPSSpawn has counted down
            // to zero; each activation while MaxPSSpawn is above zero takes one from it instead.
            if (GameMemory.TUTORIALENABLED == 0)
            {
                GUIMaster.CanPauseInGame = true;
            if (GameMemory.TutorialLevels == 0 && this.CurRound > 0 && TrackPlacement.MaxPSSpawn <= 0)
            {
                this.TrackP.TrySpawnF(false);
            }
            else if (TrackPlacement.MaxPSSpawn > 0)
            {
                TrackPlacement.MaxPSSpawn--;
            }

        }
        
        

        // The state flags are set only after all physics is released, so scripts reading
        // LevelPlaying see a layout that is already live.
        CheckingBlocks.celebration = false;
        LevelPlaying = true;
        Resetting = false;
        FloorMoving = false;
        FMUP = false;
        FMDOWN = false;
        


        // The sheep named "Daisy" gets one extra pig in GameMemory and in PiggyShot on round 14,
        // and the perk dialogue is restarted.
        if (CurRound == 14 && GameMemory.WhichSheep.Equals("Daisy"))
        {

            GameMemory.GMPig++;
            PiggyShot++;

            TalkingSheep.SendSheepAwayInstantly();
            TalkingSheep.SendSheepIn(TalkingSheep.TalkCases.Perk);
        }

        if (CurRound == 4 && GameMemory.WhichSheep.Equals("Lady"))
        {

            SoundMusic.PlayEffect(SoundMusic.EffectType.PickUpPower);
            Movement.CurrentPowerUpEffect.SetActive(true);

            // The sheep named "Lady" grants a power shot on round 4. If no shot or power shot is
            // active it takes effect now; otherwise it is queued as the next shot. Either way one
            // power ammo use is recorded.
            if (ProjActivation.PowerShotON == false && ProjActivation.ShotON == false)
            {
                ProjActivation.PowerShotON = true;
                GameMemory.GMPowerAmmoUsed += 1;
            }
            else
            {
                ProjActivation.NextPowerShotON = true;
                GameMemory.GMPowerAmmoUsed += 1;
            }

            TalkingSheep.SendSheepAwayInstantly();
            TalkingSheep.SendSheepIn(TalkingSheep.TalkCases.Perk);

        }
        
        // The sheep named "Shadowhoof" acts when CurRound + 1 is a multiple of 3, so on rounds 2,
        // 5, 8 and so on. For example CurRound 5 gives 6 % 3 == 0.
        if (GameMemory.WhichSheep.Equals("Shadowhoof") && ((CurRound + 1) % 3)  == 0)
        {

            GameObject StarTarget = ObjectsSpawned[UnityEngine.Random.Range(0, ObjectsSpawned.Count)];
            
            // The Exists check ensures at least one non-null object without the "Fill" tag is in
            // the list, so the redraw loop below finds a target and ends.
            if (StarTarget != null && ObjectsSpawned.Exists(o => o != null && !o.tag.Equals("Fill")))
            {
                TalkingSheep.SendSheepIn(TalkingSheep.TalkCases.Perk);

                while (StarTarget == null || StarTarget.tag.Equals("Fill"))
                {
                    StarTarget = ObjectsSpawned[UnityEngine.Random.Range(0, ObjectsSpawned.Count)];
                }

                StarThrower.ThrowNinjaStar(StarTarget);
                TalkingSheep.SendSheepAwayInstantly();
                TalkingSheep.SendSheepIn(TalkingSheep.TalkCases.Perk);

            }

        }




    }

    /// <summary>
    /// Performs one step of the teardown cascade on ObjectsSpawned[BangCount] and schedules
    /// WaitForNextBang after timeforbangs, which moves to the next index. Callers must set
    /// BangCount to the start index first, as FloorToStart does.
    /// </summary>
    public void ExplodeBlocks()
    {

       

        GameObject ParentModule = null;


        // A positive blockbangstatic overrides the interval once and is then zeroed, so only the
        // cascade that starts next uses it.
        if (blockbangstatic > 0)
        {
            timeforbangs = blockbangstatic;
            blockbangstatic = 0;
        }

        // With nothing spawned the cascade ends at once: the parents of all cow markers are
        // destroyed, ExplodingNow is cleared and no further step is scheduled.
        if (ObjectsSpawned.Count == 0)
        {
            for (int i = 0; i < Placement.CowPosList.Count; i++)
        {

            if (Placement.CowPosList[i] != null && Placement.CowPosList[i].transform.parent != null)
            {
                Destroy(Placement.CowPosList[i].transform.parent.gameObject);
            }
        }	
          ExplodingNow = false;  
        return;

        }



        if (ObjectsSpawned[BangCount] != null)
        {
            // The object's parent is remembered as its module, unless it is tagged "Q", so the
            // module can be removed once it has emptied.
            if ((ObjectsSpawned[BangCount].transform.parent != null) && !ObjectsSpawned[BangCount].transform.parent.tag.Equals("Q"))
            {
                ParentModule = ObjectsSpawned[BangCount].transform.parent.gameObject;
            }

            if (ObjectsSpawned[BangCount].GetComponent<CowSpawner>() == null)
            {
                // Any object named "GoldParticleSystem" in the scene is removed as soon as a
                // non-cow object goes.
                if (GameObject.Find("GoldParticleSystem") != null)
                {
                    Destroy(GameObject.Find("GoldParticleSystem"));
                }



                // The puff is spawned only on even indices, so 10 objects give 5 puffs at indices
                // 0, 2, 4, 6 and 8.
                if (BangCount % 2 == 0)
                {
                    Instantiate(VanishPuff, ObjectsSpawned[BangCount].transform.position, Quaternion.identity);
                }
                Destroy(ObjectsSpawned[BangCount]);
            }

            else
            {
                if (BangCount % 2 == 0)
                {
                    Instantiate(VanishPuff, ObjectsSpawned[BangCount].transform.position, Quaternion.identity);
                }


                bool isRocket = false;
                if (ObjectsSpawned[BangCount].GetComponent<CowSpawner>().ThisCow == CowSpawner.CowType.RocketCow)
                {

                    // A rocket cow's board is a separate object referenced through RCS, so it is
                    // destroyed explicitly.
                    if (ObjectsSpawned[BangCount].GetComponent<CowSpawner>().Cow.GetComponent<RocketCowHolder>().RCS.Board != null)
                    {
                        Destroy(ObjectsSpawned[BangCount].GetComponent<CowSpawner>().Cow.GetComponent<RocketCowHolder>().RCS.Board);
                    }

                    isRocket = true;
                }

                Destroy(ObjectsSpawned[BangCount]);
                // Destroy takes effect at the end of the frame, so the dying object is still
                // counted among the module's children. For a rocket cow a count of 2 or fewer
                // means little besides the cow remains, and the module is removed unless the
                // object is tagged "Fill".
                if (ParentModule != null && isRocket && ParentModule.transform.childCount <= 2)
                {
                    if (ObjectsSpawned[BangCount].tag.Equals("Fill"))
                    {
                        Destroy(ObjectsSpawned[BangCount]);
                    }
                    else
                    {
                        Destroy(ParentModule);
                    }


                }
                                                         
                
            }
            // With the dying object still counted, a child count of 1 means it was the last child,
            // so the now empty module is removed as well.
            if (ParentModule != null && ParentModule.transform.childCount <= 1)
            {
                if (ObjectsSpawned[BangCount].tag.Equals("Fill"))
                {
                    Destroy(ObjectsSpawned[BangCount]);
                }
                else
                {
                    Destroy(ParentModule);
                }

            }

            // Loose rocket cows in RocketCowAlone are removed on every cascade step that finds a
            // non-null object, and the list is emptied.
            for (int i = 0; i < RocketCowAlone.Count; i++)
            {
                if (RocketCowAlone[i] != null)
                {   
                    Destroy(RocketCowAlone[i]);
                }

            }

            RocketCowAlone.Clear();
        }

        this.Invoke("WaitForNextBang", timeforbangs);
    }


    /// <summary>
    /// Advances the cascade. While indices remain it runs the next bang; after the last one it
    /// destroys the parents of the cow markers, clears ExplodingNow and resets BangCount to 0 for
    /// the next cascade.
    /// </summary>
    private void WaitForNextBang()
    {
        BangCount++;
        if (BangCount < ObjectsSpawned.Count)
        {
            ExplodeBlocks();
        }
        else
        {
            for (int i = 0; i < Placement.CowPosList.Count; i++)
            {

                if (Placement.CowPosList[i] != null && Placement.CowPosList[i].transform.parent != null)
                {
                    Destroy(Placement.CowPosList[i].transform.parent.gameObject);
                }
            }
            ExplodingNow = false;
            BangCount = 0;

        }
    }

    /// <summary>
    /// Sets up a new round. It destroys what is left of the old layout, works out the pig chance,
    /// lowers or snaps the floor, picks spawn counts and difficulty weights for
    /// GameMemory.CurrentRound, seeds the fallback positions and starts the SpawnNewCubes loop.
    /// </summary>
    public void NewRound()
    {
        CheckingBlocks.oneShotWin = false; 

        foreach (GameObject C in ObjectsSpawned)
        {

            // Each object's module is destroyed along with it, unless its parent is SpawnHolder
            // itself, which must survive for the next layout.
            if (C != null && C.transform.parent != null && C.transform.parent.gameObject != SpawnHolder)
            {
                Destroy(C.transform.parent.gameObject);
            }

            if (C != null)
            {
                Destroy(C);
            }
        }

        Placement.ThisMuchMetal = 0;
        ModulesSpawned = 0;

        // While ExplodingNow is set the method stops here, after clearing the objects and counters
        // but before any new round setup.
        if (ExplodingNow)
        {
            return;
        }

        // After a round that had a pig the chance restarts at 5 plus the upgrade level if the pig
        // was never shot, or 3 plus the upgrade level otherwise, and the build-up counter goes
        // back to zero.
        if (PigSpawnedNow)
        {
            Placement.PigSpawnedNow = false;
            if (Placement.PiggyShot == 0)
            {
                PigChance = 5 + GameMemory.PiggyBankUpgradeLevel;
                PigToSpawnChance = 0;
            }
            else
            {
                PigChance = 3 + GameMemory.PiggyBankUpgradeLevel;
                PigToSpawnChance = 0;
            }
        }
        else if (PiggyShot == 0 && GameMemory.CurrentRound >= 3)
        {
            // Both sheep cases use the same formula: the chance grows by 2 for each round without
            // a pig. For example upgrade level 1 and a counter of 4 give 1 + 8 = 9, so a roll of 0
            // to 8 out of 0 to 99 sets the pig, a 9% chance.
            if (GameMemory.WhichSheep.Equals("Black"))
            {
	            PigChance = GameMemory.PiggyBankUpgradeLevel + 2 * PigToSpawnChance;
            }
            else
            {
                PigChance = GameMemory.PiggyBankUpgradeLevel + 2 * PigToSpawnChance;
            }
            PigToSpawnChance++;
        }
        else
        {
            PigChance = 1 + GameMemory.PiggyBankUpgradeLevel;
            PigToSpawnChance++;
        }

        int randomPig = UnityEngine.Random.Range(0, 100);

        // spawnPigNext forces the chance to 200, above any roll from Random.Range(0, 100), which
        // returns 0 to 99, so the pig is always set once.
        if (spawnPigNext)
        {
            spawnPigNext = false;
            PigChance = 200;
        }
        if (randomPig < PigChance)
        {
            Placement.SetPigThisRound = true;
        }
        PiggySpawned = 0;
        Placement.LevelPlaying = false;


        // After the first round the floor lowers with its animation; on the first round the
        // animation is stopped and the floor is placed at y = -40 directly.
        if (!FirstRoundException)
        {
            FMDOWN = true;
            FMUP = false;
        Floor.GetComponent<Animation>().Play("FloorMoveDown");
        SoundMusic.PlayEffect(SoundMusic.EffectType.FloorDown);

        }
        else
        {
            Floor.GetComponent<Animation>().Stop();
            Floor.transform.localPosition = new Vector3(0, -40.0f, 0);
        }
            FirstRoundException = false;


        
        // Stores the shots available at the start of the round so Reset can give them back.
        this.BallNumber = Movement.ShotsAvailable;
        this.zeroBlockScenario = false;
        
        this.TimeSincePlacementBegan = 0f;

        this.ObjectsSpawned.Clear();

        CurRound = GameMemory.CurrentRound;

        // Integer division sets the metal budget: round 5 allows 2 metal blocks, round 1 allows
        // none.
        this.AmountOfMetal = this.CurRound / 2;

        if (CurRound <= 2)
        {
            ChanceOfVeryEasy = 100;
            ChanceOfEasy = 0.0f;
	        ChanceOfMedium = 0.0f;
	        ChanceOfChallenging = 0.0f;
	        ChanceOfHard = 0.0f;

            MinimumSpawnCount = 2;
            MaximumSpawnCount = 2;
        }

        else if (CurRound <= 3)
        {
            MinimumSpawnCount = 3;
            MaximumSpawnCount = 3;
        }
        else if (CurRound <= 10)
        {
            MinimumSpawnCount = 3;
            MaximumSpawnCount = 3;
        }
        else
        {
            MinimumSpawnCount = 4;
            MaximumSpawnCount = 4;
        }
        // The integer form of Random.Range excludes its maximum, but when both bounds are equal it
        // returns that value, so the count is 2, 3, 3 or 4 modules by round band; tutorial levels
        // always use 1.
        AmountToSpawn = UnityEngine.Random.Range(MinimumSpawnCount, MaximumSpawnCount);
        if (GameMemory.TutorialLevels == 1)
        {
            this.AmountToSpawn = 1;
        }

        // Each round band sets the five difficulty weights so they sum to 100, matching the 0 to
        // 100 roll in ChooseModule. For example round 3 gives 15 very easy, 70 easy and 15 medium.
        if (CurRound <= 1)
        {
            ChanceOfVeryEasy = 100;
            ChanceOfEasy = 0;
            ChanceOfMedium = 0;
            ChanceOfChallenging = 0;
            ChanceOfHard = 0;

            
        }
        else if (CurRound <= 2)
        {
            ChanceOfVeryEasy = 50;
            ChanceOfEasy = 50;
            ChanceOfMedium = 0;
            ChanceOfChallenging = 0;
            ChanceOfHard = 0;
        }
        else if (CurRound <= 3)
        {
            ChanceOfVeryEasy = 15;
            ChanceOfEasy = 70;
            ChanceOfMedium = 15;
            ChanceOfChallenging = 0;
            ChanceOfHard = 0;
        }
        else if (CurRound <= 4)
        {
            ChanceOfVeryEasy = 0;
            ChanceOfEasy = 75;
            ChanceOfMedium = 25;
            ChanceOfChallenging = 0;
            ChanceOfHard = 0;
        }
        else if (CurRound <= 5)
        {
            ChanceOfVeryEasy = 0;
            ChanceOfEasy = 25;
            ChanceOfMedium = 75;
            ChanceOfChallenging = 0;
            ChanceOfHard = 0;
        }
        else if (CurRound <= 6)
        {
            ChanceOfVeryEasy = 0;
            ChanceOfEasy = 25;
            ChanceOfMedium = 50;
            ChanceOfChallenging = 25;
            ChanceOfHard = 0;
        }
        else if (CurRound <= 7)
        {
            ChanceOfVeryEasy = 0;
            ChanceOfEasy = 25;
            ChanceOfMedium = 25;
            ChanceOfChallenging = 50;
            ChanceOfHard = 0;
        }
        else if (CurRound <= 8)
        {
            ChanceOfVeryEasy = 0;
            ChanceOfEasy = 25;
            ChanceOfMedium = 0;
            ChanceOfChallenging = 50;
            ChanceOfHard = 25;
        }
        else if (CurRound <= 9)
        {
            ChanceOfVeryEasy = 0;
            ChanceOfEasy = 25;
            ChanceOfMedium = 0;
            ChanceOfChallenging = 25;
            ChanceOfHard = 50;
        }
        else if (CurRound <= 10)
        {
            ChanceOfVeryEasy = 0;
            ChanceOfEasy = 25;
            ChanceOfMedium = 0;
            ChanceOfChallenging = 0;
            ChanceOfHard = 75;
        }
        else
        {
            ChanceOfVeryEasy = 0;
            ChanceOfEasy = 0;
            ChanceOfMedium = 10;
            ChanceOfChallenging = 10;
            ChanceOfHard = 80;
        }



        this.CS.AddRandom();

        this.PlacesToTry.Clear();

        ProjActivation.DeleteBalls();

        // Four corners at plus or minus 4.5 and the centre, used in order as fallback positions
        // once placement has run for over a second.
        this.PlacesToTry.Add(new Vector3(4.5f, 0f, 4.5f));
        this.PlacesToTry.Add(new Vector3(-4.5f, 0f, 4.5f));
        this.PlacesToTry.Add(new Vector3(4.5f, 0f, -4.5f));
        this.PlacesToTry.Add(new Vector3(-4.5f, 0f, -4.5f));
        this.PlacesToTry.Add(new Vector3(0f, 0f, 0f));

        StringIDforScene = string.Empty;
        TempStringIDforScene = string.Empty;

        OnceOnlyCheck = false;
        
        this.TriesPerRound = 30;

        // Placement runs as a repeating call, starting after 1 s and repeating every 0.02 s, until
        // SpawnNewCubes cancels it itself.
        InvokeRepeating("SpawnNewCubes", 1, 0.02f);

    }

    /// <summary>
    /// Static entry point for other scripts to flag the current candidate module as hit, which
    /// makes CubeRecall discard it.
    /// </summary>
    public static void SetFlagged()
    {

        Placement.FlaggedAsHit = true;
    }

	/// <summary>
	/// Runs 0.1 s after a candidate module was instantiated and decides whether it is kept. It is
	/// discarded if any goalCubeD child reports Hit, if FlaggedAsHit was set, or if MoveFloorUp is
	/// already scheduled. A kept candidate has its children split into ObjectsSpawned and
	/// CowPosList and becomes CurrentSpawn for SpawnNewCubes to fix in place.
	/// </summary>
	private void CubeRecall()
	{

        if (PotentialModule == null)
        {
            this.RememberStuffUntilFalse = false;
            Placement.FlaggedAsHit = false;
        }
        else
        {

            foreach (Transform T in this.PotentialModule.transform)
            {
                if ((T.GetComponent<goalCubeD>() != null && T.GetComponent<goalCubeD>().Hit))
                {
                    Placement.FlaggedAsHit = true;
                }
            }
        }

        // A destroyed candidate still compares non-null until the end of the frame, so clearing
        // RememberStuffUntilFalse here is what stops it from being counted as kept below.
        if ((Placement.FlaggedAsHit || IsInvoking("MoveFloorUp")))
        {
            Placement.FlaggedAsHit = false;
            Destroy(this.PotentialModule);
            this.RememberStuffUntilFalse = false;
        }
        
        if (PotentialModule != null && RememberStuffUntilFalse)
        {
		    this.ChildrenCounter++;
        }
		// A positive ChildrenCounter is the only acceptance signal; it is reset to 0 right away so
		// the next candidate starts clean.
		if ((this.ChildrenCounter > 0))
		{
            Placement.FlaggedAsHit = false;
            this.ChildrenCounter = 0;

            this.RememberStuffUntilFalse = false;
            this.blockPlaced = true;

            
            // Children with a CowSpawner are only markers for cow positions and go to CowPosList;
            // all other children go to ObjectsSpawned.
            foreach (Transform T in this.PotentialModule.transform)
            {
                if (T.gameObject.GetComponent<CowSpawner>() == null)
                {
                    ObjectsSpawned.Add(T.gameObject);
                }
                else
                {
                    Placement.CowPosList.Add(T.gameObject);
                }
                
            }


            this.CurrentSpawn = this.PotentialModule;
            this.PotentialModule = null;

        }

        // PotentialModule is set to null on acceptance, so only a candidate that was not kept is
        // destroyed here.
        if (PotentialModule != null)
        {
            Destroy(PotentialModule);
        }

		// Reopens SpawnNewCubes so it can fix an accepted module or try a new candidate.
		this.isInvokeOver = true;
	}

    

    
    /// <summary>
    /// One tick of the placement loop, every 0.02 s. It schedules CubeRecall for a pending
    /// candidate, fixes an accepted one with SETBLOCK, instantiates a new hidden candidate at a
    /// chosen position, and when no more modules are wanted it finishes the layout and raises the
    /// floor.
    /// </summary>
    public void SpawnNewCubes()
    {
       
        // Leaving the game during placement destroys every object, module, marker and pending
        // candidate, then stops the loop.
        if (!GUIMaster.CurrentlyIngame)
        {
            foreach (GameObject C in ObjectsSpawned)
            {

                if (C != null)
                {
                    if (C.transform.parent != null && C.transform.parent.gameObject != SpawnHolder)
                    {
                        Destroy(C.transform.parent.gameObject);
                    }
                    if (C != null)
                    {
                        Destroy(C);
                    }

                }
            }

            foreach (GameObject J in CowPosList)
            {
                Destroy(J);
            }
            if (PotentialModule != null)
            {
                Destroy(PotentialModule);
            }

            if (CurrentSpawn != null)
            {
                Destroy(CurrentSpawn);
            }
            CancelInvoke("SpawnNewCubes");
            return;
        }

        // Time is counted as 0.02 per tick, not from the clock. After 4 s or 30 attempts no
        // further modules are requested; if none were placed at all, one more is requested with
        // zeroBlockScenario set.
        this.TimeSincePlacementBegan += 0.02f;
        if (this.TimeSincePlacementBegan >= 4f || TriesPerRound <= 0)
		{
			this.TimeSincePlacementBegan = 0f;
			this.AmountToSpawn = 0;
			if (this.ObjectsSpawned.Count <= 0)
			{
				this.AmountToSpawn = 1;
				this.zeroBlockScenario = true;
			}
		}

		// A candidate waiting for its check gets one CubeRecall, 0.1 s later; isInvokeOver stays
		// false until it runs, which blocks any new candidate in the meantime.
		if (this.isInvokeOver && this.AmountToSpawn > 0)
		{
			if (this.RememberStuffUntilFalse)
			{
				if (!IsInvoking("CubeRecall"))
				{
					this.isInvokeOver = false;
					this.Invoke("CubeRecall", 0.1f);
				}
			}
		}

        
		if ((this.AmountToSpawn > 0 && this.ItemsSpawned.Count <= 0))
		{
			// An accepted module is moved under SpawnHolder and fixed in place by SETBLOCK, and
			// the difficulty digit from ChooseModule is appended to the scene ID. Daily play stops
			// after this one module.
			if ((this.isInvokeOver && this.blockPlaced))
			{
				this.CurrentSpawn.transform.parent = this.SpawnHolder.transform;
				this.SETBLOCK(this.CurrentSpawn);
				this.CurrentSpawn = null;
                this.AmountToSpawn--;
                this.ModulesSpawned++;
                if (PlayDaily)
                {
                    AmountToSpawn = 0;
                }
				this.blockPlaced = false;

				StringIDforScene += TempStringIDforScene;
			}

			if ((!this.RememberStuffUntilFalse && this.AmountToSpawn > 0) && (this.ItemsSpawned.Count <= 0) && this.isInvokeOver)
			{
				this.TriesPerRound--;
				this.RememberStuffUntilFalse = true;
				this.ChildrenOfModule.Clear();
                Placement.FlaggedAsHit = false;
				this.ChildrenCounter = 0;
				this.RandomChosenItem = this.ChooseModule();
                float num = 0f;
				this.RandRot = UnityEngine.Random.rotation.eulerAngles;
				float d = 0f;

                // The random square has half-width 5 in the first round or for the last module
                // when nothing is placed yet, and 8 otherwise, and the module gets a random yaw.
                // In the zero-block case, daily play and tutorials the width stays 0 and the yaw
                // 0, so the module goes to the centre unless a fallback position is used.
                if (!this.zeroBlockScenario && !PlayDaily && GameMemory.TutorialLevels == 0)
				{
                    if (GameMemory.CurrentRound <= 1 || (this.AmountToSpawn == 1 && ObjectsSpawned.Count == 0))
                    {
                        num = 5f;
                    }
                    else
                    {
                        num = 8f;
                    }
                    this.RandRot = UnityEngine.Random.rotation.eulerAngles;
                    d = RandRot.y;
                }
                this.testlocation = new Vector3(UnityEngine.Random.Range(-1f, 1f) * num, 0f, UnityEngine.Random.Range(-1f, 1f) * num);
				// In the first second after round 1 the position is pushed out to 0.5 to 1 times
				// the width with one sign for both axes, so it lands in the plus-plus or
				// minus-minus quadrant. With width 8 and sign -1, x and z fall between -8 and -4.
				if (this.TimeSincePlacementBegan <= 1 && GameMemory.CurrentRound > 1)
				{
                    var r = 1;
                    if (Random.Range(0, 2) == 1)
                    {
                        r = -1;
                    }

					this.testlocation = new Vector3(UnityEngine.Random.Range(0.5f, 1f) * num * r, 0f, UnityEngine.Random.Range(0.5f, 1f) * num * r);
				}

				else if (TimeSincePlacementBegan > 1f)
				{


					// After the first second the five fallback positions are used in order, each
					// only once, then random positions again.
					if (this.PlacesToTry.Count > 0)
					{
                        
						this.testlocation = new Vector3(this.PlacesToTry[0].x, 0f, this.PlacesToTry[0].z);
						this.PlacesToTry.RemoveAt(0);
					}
					else
					{
						this.testlocation = new Vector3(Random.Range(-1f, 1f) * num, 0f, Random.Range(-1f, 1f) * num);
					}
                }
                if (GameMemory.TutorialLevels == 1)
                {
                    this.testlocation = new Vector3(0, 0, 0);
                }
                // The fixed offset lowers the chosen position to the level at which modules are
                // placed.
                this.testlocation += new Vector3(0, -39.12155f, 0);

                if (RandomChosenItem != null)
                {
                    this.PotentialModule = (GameObject)UnityEngine.Object.Instantiate(RandomChosenItem, this.testlocation, Quaternion.identity);
                    this.PotentialModule.transform.rotation = UnityEngine.Quaternion.Euler(0.0f, d, 0.0f);
                }


                // Physics children of the candidate are hidden and left non-kinematic while it is
                // tested; SETBLOCK later shows them and makes them kinematic. Cow markers are
                // tracked as well.
                foreach (Transform T in this.PotentialModule.transform)
                {

                    if (T.GetComponent<Rigidbody>() != null)
                    {
                        this.ChildrenOfModule.Add(T.gameObject);
                        T.GetComponent<MeshRenderer>().enabled = false;
                        if (T.GetComponent<BoxCollider>() != null)
                        {
                        }
                        if (T.GetComponent<Rigidbody>() != null)
                        {
                            T.GetComponent<Rigidbody>().isKinematic = false;

                        }
                    }
                    else if (T.GetComponent<CowSpawner>() != null)
                    {
                        this.ChildrenOfModule.Add(T.gameObject);
                    }
                }
			}

		}

        
        // OnceOnlyCheck makes the finishing steps run on a single tick, even if the loop ticks
        // again before it is cancelled.
        if (this.AmountToSpawn == 0)
        {
            if (OnceOnlyCheck == false)
            {
                OnceOnlyCheck = true;
            this.zeroBlockScenario = false;
            // A module accepted but not yet fixed by SETBLOCK is dropped, and its children are
            // taken out of ObjectsSpawned first.
            if (this.CurrentSpawn != null)
            {
                foreach (Transform T in this.CurrentSpawn.transform)
                {
                    this.ObjectsSpawned.Remove(T.gameObject);
                }

                UnityEngine.Object.Destroy(this.CurrentSpawn);
            }


            for (int i = 0; i < Placement.CowPosList.Count; i++)
            {
                if (Placement.CowPosList[i] != null)
                {


                    // A cow marker becomes a cow only if CowCollCheck passes, the cow count is
                    // within MaxCowSpwn and SetCow(false) succeeds; the marker is then listed in
                    // ObjectsSpawned, and otherwise it is destroyed.
                    CowSpawner component2 = Placement.CowPosList[i].GetComponent<CowSpawner>();
                    if (component2.CowCollCheck() && Placement.CowsSpawned <= MaxCowSpwn)
                    {
                        if (component2.SetCow(false))
                        {
                            this.ObjectsSpawned.Add(Placement.CowPosList[i]);
                        }
                        else
                        {
                            UnityEngine.Object.Destroy(Placement.CowPosList[i]);
                        }
                    }
                    else
                    {
                        UnityEngine.Object.Destroy(Placement.CowPosList[i]);
                    }


                }
            }

            if (!PlayDaily)
            {

                // j is the number of fillers still wanted (6, or 2 with the tutorial on), k the
                // attempts allowed (10), l the limit on cow picks and n the cows placed. A
                // placement that is too close to something just uses up an attempt.
                int j = 6, k = 10, l = 2, n = 0;


                if (PlayDaily || GameMemory.TUTORIALENABLED == 1)
                {
                    j = 2;
                }

                for (int i = 0; i < k; i++)
                {

                    if (j == 0)
                    {
                        i = k;

                        break;
                    }


                    bool CloseToBlock = false;
                    Vector3 Pos = new Vector3(UnityEngine.Random.Range(-1f, 1f) * 8f, -38.5f, UnityEngine.Random.Range(-1f, 1f) * 8f);
                    int B = 0;

                    // The first pick is index 5, a cow. While fewer than l cows are placed any
                    // index of FillObjects may be picked, and after that only the items at 0 to 4.
                    // FillObjects must hold items at indices 0 to 4 and objects with a CowSpawner
                    // from index 5 up.
                    if (n == 0)
                    {
                        B = 5;
                    }
                    else if (n < l)
                    {
                        B = UnityEngine.Random.Range(0, this.FillObjects.Length);

                    }
                    else
                    {
                        B = UnityEngine.Random.Range(0, 5);
                    }
                    if (GameMemory.TUTORIALENABLED == 1)
                    {
                        B = UnityEngine.Random.Range(0, 5);
                    }



                    if (B <= 4)   // Item
                    {
                        // An item is placed only if nothing other than the floor lies within 3
                        // units of the spot.
                        Collider[] colliders2 = Physics.OverlapSphere(Pos, 3f);
                        foreach (Collider collider2 in colliders2)
                        {
                            if (!CloseToBlock)
                            {
                                if (!collider2.transform.tag.Equals("Floor"))
                                {
                                    CloseToBlock = true;
                                    break;
                                }
                            }

                        }

                        if (!CloseToBlock)
                        {
                            Quaternion Rot = Quaternion.Euler(0f, UnityEngine.Random.Range(0, 360), 0f);
                            GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(this.FillObjects[B], Pos, Quaternion.identity);
                            gameObject.transform.rotation = Rot;
                            gameObject.transform.parent = this.SpawnHolder.transform;


                            j--;

                            this.ObjectsSpawned.Add(gameObject);
                        }
                    }

                    else  // Cow
                    {
                        // Cows are placed inside a circle of radius 8, and the clearance sphere is
                        // raised 1.6 units above the spot.
                        Vector2 XZ = Random.insideUnitCircle;
                        Pos = new Vector3(XZ.x * 8f, -39.1f, XZ.y * 8f);

                        Collider[] colliders2 = Physics.OverlapSphere(Pos + new Vector3(0, 1.6f, 0), 3f);

                        foreach (Collider collider2 in colliders2)
                        {
                            if (!CloseToBlock)
                            {
                                if (!collider2.transform.tag.Equals("Floor"))
                                {
                                    CloseToBlock = true;
                                    break;
                                }
                            }


                        }

                        if (!CloseToBlock)
                        {

                            GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(this.FillObjects[B], Pos, Quaternion.identity);
                            CowSpawner tempScript = gameObject.GetComponent<CowSpawner>();
                            tempScript.gameObject.SetActive(true);
                            tempScript.CanRotate = true;
                            // The first filler cow is a rocket or a bomb cow with even odds; later
                            // ones are default cows.
                            if (n == 0)
                            {
                                if (Random.Range(0, 2) == 1)
                                {
                                    tempScript.ThisCow = CowSpawner.CowType.RocketCow;
                                }
                                else { tempScript.ThisCow = CowSpawner.CowType.BombCow; }
                            }
                            else
                            {
                                tempScript.ThisCow = CowSpawner.CowType.DefaultCow;
                            }

                            tempScript.SetCow(true);
                            gameObject.transform.parent = this.SpawnHolder.transform;

                            j--;
                            n++;
                            this.ObjectsSpawned.Add(gameObject);
                        }

                    }



                }
            }


            
            if(IsInvoking("CubeRecall"))
			{
				this.CancelInvoke("CubeRecall");
			}
            if (PotentialModule != null)
            {
			    Destroy(this.PotentialModule);
            }

            // The scene ID is the concatenated difficulty digits of the placed modules, so an easy
            // then a hard module give "25", that is 25; with no module it is 999.
            if (StringIDforScene.Length > 0)
            {
                Placement.SceneID = int.Parse(StringIDforScene);
            }
            else
            {
                Placement.SceneID = 999;
            }


            CheckingBlocks.checks = false;
			// With the layout complete, the floor rises at once and the placement loop stops.
			this.Invoke("MoveFloorUp", 0f);
			this.CancelInvoke("SpawnNewCubes");

            }
		}

		
	}

    /// <summary>
    /// Returns the prefab for the next candidate and records its difficulty digit in
    /// TempStringIDforScene. A 0 to 100 roll is compared with running sums of the weights in the
    /// order very easy, easy, medium, challenging, then hard. Tutorial levels, daily play and
    /// SpecificModulesToSpawn replace the random pick, but the digit is still set from the roll.
    /// </summary>
    private GameObject ChooseModule()
    {
        List<GameObject> list = new List<GameObject>();
        float num = UnityEngine.Random.Range(0f, 100f);

        // With weights 15, 70 and 15, a roll of 10 gives very easy "1", 50 gives easy "2" since it
        // is within 85, and 90 gives medium "3" since it is within 100.
        if (num <= ChanceOfVeryEasy)
        {
            list = this.ItemsToSpawnVeryEasy;
            TempStringIDforScene = "1";

        }
        else if(num <= ChanceOfVeryEasy + ChanceOfEasy)
        {

            list = this.ItemsToSpawnEasy;
            TempStringIDforScene = "2";
        }
          
        
        else if(num <= ChanceOfMedium + ChanceOfEasy + ChanceOfVeryEasy)
        {
        list = this.ItemsToSpawnMed;
        TempStringIDforScene = "3";
        
        }
        
        else if(num <= ChanceOfMedium + ChanceOfEasy + ChanceOfVeryEasy + ChanceOfChallenging)
        {

        list = this.ItemsToSpawnChallenging;

        TempStringIDforScene = "4";
        }
        else
        {

        list = this.ItemsToSpawnHard;
        TempStringIDforScene = "5";
        }

        GameObject declaredObject;
        
        if (GameMemory.TutorialLevels == 1)
        {

          // Tutorial levels use the scripted module at the index of the current round, limit the
          // round to one module, and on round 4 also call TrackP.TrySpawnF(true) twice.
          int temp = GameMemory.CurrentRound;

            if (temp == 4)
            {
                this.TrackP.TrySpawnF(true);
                this.TrackP.TrySpawnF(true);
            }

            declaredObject = this.ScriptedLevels[temp];
            this.AmountToSpawn = 1;

            return declaredObject;
        }

        // In daily play the first call stores DailySingleModule in SavedDaily, and later calls
        // return the stored module, even if DailySingleModule has changed.
        if (PlayDaily == true)
        {
            declaredObject = DailySingleModule;

            if (SavedDaily == null)
            {
                SavedDaily = declaredObject;
            }
            else
            {
                declaredObject = SavedDaily;
            }

            return declaredObject;
        }

        if (SpecificModulesToSpawn.Length > 0)
        {
            declaredObject = SpecificModulesToSpawn[CountingLevels];

            return declaredObject;
        }
        else
        {

        int randomNumber = UnityEngine.Random.Range(0, list.Count);
        declaredObject = list[randomNumber];

        return declaredObject;
        }
    }


    /// <summary>
    /// Looks up the wagon for the current daily day in RandomListOfDailies and stores it in
    /// WagonDailyChosen for ReadDaily. All four day ranges do the same lookup; a day above 400
    /// leaves the stored value unchanged.
    /// </summary>
    public static RandomDailyList.WagonChosenDaily ReadDailyWagon()
    {
        int DayID = GameMemory.CurrentDailyDay;

        if (DayID <= 100)
        {
            WagonDailyChosen = Placement.RandomListOfDailies.EntriesForDailies[GameMemory.CurrentDailyDay].WagonChosenToPlay;
        }
        else if (DayID <= 200)
        {
            WagonDailyChosen = Placement.RandomListOfDailies.EntriesForDailies[GameMemory.CurrentDailyDay].WagonChosenToPlay;
        }
        else if (DayID <= 300)
        {
            WagonDailyChosen = Placement.RandomListOfDailies.EntriesForDailies[GameMemory.CurrentDailyDay].WagonChosenToPlay;
        }
        else if (DayID <= 400)
        {
            WagonDailyChosen = Placement.RandomListOfDailies.EntriesForDailies[GameMemory.CurrentDailyDay].WagonChosenToPlay;
        }


        return WagonDailyChosen;
    }

    /// <summary>
    /// Wagon set by ReadDailyWagon and read by ReadDaily, so ReadDailyWagon must be called first.
    /// </summary>
    static RandomDailyList.WagonChosenDaily WagonDailyChosen;

    /// <summary>
    /// Returns the ball count for the stored daily wagon from the DailyModuleInfo on
    /// DailySingleModule, or 3 when the stored wagon matches none of the five cases.
    /// </summary>
    public static int ReadDaily()
    {
        int DailyBallNumber = 3;

      

        if (WagonDailyChosen == RandomDailyList.WagonChosenDaily.oldlucky)
        {
            DailyBallNumber = Placement.DailySingleModule.GetComponent<DailyModuleInfo>().BallAmoutOL;
        }
        else if (WagonDailyChosen == RandomDailyList.WagonChosenDaily.farmland)
        {
            DailyBallNumber = Placement.DailySingleModule.GetComponent<DailyModuleInfo>().BallAmoutFE;
        }
        else if (WagonDailyChosen == RandomDailyList.WagonChosenDaily.redbandit)
        {
            DailyBallNumber = Placement.DailySingleModule.GetComponent<DailyModuleInfo>().BallAmountRB;
        }
        else if (WagonDailyChosen == RandomDailyList.WagonChosenDaily.blockhunter)
        {
            DailyBallNumber = Placement.DailySingleModule.GetComponent<DailyModuleInfo>().BallAmountBH;
        }
        else if (WagonDailyChosen == RandomDailyList.WagonChosenDaily.juggernaut)
        {
            DailyBallNumber = Placement.DailySingleModule.GetComponent<DailyModuleInfo>().BallAmountJ;
        }



        return DailyBallNumber;
    }


	/// <summary>
	/// Fixes an accepted module in place: each child is made kinematic and visible again, and each
	/// goalCubeD child gets its material and is registered in CheckingBlocks. Walls and other
	/// blocks take the same material choice and are both registered, except that a forced-metal
	/// wall keeps its name.
	/// </summary>
	private void SETBLOCK(GameObject objToSet)
	{


		foreach (Transform T in objToSet.transform)
		{

            if (T.GetComponent<Rigidbody>() != null)
		    {
                T.GetComponent<Rigidbody>().isKinematic = true;
		    }

            if (T.GetComponent<MeshRenderer>() != null)
            {
                T.GetComponent<MeshRenderer>().enabled = true;
            }

            if (T.GetComponent<CowSpawner>() != null)
            {
            }

            
            if (T.GetComponent<goalCubeD>() == null)
            {

            }
            else
            {
                goalCubeD component = T.GetComponent<goalCubeD>();
                if (!component.isWall)
                    {
                        // Random material applies only while the metal budget lasts. Index 0 of
                        // MaterialChoices is wood and any other roll uses the metal at index 1, so
                        // with two materials the odds are even. Metal uses up one unit of
                        // AmountOfMetal; once it reaches 0, blocks set to random become wood.
                        if (component.ChooseMaterial == goalCubeD.MaterialChoices.Randomization && AmountOfMetal > 0)
                    {
                        int RandomMat = UnityEngine.Random.Range(0, MaterialChoices.Length  );

                        
                        if (RandomMat == 0)
                        {
                            T.GetComponent<Renderer>().material = this.MaterialChoices[0];
                            component.StartMat = this.MaterialChoices[0];
                            component.MatChosen = 0;
                            component.SetWood();
                        }
                        else
                        {
                            // A block named "Grow" is renamed "Bomb" when it turns metal.
                            if (T.name.Equals("Grow"))
                            {
                                T.name = "Bomb";
                            }
                           

                            T.GetComponent<Renderer>().material = this.MaterialChoices[1];
                            component.StartMat = this.MaterialChoices[1];
                            component.MatChosen = 1;
                            AmountOfMetal--;
                            
                            ThisMuchMetal++;
                            
                            component.SetMetal();

                        }
                    }
                    else if (component.ChooseMaterial == goalCubeD.MaterialChoices.Metal)
                    {
                        T.GetComponent<Renderer>().material = this.MaterialChoices[1];
                        component.StartMat = this.MaterialChoices[1];
                        component.MatChosen = 1;

                        if (T.name.Equals("Grow"))
                        {
                            T.name = "Bomb";
                        }

                        ThisMuchMetal++;

                        component.SetMetal();
                    }
                    else
                    {
                        T.GetComponent<Renderer>().material = this.MaterialChoices[0];
                        component.StartMat = this.MaterialChoices[0];
                            component.MatChosen = 0;
                        component.SetWood();
                    }

                    
                    CheckingBlocks.BlocksToCheck.Add(T.gameObject);
                    CheckingBlocks.NumOfBlocks += 1;
                    

                }
                else
                {
                    if (component.ChooseMaterial == goalCubeD.MaterialChoices.Randomization && AmountOfMetal > 0)
                    {
                        int RandomMat = UnityEngine.Random.Range(0, MaterialChoices.Length  );


                        if (RandomMat == 0)
                        {
                            T.GetComponent<Renderer>().material = this.MaterialChoices[0];
                            component.StartMat = this.MaterialChoices[0];
                            component.MatChosen = 0;
                            component.SetWood();
                        }
                        else
                        {
                            if (T.name.Equals("Grow"))
                            {
                                T.name = "Bomb";
                            }
                            T.GetComponent<Renderer>().material = this.MaterialChoices[1];
                            component.StartMat = this.MaterialChoices[1];
                            component.MatChosen = 1;
                            AmountOfMetal--;
                            ThisMuchMetal++;
                            
                            component.SetMetal();

                        }
                    }
                    else if (component.ChooseMaterial == goalCubeD.MaterialChoices.Metal)
                    {
                        T.GetComponent<Renderer>().material = this.MaterialChoices[1];
                        component.StartMat = this.MaterialChoices[1];
                        component.MatChosen = 1;

                        component.SetMetal();
                        ThisMuchMetal++;

                    }
                    else
                    {
                        T.GetComponent<Renderer>().material = this.MaterialChoices[0];
                        component.StartMat = this.MaterialChoices[0];
                        component.MatChosen = 0;
                       
                        component.SetWood();
                    }
                
                    
                    CheckingBlocks.BlocksToCheck.Add(T.gameObject);
                    CheckingBlocks.NumOfBlocks += 1;
                   
                


                }
            }
		}
    }

	public NinjaStarPerk StarThrower;
    public CritterSystem CS;

	private GameObject RandomChosenItem;

    /// <summary>
    /// Seconds between cascade steps; set from the object count or from blockbangstatic.
    /// </summary>
    private float timeforbangs = 0.3f;

    public bool DailyDebugMode = false;

    public static bool LevelPlaying = false;
    public static bool Resetting = false;
    public Material[] MaterialChoices;
	public UnityEngine.Object[] TempListHolder;
	public GameObject SpawnHolder;
	public GameObject Floor;
	public GameObject[] FillObjects; 

    public GameObject[] ScriptedLevels;
    
	private GameObject CurrentSpawn;

    public static Vector3 Cow1Pos;

    private Vector3 RandRot;
    private Vector3 testlocation;


    private int Round;
    /// <summary>
    /// Shots available when the round began, saved by NewRound and restored by Reset.
    /// </summary>
    private int BallNumber;

    /// <summary>
    /// One-time override for the cascade interval, used up and zeroed by the next ExplodeBlocks.
    /// </summary>
    public static float blockbangstatic = 0;

    public static bool FMUP = false;
	public static bool FMDOWN;
    

	/// <summary>
	/// Metal budget for the round, round / 2, used up by random-material blocks in SETBLOCK.
	/// </summary>
	public int AmountOfMetal = 0; 
	private int CurrentDifficulty = 0;
    private bool hitObject = false;


    public static int PigChance = 0;

	/// <summary>
	/// Set through SetFlagged or by CubeRecall when a candidate is hit; cleared before each new
	/// candidate.
	/// </summary>
	public static bool FlaggedAsHit = false;
	private int ModulesSpawned = 0;

	public List<GameObject> ItemsToSpawnVeryEasy = new List<GameObject>();
    
	public List<GameObject> ItemsToSpawnEasy = new List<GameObject>();

	public List<GameObject> ItemsToSpawnMed = new List<GameObject>();

	public List<GameObject> ItemsToSpawnChallenging = new List<GameObject>();

	public List<GameObject> ItemsToSpawnHard = new List<GameObject>();

	public List<GameObject> ItemsToSpawnImm = new List<GameObject>();

	/// <summary>
	/// Every placed block, cow and filler; read by the bang cascade, ResetPos and Activate.
	/// </summary>
	private List<GameObject> ObjectsSpawned = new List<GameObject>();

	private List<GameObject> ItemsSpawned = new List<GameObject>();

	private List<Vector3> ListOfPlaces = new List<Vector3>();

    private List<Quaternion> ListOfRotations = new List<Quaternion>();

	/// <summary>
	/// Placement time, counted at 0.02 per tick, that controls the position rules and the 4 s
	/// cutoff.
	/// </summary>
	private float TimeSincePlacementBegan = 0f;

	/// <summary>
	/// True while a candidate module waits for CubeRecall to decide whether it is kept.
	/// </summary>
	private bool RememberStuffUntilFalse = false;

    /// <summary>
    /// Set above zero by CubeRecall to accept the pending candidate, then reset at once.
    /// </summary>
    private int ChildrenCounter = 0;

	public int MinimumSpawnCount = 2;
	public int MaximumSpawnCount = 2;
    /// <summary>
    /// Modules still to place this round; zero triggers the finishing steps in SpawnNewCubes.
    /// </summary>
    public int AmountToSpawn = 0;

    public int CurRound = 0;

	/// <summary>
	/// Set by CubeRecall when a candidate is accepted; SpawnNewCubes then fixes it and clears the
	/// flag.
	/// </summary>
	public bool blockPlaced = false;

    /// <summary>
    /// Candidate module being tested; null once it is accepted or when none exists.
    /// </summary>
    GameObject PotentialModule;

    /// <summary>
    /// False while a CubeRecall is pending, which blocks new candidates and fixing.
    /// </summary>
    bool isInvokeOver = true;


    List<GameObject> ChildrenOfModule = new List<GameObject>();

    public GameObject VanishPuff;


	private bool zeroBlockScenario = false;
	
	/// <summary>
	/// Fallback positions consumed in order after the first second of placement.
	/// </summary>
	List<Vector3> PlacesToTry = new List<Vector3>();
	private bool startedExplosion = false;
	private bool ExplosionDone = false;

    //CHANCE STUFF IS HERE

    public float ChanceOfVeryEasy = 100f;

    public float ChanceOfEasy = 0f;

    public float ChanceOfMedium = 0f;

    public float ChanceOfChallenging = 0f;

    public float ChanceOfHard = 0f;

    public float ChanceOfImm = 0f;


    private bool StartBang = false;

    private bool BangBegun = false;

    /// <summary>
    /// Index of the object the cascade handles next; reset to 0 when a cascade ends.
    /// </summary>
    private int BangCount = 0;

    public static bool ExplodingNow = false;
   

    // Sets the min and max amount of Cows that can Spawn,
    public int MinimumCowsSpawned = 2;

    public int MaxCowsSpawned = 3;

    /// <summary>
    /// Cap on CowsSpawned when turning cow markers into cows.
    /// </summary>
    public static int MaxCowSpwn = 3;

    

    // Keeps track of each of them spawned so there isn't THAT many cows.
    public static int CowsSpawned = 0;

    public static int PiggySpawned = 0;
    public static int PiggyShot = 0;

    public static bool PigSpawnedNow = false;
    /// <summary>
    /// Rounds without a pig, each adding 2 to the pig chance from round 3 while no pig has been
    /// shot.
    /// </summary>
    public static int PigToSpawnChance = 0;


    int CowSpawnedATM = 0;

    public GameObject CowSpawnerToSpawn;

    /// <summary>
    /// Set by NewRound when the pig roll succeeds.
    /// </summary>
    public static bool SetPigThisRound = false;

    public static GameObject DailySingleModule;
    public static string DailyStringModule;
    public GameObject[] SpecificModulesToSpawn;
    public GameObject[] TutorialModules;


    public bool TuTPlaceOff = false;

	public static int ThisMuchMetal = 0;

    /// <summary>
    /// Cow position markers taken from accepted modules; their parents are destroyed when a cascade
    /// ends.
    /// </summary>
    public static List<GameObject> CowPosList = new List<GameObject>();


    /// <summary>
    /// True until the first NewRound runs, which skips the cascade and the floor animation once.
    /// </summary>
    public static bool FirstRoundException = true;

    public TrackPlacement TrackP;
    public bool spawnPigNext = false;

    public static int SceneID;
    /// <summary>
    /// Difficulty digits of the modules fixed so far, parsed into SceneID when placement finishes.
    /// </summary>
    string StringIDforScene;

    string TempStringIDforScene;

    public static bool CanShowAdAgain = false;

    public int CountingLevels;



    public GameObject Cam1D;
    public GameObject CamSD;
    public Movement MVMT;

    /// <summary>
    /// Candidate attempts left, 30 per round; reaching zero ends the request for more modules.
    /// </summary>
    int TriesPerRound;

    public GUIMaster MasterMenu;

    /// <summary>
    /// Keeps the finishing steps of SpawnNewCubes to a single run per round.
    /// </summary>
    bool OnceOnlyCheck;

    /// <summary>
    /// Loose rocket cows destroyed on cascade steps.
    /// </summary>
    public static List<GameObject> RocketCowAlone = new List<GameObject>(); 

    public static bool PouchUsed = false;

    public static bool FloorMoving = false;

    public static RandomDailyList RandomListOfDailies;

    /// <summary>
    /// Daily module stored on the first daily pick and reused afterwards.
    /// </summary>
    public static GameObject SavedDaily = null;

    /// <summary>
    /// Daily mode: one module per round, no fillers, and the stored daily module.
    /// </summary>
    public static bool PlayDaily = false;
}

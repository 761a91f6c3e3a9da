/*
 * Runs a furnace that turns ore into iron and a campfire that cooks fish, mushrooms and berries,
 * all kept in shared AllSlotsData slots. Slot 155 holds furnace fuel and 156–158 its inputs and
 * outputs; slot 150 holds campfire fuel and 151–153 its inputs and outputs. Start resets the
 * per-slot progress timers, then CalculateResLastConnection replays the time since the last quit.
 * Only after that, and only in the Beach scene, does Update run CheckFuel, CheckSlots and
 * MakeRefinery each frame. Fuel timers count down in seconds and pull a new piece on expiry, while
 * each slot's progress counts down to a SmeltItem or CookItem call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class RefineControl : MonoBehaviour
{
    public AllSlotsData AllSlots;

    /// <summary>
    /// Seconds left until each furnace slot (156+i) finishes its next batch. It is reset to
    /// FurnanceSlotOriginal in Start, after each batch that returns true, and by EraseProgress.
    /// </summary>
    public float[] FurnanceSlotsPrograess = new float[3];
    /// <summary>
    /// Seconds left until each cooking slot (151+i) finishes its next batch, reset to
    /// CookingSlotOriginal the same way as the furnace entries.
    /// </summary>
    public float[] CookingSlotsPrograess= new float[3];
    

    /// <summary>
    /// Recomputed every frame by CheckFuel as "fuel timer above 0". The flag gates MakeRefinery's
    /// work and picks TurnOn or TurnOff for the effects in Update.
    /// </summary>
    public bool FurnanceIsWorking;
    public bool CampfireIsWorking;
    /// <summary>
    /// Seconds of burn left from the current fuel piece. MoreFurnanceFuel and MoreCampfireFuel
    /// refill these timers to FurnanceFuelOriginal.
    /// </summary>
    public float FurnanceFuelTimer;
    public float CampfireFuelTimer;
    /// <summary>
    /// Burn time of one fuel piece in seconds. Both offline replays and MoreCampfireFuel also use
    /// this value for the campfire.
    /// </summary>
    public float FurnanceFuelOriginal;
    public float FurnanceSlotOriginal;
    public float CookingSlotOriginal;
    /// <summary>
    /// Set when a slot's input or the last fuel piece runs out. CheckFuel then pulls a new piece
    /// once the timer is at 0 and slot 150 or 155 holds IsFuel items, and clears the flag.
    /// </summary>
    public bool FirstFuelFurnance;
    public bool FirstFuelCampfire;

    /// <summary>
    /// Per-slot readiness from CheckSlots, true when the slot holds enough input for one batch.
    /// MakeRefinery only advances progress for slots marked true.
    /// </summary>
    public bool[] FurnanceSlots = new bool[3];
    public bool[] CookingSlots = new bool[3];
    /// <summary>
    /// Wood pieces burned per offline yield. For example, 7 pieces burned give 7/2 = 3 furnace
    /// yields by integer division, and 7 campfire yields.
    /// </summary>
    int WoodsForResFurnance = 2;
    int WoodsForResCooking = 1;

    /// <summary>
    /// Set at the end of CalculateResLastConnection. Update runs fuel and slot processing only once
    /// this is true.
    /// </summary>
    bool IsCalculatedInStart;
    bool IsBeach;

    public EffectsTurner CampfireEffects;
    public EffectsTurner FurnanceEffects;


    void Start()
    {
        for (int i=0;i<3;i++)
        {
            FurnanceSlotsPrograess[i] = FurnanceSlotOriginal;
            CookingSlotsPrograess[i] = CookingSlotOriginal;
        }
            // IsBeach gates all per-frame work in Update, including the effect toggles.
            if (SceneManager.GetActiveScene().name=="Beach")
                IsBeach=true;
            else
                IsBeach=false;
            // Offline catch-up for the time since the last session (saved at quit).
            string LastSession = PlayerPrefs.GetString("LastSessionTime");
            // With no saved quit time, 0 ms is replayed. That burns no fuel and makes nothing, but
            // still runs the slot cleanup and Refresh.
            if (LastSession == "")
                CalculateResLastConnection(0);
            else
                CalculateResLastConnection((int)(System.DateTime.Now - System.Convert.ToDateTime(LastSession)).TotalMilliseconds);
    }
    void OnApplicationQuit()
    {
        // Stored as text with Convert.ToString, and Start parses it back with Convert.ToDateTime.
        PlayerPrefs.SetString("LastSessionTime", System.Convert.ToString(System.DateTime.Now));
    }
    /// <summary>
    /// Replays offline time for the furnace and then the campfire, then tidies and refreshes the
    /// slot view. Start calls it once with the elapsed milliseconds.
    /// </summary>
    public void CalculateResLastConnection(int _msFromLastSession)
    {
        FurnanceCalcuate(_msFromLastSession);
        CampfireCalcuate(_msFromLastSession);
        
        // Cleanup and Refresh run after both replays, so the view shows the final slot contents.
        AllSlots.StaticFieldsCleanup();
        AllSlots.CleanupEmptySlots();
        AllSlots.Refresh();
        IsCalculatedInStart=true;
    }
    void FurnanceCalcuate(int _ms)
    {
        // One cycle per full burn period elapsed. For example, 25000 ms with a 10 s burn gives
        // floor(25000 / 10000) = 2 cycles.
        int FurnanceCycles = (int)Mathf.Floor(_ms/(FurnanceFuelOriginal*1000));

        int WoodConsumed =0;

        for (int i =0;i<FurnanceCycles;i++)
        {
            // Each cycle burns one piece from slot 155. When the slot reaches 0 it is emptied, the
            // furnace stops and the loop ends, so WoodConsumed never exceeds the fuel present.
            // Starting with 0 pieces ends the loop on the first cycle with nothing burned.
            if (AllSlots.AllSlotsItems[155].Quantity>0)
            {
                AllSlots.AllSlotsItems[155].Quantity--;
                WoodConsumed++;
            }

            if (AllSlots.AllSlotsItems[155].Quantity==0)
            {
                 AllSlots.AllSlotsItems[155].Type="Empty";
                 AllSlots.CleanupEmptySlots();
                FurnanceIsWorking=false;
                FurnanceFuelTimer=0;
                break;
            }
        }

        // Integer division, so an odd leftover piece yields nothing.
        int YieldsToGain = WoodConsumed/WoodsForResFurnance;
        int YieldsCounter = 0;

        // Each yield is one pass over the three slots. EmptiedSlots counts only slots whose ore
        // runs out in the current pass, so the loop ends early only when all three run out in the
        // same pass.
        for (int i =0;i<YieldsToGain;i++)
        {
            int EmptiedSlots = 0;
            for (int k=0;k<3;k++)
            {
                string CheckInput = AllSlots.AllSlotsItems[156+k].Description1;
                string OutPutSpriteDescription = "";
                // The default output is sprite 0 with an empty description, used when the slot
                // holds something other than ore. For such slots the batch test below fails.
                Sprite OutPutSprite = GetComponent<SpritesAndTitles>().ItemSprites[0];

                if (CheckInput=="Ore")
                {
                    OutPutSpriteDescription = "Iron";
                    OutPutSprite = GetComponent<SpritesAndTitles>().ItemSprites[7];
                }

                // Each yield tries all three slots, so one yield can smelt up to three batches of
                // 2 ore. Ore is only taken when the iron has a slot, or the batch uses the slot up.
                if (AllSlots.AllSlotsItems[156+k].Quantity>=2 && AllSlots.AllSlotsItems[156+k].Description1=="Ore" && (AllSlots.AllSlotsItems[156+k].Quantity==2 || HasOutPutSlot(156, OutPutSpriteDescription)))
                {
                    AllSlots.AllSlotsItems[156+k].Quantity-=2;

                    for (int c=0;c<3;c++)
                    {
                        // Output goes to the first empty slot or the first slot already holding
                        // iron; with neither, it takes the place of the ore just used up.
                        if (AllSlots.AllSlotsItems[156+c].Type=="Empty" || AllSlots.AllSlotsItems[156+c].Description1==OutPutSpriteDescription || (c==k && !HasOutPutSlot(156, OutPutSpriteDescription)))
                        {
                            AllSlots.AllSlotsItems[156+c].Type="Resource";
                            AllSlots.AllSlotsItems[156+c].IsRefined=false;
                            AllSlots.AllSlotsItems[156+c].Description1=OutPutSpriteDescription;
                            AllSlots.AllSlotsItems[156+c].Quantity++;
                            AllSlots.AllSlotsItems[156+c].ItemSprite = OutPutSprite;
                            // One unit of iron is placed per batch and counted here.
                            YieldsCounter++;
                            break;
                        }

                    }

                }
                
                // A slot drained to exactly 0 ore is cleared, and FirstFuelFurnance is set. If the
                // iron was placed into this same slot, its description is no longer Ore and it is
                // not cleared.
                if (AllSlots.AllSlotsItems[156+k].Quantity==0 && AllSlots.AllSlotsItems[156+k].Description1=="Ore")
                {
                    AllSlots.AllSlotsItems[156+k].Type="Empty";
                    AllSlots.AllSlotsItems[156+k].Description1="";

                    AllSlots.AllSlotsItems[156+k].Quantity=0;
                    AllSlots.CleanupEmptySlots();
                    FirstFuelFurnance = true;
                    EmptiedSlots++;
                }
               
            }

        if (EmptiedSlots==3)
        break;

        }

    }
    /// <summary>
    /// Replays the campfire in three separate phases: fish, then mushrooms, then berries. Each
    /// phase gets its own full budget of passes computed from the same WoodConsumed.
    /// </summary>
    void CampfireCalcuate(int _ms)
    {
        
        // Cycle length uses FurnanceFuelOriginal, the same per-piece burn time that
        // MoreCampfireFuel sets live.
        int CampfireCycles = (int)Mathf.Floor(_ms/(FurnanceFuelOriginal*1000));

        int WoodConsumed =0;

        for (int i =0;i<CampfireCycles;i++)
        {
            // Burns one piece per cycle from slot 150, stopping and emptying the slot when it
            // reaches 0, as in the furnace replay.
            if (AllSlots.AllSlotsItems[150].Quantity>0)
            {
                AllSlots.AllSlotsItems[150].Quantity--;
                WoodConsumed++;
            }

            if (AllSlots.AllSlotsItems[150].Quantity==0)
            {
                 AllSlots.AllSlotsItems[150].Type="Empty";
                 AllSlots.CleanupEmptySlots();
                CampfireIsWorking=false;
                CampfireFuelTimer=0;
                break;
            }
        }

        // One wood per yield, so every burned piece gives one pass. For example, 3 pieces burned
        // give 3 fish passes, 3 mushroom passes and 3 berry passes.
        int YieldsToGain = WoodConsumed/WoodsForResCooking;

        for (int g=0;g<YieldsToGain;g++)
        {
            int EmptiedSlots = 0;

            for (int m=0;m<3;m++)
            {
                string InputValue = AllSlots.AllSlotsItems[151+m].Description1;
                string OutPutValue = "";
                Sprite OutPutSprite = GetComponent<SpritesAndTitles>().ItemSprites[0];

                if (InputValue == "Fish")
                {
                    OutPutValue = "Soup";
                    OutPutSprite = GetComponent<SpritesAndTitles>().ItemSprites[19];
                }
                // Fish cost 1 per soup. A fish is taken only when soup has a slot or it is the
                // last fish in the slot; in that case the emptied slot itself can receive the
                // soup.
                if (AllSlots.AllSlotsItems[151+m].Quantity>=1 && AllSlots.AllSlotsItems[151+m].Description1=="Fish" && (AllSlots.AllSlotsItems[151+m].Quantity==1 || HasOutPutSlot(151, OutPutValue)))
                {
                    AllSlots.AllSlotsItems[151+m].Quantity-=1;
                    for (int k=0;k<3;k++)
                    {
                        if (AllSlots.AllSlotsItems[151+k].Type=="Empty" || AllSlots.AllSlotsItems[151+k].Description1==OutPutValue || (k==m && !HasOutPutSlot(151, OutPutValue)))
                        {
                            AllSlots.AllSlotsItems[151+k].Type="Resource";
                            AllSlots.AllSlotsItems[151+k].IsRefined=false;
                            AllSlots.AllSlotsItems[151+k].Description1=OutPutValue;
                            AllSlots.AllSlotsItems[151+k].Quantity++;
                            AllSlots.AllSlotsItems[151+k].ItemSprite = OutPutSprite;
                            break;
                        }

                    }

                }
                // A slot drained to exactly 0 fish is cleared and FirstFuelCampfire is set.
                if (AllSlots.AllSlotsItems[151+m].Quantity==0 && AllSlots.AllSlotsItems[151+m].Description1=="Fish")
                {
                    AllSlots.AllSlotsItems[151+m].Type="Empty";
                    AllSlots.AllSlotsItems[151+m].Description1="";
                    AllSlots.AllSlotsItems[151+m].Quantity=0;
                    AllSlots.CleanupEmptySlots();
                    FirstFuelCampfire = true;
                    EmptiedSlots++;
                }

            }

            if (EmptiedSlots==3)
            break;


        }

        // Mushroom phase, 2 per soup. For example, 5 mushrooms with a soup slot available make 2
        // soups over two passes, and the leftover 1 stays in the slot.
        YieldsToGain = WoodConsumed/WoodsForResCooking;
        for (int g=0;g<YieldsToGain;g++)
        {
            int EmptiedSlots = 0;

            for (int m=0;m<3;m++)
            {
                string InputValue = AllSlots.AllSlotsItems[151+m].Description1;
                string OutPutValue = "";
                Sprite OutPutSprite = GetComponent<SpritesAndTitles>().ItemSprites[0];

                if (InputValue == "Mushroom")
                {
                    OutPutValue = "Soup";
                    OutPutSprite = GetComponent<SpritesAndTitles>().ItemSprites[19];
                }
                // A batch of 2 is taken only when soup has a slot, or when exactly 2 remain, so
                // the emptied slot can hold the soup.
                if (AllSlots.AllSlotsItems[151+m].Quantity>=2 && AllSlots.AllSlotsItems[151+m].Description1=="Mushroom" && (AllSlots.AllSlotsItems[151+m].Quantity==2 || HasOutPutSlot(151, OutPutValue)))
                {
                    AllSlots.AllSlotsItems[151+m].Quantity-=2;
                    for (int k=0;k<3;k++)
                    {
                        if (AllSlots.AllSlotsItems[151+k].Type=="Empty" || AllSlots.AllSlotsItems[151+k].Description1==OutPutValue || (k==m && !HasOutPutSlot(151, OutPutValue)))
                        {
                            AllSlots.AllSlotsItems[151+k].Type="Resource";
                            AllSlots.AllSlotsItems[151+k].IsRefined=false;
                            AllSlots.AllSlotsItems[151+k].Description1=OutPutValue;
                            AllSlots.AllSlotsItems[151+k].Quantity++;
                            AllSlots.AllSlotsItems[151+k].ItemSprite = OutPutSprite;
                            break;
                        }

                    }

                }
                if (AllSlots.AllSlotsItems[151+m].Quantity==0 && AllSlots.AllSlotsItems[151+m].Description1=="Mushroom")
                {
                    AllSlots.AllSlotsItems[151+m].Type="Empty";
                    AllSlots.AllSlotsItems[151+m].Description1="";
                    AllSlots.AllSlotsItems[151+m].Quantity=0;
                    AllSlots.CleanupEmptySlots();
                    FirstFuelCampfire = true;
                    EmptiedSlots++;
                }

            }

            if (EmptiedSlots==3)
            break;
        }

        // Berry phase, 2 per jam, using the same rules as the mushroom phase.
        YieldsToGain = WoodConsumed/WoodsForResCooking;

         
        for (int g=0;g<YieldsToGain;g++)
        {
            int EmptiedSlots = 0;



            for (int m=0;m<3;m++)
            {
                string InputValue = AllSlots.AllSlotsItems[151+m].Description1;
                string OutPutValue = "";
                Sprite OutPutSprite = GetComponent<SpritesAndTitles>().ItemSprites[0];

                if (InputValue == "Berries")
                {
                    OutPutValue = "Jam";
                    OutPutSprite = GetComponent<SpritesAndTitles>().ItemSprites[20];
                }
                // A batch of 2 is taken only when jam has a slot, or when exactly 2 remain.
                if (AllSlots.AllSlotsItems[151+m].Quantity>=2 && AllSlots.AllSlotsItems[151+m].Description1=="Berries" && (AllSlots.AllSlotsItems[151+m].Quantity==2 || HasOutPutSlot(151, OutPutValue)))
                {
                    Debug.Log("asd");
                    AllSlots.AllSlotsItems[151+m].Quantity-=2;
                    for (int k=0;k<3;k++)
                    {
                        if (AllSlots.AllSlotsItems[151+k].Type=="Empty" || AllSlots.AllSlotsItems[151+k].Description1==OutPutValue || (k==m && !HasOutPutSlot(151, OutPutValue)))
                        {
                            AllSlots.AllSlotsItems[151+k].Type="Resource";
                            AllSlots.AllSlotsItems[151+k].IsRefined=false;
                            AllSlots.AllSlotsItems[151+k].Description1=OutPutValue;
                            AllSlots.AllSlotsItems[151+k].Quantity++;
                            AllSlots.AllSlotsItems[151+k].ItemSprite = OutPutSprite;
                            break;
                        }

                    }

                }
                if (AllSlots.AllSlotsItems[151+m].Quantity==0 && AllSlots.AllSlotsItems[151+m].Description1=="Berries")
                {
                    AllSlots.AllSlotsItems[151+m].Type="Empty";
                    AllSlots.AllSlotsItems[151+m].Description1="";
                    AllSlots.AllSlotsItems[151+m].Quantity=0;
                    AllSlots.CleanupEmptySlots();
                    FirstFuelCampfire = true;
                    EmptiedSlots++;
                }

            }

            if (EmptiedSlots==3)
            break;
        }

    }

    // Update is called once per frame
    void Update()
    {
        // Outside the Beach scene nothing advances, and the effect objects are not touched.
        if (IsBeach)
        {
        // Order matters: CheckFuel sets the working flags, CheckSlots sets slot readiness, and
        // then MakeRefinery consumes both.
        if (IsCalculatedInStart)
        {
        CheckFuel();
        CheckSlots();
        MakeRefinery();
        }

        if (FurnanceIsWorking)
        FurnanceEffects.TurnOn();
        else
        FurnanceEffects.TurnOff();

        if (CampfireIsWorking)
        CampfireEffects.TurnOn();
        else
        CampfireEffects.TurnOff();

        }




    }

    /// <summary>
    /// Pulls the first fuel only after a slot was flagged and the last piece burned out, then
    /// derives the working flags from the fuel timers.
    /// </summary>
    public void CheckFuel()
    {

        // The nested ifs act as one AND. MoreFurnanceFuel returns false when it took the last
        // piece and sets FirstFuelFurnance itself, so the flag stays set in that case.
        if (FirstFuelFurnance)
        if (AllSlots.AllSlotsItems[155].IsFuel)
        if (FurnanceFuelTimer<=0)
        if (MoreFurnanceFuel())
        {
        FirstFuelFurnance=false;
        }

        if (FirstFuelCampfire)
        if (AllSlots.AllSlotsItems[150].IsFuel)
        if (CampfireFuelTimer<=0)
        if (MoreCampfireFuel())
        {
        FirstFuelCampfire=false;
        }

        // The working flag follows the timer alone, so a station keeps working until its current
        // piece burns out, even with no input.
        if (FurnanceFuelTimer>0)
        FurnanceIsWorking =true;
        else
        FurnanceIsWorking=false;

        if (CampfireFuelTimer>0)
        CampfireIsWorking=true;
        else
        CampfireIsWorking=false;
        

    }
    public void CheckSlots()
    {
        // A furnace slot is ready when it holds IsRefined input of at least RequiredOre.
        // RequiredOre starts at 1 and becomes 2 once an ore slot has been seen in this loop.
        int RequiredOre =1;
        for (int i=0;i<3;i++)
        {
            if ( AllSlots.AllSlotsItems[156+i].Description1=="Ore")
            RequiredOre = 2;

            if (AllSlots.AllSlotsItems[156+i].IsRefined && AllSlots.AllSlotsItems[156+i].Quantity>=RequiredOre)
            {
                FurnanceSlots[i] = true;
            }
            else
            {
                FurnanceSlots[i] = false;
            }
        }
        // The cooking requirement is 2 for mushrooms and berries and 1 for fish. For other items
        // the last value set stays in place, starting at 1.
        int RequiredFood =1;
        for (int i=0;i<3;i++)
        {
            if (AllSlots.AllSlotsItems[151+i].Description1=="Mushroom")
            RequiredFood = 2;

            if (AllSlots.AllSlotsItems[151+i].Description1=="Fish")
            RequiredFood =1;

            if (AllSlots.AllSlotsItems[151+i].Description1=="Berries")
            RequiredFood =2;
            if (AllSlots.AllSlotsItems[151+i].IsCookable && AllSlots.AllSlotsItems[151+i].Quantity>=RequiredFood)
            {
                CookingSlots[i] = true;
            }
            else
            {
                 CookingSlots[i] = false;
            }
        }

    }

    /// <summary>
    /// Each frame, a ready slot's progress drops by Time.deltaTime, and at 0 the batch runs.
    /// Progress resets only when the batch call returns true; otherwise it stays at or below 0, so
    /// the next ready frame calls it again unless EraseProgress resets it.
    /// </summary>
    void MakeRefinery()
    {
        if (FurnanceIsWorking)
        {
        for (int i=0;i<3;i++)
        if (FurnanceSlots[i])
        {
           FurnanceSlotsPrograess[i] -= Time.deltaTime;
           if (FurnanceSlotsPrograess[i]<=0)
           {
               if(SmeltItem(i))
               FurnanceSlotsPrograess[i]=FurnanceSlotOriginal;
           }

        }

         // Once the timer passes 0 it is clamped to 0 and another piece is pulled at once. With no
         // fuel left the timer stays at 0, and CheckFuel clears the working flag on the next
         // frame.
         if (FurnanceFuelTimer>0)
         {
        FurnanceFuelTimer -= Time.deltaTime;
         }
        if (FurnanceFuelTimer<=0)
        {
            FurnanceFuelTimer=0;
            MoreFurnanceFuel();
        }
        }

     // The campfire follows the same per-slot countdown and fuel refill as the furnace, using
     // slots 151–153 and fuel slot 150.
     if (CampfireIsWorking)
     {
        for (int i=0;i<3;i++)
        if (CookingSlots[i])
        {
           CookingSlotsPrograess[i] -= Time.deltaTime;
           if (CookingSlotsPrograess[i]<=0)
           {
               if(CookItem(i))
               CookingSlotsPrograess[i]=CookingSlotOriginal;
           }

        }

        if (CampfireFuelTimer>0)
         {
        CampfireFuelTimer -= Time.deltaTime;
         }
        if (CampfireFuelTimer<=0)
        {
            CampfireFuelTimer=0;
            MoreCampfireFuel();
        }
        
     }

    }


    /// <summary>
    /// Consumes one batch from the cooking slot, adds its product and returns false when the slot
    /// can't make another batch, or, consuming nothing, when the product would have no slot.
    /// </summary>
    bool CookItem(int SlotIndex)
    {
        bool ContinueCooking = true;
        string CheckInput = AllSlots.AllSlotsItems[151+SlotIndex].Description1;
        string OutPutSpriteDescription = "";
        Sprite OutPutSprite = GetComponent<SpritesAndTitles>().ItemSprites[0];

        if (CheckInput=="Mushroom")
        {
            OutPutSpriteDescription = "Soup";
            OutPutSprite = GetComponent<SpritesAndTitles>().ItemSprites[19];
           
     
            // For example, 5 mushrooms with a free soup slot leave 3 and continue. Then 3 leaves
            // 1, which returns false but keeps the 1. Exactly 2 leaves 0, so the slot is emptied
            // and the soup can go into it.
            if (AllSlots.AllSlotsItems[151+SlotIndex].Quantity>2 && !HasOutPutSlot(151, OutPutSpriteDescription))
            return false;
            AllSlots.AllSlotsItems[151+SlotIndex].Quantity-=2;
            
            if (AllSlots.AllSlotsItems[151+SlotIndex].Quantity<2)
            {
                if (AllSlots.AllSlotsItems[151+SlotIndex].Quantity<2 && AllSlots.AllSlotsItems[151+SlotIndex].Quantity>0)
                ContinueCooking=false;
                else
                {
                AllSlots.AllSlotsItems[151+SlotIndex].Type="Empty";
                AllSlots.CleanupEmptySlots();
                ContinueCooking=false;
                }
            }
        }
        if (CheckInput=="Berries")
        {
            OutPutSpriteDescription = "Jam";
            OutPutSprite = GetComponent<SpritesAndTitles>().ItemSprites[20];
            if (AllSlots.AllSlotsItems[151+SlotIndex].Quantity>2 && !HasOutPutSlot(151, OutPutSpriteDescription))
            return false;
            AllSlots.AllSlotsItems[151+SlotIndex].Quantity-=2;
            
            if (AllSlots.AllSlotsItems[151+SlotIndex].Quantity<2)
            {
                if (AllSlots.AllSlotsItems[151+SlotIndex].Quantity<2 && AllSlots.AllSlotsItems[151+SlotIndex].Quantity>0)
                ContinueCooking=false;
                else
                {
                AllSlots.AllSlotsItems[151+SlotIndex].Type="Empty";
                AllSlots.CleanupEmptySlots();
                ContinueCooking=false;
                }
            }
        }
        // Fish cost 1 per soup, and cooking continues until the last fish is taken, which empties
        // the slot.
        if (CheckInput=="Fish")
        {
            OutPutSpriteDescription = "Soup";
            OutPutSprite = GetComponent<SpritesAndTitles>().ItemSprites[19];
            if (AllSlots.AllSlotsItems[151+SlotIndex].Quantity>1 && !HasOutPutSlot(151, OutPutSpriteDescription))
            return false;
            AllSlots.AllSlotsItems[151+SlotIndex].Quantity-=1;
            if (AllSlots.AllSlotsItems[151+SlotIndex].Quantity<1)
            {
                AllSlots.AllSlotsItems[151+SlotIndex].Type="Empty";
                AllSlots.CleanupEmptySlots();
                ContinueCooking=false;
            }
        }

         // The product goes to the first empty slot or the first slot already holding it, and one
         // unit is added there.
         for (int i=0;i<3;i++)
                    {
                        if (AllSlots.AllSlotsItems[151+i].Type=="Empty" || AllSlots.AllSlotsItems[151+i].Description1==OutPutSpriteDescription)
                        {
                            AllSlots.AllSlotsItems[151+i].Type="Resource";
                            AllSlots.AllSlotsItems[151+i].Description1=OutPutSpriteDescription;
                            AllSlots.AllSlotsItems[151+i].Quantity++;
                            AllSlots.AllSlotsItems[151+i].ItemSprite = OutPutSprite;
                            AllSlots.StaticFieldsCleanup();
                            break;
                        }

                    }
                    

                    AllSlots.Refresh();


           
        return ContinueCooking;
    }


    /// <summary>
    /// Removes 2 from the slot, the caller only reaching here once CheckSlots saw enough input; while
    /// the iron would have no slot, it removes nothing and returns false.
    /// </summary>
    bool SmeltItem(int SlotIndex)
    {
        bool ContinueSmelt = true;
                    string CheckInput = AllSlots.AllSlotsItems[156+SlotIndex].Description1;
                    string OutPutSpriteDescription = "";
                    Sprite OutPutSprite = GetComponent<SpritesAndTitles>().ItemSprites[0];
                    if (CheckInput=="Ore")
                    {
                        OutPutSpriteDescription = "Iron";
                        OutPutSprite = GetComponent<SpritesAndTitles>().ItemSprites[7];
                    }
                    // For example, 5 ore leave 3 and return true. Then 3 leave 1, which returns
                    // false and keeps the 1. Exactly 2 clear the slot to Empty with a blank
                    // description, so the iron may land in it.
                    if (AllSlots.AllSlotsItems[156+SlotIndex].Quantity>2 && !HasOutPutSlot(156, OutPutSpriteDescription))
                    return false;
                        AllSlots.AllSlotsItems[156+SlotIndex].Quantity-=2;
                      if (AllSlots.AllSlotsItems[156+SlotIndex].Quantity<2)
                    {
                        if (AllSlots.AllSlotsItems[156+SlotIndex].Quantity<2 && AllSlots.AllSlotsItems[156+SlotIndex].Quantity>0)
                        ContinueSmelt=false;
                        else
                        {
                        AllSlots.AllSlotsItems[156+SlotIndex].Type="Empty";
                        AllSlots.AllSlotsItems[156+SlotIndex].Description1="";

                        AllSlots.AllSlotsItems[156+SlotIndex].Quantity=0;
                        AllSlots.CleanupEmptySlots();
                        ContinueSmelt=false;
                        }
                    }
                    for (int i=0;i<3;i++)
                    {
                        if (AllSlots.AllSlotsItems[156+i].Type=="Empty" || AllSlots.AllSlotsItems[156+i].Description1==OutPutSpriteDescription)
                        {
                            AllSlots.AllSlotsItems[156+i].Type="Resource";
                            // IsRefined false keeps CheckSlots from treating the iron stack as
                            // furnace input.
                            AllSlots.AllSlotsItems[156+i].IsRefined=false;
                            AllSlots.AllSlotsItems[156+i].Description1=OutPutSpriteDescription;
                            AllSlots.AllSlotsItems[156+i].Quantity++;
                            AllSlots.AllSlotsItems[156+i].ItemSprite = OutPutSprite;
                            break;
                        }

                    }

                    AllSlots.Refresh();
                    return ContinueSmelt;
    }
    /// <summary>
    /// True when one of the three slots from FirstSlot is empty or already holds OutPut.
    /// </summary>
    bool HasOutPutSlot(int FirstSlot, string OutPut)
    {
        for (int i=0;i<3;i++)
        if (AllSlots.AllSlotsItems[FirstSlot+i].Type=="Empty" || AllSlots.AllSlotsItems[FirstSlot+i].Description1==OutPut)
        return true;
        return false;
    }
    /// <summary>
    /// Takes one piece from slot 155 and restarts the timer at FurnanceFuelOriginal. Taking the
    /// last piece also empties the slot, clears IsFuel, sets FirstFuelFurnance and returns false.
    /// With 0 pieces nothing changes and it returns true.
    /// </summary>
    bool MoreFurnanceFuel()
    {
        bool HaveRestFuel=true;
        if (AllSlots.AllSlotsItems[155].Quantity>1)
        {
            FurnanceFuelTimer =FurnanceFuelOriginal;
            AllSlots.AllSlotsItems[155].Quantity--;
        }
        else  if (AllSlots.AllSlotsItems[155].Quantity==1)
        {
            AllSlots.AllSlotsItems[155].Quantity--;
            FurnanceFuelTimer =FurnanceFuelOriginal;

            AllSlots.AllSlotsItems[155].Type="Empty";
            AllSlots.AllSlotsItems[155].IsFuel=false;
            AllSlots.AllSlotsItems[155].Quantity=0;
            AllSlots.CleanupEmptySlots();
            HaveRestFuel=false;
            FirstFuelFurnance = true;
        }
         AllSlots.Refresh();
        return HaveRestFuel;
    }
    /// <summary>
    /// Does the same for slot 150 and the campfire timer, also timed with FurnanceFuelOriginal.
    /// </summary>
    bool MoreCampfireFuel()
    {
         bool HaveRestFuel=true;
        if (AllSlots.AllSlotsItems[150].Quantity>1)
        {
            CampfireFuelTimer =FurnanceFuelOriginal;
            AllSlots.AllSlotsItems[150].Quantity--;
        }
        else  if (AllSlots.AllSlotsItems[150].Quantity==1)
        {
            AllSlots.AllSlotsItems[150].Quantity--;
            CampfireFuelTimer =FurnanceFuelOriginal;

            AllSlots.AllSlotsItems[150].Type="Empty";
            AllSlots.AllSlotsItems[150].IsFuel=false;
            AllSlots.AllSlotsItems[150].Quantity=0;
            AllSlots.CleanupEmptySlots();
            HaveRestFuel=false;
            FirstFuelCampfire = true;
        }
         AllSlots.Refresh();
        return HaveRestFuel;
    }

    /// <summary>
    /// Expects a cooking slot 151–153, mapped to progress 0–2, or a furnace slot 156–158, mapped to
    /// progress 0–2. Slot 155 changes nothing.
    /// </summary>
    public void EraseProgress(int SlotToErase)
    {
        if (SlotToErase<155)
        CookingSlotsPrograess[SlotToErase -151 ] = CookingSlotOriginal;

        if (SlotToErase>155)
        FurnanceSlotsPrograess[SlotToErase - 156] = FurnanceSlotOriginal;
    }

}

/*
 * Runs one auto-battler piece on a 6×6 grid. InitilizeStats loads its stats from ChessData by
 * ChessID and Tier, and NullifyBonuses followed by UpdateBonuses turn synergy flags into live
 * stats. While FightPhaze is set, Update picks an opponent in reach from the GamplayField
 * occupancy arrays each frame. With an opponent it counts down AttackTime and fires a projectile;
 * without one it picks a distant opponent and an empty cell near it, then hops there on a timer.
 * GetDamage applies evasion, armor and block, and DestroyChess clears the piece from the shared
 * grids and rosters.
 */
using UnityEngine;
using DG.Tweening;

public class ChessLogic : MonoBehaviour
{
    
    /// <summary>
    /// Chooses the side. Enemy pieces search RoundFriends and record their own moves in RoundEnemy;
    /// friendly pieces do the reverse.
    /// </summary>
    public bool Enemy;

    /////BATTLE VARIABLES
    public bool Targeted;
    /// <summary>
    /// The opponent in reach that PerformAttack shoots at. It is found in the 3×3 block around
    /// Coordinates, or the 5×5 block for ranged pieces.
    /// </summary>
    public ChessLogic Target;
    /// <summary>
    /// The opponent picked by the distant-target searches. PerformMove moves only while this is
    /// non-null.
    /// </summary>
    public ChessLogic TargetDistanced;
    /// <summary>
    /// The grid cell for the next hop. An x of 666 means there is nothing to move to.
    /// </summary>
    public Vector2 JumpTarget;
    public string Race;
    public string Class;
    /// <summary>
    /// Health bar. Update writes its fill fraction and max, and GetDamage reports each hit to it.
    /// </summary>
    public OpeningCrate MyHp;
    /// <summary>
    /// The Base_ fields are filled by InitilizeStats. The plain fields are rebuilt from them by
    /// NullifyBonuses and UpdateBonuses.
    /// </summary>
    public int Hp;
    public int MaxHp;
    public int Base_MaxHp;
    public bool Ranged;
    public int Damage;
    public int Base_Damage;
    public float AttackTime;
    public float Base_AttackTime;
    public int Armor;
    public int Base_Armor;
    /// <summary>
    /// A whole-number percent that Update rebuilds from Armor every frame. GetDamage strips that
    /// percent from incoming damage.
    /// </summary>
    public float PhysResist;
    public int MagicResist;
    /// <summary>
    /// A percent, compared against an integer roll from 1 to 99, so 10 crits on 10 of the 99
    /// possible rolls.
    /// </summary>
    public float CriticalChance;
    public float CriticalStrike;
    public float Evasion;
    /// <summary>
    /// The fraction of each shot's damage added to Hp when the shot is fired.
    /// </summary>
    public float Lifesteal;
    public int HpRegen;
    public int BlockChance;
    /// <summary>
    /// Multiplies health and damage in InitilizeStats. Tier 3 gets a further ×4.
    /// </summary>
    public int Tier;
    public int ChessID;
    public float TimerToAction;
    public float TimerToAttack;
    public float TimerToCheckTarget;
    /// <summary>
    /// The grid cell, 0 to 5 on both axes. It indexes every GameField array, so PerformMove must
    /// keep it in step with ArrayOfFigures.
    /// </summary>
    public Vector2 Coordinates;
    public GamplayField GameField;
    public FieldData FieldDat;
    /// <summary>
    /// A cached ChessData from FieldDat. It is set by InitilizeStats, which must run before the
    /// stats mean anything.
    /// </summary>
    ChessData Data;
    /// <summary>
    /// Counts down to the next once-per-second regen tick.
    /// </summary>
    float RegenTimer;
    public bool FightPhaze;
    public GameObject Projectile;
    public GameObject MissBlock;
    /// <summary>
    /// Synergy flags. They are set outside this class after NullifyBonuses clears them, and
    /// UpdateBonuses reads them to build the live stats.
    /// </summary>
    [HideInInspector]public bool BeastBonus1 = false;
    [HideInInspector]public bool BeastBonus2 = false;
    [HideInInspector]public bool BeastBonus3 = false;
    [HideInInspector]public bool OrcBonus1 = false;
    [HideInInspector]public bool OrcBonus2 = false;
    [HideInInspector]public bool UndeadBonus1 = false;
    [HideInInspector]public bool UndeadBonus2 = false;
    [HideInInspector]public bool ElfBonus1 = false;
    [HideInInspector]public bool ElfBonus2 = false;
    [HideInInspector]public bool ElfBonus3 = false;
    [HideInInspector]public bool GoblinBonus1 = false;
    [HideInInspector]public bool GoblinBonus2 = false;
    [HideInInspector]public bool HumanBonus1 = false;
    [HideInInspector]public bool HumanBonus2 = false;
    [HideInInspector]public bool NagaBonus1 = false;
    [HideInInspector]public bool NagaBonus2 = false;
    [HideInInspector]public bool ElementalBonus1 = false;
    [HideInInspector]public bool ElementalBonus2 = false;
    [HideInInspector]public bool DemonBonus1 = false;
    [HideInInspector]public bool DemonBonus2 = false;
    [HideInInspector]public bool DragonBonus1 = false;
    [HideInInspector]public bool DwarfBonus1 = false;
    [HideInInspector]public bool TrollBonus1 = false;
    [HideInInspector]public bool TrollBonus2 = false;
    [HideInInspector]public bool WarriorBonus1 = false;
    [HideInInspector]public bool WarriorBonus2 = false;
    [HideInInspector]public bool WarriorBonus3 = false;
    [HideInInspector]public bool WarlockBonus1 = false;
    [HideInInspector]public bool WarlockBonus2 = false;
    [HideInInspector]public bool HunterBonus1 = false;
    [HideInInspector]public bool HunterBonus2 = false;
    [HideInInspector]public bool MechBonus1 = false;
    [HideInInspector]public bool MechBonus2 = false;
    [HideInInspector]public bool AssasinBonus1 = false;
    [HideInInspector]public bool AssasinBonus2 = false;
    [HideInInspector]public bool AssasinBonus3 = false;
    [HideInInspector]public bool ShamanBonus1 = false;
    [HideInInspector]public bool OgreBonus1 = false;
    [HideInInspector]public bool KnightBonus1 = false;
    [HideInInspector]public bool KnightBonus2 = false;
    [HideInInspector]public bool KnightBonus3 = false;
    [HideInInspector]public bool DruidBonus1 = false;
    [HideInInspector]public bool DruidBonus2 = false;
    [HideInInspector]public bool MageBonus1 = false;
    [HideInInspector]public bool MageBonus2 = false;
    [HideInInspector]public bool DemonHunterBonus1 = false;
    [HideInInspector]public bool DemonHunterBonus2 = false;
    

    // Start is called before the first frame update
    void Start()
    {

        
        // Update skips all combat until FightPhaze is set to true from outside.
        FightPhaze = false;


        // Random.Range with float bounds includes both ends, so the first move waits 0.2 to 0.5 s.
        // This spreads the pieces' first hops apart.
        TimerToAttack = AttackTime;
        TimerToAction = 0.2f + Random.Range(0f, 0.3f);
    }
    
    /// <summary>
    /// A fixed 10-slot array that OnRoundStart empties.
    /// </summary>
    public ChessLogic[] EnemiesList = new ChessLogic[10];
    /// <summary>
    /// Clears every EnemiesList slot back to null.
    /// </summary>
    public void OnRoundStart()
    {
        for (int i = 0; i < 10; i += 1)
        {
            EnemiesList[i] = null;
        }
    }
    /// <summary>
    /// Must run after ChessID, Tier and FieldDat are assigned, because it indexes the ChessData
    /// tables with ChessID.
    /// </summary>
    public void InitilizeStats()
    {
        Data = FieldDat.GetComponent<ChessData>();
        Ranged = Data.Ranged[ChessID];
        Base_Armor = Data.Armor[ChessID];
        // Health and damage scale with Tier; armor, attack time and magic resist do not. For a
        // table Health of 100: Tier 1 gives 100, Tier 2 gives 200, and Tier 3 gives 300 × 4 =
        // 1200.
        Base_MaxHp = Data.Health[ChessID] * Tier;
        Base_Damage = Data.Damage[ChessID] * Tier;
        Base_AttackTime = Data.AttackSpeed[ChessID];
        Class = Data.Class1[ChessID];
        Race = Data.Race1[ChessID];
        MagicResist = Data.MagicResist[ChessID];
        
            if (Tier == 3)
            {
            Base_Damage *= 4;
            Base_MaxHp *= 4;
            }
        // Copies the base values to the live stats so the piece can fight before any UpdateBonuses
        // call.
        Armor = Base_Armor;
        Damage = Base_Damage;
        MaxHp = Base_MaxHp;
        AttackTime = Base_AttackTime;

        // Starts at full health.
        Hp = Base_MaxHp;
        MaxHp = Base_MaxHp;
        
    }

    // Update is called once per frame
    void Update()
    {
        // Armor is turned into a whole-number percent every frame. For example, Armor 5 gives 0.26
        // / 1.14 ≈ 0.228, which becomes 22. Armor 10 gives 0.52 / 1.38 ≈ 0.377, which becomes 37.
        // Armor 0 gives 0. The denominator takes the armor's size, so Armor -12 gives -0.624 / 1.476
        // ≈ -0.423, which becomes -43.
        PhysResist = Mathf.FloorToInt((((0.052f * Armor) / (0.9f + (0.048f * Mathf.Abs(Armor))) )) * 100f);
        // Regen, health-bar refresh, targeting, attacking and moving all happen only during the
        // fight phase.
        if (FightPhaze)
        {
            RegenTimer -= Time.deltaTime;
            if (RegenTimer <= 0)
            {
                // Resetting to 1 makes regen fire once per second. The cap keeps Hp from passing
                // MaxHp; this is also where any lifesteal overflow gets trimmed.
                RegenTimer = 1;
                Hp += HpRegen;
                if (Hp >= MaxHp)
                {
                    Hp = MaxHp;
                }
            }
            // The float cast matters: integer division would give 0 for any Hp below MaxHp.
            MyHp.prograess = ((float)Hp / MaxHp);
            MyHp.MaxHp = MaxHp;
            TimerToCheckTarget -= Time.deltaTime;
            // Targeting reruns every frame, so Targeted follows the board as pieces move or die.
            ChooseTarget();
            if (Targeted == true)
            {
                // An attack fires each time the timer crosses zero, and the timer then refills to
                // AttackTime. Lowering AttackTime raises the attack rate.
                TimerToAttack -= Time.deltaTime;
                if (TimerToAttack <= 0f)
                {
                    TimerToAttack = AttackTime;
                    PerformAttack();
                }
            }
            else
            {
                // Keeping the attack timer full while no target is held means the first shot after
                // contact waits a whole AttackTime.
                TimerToAttack = AttackTime;
                TimerToAction -= Time.deltaTime;
                if (TimerToAction <= 0)
                {
                    // Later hops come every 0.7 to 1.0 s.
                    TimerToAction = 0.7f + Random.Range(0f, 0.3f);
                    PerformMove();

                }
            }
        }
    }
    /// <summary>
    /// Finds an opponent in reach, or else sets up a distant move. Indices are clamped to 0 to 5,
    /// so near an edge some offsets land on the same cell twice, and the piece's own cell is also
    /// checked. The own cell never matches, because the piece searches the other side's array.
    /// </summary>
    public void ChooseTarget()
    {
        bool targetFound = false;

        Vector2 selectedTarget = new Vector2(0, 0);
        for (int X = -1; X <= 1; X += 1)
        {
            for (int Y = -1; Y <= 1; Y += 1)
            {
                int cellX = Mathf.Clamp((int)(Coordinates.x + X), 0, 5);
                int cellY = Mathf.Clamp((int)(Coordinates.y + Y), 0, 5);
                if (Enemy == false)
                {
                    if (GameField.RoundEnemy[cellX, cellY] == true)
                    {
                        selectedTarget = new Vector2(cellX, cellY);
                        targetFound = true;
                        // The break leaves only the Y loop. The X loop goes on, so a hit in a
                        // later column replaces an earlier one. For example, hits at X offset -1
                        // and +1 end with the +1 cell.
                        break;
                    }
                }
                else
                {
                    if (GameField.RoundFriends[cellX, cellY] == true)
                    {
                        selectedTarget = new Vector2(cellX, cellY);
                        targetFound = true;
                        break;
                    }
                }
            }
        }
       
        // Ranged pieces widen the search to a 5×5 block only when the 3×3 block found nothing.
        if (Ranged == true)
        {
            if (targetFound == false)
            {
                for (int X = -2; X <= 2; X += 1)
                {
                    for (int Y = -2; Y <= 2; Y += 1)
                    {
                        int cellX = Mathf.Clamp((int)(Coordinates.x + X), 0, 5);
                        int cellY = Mathf.Clamp((int)(Coordinates.y + Y), 0, 5);
                        if (Enemy == false)
                        {
                            if (GameField.RoundEnemy[cellX, cellY] == true)
                            {
                                selectedTarget = new Vector2(cellX, cellY);
                                targetFound = true;
                                break;
                            }
                        }
                        else
                        {
                            if (GameField.RoundFriends[cellX, cellY] == true)
                            {
                                selectedTarget = new Vector2(cellX, cellY);
                                targetFound = true;
                                break;
                            }
                        }
                    }
                }
            }
        }
        // With no opponent in reach, a move target is prepared and attacking stops. Assassin is
        // matched by exact string.
        if (targetFound == false)
        {
            if (Class != "Assasin")
            {
                DeterminateDistancedTarget();
            }
            else
            {
                DeterminateAssasinTarget();
            }
            Targeted = false;
        }
        else
        {
            // If the occupancy flag is set but ArrayOfFigures holds no object there, Target and
            // Targeted keep their values from earlier frames.
            if (GameField.ArrayOfFigures[(int)selectedTarget.x, (int)selectedTarget.y]!=null) 
            {
                Target = GameField.ArrayOfFigures[(int)selectedTarget.x, (int)selectedTarget.y].GetComponent<ChessLogic>();
                Targeted = true;
            }
        }
    }
    /// <summary>
    /// Picks the nearest opponent on the board, then the empty cell around it that is nearest to
    /// this piece, and stores that cell in JumpTarget. When no empty cell is found, it defers to
    /// TryAgain with that opponent excluded.
    /// </summary>
    public void DeterminateDistancedTarget() 
    {
        Vector2 targetCell = new Vector2(666, 666);
        // Ten slots all preset to the 666 marker. A marker sits about 935 cells away, so it can
        // never beat a real cell in the nearest search below.
        Vector2[] TargetList = new Vector2[10];
        int arraySize = 0;
        Vector2 chosenTarget = new Vector2(0, 0);
        for (int i = 0; i < 10; i += 1)
        {
            TargetList[i] = new Vector2(666, 666);
        }
        // The break ends each column at its first opponent. So at most one opponent is listed per
        // column, six at most, which fits in the ten slots.
        for (int X = 0; X < 6; X += 1)
        {
            for (int Y = 0; Y < 6; Y += 1)
            {
               
                   
                    if (Enemy == false)
                    {
                        if (GameField.RoundEnemy[X, Y] == true)
                        {
                            TargetList[arraySize] = new Vector2(X, Y);
                            arraySize += 1;
                            break;
                        }
                    }
                    else
                    {
                        if (GameField.RoundFriends[X, Y] == true)
                        {
                            TargetList[arraySize] = new Vector2(X, Y);
                            arraySize += 1;
                            break;
                        }

                    }
                
                
            }
        }
       
        
        int chosenIndex = 0;
        float bestDistance = 666;
        // Keeps the entry with the smallest straight-line distance. If the list is empty,
        // chosenIndex stays 0 and chosenTarget is a marker, so the block below is skipped and
        // JumpTarget is left as it was.
        for (int i = 0; i < 10; i += 1)
        {
            if (Vector2.Distance(this.Coordinates, TargetList[i]) < bestDistance)
            {
                bestDistance = Vector2.Distance(this.Coordinates, TargetList[i]);
                chosenIndex = i;
            }
        }
        chosenTarget = TargetList[chosenIndex];



        if (chosenTarget.x != 666)
        {
            // If the cell has no figure, targetCell stays (666, 666). The clamped search around it
            // then lands on the (5, 5) corner area.
            if(GameField.ArrayOfFigures[(int)chosenTarget.x, (int)chosenTarget.y] != null)
            {
                targetCell = new Vector2(chosenTarget.x, chosenTarget.y);
                TargetDistanced = GameField.ArrayOfFigures[(int)chosenTarget.x, (int)chosenTarget.y].GetComponent<ChessLogic>();
            }
            

            // Twenty-five marker slots, enough for a full 5×5 block. Only empty cells are added;
            // clamped duplicates near edges are added more than once.
            Vector2[] TossupTargets = new Vector2[25];
            for (int i = 0; i < 25; i += 1)
            {
                TossupTargets[i] = new Vector2(666, 666);
            }
            int cellCount = 0;
            // Melee pieces try the 3×3 ring around the target, and ranged pieces try the 5×5
            // block, so ranged pieces may stop further away.
            if (!Ranged)
            {
                for (int i = -1; i <= 1; i += 1)
                {

                    for (int j = -1; j <= 1; j += 1)
                    {
                        int cellX = Mathf.Clamp((int)(targetCell.x + i), 0, 5);
                        int cellY = Mathf.Clamp((int)(targetCell.y + j), 0, 5);
                        if (GameField.ArrayOfFigures[cellX, cellY] == null)
                        {
                            TossupTargets[cellCount] = new Vector2(cellX, cellY);
                            cellCount += 1;
                        }

                    }

                }
            }
            else
            {
                for (int i = -2; i <= 2; i += 1)
                {

                    for (int j = -2; j <= 2; j += 1)
                    {
                        int cellX = Mathf.Clamp((int)(targetCell.x + i), 0, 5);
                        int cellY = Mathf.Clamp((int)(targetCell.y + j), 0, 5);
                        if (GameField.ArrayOfFigures[cellX, cellY] == null)
                        {
                            TossupTargets[cellCount] = new Vector2(cellX, cellY);
                            cellCount += 1;
                        }

                    }

                }
            }

            int chosenCellIndex = 666;
            float bestCellDistance = 666;

            

            // Picks the empty cell nearest to this piece. Markers are too far away to win, so
            // bestCellDistance stays 666 when no empty cell exists.
            for (int i = 0; i < 25; i += 1)
            {
                if (Vector2.Distance(this.Coordinates, TossupTargets[i]) < bestCellDistance)
                {
                    bestCellDistance = Vector2.Distance(this.Coordinates, TossupTargets[i]);
                    chosenCellIndex = i;
                }
            }
            // Below 100 means a real cell was picked. Otherwise every cell around the target was
            // full.
            if (bestCellDistance < 100f)
            {
                JumpTarget = TossupTargets[chosenCellIndex];

            }
            else
            {
                TryAgain(targetCell);
            }
        }

    }
    /// <summary>
    /// The Assassin version of the distant search. It picks the farthest opponent and the farthest
    /// empty cell around it. Its own Coordinates serve as the empty marker, since they sit at
    /// distance 0 and so lose every farthest comparison.
    /// </summary>
    public void DeterminateAssasinTarget()
    {
        Vector2 targetCell = new Vector2(Coordinates.x, Coordinates.y);
        Vector2[] TargetList = new Vector2[10];
        int arraySize = 0;
        Vector2 chosenTarget = new Vector2(0, 0);
        for (int i = 0; i < 10; i += 1)
        {
            TargetList[i] = new Vector2(Coordinates.x, Coordinates.y);
        }
        for (int X = 0; X < 6; X += 1)
        {
            for (int Y = 0; Y < 6; Y += 1)
            {


                if (Enemy == false)
                {
                    if (GameField.RoundEnemy[X, Y] == true)
                    {
                        TargetList[arraySize] = new Vector2(X, Y);
                        arraySize += 1;
                        break;
                    }
                }
                else
                {
                    if (GameField.RoundFriends[X, Y] == true)
                    {
                        TargetList[arraySize] = new Vector2(X, Y);
                        arraySize += 1;
                        break;
                    }

                }


            }
        }


        int chosenIndex = 0;
        float bestDistance = 0;
        // Keeps the largest distance. If no opponent was listed, every entry is at distance 0,
        // chosenIndex stays 0, and targetCell stays at the piece's own cell.
        for (int i = 0; i < 10; i += 1)
        {
            if (Vector2.Distance(this.Coordinates, TargetList[i]) > bestDistance)
            {
                bestDistance = Vector2.Distance(this.Coordinates, TargetList[i]);
                chosenIndex = i;
            }
        }
        chosenTarget = TargetList[chosenIndex];



        if (chosenTarget.x != 666)
        {
            if (GameField.ArrayOfFigures[(int)chosenTarget.x, (int)chosenTarget.y] != null)
            {
                targetCell = new Vector2(chosenTarget.x, chosenTarget.y);
                TargetDistanced = GameField.ArrayOfFigures[(int)chosenTarget.x, (int)chosenTarget.y].GetComponent<ChessLogic>();
            }


            // Empty slots hold the piece's own cell, so they never win the farthest comparison
            // below.
            Vector2[] TossupTargets = new Vector2[25];
            for (int i = 0; i < 25; i += 1)
            {
                TossupTargets[i] = new Vector2(Coordinates.x, Coordinates.y);
            }
            int cellCount = 0;
            if (!Ranged)
            {
                for (int i = -1; i <= 1; i += 1)
                {

                    for (int j = -1; j <= 1; j += 1)
                    {
                        int cellX = Mathf.Clamp((int)(targetCell.x + i), 0, 5);
                        int cellY = Mathf.Clamp((int)(targetCell.y + j), 0, 5);
                        if (GameField.ArrayOfFigures[cellX, cellY] == null)
                        {
                            TossupTargets[cellCount] = new Vector2(cellX, cellY);
                            cellCount += 1;
                        }

                    }

                }
            }
            else
            {
                for (int i = -2; i <= 2; i += 1)
                {

                    for (int j = -2; j <= 2; j += 1)
                    {
                        int cellX = Mathf.Clamp((int)(targetCell.x + i), 0, 5);
                        int cellY = Mathf.Clamp((int)(targetCell.y + j), 0, 5);
                        if (GameField.ArrayOfFigures[cellX, cellY] == null)
                        {
                            TossupTargets[cellCount] = new Vector2(cellX, cellY);
                            cellCount += 1;
                        }

                    }

                }
            }

            int chosenCellIndex = 666;
            float bestCellDistance = 0;

            

            for (int i = 0; i < 25; i += 1)
            {
                if (Vector2.Distance(this.Coordinates, TossupTargets[i]) > bestCellDistance)
                {
                    bestCellDistance = Vector2.Distance(this.Coordinates, TossupTargets[i]);
                    chosenCellIndex = i;
                }
            }
            // chosenCellIndex stays 666 only when every candidate is at distance 0. JumpTarget then
            // becomes 666, so PerformMove does nothing.
            if (bestCellDistance < 100f && chosenCellIndex != 666)
            {
                JumpTarget = TossupTargets[chosenCellIndex];

            }
            else
            {
                JumpTarget = new Vector2(666, 666);
            }
        }
    }
    /// <summary>
    /// Repeats the nearest search while skipping the opponent at Exception, then fills JumpTarget
    /// from the cells around the next-nearest one. When that also fails, it writes the 666 marker
    /// so PerformMove stays still.
    /// </summary>
    public void TryAgain(Vector2 Exception)
    {
        Vector2 targetCell = new Vector2(666, 666);
        Vector2[] TargetList = new Vector2[10];
        int arraySize = 0;
        Vector2 chosenTarget = new Vector2(0, 0);
        for (int i = 0; i < 10; i += 1)
        {
            TargetList[i] = new Vector2(666, 666);
        }
        for (int X = 0; X < 6; X += 1)
        {
            for (int Y = 0; Y < 6; Y += 1)
            {


                if (Enemy == false)
                {
                    if (GameField.RoundEnemy[X, Y] == true)
                    {
                        TargetList[arraySize] = new Vector2(X, Y);
                        arraySize += 1;
                        break;
                    }
                }
                else
                {
                    if (GameField.RoundFriends[X, Y] == true)
                    {
                        TargetList[arraySize] = new Vector2(X, Y);
                        arraySize += 1;
                        break;
                    }

                }


            }
        }


        int chosenIndex = 0;
        float bestDistance = 666;
        for (int i = 0; i < 10; i += 1)
        {
            // If every listed entry equals Exception, nothing passes this test. chosenIndex then
            // stays 0, and the first entry is used anyway.
            if (Vector2.Distance(this.Coordinates, TargetList[i]) < bestDistance && TargetList[i]!=Exception)
            {
                bestDistance = Vector2.Distance(this.Coordinates, TargetList[i]);
                chosenIndex = i;
            }
        }
        chosenTarget = TargetList[chosenIndex];

        if (chosenTarget.x != 666)
        {
            if (GameField.ArrayOfFigures[(int)chosenTarget.x, (int)chosenTarget.y] != null)
            {
                targetCell = new Vector2(chosenTarget.x, chosenTarget.y);
                TargetDistanced = GameField.ArrayOfFigures[(int)chosenTarget.x, (int)chosenTarget.y].GetComponent<ChessLogic>();
            }


            Vector2[] TossupTargets = new Vector2[25];
            for (int i = 0; i < 25; i += 1)
            {
                TossupTargets[i] = new Vector2(666, 666);
            }
            int cellCount = 0;
            if (!Ranged)
            {
                for (int i = -1; i <= 1; i += 1)
                {

                    for (int j = -1; j <= 1; j += 1)
                    {
                        int cellX = Mathf.Clamp((int)(targetCell.x + i), 0, 5);
                        int cellY = Mathf.Clamp((int)(targetCell.y + j), 0, 5);
                        if (GameField.ArrayOfFigures[cellX, cellY] == null)
                        {
                            TossupTargets[cellCount] = new Vector2(cellX, cellY);
                            cellCount += 1;
                        }

                    }

                }
            }
            else
            {
                for (int i = -2; i <= 2; i += 1)
                {

                    for (int j = -2; j <= 2; j += 1)
                    {
                        int cellX = Mathf.Clamp((int)(targetCell.x + i), 0, 5);
                        int cellY = Mathf.Clamp((int)(targetCell.y + j), 0, 5);
                        if (GameField.ArrayOfFigures[cellX, cellY] == null)
                        {
                            TossupTargets[cellCount] = new Vector2(cellX, cellY);
                            cellCount += 1;
                        }

                    }

                }
            }

            int chosenCellIndex = 666;
            float bestCellDistance = 666;

            

            for (int i = 0; i < 25; i += 1)
            {
                if (Vector2.Distance(this.Coordinates, TossupTargets[i]) < bestCellDistance)
                {
                    bestCellDistance = Vector2.Distance(this.Coordinates, TossupTargets[i]);
                    chosenCellIndex = i;
                }
            }
            // When no empty cell was found, JumpTarget becomes the marker instead of being left at
            // an old cell.
            if (bestCellDistance < 100f)
            {
                JumpTarget = TossupTargets[chosenCellIndex];

            }
            else
            {
                JumpTarget = new Vector2(666, 666);
            }
        }

    }
    /// <summary>
    /// Fires one shot at Target, rolling a crit first. When Target is gone it re-runs targeting
    /// instead; a destroyed Unity object compares equal to null here.
    /// </summary>
    public void PerformAttack()
    {
        if (Target != null)
        {
            int damageToDeal = Damage;
            bool crit = false;
            // The integer Random.Range excludes its max, so the roll is 1 to 99, and a
            // CriticalChance of 99 or more always crits.
            if (Random.Range(1, 100) <= CriticalChance)
            {
                // The crit multiplies Damage by CriticalStrike and floors it. For example, Damage
                // 50 with CriticalStrike 3 gives 150.
                damageToDeal = Mathf.FloorToInt(Damage * CriticalStrike);
                crit = true;
                print(damageToDeal);
            }
            
            // The projectile starts 0.1 above the piece. ChessProjectile.FlyAndDamage receives the
            // damage, the target and the crit flag.
            GameObject LaunchedProjectile = Instantiate(Projectile);
            LaunchedProjectile.transform.position = new Vector3(transform.position.x, transform.position.y + 0.1f, transform.position.z);
            LaunchedProjectile.GetComponent<ChessProjectile>().FlyAndDamage(damageToDeal, Target, crit);
            // Lifesteal heals at launch, before the shot lands. With Lifesteal 0.2 and 150 damage
            // it adds 30, and Hp is not capped here.
            Hp += Mathf.FloorToInt(Lifesteal * damageToDeal);
        }
        else
        {
             ChooseTarget();
        }
    }

    /// <summary>
    /// Moves only when a distant target exists and JumpTarget is a real cell. The two
    /// DOBlendableMoveBy tweens add together: one slides toward the cell, and the other rises 0.3
    /// and comes back (Yoyo, two loops), making a hop. Assassins hop more slowly.
    /// </summary>
    public void PerformMove()
    {
        if(TargetDistanced != null)
        {
            if (JumpTarget.x != 666)
            {
                // The slide distance is measured from the current world position to the
                // destination grid transform, so the piece lands on that cell's position.
                Vector3 JumpDistance = FieldDat.Grids[(int)JumpTarget.x, (int)JumpTarget.y].position - this.transform.position;
                if (Class != "Assasin")
                {
                    transform.DOBlendableMoveBy(JumpDistance, 0.5f);
                    transform.DOBlendableMoveBy(new Vector3(0, 0.3f, 0), 0.25f).SetLoops(2, LoopType.Yoyo);
                }
                else
                {
                    transform.DOBlendableMoveBy(JumpDistance, 0.8f);
                    transform.DOBlendableMoveBy(new Vector3(0, 0.3f, 0), 0.4f).SetLoops(2, LoopType.Yoyo);
                }
                // The grids are updated at once rather than when the tween ends. Other pieces
                // therefore treat the destination as taken and the old cell as free in the same
                // frame.
                GameField.ArrayOfFigures[(int)Coordinates.x, (int)Coordinates.y] = null;
                GameField.ArrayOfFigures[(int)JumpTarget.x, (int)JumpTarget.y] = this.gameObject;
                if (Enemy == true)
                {
                    GameField.RoundEnemy[(int)Coordinates.x, (int)Coordinates.y] = false;
                    GameField.RoundEnemy[(int)JumpTarget.x, (int)JumpTarget.y] = true;
                }
                else
                {
                    GameField.RoundFriends[(int)Coordinates.x, (int)Coordinates.y] = false;
                    GameField.RoundFriends[(int)JumpTarget.x, (int)JumpTarget.y] = true;
                }

                // Coordinates moves last because the two lines above still need the old cell to
                // clear it.
                Coordinates = new Vector2(JumpTarget.x, JumpTarget.y);
            }
        } 
    }
   
    /// <summary>
    /// CheckIfEvaded returns false when the hit is dodged, so damage lands only on true. PhysResist
    /// then cuts the damage by its percent, and a false from CheckIfBlocked (a block) halves what
    /// is left.
    /// </summary>
    public void GetDamage(int _Damage)
    {
        if (CheckIfEvaded() == true)
        {
            // Integer truncation follows the resist cut. For example, 40 damage with PhysResist 25
            // gives 40 × 0.75 = 30, and a block turns that into 15. A negative PhysResist raises
            // the damage.
            int damageToTake = (int)(_Damage * ((100 - PhysResist) / 100));
            if(CheckIfBlocked() == false)
            {
                damageToTake = Mathf.FloorToInt(damageToTake / 2);
            }
            MyHp.HpHit(damageToTake);
            Hp = Hp - damageToTake;
            // Death is checked only after damage is applied, and any Hp of 0 or below removes the
            // piece.
            if (Hp <= 0)
            {
                DestroyChess();
            }
        }
    }
    /// <summary>
    /// The roll is 1 to 99 against Evasion. Success shows a "Miss" popup from the MissBlock prefab
    /// and returns false.
    /// </summary>
    private bool CheckIfEvaded()
    {
        bool returnValue = true;
        if (Random.Range(1, 100) <= Evasion)
        {
            returnValue = false;
            GameObject MissIndicator = Instantiate(MissBlock);
            MissIndicator.transform.position = this.transform.position;
            MissIndicator.GetComponent<ShowSomeDamage>().ActivateCrit("Miss", new Color(1f, 1f, 1f, 1f), transform.position);
        }
        
        return returnValue;
    }
    /// <summary>
    /// Works the same way against BlockChance and shows a "Block" popup. The caller treats false as
    /// blocked.
    /// </summary>
    private bool CheckIfBlocked()
    {
        bool returnValue = true;
        if (Random.Range(1, 100) <= BlockChance)
        {
            returnValue = false;
            GameObject BlockIndicator = Instantiate(MissBlock);
            BlockIndicator.transform.position = this.transform.position;
            BlockIndicator.GetComponent<ShowSomeDamage>().ActivateCrit("Block", new Color(1f, 1f, 1f, 1f), transform.position);
        }

        return returnValue;
    }
    /// <summary>
    /// Finds this piece's cell by matching the GameObject rather than using Coordinates. It clears
    /// that cell's entries in ArrayOfFigures, RoundChess, RoundEnemy and RoundFriends, then clears
    /// its slot in the side's ten-slot roster.
    /// </summary>
    public void DestroyChess()
    {
        for (int i = 0; i < 6; i += 1)
        {
            for (int j = 0; j < 6; j += 1)
            {
                if (GameField.ArrayOfFigures[i, j] == this.gameObject)
                {
                    GameField.ArrayOfFigures[i, j] = null;
                    GameField.RoundChess[i, j] = 666;
                    GameField.RoundEnemy[i, j] = false;
                    GameField.RoundFriends[i, j] = false;
                    if (Enemy == true)
                    {
                        
                        // Only the first matching roster slot is cleared.
                        for(int k = 0; k < 10; k += 1)
                        {
                            if(GameField.Enemies[k] == this)
                            {
                                GameField.Enemies[k] = null;
                                break;
                            }
                        }
                    }
                    else
                    {
                        for (int k = 0; k < 10; k += 1)
                        {
                            if (GameField.Friends[k] == this)
                            {
                                GameField.Friends[k] = null;
                                break;
                            }
                        }
                    }
                    // The end-of-fight check runs after the roster slot is nulled, so this piece
                    // already counts as gone.
                    GameField.CheckIfFightOver();
                }
            }
        }
        // Destroy takes effect at the end of the frame.
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Clears every synergy flag and puts all derived stats back to base. UpdateBonuses sets
    /// evasion, regen, lifesteal, block, crit, AttackTime and MaxHp only when a flag is on, so
    /// without this reset their old values would carry over.
    /// </summary>
    public void NullifyBonuses()
    {
        BeastBonus1 = false;
        BeastBonus2 = false;
        BeastBonus3 = false;
        OrcBonus1 = false;
        OrcBonus2 = false;
        UndeadBonus1 = false;
        UndeadBonus2 = false;
        ElfBonus1 = false;
        ElfBonus2 = false;
        ElfBonus3 = false;
        GoblinBonus1 = false;
        GoblinBonus2 = false;
        HumanBonus1 = false;
        HumanBonus2 = false;
        NagaBonus1 = false;
        NagaBonus2 = false;
        ElementalBonus1 = false;
        ElementalBonus2 = false;
        DemonBonus1 = false;
        DemonBonus2 = false;
        DwarfBonus1 = false;
        TrollBonus1 = false;
        TrollBonus2 = false;
        WarriorBonus1 = false;
        WarriorBonus2 = false;
        WarriorBonus3 = false;
        WarlockBonus1 = false;
        WarlockBonus2 = false;
        HunterBonus1 = false;
        HunterBonus2 = false;
        MechBonus1 = false;
        MechBonus2 = false;
        AssasinBonus1 = false;
        AssasinBonus2 = false;
        AssasinBonus3 = false;
        ShamanBonus1 = false;
        KnightBonus1 = false;
        KnightBonus2 = false;
        KnightBonus3 = false;
        DruidBonus1 = false;
        DruidBonus2 = false;
        MageBonus1 = false;
        MageBonus2 = false;
        DemonHunterBonus1 = false;
        DemonHunterBonus2 = false;
        DragonBonus1 = false;
        OgreBonus1 = false;


        // Hp is not touched here; UpdateBonuses refills it.
        Damage = Base_Damage;
        Armor = Base_Armor;
        AttackTime = Base_AttackTime;
        MaxHp = Base_MaxHp;
        Evasion = 0f;
        HpRegen = 0;
        Lifesteal = 0f;
        BlockChance = 0;
        CriticalChance = 0f;
        // A multiplier of 1 makes any crit deal normal damage until an Assassin bonus raises it.
        CriticalStrike = 1f;
    }
    /// <summary>
    /// Each stat takes its value from the last matching branch, because later tiers overwrite
    /// rather than add. Beast3 alone gives 45%, and Undead's armor penalty replaces any Warrior
    /// bonus, since it comes later. The branches without a Race or Class test (TrollBonus2,
    /// UndeadBonus, DemonBonus2, Warlock, Beast) apply to every piece whose flag is set.
    /// </summary>
    public void UpdateBonuses()
    {
        int DamageBonus = 0;
        int DamagePercentageBonus = 0;
        int DemonBonus = 0;
        int ArmorBonus = 0;
        //Beast Calc
        if (BeastBonus1 == true)
        {
            // The percent is taken of Base_Damage and floored. With Base_Damage 70, 15% gives 10
            // and 45% gives 31.
            DamagePercentageBonus = Mathf.FloorToInt(Base_Damage * 0.15f);
        }
        if (BeastBonus2 == true)
        {
            DamagePercentageBonus = Mathf.FloorToInt(Base_Damage * 0.30f);
        }
        if (BeastBonus3 == true)
        {
            DamagePercentageBonus = Mathf.FloorToInt(Base_Damage * 0.45f);
        }

        ////////////
        //Warrior+
        if(WarriorBonus1 == true && Class == "Warrior")
        {
            // Armor bonuses replace each other. The final armor is Base_Armor plus whichever value
            // was set last.
            ArmorBonus = 7;
        }
        if (WarriorBonus2 == true && Class == "Warrior")
        {
            ArmorBonus = 15;
        }
        if (WarriorBonus3 == true && Class == "Warrior")
        {
            ArmorBonus = 24;
        }
        //Troll+
        if(TrollBonus1 == true && Race == "Troll")
        {
            AttackTime = Base_AttackTime * 0.65f;
        }
        // With TrollBonus2 every piece gets 0.65 × the base time. Trolls then get 0.45; a base of
        // 1.0 s becomes 0.45 s, about 2.2 attacks a second.
        if (TrollBonus2 == true)
        {
            AttackTime = Base_AttackTime * 0.65f;
        }
        if (TrollBonus2 == true && Race == "Troll")
        {
            AttackTime = Base_AttackTime * 0.45f;
        }
        //Ogre+
        if (OgreBonus1 == true && Race == "Ogre")
        {
            // For example, a Base_MaxHp of 1200 becomes 1320.
            MaxHp = Mathf.FloorToInt(Base_MaxHp * 1.10f);
        }
        //Orc+
        if (OrcBonus1 == true && Race == "Orc")
        {
            // The Orc lines run after the Ogre line, so a piece matching both ends with the flat
            // Orc value.
            MaxHp = Base_MaxHp + 200;
        }
        if (OrcBonus2 == true && Race == "Orc")
        {
            MaxHp = Base_MaxHp + 450;
        }
        //Undead+
        if (UndeadBonus1 == true)
        {
            // A negative bonus lowers armor, and so PhysResist. The Update comment traces -12.
            ArmorBonus = -5;
        }
        if (UndeadBonus2 == true)
        {
            ArmorBonus = -12;
        }
        //Hunter+
        if (HunterBonus1 == true && Class == "Hunter")
        {
            DamageBonus = 30;
        }
        if (HunterBonus2 == true && Class == "Hunter")
        {
            DamageBonus = 70;
        }
        //Elf+
        if (ElfBonus1 == true && Race == "Elf")
        {
            // Evasion is a percent against the 1 to 99 roll, so 58 dodges on 58 of 99 rolls.
            Evasion = 20f;
        }
        if (ElfBonus2 == true && Race == "Elf")
        {
            Evasion = 40f;
        }
        if (ElfBonus3 == true && Race == "Elf")
        {
            Evasion = 58f;
        }
        //Demon+
        if (DemonBonus1 == true && Race == "Demon")
        {
            DemonBonus = Mathf.FloorToInt(Base_Damage * 0.50f);
        }
        if (DemonBonus2 == true)
        {
            // DemonBonus2 sets the Demon damage bonus to zero for any piece with the flag. It runs
            // after the DemonBonus1 line, so it cancels that bonus.
            DemonBonus = 0;
        }
        //Warlock+
        if (WarlockBonus1 == true)
        {
            // Lifesteal goes to every piece whose Warlock flag is on, whatever its race or class.
            Lifesteal = 0.2f;
        }
        if (WarlockBonus2 == true)
        {
            Lifesteal = 0.5f;
        }
        //Mech+
        if (MechBonus1 == true && Class == "Mech")
        {
            HpRegen = 10;
        }
        if (MechBonus2 == true && Class == "Mech")
        {
            HpRegen = 30;
        }
        //Demon hunter+
        if (DemonHunterBonus1 == true && Race == "Demon")
        {
            DemonBonus = Mathf.FloorToInt(Base_Damage * 0.50f);
        }
        if (DemonHunterBonus2 == true && Race == "Demon")
        {
            DemonBonus = 0;
        }
        //Assasin+
        if (AssasinBonus1 == true && Class == "Assasin")
        {
            // Assassin tiers set chance and multiplier together. Tier 3 crits on 20 of 99 rolls
            // for 5× damage.
            CriticalChance = 10f;
            CriticalStrike = 3f;
        }
        if (AssasinBonus2 == true && Class == "Assasin")
        {
            CriticalChance = 15f;
            CriticalStrike = 4f;
        }
        if (AssasinBonus3 == true && Class == "Assasin")
        {
            CriticalChance = 20f;
            CriticalStrike = 5f;
        }
        //Kight+
        if (KnightBonus1 == true && Class == "Knight")
        {
            BlockChance = 25;
        }
        if (KnightBonus2 == true && Class == "Knight")
        {
            BlockChance = 45;
        }
        if (KnightBonus3 == true && Class == "Knight")
        {
            BlockChance = 65;
        }
        // Applied last so the final ArmorBonus value is the only one used.
        Armor = Base_Armor + ArmorBonus;
        // Every call to this method refills health to the new MaxHp.
        Hp = MaxHp;
        // Flat and percent bonuses are added together. For example, Base_Damage 70 with Beast1
        // (10), Hunter1 (30) and the Demon bonus (35) gives 145.
        Damage = Base_Damage + DamageBonus + DamagePercentageBonus + DemonBonus;
    }
}

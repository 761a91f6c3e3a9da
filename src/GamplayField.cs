using UnityEngine;

/// <summary>
/// The 6x6 board of the fight: which cells hold friends or enemies, the figures on them, the unit
/// data index per cell (666 = empty) and the 10 slots per side.
/// </summary>
public class GamplayField : MonoBehaviour
{
    public bool[,] RoundEnemy = new bool[6, 6];
    public bool[,] RoundFriends = new bool[6, 6];
    public GameObject[,] ArrayOfFigures = new GameObject[6, 6];
    public int[,] RoundChess = new int[6, 6];
    public ChessLogic[] Enemies = new ChessLogic[10];
    public ChessLogic[] Friends = new ChessLogic[10];
    // Friendly units on the board.
    public int Slots;
    public FieldData FieldDat;

    void Awake()
    {
        for (int i = 0; i < 6; i += 1)
        {
            for (int j = 0; j < 6; j += 1)
            {
                RoundChess[i, j] = 666;
            }
        }
    }

    /// <summary>
    /// Puts a unit made by ChessCreator on cell (_X, _Y) and hands its ChessLogic what ChessBase
    /// holds.
    /// </summary>
    public void PlaceChess(GameObject _Chess, int _X, int _Y)
    {
        ChessBase Base = _Chess.GetComponent<ChessBase>();
        ChessLogic Logic = _Chess.GetComponent<ChessLogic>();
        Logic.Coordinates = new Vector2(_X, _Y);
        Logic.Enemy = Base.Enemy;
        Logic.Tier = Base.Tier;
        Logic.ChessID = Base.Index;
        Logic.FieldDat = FieldDat;

        ArrayOfFigures[_X, _Y] = _Chess;
        RoundChess[_X, _Y] = Base.Index;
        if (Logic.Enemy == true)
        {
            RoundEnemy[_X, _Y] = true;
            TakeFreeSlot(Enemies, Logic);
        }
        else
        {
            RoundFriends[_X, _Y] = true;
            TakeFreeSlot(Friends, Logic);
        }
        Slots = UnitsOf(Friends);
        _Chess.transform.position = FieldDat.Grids[_X, _Y].position;
    }

    void TakeFreeSlot(ChessLogic[] _Side, ChessLogic _Unit)
    {
        for (int i = 0; i < 10; i += 1)
        {
            if (_Side[i] == null)
            {
                _Side[i] = _Unit;
                break;
            }
        }
    }

    /// <summary>
    /// Resets every unit's stats, sets the synergy flags of both sides and starts the fight.
    /// </summary>
    public void StartFight()
    {
        // Stats first: the synergy counts read Race and Class, which InitilizeStats sets.
        for (int i = 0; i < 10; i += 1)
        {
            if (Friends[i] != null)
            {
                Friends[i].InitilizeStats();
                Friends[i].NullifyBonuses();
            }
            if (Enemies[i] != null)
            {
                Enemies[i].InitilizeStats();
                Enemies[i].NullifyBonuses();
            }
        }
        SetSynergies(Friends, Enemies);
        SetSynergies(Enemies, Friends);
        for (int i = 0; i < 10; i += 1)
        {
            if (Friends[i] != null)
            {
                LaunchUnit(Friends[i]);
            }
            if (Enemies[i] != null)
            {
                LaunchUnit(Enemies[i]);
            }
        }
    }

    void LaunchUnit(ChessLogic _Unit)
    {
        _Unit.UpdateBonuses();
        _Unit.OnRoundStart();
        _Unit.MyHp.OkShow();
        _Unit.FightPhaze = true;
    }

    /// <summary>
    /// Sets the flags of every unit on _Own from the counts of ChessData's texts. Undead and one
    /// Demon Hunter act on the other side. Disabled or unused synergies get no flags.
    /// </summary>
    void SetSynergies(ChessLogic[] _Own, ChessLogic[] _Other)
    {
        int Beast = CountOf(_Own, "Beast");
        int Orc = CountOf(_Own, "Orc");
        int Elf = CountOf(_Own, "Elf");
        int Troll = CountOf(_Own, "Troll");
        int Ogre = CountOf(_Own, "Ogre");
        int Demon = CountOf(_Own, "Demon");
        int Warlock = CountOf(_Own, "Warlock");
        int Mech = CountOf(_Own, "Mech");
        int Hunter = CountOf(_Own, "Hunter");
        int Assasin = CountOf(_Own, "Assasin");
        int Knight = CountOf(_Own, "Knight");
        int Warrior = CountOf(_Own, "Warrior");
        int DemonHunter = CountOf(_Own, "Demon Hunter");
        int EnemyUndead = CountOf(_Other, "Undead");
        int EnemyDemonHunter = CountOf(_Other, "Demon Hunter");
        for (int i = 0; i < 10; i += 1)
        {
            ChessLogic Unit = _Own[i];
            if (Unit == null)
            {
                continue;
            }
            Unit.BeastBonus1 = Beast >= 2;
            Unit.BeastBonus2 = Beast >= 4;
            Unit.BeastBonus3 = Beast >= 5;
            Unit.OrcBonus1 = Orc >= 2;
            Unit.OrcBonus2 = Orc >= 4;
            Unit.ElfBonus1 = Elf >= 3;
            Unit.ElfBonus2 = Elf >= 6;
            Unit.ElfBonus3 = Elf >= 9;
            Unit.TrollBonus1 = Troll >= 2;
            Unit.TrollBonus2 = Troll >= 4;
            Unit.OgreBonus1 = Ogre >= 1;
            Unit.DemonBonus1 = Demon >= 1;
            Unit.DemonBonus2 = Demon >= 2;
            Unit.WarlockBonus1 = Warlock >= 3;
            Unit.WarlockBonus2 = Warlock >= 6;
            Unit.MechBonus1 = Mech >= 2;
            Unit.MechBonus2 = Mech >= 4;
            Unit.HunterBonus1 = Hunter >= 3;
            Unit.HunterBonus2 = Hunter >= 6;
            Unit.AssasinBonus1 = Assasin >= 3;
            Unit.AssasinBonus2 = Assasin >= 6;
            Unit.AssasinBonus3 = Assasin >= 9;
            Unit.KnightBonus1 = Knight >= 2;
            Unit.KnightBonus2 = Knight >= 4;
            Unit.KnightBonus3 = Knight >= 6;
            Unit.WarriorBonus1 = Warrior >= 3;
            Unit.WarriorBonus2 = Warrior >= 6;
            Unit.WarriorBonus3 = Warrior >= 9;
            Unit.UndeadBonus1 = EnemyUndead >= 2;
            Unit.UndeadBonus2 = EnemyUndead >= 4;
            Unit.DemonHunterBonus1 = DemonHunter >= 2;
            Unit.DemonHunterBonus2 = EnemyDemonHunter >= 1;
        }
    }

    /// <summary>
    /// Units of a side whose race or class is _Name.
    /// </summary>
    int CountOf(ChessLogic[] _Side, string _Name)
    {
        int Count = 0;
        for (int i = 0; i < 10; i += 1)
        {
            if (_Side[i] != null && (_Side[i].Race == _Name || _Side[i].Class == _Name))
            {
                Count += 1;
            }
        }
        return Count;
    }

    int UnitsOf(ChessLogic[] _Side)
    {
        int Count = 0;
        for (int i = 0; i < 10; i += 1)
        {
            if (_Side[i] != null)
            {
                Count += 1;
            }
        }
        return Count;
    }

    /// <summary>
    /// When one side has no units left, the survivors stop fighting.
    /// </summary>
    public void CheckIfFightOver()
    {
        if (UnitsOf(Friends) == 0 || UnitsOf(Enemies) == 0)
        {
            for (int i = 0; i < 10; i += 1)
            {
                if (Friends[i] != null)
                {
                    Friends[i].FightPhaze = false;
                }
                if (Enemies[i] != null)
                {
                    Enemies[i].FightPhaze = false;
                }
            }
        }
    }
}

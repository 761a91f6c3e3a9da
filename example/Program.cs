/*
 * Builds one of three demo scenes by hand, chosen by the first command-line argument: a chess
 * fight, a camp refinery followed by a boss fight, or a menu ad button. Each scene creates its
 * game objects and sets the references its components read before the first frame. It then presses
 * buttons through DownState and UpState or calls methods directly. After each EngineHost.Frame
 * step it prints the values that changed. The only state shared across scenes is the random seed
 * set in Main.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;

/// <summary>
/// Plays Unity's part for one scene: builds the scene's objects as the scene holds them, runs
/// frames, makes the presses a player would and prints what changed.
/// </summary>
static class Program
{
    /// <summary>
    /// Returns 0 after running a known scene. It returns 1 after printing usage when the argument
    /// is missing or unknown; for example, no arguments becomes "", which no case matches.
    /// </summary>
    static int Main(string[] args)
    {
        Random.InitState(7); // a fixed seed, so every run prints the same fight
        switch (args.Length > 0 ? args[0] : "")
        {
            case "chess": Chess(); return 0;
            case "camp": Camp(); return 0;
            case "menu": Menu(); return 0;
        }
        System.Console.Error.WriteLine("usage: dotnet run --project example -- chess|camp|menu");
        return 1;
    }

    static void Say(string text) => System.Console.WriteLine(text);

    // A scene object with a RectTransform, as UI objects have.
    static RectTransform Rect(string name, Transform parent = null)
    {
        // Passing typeof(RectTransform) to the GameObject constructor makes its transform a
        // RectTransform, so the cast holds.
        var rect = (RectTransform)new GameObject(name, typeof(RectTransform)).transform;
        // A null parent leaves the object at the scene root, as the Canvas is.
        rect.parent = parent;
        return rect;
    }

    // Marked as a prefab before any component is added, so none of them ever runs.
    static GameObject Prefab(string name, bool rect = false)
        => EngineHost.MakePrefab(rect ? new GameObject(name, typeof(RectTransform)) : new GameObject(name));

    /// <summary>
    /// Sprites are named sprite0 up to sprite{count-1}. Index i lines up with the arrays they sit
    /// beside: Sprites(21) gives one sprite per entry of the 21 item titles.
    /// </summary>
    static Sprite[] Sprites(int count) => Enumerable.Range(0, count).Select(i => new Sprite { name = "sprite" + i }).ToArray();

    // count child objects under parent, each with a T (icons, counters).
    static T[] Children<T>(Transform parent, int count) where T : Component
        => Enumerable.Range(0, count).Select(i => Rect(typeof(T).Name + i, parent).gameObject.AddComponent<T>()).ToArray();

    /// <summary>
    /// Every unit prefab gets the same MissBlock. ChessProjectile instantiates its target's
    /// MissBlock to show a critical hit and calls ShowSomeDamage on the copy.
    /// </summary>
    static GameObject UnitPrefab(string name, GameObject missBlock)
    {
        GameObject prefab = Prefab(name);
        // ChessBase holds Enemy, Tier and Index, which GamplayField.PlaceChess copies into
        // ChessLogic when the unit is placed.
        ChessBase unit = prefab.AddComponent<ChessBase>();
        unit.HeroSprite = prefab.AddComponent<SpriteRenderer>();
        prefab.AddComponent<ChessLogic>().MissBlock = missBlock;
        return prefab;
    }

    /// <summary>
    /// Places two units per side and presses Fight. It then steps 0.05 s frames for at most 60 s,
    /// printing each move, hp change and death until one side is empty.
    /// </summary>
    static void Chess()
    {
        // Board cells sit at x and y from 0 to 5, so 2.5, 2.5 is the middle of the board.
        new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(2.5f, 2.5f, -10);
        RectTransform canvas = Rect("Canvas");
        Transform hpWrapper = Rect("HpWrapper", canvas);
        Transform chessWrapper = new GameObject("ChessWrapper").transform;
        Transform grid = new GameObject("GridWrapper").transform;
        // Cell i goes to x = i % 6, y = i / 6, the same order FieldData uses for Grids. For
        // example, i = 13 lands on (1, 2).
        for (int i = 0; i < 36; i++)
        {
            Transform cell = new GameObject("Cell" + i).transform;
            cell.parent = grid;
            cell.localPosition = new Vector3(i % 6, i / 6, 0);
        }

        // ShowSomeDamage must be on this prefab because the crit code in ChessProjectile looks it
        // up on the instantiated copy.
        GameObject missBlock = Prefab("MissBlock");
        missBlock.AddComponent<TextMesh>();
        missBlock.AddComponent<ShowSomeDamage>();
        GameObject projectile = Prefab("Projectile");
        projectile.AddComponent<ChessProjectile>();
        // The HP bar is a UI Image, so its prefab is made with a RectTransform. Both sides share
        // this one prefab.
        GameObject hpBar = Prefab("HpBar", true);
        hpBar.AddComponent<Image>();
        OpeningCrate bar = hpBar.AddComponent<OpeningCrate>();
        bar.prograess = bar.prograess2 = 1;

        // The board object holds ChessData, FieldData and ChessCreator; FieldData reads its
        // GridWrapper at Awake, so the object is built inactive.
        GameObject board = new GameObject("Board");
        board.SetActive(false);
        ChessData data = board.AddComponent<ChessData>();
        // The ChessData arrays are parallel: index i in each describes the same unit. Index 1, for
        // example, is Ranger, an Elf Hunter, ranged, with 200 health and cost 2. A unit's Index
        // picks its row, as the Race1[unit.Index] lookup below does.
        data.Name = new[] { "Grunt", "Ranger", "Ghoul", "Imp" };
        data.Race1 = new[] { "Orc", "Elf", "Undead", "Demon" };
        data.Race2 = new[] { "", "", "", "" };
        data.Class1 = new[] { "Warrior", "Hunter", "Knight", "Assasin" };
        data.Class2 = new[] { "", "", "", "" };
        data.Ranged = new[] { false, true, false, false };
        data.Sprite = Sprites(4);
        data.Health = new[] { 300, 200, 320, 240 };
        data.Damage = new[] { 40, 30, 35, 45 };
        data.Cost = new[] { 1, 2, 1, 3 };
        data.AttackSpeed = new[] { 1f, 1.2f, 1.1f, 0.9f };
        data.Armor = new[] { 4, 1, 5, 2 };
        data.MagicResist = new[] { 0, 10, 0, 0 };
        data.ManaGain = new[] { 10, 10, 10, 10 };
        data.RaceText = new string[4];
        data.ClassText = new string[4];
        data.ConcreteRace = new Sprite[4];
        data.ConcreteClass = new Sprite[4];
        data.Races_pics = Sprites(13);
        data.Classses_pics = Sprites(10);
        // GridWrapper is set before the board is activated because FieldData's Awake reads it.
        board.AddComponent<FieldData>().GridWrapper = grid;
        ChessCreator creator = board.AddComponent<ChessCreator>();
        creator.Tier1 = UnitPrefab("Tier1", missBlock);
        creator.Tier2 = UnitPrefab("Tier2", missBlock);
        creator.Tier3 = UnitPrefab("Tier3", missBlock);
        creator.EnemyTier1 = UnitPrefab("EnemyTier1", missBlock);
        creator.EnemyTier2 = UnitPrefab("EnemyTier2", missBlock);
        creator.EnemyTier3 = UnitPrefab("EnemyTier3", missBlock);
        creator.FriendlyHp = creator.EnemyHp = hpBar;
        creator.ChessWrapper = chessWrapper;
        creator.HpWrapper = hpWrapper;
        creator.Canv = canvas;
        creator.Projectile = projectile;
        // Activating the board now runs FieldData's Awake with GridWrapper set, filling Grids from
        // the 36 cells. PlaceChess later positions units from Grids.
        board.SetActive(true);

        // The field is tied to the board's FieldData so PlaceChess can move each unit to its
        // cell's position.
        GamplayField field = new GameObject("GamplayField").AddComponent<GamplayField>();
        field.FieldDat = board.GetComponent<FieldData>();
        creator.GameField = field;
        ChessGameplay gameplay = new GameObject("ChessGameplay").AddComponent<ChessGameplay>();
        gameplay.Field = field;
        // Level 2 matches the two friendly units placed below.
        gameplay.Level = 2;
        ShowBegins begins = new GameObject("ShowBegins").AddComponent<ShowBegins>();
        begins.GameField = field;
        begins.Banner = Rect("Banner", canvas);
        // The Fight button is listed in gui.Controls, the array ChessGUI.HideControls walks to
        // hide each control.
        PlaceBuildingBtn fight = Rect("FightBtn", canvas).gameObject.AddComponent<PlaceBuildingBtn>();
        fight.Type = "Fight";
        fight.Gameplay = gameplay;
        fight.ShowB = begins;
        ChessGUI gui = new GameObject("ChessGUI").AddComponent<ChessGUI>();
        gui.Controls = new[] { fight };
        fight.GUI = gui;

        // Two friendly and two enemy units, made through ChessCreator and put on the board.
        GameObject[] made =
        {
            creator.CreateChess("Grunt", 2, Vector3.zero), creator.CreateChess("Ranger", 1, Vector3.zero),
            creator.CreateEnemy("Ghoul", 1, Vector3.zero), creator.CreateEnemy("Imp", 1, Vector3.zero),
        };
        // Row i gives the x and y for made[i]. The friendly units start on low rows (1 and 0) and
        // the enemies on the top row, y = 5.
        int[,] cells = { { 2, 1 }, { 3, 0 }, { 2, 5 }, { 4, 5 } };
        var units = new ChessLogic[made.Length];
        var names = new string[made.Length];
        // For each unit, PlaceChess puts it in the first free of its side's 10 slots, marks the
        // cell and recounts Slots from the friendly side.
        for (int i = 0; i < made.Length; i++)
        {
            ChessBase unit = made[i].GetComponent<ChessBase>();
            field.PlaceChess(made[i], cells[i, 0], cells[i, 1]);
            units[i] = made[i].GetComponent<ChessLogic>();
            // The prefix tells the sides apart in the output when both sides field the same name.
            names[i] = (unit.Enemy ? "enemy " : "") + unit.Name;
            Say($"{names[i]}: tier {unit.Tier}, {data.Race1[unit.Index]} {data.Class1[unit.Index]}, sells for {unit.SellCost}, on {units[i].Coordinates}");
        }
        EngineHost.Frame(0.05f);

        // A press is a DownState followed by an UpState, the same pair the menu scene uses for its
        // ad button.
        fight.DownState();
        fight.UpState();
        // Slots here is the number of friendly units on the board, 2 in this scene.
        Say($"Fight pressed (units {field.Slots}, level {gameplay.Level}); fight button at {fight.GetComponent<RectTransform>().anchoredPosition}");
        // Per-unit snapshots of hp and position are compared after every frame, so only changes
        // are printed. The gone flags stop a death from being printed twice.
        var hp = new int[units.Length];
        var at = new Vector2[units.Length];
        var gone = new bool[units.Length];
        for (int i = 0; i < units.Length; i++)
        {
            ChessLogic u = units[i];
            hp[i] = u.Hp;
            at[i] = u.Coordinates;
            Say($"  {names[i]}: hp {u.Hp}, damage {u.Damage}, armor {u.Armor}, attack every {u.AttackTime:0.##} s{(u.Ranged ? ", ranged" : "")}");
        }

        float time = 0;
        // The loop ends at 60 s of simulated time, or as soon as either side's slots hold no live
        // unit.
        while (time < 60 && SideLeft(field.Friends) && SideLeft(field.Enemies))
        {
            EngineHost.Frame(0.05f);
            time += 0.05f;
            for (int i = 0; i < units.Length; i++)
            {
                ChessLogic u = units[i];
                // A destroyed unit compares equal to null under Unity's overloaded ==, so this is
                // where a death shows up.
                if (u == null)
                {
                    if (!gone[i])
                        Say($"{time,5:0.00}s  {names[i]} dies");
                    gone[i] = true;
                    continue;
                }
                if (u.Coordinates != at[i])
                    Say($"{time,5:0.00}s  {names[i]} moves {at[i]} -> {u.Coordinates}");
                if (u.Hp != hp[i])
                    Say($"{time,5:0.00}s  {names[i]} hp {hp[i]} -> {u.Hp}");
                // Snapshots are refreshed only after the checks, so each message shows the old and
                // the new value.
                at[i] = u.Coordinates;
                hp[i] = u.Hp;
            }
        }
        EngineHost.Frame(0.05f);
        Say($"Fight over after {time:0.00} s. Survivors:");
        // Units destroyed during the fight compare equal to null and are left out.
        for (int i = 0; i < units.Length; i++)
            if (units[i] != null)
                Say($"  {names[i]}: hp {units[i].Hp}/{units[i].MaxHp} on {units[i].Coordinates}, fighting {units[i].FightPhaze}");
    }

    /// <summary>
    /// Checks all 10 slots of one side. A side whose slots are all null or destroyed counts as
    /// empty.
    /// </summary>
    static bool SideLeft(ChessLogic[] side) => side.Any(unit => unit != null);

    /// <summary>
    /// Fills the furnace and the campfire, opens the smeltery screen, runs 20 s of 0.1 s frames
    /// printing slot and fire changes, then plays the boss scene.
    /// </summary>
    static void Camp()
    {
        EngineHost.SetScene(1, "Beach");
        new GameObject("Main Camera").AddComponent<Camera>();
        RectTransform canvas = Rect("Canvas");

        GameObject refinery = new GameObject("Refinery");
        // Title 0 is "" and pairs with sprite 0, which CleanupEmptySlots gives to blank slots.
        // StaticFieldsCleanup finds an item's sprite by the position of its title, so "Ore" at 2
        // maps to sprite2.
        SpritesAndTitles items = refinery.AddComponent<SpritesAndTitles>();
        items.ItemSprites = Sprites(21);
        items.ItemTitles = new[] { "", "Wood", "Ore", "Fish", "Mushroom", "Berries", "Stone", "Iron", "Plank", "Rope", "Cloth",
            "Leather", "Bone", "Feather", "Shell", "Sand", "Clay", "Herb", "Essence", "Soup", "Jam" };
        // AddComponent on an active object runs Awake at once, so the 222 SlotItems exist before
        // Fill indexes them.
        AllSlotsData slots = new GameObject("AllSlotsData").AddComponent<AllSlotsData>();
        slots.SpritesTitles = items;
        RefineControl refine = refinery.AddComponent<RefineControl>();
        refine.AllSlots = slots;
        refine.FurnanceFuelOriginal = 5;
        refine.FurnanceSlotOriginal = 2;
        refine.CookingSlotOriginal = 2;
        // Each turner starts with one inactive fire child, so OnOff reports off until something
        // turns the effects on.
        refine.FurnanceEffects = Effects("Furnace");
        refine.CampfireEffects = Effects("Campfire");

        // The smeltery screen and what it works with.
        UIController ui = new GameObject("UIController").AddComponent<UIController>();
        ui.Extras = Rect("Extras", canvas);
        TintControl tint = Rect("Tint", canvas).gameObject.AddComponent<TintControl>();
        tint.Portals = Rect("Portals", canvas);
        AudioUiController audio = new GameObject("AudioUi").AddComponent<AudioUiController>();
        audio.Source = audio.gameObject.AddComponent<AudioSource>();
        SmelteryWrapper smeltery = Rect("SmelteryWrapper", canvas).gameObject.AddComponent<SmelteryWrapper>();
        smeltery.AllSlots = slots;
        // 155 is the furnace fuel slot, so the four icons and counts below cover slots 155 to 158.
        smeltery.FirstSlot = 155;
        smeltery.Icons = Children<Image>(smeltery.transform, 4);
        smeltery.Counts = Children<Text>(smeltery.transform, 4);
        // Listing the smeltery here makes AllSlotsData.Refresh call its FormList.
        slots.Wrappers = new SlotsWrapper[] { smeltery };
        RegularScreenOpen screen = Rect("SmelteryScreen", canvas).gameObject.AddComponent<RegularScreenOpen>();
        screen.ContainsSmeltery = true;
        screen.UiControl = ui;
        screen.Tint = tint;
        screen.Interaction = new GameObject("InteractionControl").AddComponent<InteractionControl>();
        screen.Smeltery = smeltery;
        screen.AudioUiCtrl = audio;

        // What the player left in the furnace and at the campfire.
        Fill(slots, 150, "Wood", 3);
        Fill(slots, 151, "Fish", 2);
        Fill(slots, 152, "Mushroom", 4);
        // In AllSlotsData's layout, 150 is campfire fuel and 151 and 152 are campfire slots. 155
        // is furnace fuel and 156 the first furnace slot.
        Fill(slots, 155, "Wood", 3);
        Fill(slots, 156, "Ore", 4);
        refine.FirstFuelFurnance = refine.FirstFuelCampfire = true;

        EngineHost.Frame(0.1f);
        screen.Open();
        Say($"Smeltery screen opened at {screen.transform.localPosition}, extras at {ui.Extras.localPosition}, interaction {screen.Interaction.AllowInteraction}");
        string last = "";
        // 200 frames of 0.1 s make 20 s. A line prints only when the status text differs from the
        // previous frame's, and frame 1 is labelled 0.1 s.
        for (int frame = 1; frame <= 200; frame++)
        {
            // Each bracket shows four consecutive slots, fuel first: 155 to 158 for the furnace
            // and 150 to 153 for the campfire.
            string now = $"furnace [{Slots(slots, 155, 158)}] fire {OnOff(refine.FurnanceEffects)} | campfire [{Slots(slots, 150, 153)}] fire {OnOff(refine.CampfireEffects)}";
            if (now != last)
                Say($"{frame * 0.1f,5:0.0}s  {now}");
            last = now;
            EngineHost.Frame(0.1f);
        }
        // Counts with empty text print as "-" so each of the four positions stays visible.
        Say($"Smeltery screen counts: {string.Join(" ", smeltery.Counts.Select(c => c.text == "" ? "-" : c.text))}");

        Boss();
    }

    /// <summary>
    /// The fire child is parented under the turner and switched off before the turner is returned.
    /// </summary>
    static EffectsTurner Effects(string name)
    {
        EffectsTurner turner = new GameObject(name + "Effects").AddComponent<EffectsTurner>();
        GameObject fire = new GameObject(name + "Fire");
        fire.transform.parent = turner.transform;
        fire.SetActive(false);
        turner.Effects = new[] { fire };
        return turner;
    }

    /// <summary>
    /// Reads only the first effect, which is the single fire object Effects creates.
    /// </summary>
    static string OnOff(EffectsTurner turner) => turner.Effects[0].activeSelf ? "on" : "off";

    /// <summary>
    /// Type "Resource" marks the slot as filled. Description1 carries the name that
    /// StaticFieldsCleanup maps to flags and a sprite, such as Wood to fuel, Ore to refined and
    /// Fish to cookable.
    /// </summary>
    static void Fill(AllSlotsData slots, int index, string name, int quantity)
    {
        SlotItem item = slots.AllSlotsItems[index];
        item.Type = "Resource";
        item.Description1 = name;
        item.Quantity = quantity;
    }

    /// <summary>
    /// The range is inclusive, so 155 to 158 takes four items. Empty slots print "-" and filled
    /// ones print as name and quantity, for example "Wood 3".
    /// </summary>
    static string Slots(AllSlotsData slots, int first, int last) => string.Join(", ", slots.AllSlotsItems.Skip(first)
        .Take(last - first + 1).Select(item => item.Type == "Empty" ? "-" : item.Description1 + " " + item.Quantity));

    /// <summary>
    /// Builds a hero and a boss that both have a StatController, lets the boss strike once, then
    /// hits the boss for 30 at a time. It stops after 20 hits or as soon as IsDead reports true.
    /// </summary>
    static void Boss()
    {
        GameObject heroObject = new GameObject("Hero");
        ThirdPersonCharacter hero = heroObject.AddComponent<ThirdPersonCharacter>();
        hero.FollowingEnemies = 1;
        StatController heroStats = heroObject.AddComponent<StatController>();
        heroStats.Hp = heroStats.MaxHp = 100;
        heroStats.ExpForEnemyHit = 5;

        GameObject bossObject = new GameObject("Boss");
        bossObject.AddComponent<NavMeshAgent>();
        Animator animator = bossObject.AddComponent<Animator>();
        bossObject.AddComponent<AttackController>();
        // AttackController.Attack applies a weapon's "Damage" entry through the target's
        // StatController.LossHp, so any target it hits needs a StatController.
        bossObject.AddComponent<WeaponManager>().Damage = 15;
        StatePatternEnemyBoss states = bossObject.AddComponent<StatePatternEnemyBoss>();
        StatController stats = bossObject.AddComponent<StatController>();
        stats.Hp = stats.MaxHp = 100;
        // The boss HP bar is a separate UI object whose Image is kept on HpScript.Bar, and the
        // printout reads its fillAmount.
        stats.EnemiesHp = Rect("BossHp").gameObject.AddComponent<HpScript>();
        stats.EnemiesHp.Bar = stats.EnemiesHp.gameObject.AddComponent<Image>();
        AudioEnemyController sound = bossObject.AddComponent<AudioEnemyController>();
        sound.Source = bossObject.AddComponent<AudioSource>();
        Transform hit = new GameObject("HitTransform").transform;
        hit.parent = bossObject.transform;
        hit.gameObject.AddComponent<ParticleSystem>();
        MoveHelperBoss boss = bossObject.AddComponent<MoveHelperBoss>();
        boss.Hero = hero;
        boss.HitTransform = hit;
        boss.HpHandler = stats.EnemiesHp;
        boss.AudioEnemyCtrl = sound;
        EngineHost.Frame(0.1f);

        boss.MakeHit();
        Say($"Boss strikes: hero hp {heroStats.Hp}/{heroStats.MaxHp}");
        for (int hits = 1; hits <= 20 && !stats.IsDead(); hits++)
        {
            boss.GetHit(30);
            EngineHost.Frame(0.1f);
            // The animator parameters are read by name, "Take Damage" here and "Die" below.
            Say($"Hit {hits}: boss hp {stats.Hp}, bar {stats.EnemiesHp.Bar.fillAmount:0.00}, state {states.currentState}, take-damage anim {animator.GetBool("Take Damage")}, hero exp {heroStats.Exp}");
        }
        Say($"Boss dead {stats.IsDead()}: die anim {animator.GetBool("Die")}, layer {bossObject.layer}, enemies following the hero {hero.FollowingEnemies}");
    }

    /// <summary>
    /// Presses the ad button five times, printing the PlayerPrefs counters and where the button and
    /// the next-day notice sit after each press.
    /// </summary>
    static void Menu()
    {
        RectTransform canvas = Rect("Canvas");
        MenuData menu = new GameObject("MenuData").AddComponent<MenuData>();
        BtnShowAd button = Rect("BtnShowAd", canvas).gameObject.AddComponent<BtnShowAd>();
        button.gameId = "1234567";
        button.MenuDat = menu;
        button.MoreSweetsTomorrow = Rect("MoreSweetsTomorrow", canvas);

        EngineHost.Frame(0.1f);
        // PlayerPrefs.GetInt returns 0 for a key never set, so a first run starts both counters at
        // 0.
        Say($"Start: SweetsLeft {PlayerPrefs.GetInt("SweetsLeft")}, AdCharges {PlayerPrefs.GetInt("AdCharges")}, charges {button.Charges}");
        for (int press = 1; press <= 5; press++)
        {
            button.DownState();
            button.UpState();
            EngineHost.Frame(0.1f);
            Say($"Ad {press} watched: SweetsLeft {PlayerPrefs.GetInt("SweetsLeft")}, AdCharges {PlayerPrefs.GetInt("AdCharges")}, charges {button.Charges}, button at {button.transform.position}, tomorrow notice at {button.MoreSweetsTomorrow.anchoredPosition}");
        }
    }
}

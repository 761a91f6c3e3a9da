/*
 * Drives the auto-chess scene through EngineHost frames and checks unit creation, scene-start
 * texts, fight start and end, targeting reach, damage mitigation, projectiles, synergies, hp bars
 * and menu buttons. Make builds the whole scene by hand with a 6x6 grid and five unit entries in
 * ChessData, and returns a Board holding the parts the tests act on. Put creates a unit and places
 * it on a grid cell. Fight runs one frame and then presses the fight button, and Run advances time
 * in 0.05 s frames. Texts reads the host's live object list by reflection to find floating
 * TextMesh labels.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The auto-chess board.
public class ChessTests : EngineTest
{
    // The chess scene as it would hold its objects: camera, canvas, 6x6 grid, the board object with
    // FieldData, ChessData and ChessCreator, tier/hp/projectile/miss prefabs, field, GUI, buttons.
    class Board
    {
        public ChessCreator C; public ChessData D; public GamplayField F; public FieldData FD;
        /// <summary>
        /// Fight, Main and Players are three PlaceBuildingBtn objects that differ only by Type;
        /// Banner is the ShowBegins banner whose scale the fight test watches.
        /// </summary>
        public ChessGUI Gui; public PlaceBuildingBtn Fight, Main, Players; public RectTransform Banner;
    }

    static RectTransform Rect(string name) => (RectTransform)new GameObject(name, typeof(RectTransform)).transform;
    /// <summary>
    /// Each sprite is a separate object, so tests can use Assert.Same to tell which array entry a
    /// unit or text slot received.
    /// </summary>
    static Sprite[] Sprites(int n) => Enumerable.Range(0, n).Select(i => new Sprite()).ToArray();
    /// <summary>
    /// One copy of the value for each of the five unit entries in ChessData.
    /// </summary>
    static T[] Five<T>(T v) => Enumerable.Repeat(v, 5).ToArray();

    static Board Make(int level = 9)
    {
        var b = new Board();
        new GameObject("Camera").AddComponent<Camera>();
        Transform grid = new GameObject("Grid").transform;
        for (int i = 0; i < 36; i++)
            new GameObject("Cell").transform.parent = grid;
        // Children are positioned only after all 36 exist, cell i at x 10 + i % 6 and y i / 6;
        // child 24, for instance, sits at (10, 4), the position the fight test expects for a unit
        // placed at cell (0, 4).
        for (int i = 0; i < 36; i++)
            grid.GetChild(i).position = new Vector3(10 + i % 6, i / 6, 0);

        var o = new GameObject("Board");
        // The board stays inactive while its components are added and filled, and is activated
        // only once every reference is in place, so Unity's Awake and OnEnable callbacks run on
        // complete data.
        o.SetActive(false);
        b.FD = o.AddComponent<FieldData>();
        b.FD.GridWrapper = grid;
        ChessData d = b.D = o.AddComponent<ChessData>();
        // Entry order matters: Grunt is index 0, Ghoul 1, Archer 2, Shade 3 and Nobody 4, and
        // tests pick sprites and texts by these indices. Nobody's Pirate race and Sailor class are
        // the names the scene-start test expects to be left alone.
        d.Name = new[] { "Grunt", "Ghoul", "Archer", "Shade", "Nobody" };
        d.Race1 = new[] { "Orc", "Undead", "Elf", "Human", "Pirate" };
        d.Race2 = Five("Beast");
        d.Class1 = new[] { "Warrior", "Knight", "Hunter", "Assasin", "Sailor" };
        d.Class2 = Five("Mage");
        d.Ranged = new[] { false, false, true, false, false };
        d.Health = Five(100);
        d.Damage = new[] { 10, 5, 10, 10, 10 };
        d.Cost = new[] { 2, 3, 1, 1, 1 };
        d.AttackSpeed = Five(1f);
        d.Armor = new int[5];
        d.MagicResist = new int[5];
        d.Sprite = Sprites(5);
        // Thirteen race and ten class pictures; at scene start the Orc entry is expected to take
        // Races_pics[10] and the Warrior entry Classses_pics[9].
        d.Races_pics = Sprites(13);
        d.Classses_pics = Sprites(10);
        d.ConcreteRace = Sprites(5);
        d.ConcreteClass = Sprites(5);
        // The marker text lets the scene-start test see which entries were overwritten and which
        // kept the value set here.
        d.RaceText = Five("keep");
        d.ClassText = Five("keep");

        // One miss prefab serves every unit prefab below; its TextMesh is what Texts later finds
        // as Miss, Block or crit labels.
        var miss = EngineHost.MakePrefab(new GameObject("MissBlock"));
        miss.AddComponent<TextMesh>();
        miss.AddComponent<ShowSomeDamage>();
        GameObject Unit(string name)
        {
            var p = EngineHost.MakePrefab(new GameObject(name));
            // HeroSprite is wired to the prefab's own SpriteRenderer, and the creation test checks
            // that this link carries over to each clone.
            p.AddComponent<ChessBase>().HeroSprite = p.AddComponent<SpriteRenderer>();
            p.AddComponent<ChessLogic>().MissBlock = miss;
            return p;
        }
        GameObject Bar()
        {
            var p = EngineHost.MakePrefab(new GameObject("Hp", typeof(RectTransform), typeof(Image)));
            var bar = p.AddComponent<OpeningCrate>();
            // Both fills start full, so a fresh bar reads as whole until a hit lowers prograess.
            bar.prograess = bar.prograess2 = 1;
            return p;
        }
        ChessCreator c = b.C = o.AddComponent<ChessCreator>();
        c.Tier1 = Unit("Tier1"); c.Tier2 = Unit("Tier2"); c.Tier3 = Unit("Tier3");
        c.EnemyTier1 = Unit("EnemyTier1"); c.EnemyTier2 = Unit("EnemyTier2"); c.EnemyTier3 = Unit("EnemyTier3");
        c.FriendlyHp = Bar(); c.EnemyHp = Bar();
        c.Projectile = EngineHost.MakePrefab(new GameObject("Projectile"));
        c.Projectile.AddComponent<ChessProjectile>();
        c.ChessWrapper = new GameObject("Units").transform;
        c.HpWrapper = new GameObject("Bars").transform;
        c.Canv = Rect("Canvas");
        o.SetActive(true);

        c.GameField = b.F = new GameObject("Field").AddComponent<GamplayField>();
        b.F.FieldDat = b.FD;
        var play = new GameObject("Gameplay").AddComponent<ChessGameplay>();
        play.Field = b.F;
        play.Level = level;
        var show = new GameObject("Begins").AddComponent<ShowBegins>();
        show.GameField = b.F;
        show.Banner = b.Banner = Rect("Banner");
        b.Gui = new GameObject("GUI").AddComponent<ChessGUI>();
        b.Gui.MainMenu = Rect("MainMenu");
        b.Gui.Players = Rect("Players");
        // Both panels begin off-screen at x 9999, so a button moving one to the origin shows up as
        // a change in anchoredPosition.
        b.Gui.MainMenu.anchoredPosition = b.Gui.Players.anchoredPosition = new Vector2(9999, 0);
        PlaceBuildingBtn Button(string type)
        {
            var btn = Rect(type).gameObject.AddComponent<PlaceBuildingBtn>();
            btn.Type = type; btn.GUI = b.Gui; btn.Gameplay = play; btn.ShowB = show; btn.Extra = Rect("Extra");
            return btn;
        }
        b.Fight = Button("Fight"); b.Main = Button("MainMenu"); b.Players = Button("Players");
        // Only the fight button is registered in Controls; the fight tests expect it pushed to (0,
        // 9999) when a fight starts and left at zero when the fight is refused.
        b.Gui.Controls = new[] { b.Fight };
        return b;
    }

    static ChessLogic Put(Board b, string name, int tier, int x, int y, bool enemy = false)
    {
        // Units are created at the origin and then moved by PlaceChess, which is expected to put
        // them on the grid cell's position.
        GameObject g = enemy ? b.C.CreateEnemy(name, tier, Vector3.zero) : b.C.CreateChess(name, tier, Vector3.zero);
        b.F.PlaceChess(g, x, y);
        return g.GetComponent<ChessLogic>();
    }

    /// <summary>
    /// A full click is a down then an up; the menu test shows the panels open on the up.
    /// </summary>
    static void Press(PlaceBuildingBtn btn) { btn.DownState(); btn.UpState(); }

    // Units start with FightPhaze off, so one frame runs before the press, as in the game.
    static void Fight(Board b) { EngineHost.Frame(0.02f); Press(b.Fight); }

    /// <summary>
    /// Steps in 0.05 s frames until about the given time has passed, so Run(1) covers roughly 20
    /// frames.
    /// </summary>
    static void Run(float seconds) { for (int i = 0; i < seconds / 0.05f; i++) EngineHost.Frame(0.05f); }

    // Floating texts (Miss, Block, crit numbers) alive in the scene.
    static List<TextMesh> Texts() =>
        ((List<GameObject>)typeof(EngineHost).GetField("objects", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))
        .Select(g => g.GetComponent<TextMesh>()).Where(t => t != null && t.text != null).ToList();

    [Fact]
    public void CreateMakesAUnitOfThatTierAtThatPlaceWithItsRowAndBar()
    {
        Board b = Make();
        var at = new Vector3(2, 3, 0);
        // The Ghoul comes from the Tier2 prefab and the Grunt from EnemyTier3, both at the same
        // point, so the asserts can tell the friendly and enemy results apart by prefab name and
        // sprite index.
        GameObject u = b.C.CreateChess("Ghoul", 2, at), e = b.C.CreateEnemy("Grunt", 3, at);
        ChessBase ub = u.GetComponent<ChessBase>(), eb = e.GetComponent<ChessBase>();
        Assert.Equal("Tier2(Clone)", u.name);
        Assert.Equal("EnemyTier3(Clone)", e.name);
        Assert.Equal(at, u.transform.position);
        Assert.Same(b.C.ChessWrapper, u.transform.parent);
        Assert.Same(u.GetComponent<SpriteRenderer>(), ub.HeroSprite);
        Assert.Same(b.D.Sprite[1], ub.HeroSprite.sprite);
        Assert.Same(b.D.Sprite[0], eb.HeroSprite.sprite);
        // Both come to 6: the Ghoul costs 3 at tier 2 and the Grunt costs 2 at tier 3.
        Assert.Equal(6, ub.SellCost);
        Assert.Equal(6, eb.SellCost);
        Assert.False(ub.Enemy);
        Assert.True(eb.Enemy);
        OpeningCrate bar = u.GetComponent<ChessLogic>().MyHp;
        Assert.Same(u.transform, bar.Target);
        Assert.Same(b.C.HpWrapper, bar.transform.parent);
        // Each unit gets its own bar, even when two are made at one spot.
        Assert.NotSame(bar, e.GetComponent<ChessLogic>().MyHp);
    }

    [Fact]
    public void TierOutside1To3MakesNothing()
    {
        Board b = Make();
        // 0 and 4 sit just outside the three tiers; neither side may create anything for them, so
        // both wrappers stay empty.
        foreach (int tier in new[] { 0, 4 })
        {
            Assert.Null(b.C.CreateChess("Grunt", tier, Vector3.zero));
            Assert.Null(b.C.CreateEnemy("Grunt", tier, Vector3.zero));
        }
        Assert.Equal(0, b.C.ChessWrapper.childCount);
        Assert.Equal(0, b.C.HpWrapper.childCount);
    }

    [Fact]
    public void SceneStartGivesEachUnitTheTextsOfItsFirstRaceAndClassButNotOfUnknownNames()
    {
        Board b = Make();
        ChessData d = b.D;
        Sprite keptRace = d.ConcreteRace[4], keptClass = d.ConcreteClass[4];
        // One frame runs Start, which is where the race and class texts are filled in from each
        // entry's first race and class.
        EngineHost.Frame(0.02f);
        Assert.StartsWith("Orcs have extra max HP", d.RaceText[0]);
        Assert.Same(d.Races_pics[10], d.ConcreteRace[0]);
        Assert.StartsWith("Gives extra armor to your Warriors", d.ClassText[0]);
        Assert.Same(d.Classses_pics[9], d.ConcreteClass[0]);
        Assert.StartsWith("Lowers armor to ALL enemies", d.RaceText[1]);
        Assert.StartsWith("Gives Assasins", d.ClassText[3]);
        Assert.Equal("keep", d.RaceText[4]);
        Assert.Equal("keep", d.ClassText[4]);
        Assert.Same(keptRace, d.ConcreteRace[4]);
        Assert.Same(keptClass, d.ConcreteClass[4]);
    }

    [Fact]
    public void FightPressedUnitsCloseInShootAndFightEndsWhenOneSideIsGone()
    {
        // Level 1 allows one slot, enough for the single friendly unit placed here.
        Board b = Make(level: 1);
        ChessLogic friend = Put(b, "Grunt", 2, 0, 0);
        ChessLogic enemy = Put(b, "Ghoul", 1, 0, 4, true);
        OpeningCrate enemyBar = enemy.MyHp;
        // Cell (0, 4) maps to grid child 24, at (10, 4, 0).
        Assert.Equal(new Vector3(10, 4, 0), enemy.transform.position);
        Fight(b);
        Assert.True(friend.FightPhaze);
        // A tier 2 Grunt with 100 base health is expected at 200 max hp once the fight begins.
        Assert.Equal(200, friend.MaxHp);
        Assert.Equal(new Vector2(0, 9999), b.Fight.GetComponent<RectTransform>().anchoredPosition);
        Run(0.25f);
        // Within a quarter second of the press the begin banner is expected to have grown past
        // half size.
        Assert.True(b.Banner.localScale.x > 0.5f);
        Vector2 cell = enemy.Coordinates;
        Vector3 at = enemy.transform.position;
        // The loop stops on the frame the enemy is destroyed, so cell and at keep its last grid
        // cell and position; 600 frames of 0.05 s cap the wait at 30 s.
        for (int i = 0; i < 600 && enemy != null; i++)
        {
            cell = enemy.Coordinates;
            at = enemy.transform.position;
            EngineHost.Frame(0.05f);
        }
        Run(1);
        // Unity's overloaded == makes a destroyed object compare equal to null, which is how these
        // asserts see the unit and its bar gone.
        Assert.True(enemy == null);
        Assert.True(enemyBar == null);
        Assert.True(friend != null);
        Assert.False(friend.FightPhaze);
        Assert.True(friend.Hp < 200);
        // After the fight the survivor's bar is back at full alpha.
        Assert.Equal(1f, friend.MyHp.AlphaMultyplier, 3);
        Assert.All(b.F.Enemies, u => Assert.True(u == null));
        Assert.DoesNotContain(true, b.F.RoundEnemy.Cast<bool>());
        // The survivor ended within one cell, diagonals included, of where the enemy last stood,
        // and the enemy had been resting exactly on its cell's position.
        Assert.True(Vector2.Distance(friend.Coordinates, cell) < 1.5f);
        Assert.Equal(b.FD.Grids[(int)cell.x, (int)cell.y].position, at);
        // The field's figure array and the unit's position still agree with its coordinates after
        // the fight.
        Assert.Same(friend.gameObject, b.F.ArrayOfFigures[(int)friend.Coordinates.x, (int)friend.Coordinates.y]);
        Assert.Equal(b.FD.Grids[(int)friend.Coordinates.x, (int)friend.Coordinates.y].position, friend.transform.position);
        Assert.Equal(Vector3.zero, b.Banner.localScale);
    }

    [Fact]
    public void FightIsRefusedWhileSlotsExceedLevel()
    {
        Board b = Make(level: 1);
        // Two friendly units fill two slots against level 1, so the press must be refused.
        ChessLogic one = Put(b, "Grunt", 1, 0, 0), two = Put(b, "Grunt", 1, 1, 0);
        Put(b, "Ghoul", 1, 0, 1, true);
        Assert.Equal(2, b.F.Slots);
        Fight(b);
        Run(1);
        Assert.False(one.FightPhaze);
        Assert.False(two.FightPhaze);
        // Hp is still 0, showing the units were never readied for a fight.
        Assert.Equal(0, one.Hp);
        Assert.Equal(Vector2.zero, b.Fight.GetComponent<RectTransform>().anchoredPosition);
    }

    // A fresh scene with one friend at (0,0) and one enemy, one frame into the fight.
    static ChessLogic Aim(string name, params int[] enemyCells)
    {
        // Each call resets the host, so several calls in one test each build a separate scene.
        EngineHost.Reset();
        Board b = Make();
        ChessLogic u = Put(b, name, 1, 0, 0);
        // Enemy cells come in x, y pairs, each holding a Nobody.
        for (int i = 0; i < enemyCells.Length; i += 2)
            Put(b, "Nobody", 1, enemyCells[i], enemyCells[i + 1], true);
        Fight(b);
        // A second frame after the press gives the unit a chance to pick its target.
        EngineHost.Frame(0.02f);
        return u;
    }

    [Fact]
    public void MeleeReachIs3x3AndRangedReachIs5x5()
    {
        // From (0, 0), a melee Grunt reaches an enemy at (1, 1) but not one at (2, 2); the ranged
        // Archer reaches (2, 2) but not (3, 3).
        ChessLogic u = Aim("Grunt", 1, 1);
        Assert.True(u.Targeted);
        Assert.Same(u.GameField.ArrayOfFigures[1, 1], u.Target.gameObject);
        Assert.False(Aim("Grunt", 2, 2).Targeted);
        Assert.True(Aim("Archer", 2, 2).Targeted);
        Assert.False(Aim("Archer", 3, 3).Targeted);
    }

    [Fact]
    public void OutOfReachUnitsAimAtTheNearestEnemyButAnAssasinAtTheFarthest()
    {
        // With enemies at (2, 2) and (5, 5), both out of reach, the Grunt heads for the nearer one
        // and steps to (1, 1), while the Shade, an Assasin, picks (5, 5) and steps to (4, 5).
        ChessLogic u = Aim("Grunt", 2, 2, 5, 5);
        Assert.Same(u.GameField.ArrayOfFigures[2, 2], u.TargetDistanced.gameObject);
        Assert.Equal(new Vector2(1, 1), u.JumpTarget);
        u = Aim("Shade", 2, 2, 5, 5);
        Assert.Same(u.GameField.ArrayOfFigures[5, 5], u.TargetDistanced.gameObject);
        Assert.Equal(new Vector2(4, 5), u.JumpTarget);
    }

    [Fact]
    public void ArmorReducesDamageBlockHalvesItAndEvasionAvoidsIt()
    {
        Board b = Make();
        ChessLogic u = Put(b, "Grunt", 1, 0, 0);
        Fight(b);
        u.Armor = 10;
        EngineHost.Frame(0.02f);
        // Armor 10 is expected to give 37 percent physical resistance once a frame has refreshed
        // it, so a 100 hit takes 63 and leaves 37.
        Assert.Equal(37f, u.PhysResist);
        u.GetDamage(100);
        Assert.Equal(100 - 63, u.Hp);
        u.BlockChance = 100;
        u.GetDamage(100);
        // With a sure block the same hit takes 31, half of 63 rounded down, leaving 6.
        Assert.Equal(37 - 31, u.Hp);
        u.Evasion = 100;
        u.GetDamage(100);
        // A sure evasion takes nothing off.
        Assert.Equal(6, u.Hp);
        u.Armor = -12;
        EngineHost.Frame(0.02f);
        // Negative armor gives negative resistance: -12 is expected to give -43.
        Assert.Equal(-43f, u.PhysResist);
        // The blocked hit and the evaded hit each left one label, and a second later both are
        // gone.
        Assert.Equal(new[] { "Block", "Miss" }, Texts().Select(t => t.text).OrderBy(s => s));
        Run(1);
        Assert.Empty(Texts());
    }

    [Fact]
    public void ProjectileDamagesOnArrivalAndACritShowsItsNumberInRed()
    {
        Board b = Make();
        ChessLogic u = Put(b, "Grunt", 1, 0, 0), e = Put(b, "Ghoul", 1, 1, 0, true);
        Fight(b);
        u.CriticalChance = 100;
        u.CriticalStrike = 3;
        // Crit chance 100 and crit strike 3 turn the Grunt's 10 damage into a 30 hit; the first
        // frame only launches the projectile, so hp is still 100.
        EngineHost.Frame(0.05f);
        Assert.Equal(100, e.Hp);
        Run(0.35f);
        Assert.Equal(70, e.Hp);
        // The only floating label is the crit number, red and shown above the target.
        TextMesh crit = Assert.Single(Texts());
        Assert.Equal("30", crit.text);
        Assert.Equal(Color.red, crit.color);
        Assert.True(crit.transform.position.y > e.transform.position.y);
    }

    [Fact]
    public void SynergiesApplyFromTheirCountsPerSideAndDoNotStack()
    {
        Board b = Make();
        // Orcs start with 10 base armor so that changes to it are visible.
        b.D.Armor[0] = 10;
        ChessLogic orc = Put(b, "Grunt", 1, 0, 0);
        Put(b, "Grunt", 1, 1, 0);
        ChessLogic ghoul = Put(b, "Ghoul", 1, 0, 5, true);
        Put(b, "Ghoul", 1, 1, 5, true);
        ChessLogic lone = Put(b, "Grunt", 1, 5, 5, true);
        Fight(b);
        // The friendly side holds two Orcs; the enemy side holds two Ghouls and one lone Orc. The
        // two friendly Orcs reach 300 max hp at tier 1 while the lone enemy Orc stays at 100.
        // Friendly armor drops from 10 to 5 while the lone Orc keeps 10. The two Ghouls get 25
        // block chance, which the lone Orc on their side does not.
        void Check()
        {
            Assert.Equal(300, orc.MaxHp);
            Assert.Equal(300, orc.Hp);
            Assert.Equal(5, orc.Armor);
            Assert.Equal(0, orc.BlockChance);
            Assert.Equal(100, lone.MaxHp);
            Assert.Equal(10, lone.Armor);
            Assert.Equal(0, ghoul.Armor);
            Assert.Equal(25, ghoul.BlockChance);
            Assert.Equal(0, lone.BlockChance);
        }
        Check();
        // Running the fight start and the bonus update a second time must leave every value where
        // it was.
        b.F.StartFight();
        orc.UpdateBonuses();
        lone.UpdateBonuses();
        Check();
    }

    [Fact]
    public void HpBarFollowsItsUnit()
    {
        Board b = Make();
        GameObject u = b.C.CreateChess("Grunt", 1, new Vector3(1, 2, 0));
        OpeningCrate bar = u.GetComponent<ChessLogic>().MyHp;
        EngineHost.Frame(0.02f);
        // The bar sits at the unit's x and 90 above its y: (1, 2) gives (1, 92), and after the
        // unit moves to (4, 3) it shows (4, 93) on the next frame.
        Assert.Equal(new Vector3(1, 92, 0), bar.transform.localPosition);
        u.transform.position = new Vector3(4, 3, 0);
        EngineHost.Frame(0.02f);
        Assert.Equal(new Vector3(4, 93, 0), bar.transform.localPosition);
    }

    [Fact]
    public void HitEasesTheTrailingFillDownAndTheBarGoesWithItsDeadUnit()
    {
        Board b = Make();
        ChessLogic u = Put(b, "Grunt", 1, 0, 0);
        OpeningCrate bar = u.MyHp;
        Fight(b);
        EngineHost.Frame(0.05f);
        u.GetDamage(30);
        EngineHost.Frame(0.1f);
        // A 30 hit on 100 hp drops the main fill to 0.7 at once while the trailing fill still
        // reads 1.
        Assert.Equal(0.7f, bar.prograess, 3);
        Assert.Equal(1f, bar.prograess2, 3);
        EngineHost.Frame(0.35f);
        // The trailing fill then eases toward 0.7, partway there after 0.35 s and settled within
        // another half second.
        Assert.InRange(bar.prograess2, 0.71f, 0.99f);
        Run(0.5f);
        Assert.Equal(0.7f, bar.prograess2, 3);
        u.GetDamage(100);
        EngineHost.Frame(0.05f);
        // The killing blow removes the unit within a frame and its bar one frame later.
        Assert.True(u == null);
        EngineHost.Frame(0.05f);
        Assert.True(bar == null);
    }

    [Fact]
    public void EmptyBarFadesAndDestroysItself()
    {
        Board b = Make();
        GameObject u = b.C.CreateChess("Grunt", 1, Vector3.zero);
        OpeningCrate bar = u.GetComponent<ChessLogic>().MyHp;
        bar.AlphaMultyplier = 1;
        EngineHost.Frame(0.02f);
        // An empty bar starts fading; the fade is partway after a quarter second and the bar
        // destroys itself within another half, leaving its unit alive.
        bar.prograess = 0;
        Run(0.25f);
        Assert.InRange(bar.AlphaMultyplier, 0.01f, 0.99f);
        Run(0.5f);
        Assert.True(bar == null);
        Assert.True(u != null);
    }

    [Fact]
    public void MainMenuAndPlayersButtonsOpenTheirPanels()
    {
        Board b = Make();
        EngineHost.Frame(0.02f);
        b.Main.DownState();
        // Pressing scales the button to 0.85. Releasing restores it and moves the MainMenu panel
        // to the origin, while its Extra object ends at (9999, 0) and the Players panel stays away
        // until its own button is pressed.
        Assert.Equal(0.85f, b.Main.transform.localScale.x, 4);
        b.Main.UpState();
        Assert.Equal(1f, b.Main.transform.localScale.x, 4);
        Assert.Equal(new Vector2(9999, 0), b.Main.Extra.anchoredPosition);
        Assert.Equal(Vector2.zero, b.Gui.MainMenu.anchoredPosition);
        Assert.Equal(new Vector2(9999, 0), b.Gui.Players.anchoredPosition);
        Press(b.Players);
        Assert.Equal(Vector2.zero, b.Gui.Players.anchoredPosition);
    }
}

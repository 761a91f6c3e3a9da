/*
 * Builds camp scenes out of plain objects through CampKit and checks the camp features against
 * them. RefineControl smelts Ore in the furnace slots (fuel in 155, products in 156 to 158) and
 * cooks in the campfire slots (fuel in 150, products in 151 to 153), both on the Beach scene and
 * as catch-up from the time saved in PlayerPrefs. Further tests cover relic upgrades paid in
 * Essence, building placement through the preview sensors, and a screen that opens and closes its
 * parts according to its Contains flags. Frame lengths are in seconds, so Frames(n) is n seconds
 * of play.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Scene-building helpers for the camp, panel and boss tests: objects as the scene would hold them.
static class CampKit
{
    /// <summary>
    /// Every made object carries a RectTransform, as UI objects do, and the default name is "o"
    /// wherever a test does not need a name.
    /// </summary>
    public static T Make<T>(string name = "o") where T : Component => new GameObject(name, typeof(RectTransform), typeof(T)).GetComponent<T>();
    /// <summary>
    /// The new component goes on the same object as c, so one object can hold several parts a test
    /// wires together.
    /// </summary>
    public static T With<T>(this Component c) where T : Component => c.gameObject.AddComponent<T>();
    /// <summary>
    /// The tests read a local y of 9999 as moved out of view and 0 as shown.
    /// </summary>
    public static float Y(Component c) => c.transform.localPosition.y;

    /// <summary>
    /// The default y of 9999 makes a panel start out of view.
    /// </summary>
    public static RectTransform Panel(float y = 9999)
    {
        var r = (RectTransform)new GameObject("panel", typeof(RectTransform)).transform;
        r.localPosition = new Vector3(0, y, 0);
        return r;
    }

    /// <summary>
    /// Tests check Source.isPlaying to see that a UI sound played.
    /// </summary>
    public static AudioUiController Audio()
    {
        var a = Make<AudioUiController>();
        a.Source = a.With<AudioSource>();
        return a;
    }

    /// <summary>AllSlotsData with its SpritesAndTitles (1 Wood, 2 Ore, 3 Fish, 4 Mushroom, 5 Berries, 7 Iron, 19 Soup, 20 Jam).</summary>
    public static AllSlotsData Slots()
    {
        var t = Make<SpritesAndTitles>("Camp");
        // The split gives 21 titles, one for each of the 21 sprites below, with empty titles at
        // the unused indices.
        t.ItemTitles = (",Wood,Ore,Fish,Mushroom,Berries,,Iron" + new string(',', 12) + "Soup,Jam").Split(',');
        t.ItemSprites = new Sprite[21];
        for (int i = 0; i < 21; i++)
            t.ItemSprites[i] = new Sprite();
        var d = t.With<AllSlotsData>();
        d.SpritesTitles = t;
        return d;
    }

    /// <summary>
    /// Only type, name (Description1) and quantity are written; the type defaults to "Resource",
    /// and the slot's other fields stay as they were.
    /// </summary>
    public static void Put(AllSlotsData d, int slot, string name, int quantity, string type = "Resource")
    {
        SlotItem s = d.AllSlotsItems[slot];
        s.Type = type;
        s.Description1 = name;
        s.Quantity = quantity;
    }

    /// <summary>
    /// Counts[i] and Icons[i] show slot first + i: with first 155, Counts[1] shows slot 156. All
    /// the Images and Texts sit on the wrapper's own object.
    /// </summary>
    public static T Wrap<T>(AllSlotsData d, int first, int count) where T : SlotsWrapper
    {
        var w = Make<T>();
        w.AllSlots = d;
        w.FirstSlot = first;
        w.Icons = new Image[count];
        w.Counts = new Text[count];
        for (int i = 0; i < count; i++)
        {
            w.Icons[i] = w.With<Image>();
            w.Counts[i] = w.With<Text>();
        }
        return w;
    }
}

public class CampTests : EngineTest
{
    /// <summary>
    /// Fuel lasts 60 s per Wood and each furnace or campfire slot needs 5 s per product, which is
    /// the timing the test comments count on. Both first-fuel flags start true, and each effects
    /// object starts inactive so the tests can see it switched on.
    /// </summary>
    static RefineControl Refine(out AllSlotsData d, params (int slot, string name, int quantity)[] stock)
    {
        d = CampKit.Slots();
        foreach (var (slot, name, quantity) in stock)
            CampKit.Put(d, slot, name, quantity);
        var r = d.With<RefineControl>();
        r.AllSlots = d;
        r.FurnanceFuelOriginal = 60;
        r.FurnanceSlotOriginal = r.CookingSlotOriginal = 5;
        r.FirstFuelFurnance = r.FirstFuelCampfire = true;
        r.FurnanceEffects = CampKit.Make<EffectsTurner>();
        r.CampfireEffects = CampKit.Make<EffectsTurner>();
        foreach (EffectsTurner e in new[] { r.FurnanceEffects, r.CampfireEffects })
        {
            e.Effects = new[] { new GameObject("fire") };
            e.Effects[0].SetActive(false);
        }
        return r;
    }

    /// <summary>
    /// Sums a name over the three slots from first, so the check holds whichever of the three slots
    /// the product lands in.
    /// </summary>
    static int Count(AllSlotsData d, int first, string name)
    {
        int n = 0;
        for (int i = first; i < first + 3; i++)
            if (d.AllSlotsItems[i].Description1 == name)
                n += d.AllSlotsItems[i].Quantity;
        return n;
    }

    static (string, int) At(AllSlotsData d, int slot) => (d.AllSlotsItems[slot].Description1, d.AllSlotsItems[slot].Quantity);

    /// <summary>
    /// Each frame lasts 1 s.
    /// </summary>
    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            EngineHost.Frame(1);
    }

    [Fact]
    public void OnTheBeachFurnaceSmeltsCampfireCooksAndEffectsShowWhileFuelBurns()
    {
        // Build index 1 named "Beach" is where refining runs; the Cave test shows that another
        // scene stops it.
        EngineHost.SetScene(1, "Beach");
        RefineControl r = Refine(out AllSlotsData d, (155, "Wood", 2), (156, "Ore", 4), (150, "Wood", 2), (151, "Fish", 1), (152, "Berries", 2));
        var smeltery = CampKit.Wrap<SmelteryWrapper>(d, 155, 4);
        d.Wrappers = new SlotsWrapper[] { smeltery };

        Frames(5);
        // After 5 s one Wood is burned (2 to 1) and 2 Ore became 1 Iron in the first free slot,
        // 157, with sprite 7 and the smeltery's third count showing "1".
        Assert.Equal((("Wood", 1), ("Ore", 2), ("Iron", 1)), (At(d, 155), At(d, 156), At(d, 157)));
        Assert.Same(d.SpritesTitles.ItemSprites[7], d.AllSlotsItems[157].ItemSprite);
        Assert.Equal("1", smeltery.Counts[2].text);
        // On the campfire, 1 Fish became 1 Soup in its own slot and 2 Berries became 1 Jam.
        Assert.Equal((("Wood", 1), ("Soup", 1), ("Jam", 1)), (At(d, 150), At(d, 151), At(d, 152)));
        Assert.True(r.FurnanceEffects.Effects[0].activeSelf && r.CampfireEffects.Effects[0].activeSelf);

        // At 130 s, two Wood at 60 s each (120 s of fuel) are used up, so the fuel slot is Empty
        // and both effects are off; the 4 Ore have made 2 Iron in all.
        Frames(125);
        Assert.Equal("Empty", d.AllSlotsItems[155].Type);
        Assert.Equal(2, Count(d, 156, "Iron"));
        Assert.False(r.FurnanceEffects.Effects[0].activeSelf || r.CampfireEffects.Effects[0].activeSelf);
    }

    [Fact]
    public void FullFurnaceAndCampfireKeepTheirInputUntilTheProductHasASlot()
    {
        EngineHost.SetScene(1, "Beach");
        Refine(out AllSlotsData d, (155, "Wood", 2), (156, "Ore", 4), (157, "Ore", 4), (158, "Ore", 2), (150, "Wood", 2), (151, "Fish", 2), (152, "Mushroom", 3), (153, "Berries", 2));

        // At 5 s only the slots that use up their input have a place for the product.
        Frames(6);
        // Each of the three furnace slots lost 2 Ore, and all 3 Iron stack in slot 158, the only
        // slot whose Ore ran out.
        Assert.Equal((("Ore", 2), ("Ore", 2), ("Iron", 3)), (At(d, 156), At(d, 157), At(d, 158)));
        // The 2 Berries became 1 Jam in slot 153, while Fish and Mushroom keep all their input.
        Assert.Equal((("Fish", 2), ("Mushroom", 3), ("Jam", 1)), (At(d, 151), At(d, 152), At(d, 153)));
    }

    [Fact]
    public void AwayFromTheBeachNothingRefines()
    {
        EngineHost.SetScene(2, "Cave");
        RefineControl r = Refine(out AllSlotsData d, (155, "Wood", 2), (156, "Ore", 4), (150, "Wood", 2), (151, "Fish", 1));

        Frames(10);
        // In "Cave" all fuel and input stay untouched after 10 s, and both effects stay off.
        Assert.Equal((2, 4, 2, 1), (d.AllSlotsItems[155].Quantity, d.AllSlotsItems[156].Quantity, d.AllSlotsItems[150].Quantity, d.AllSlotsItems[151].Quantity));
        Assert.False(r.FurnanceEffects.Effects[0].activeSelf || r.CampfireEffects.Effects[0].activeSelf);
    }

    [Fact]
    public void EraseProgressRestartsTheFurnaceAndCampfireSlotTimers()
    {
        EngineHost.SetScene(1, "Beach");
        RefineControl r = Refine(out AllSlotsData d, (155, "Wood", 2), (156, "Ore", 4), (150, "Wood", 2), (151, "Fish", 2));

        // At 3 s both timers are reset; 4 s later (2 s past the first 5 s mark) nothing is made
        // yet, and 1 s more completes 5 s from the reset.
        Frames(3);
        r.EraseProgress(156);
        r.EraseProgress(151);
        Frames(4);
        Assert.Equal((0, 0), (Count(d, 156, "Iron"), Count(d, 151, "Soup")));
        Frames(1);
        Assert.Equal((1, 1), (Count(d, 156, "Iron"), Count(d, 151, "Soup")));
    }

    [Fact]
    public void SceneStartCatchesUpOnTheMinutesSinceTheLastSessionAndQuitSavesTheTime()
    {
        // The save time is written as text with Convert, the same way the test reads it back after
        // Quit.
        PlayerPrefs.SetString("LastSessionTime", System.Convert.ToString(System.DateTime.Now.AddSeconds(-190)));
        Refine(out AllSlotsData d, (155, "Wood", 5), (156, "Ore", 4), (150, "Wood", 5), (151, "Fish", 1), (152, "Mushroom", 4));

        // A zero-length frame lets the scene start with no play time added, so every change comes
        // from catch-up.
        EngineHost.Frame(0);
        // 190 s with 60 s fuel: 3 wood burned in each; 3 wood smelt one batch of 2 ore.
        Assert.Equal((2, 2), (d.AllSlotsItems[155].Quantity, d.AllSlotsItems[150].Quantity));
        Assert.Equal((2, 1), (Count(d, 156, "Ore"), Count(d, 156, "Iron")));
        // The one Fish and all four Mushrooms end up as 3 Soup.
        Assert.Equal((3, 0, 0), (Count(d, 151, "Soup"), Count(d, 151, "Fish"), Count(d, 151, "Mushroom")));

        // Clearing the saved time first means the range check below can pass only if Quit wrote a
        // fresh time.
        PlayerPrefs.SetString("LastSessionTime", "");
        EngineHost.Quit();
        double ago = (System.DateTime.Now - System.Convert.ToDateTime(PlayerPrefs.GetString("LastSessionTime"))).TotalSeconds;
        Assert.InRange(ago, 0, 5);
    }

    [Fact]
    public void CatchUpWithFullSlotsPutsTheProductWhereTheInputRanOutAndOtherwiseKeepsTheInput()
    {
        PlayerPrefs.SetString("LastSessionTime", System.Convert.ToString(System.DateTime.Now.AddSeconds(-190)));
        Refine(out AllSlotsData d, (155, "Wood", 5), (156, "Ore", 2), (157, "Ore", 3), (158, "Ore", 3), (150, "Wood", 5), (151, "Fish", 3), (152, "Mushroom", 1), (153, "Berries", 2));

        EngineHost.Frame(0);
        // Three batches of 2 Ore are taken, one from each slot (2, 3, 3 become 0, 1, 1), and all 3
        // Iron go into slot 156, where the Ore ran out.
        Assert.Equal((("Iron", 3), ("Ore", 1), ("Ore", 1)), (At(d, 156), At(d, 157), At(d, 158)));
        // Only the Berries, used up, make room for their Jam; Fish and Mushroom stay as they were.
        Assert.Equal((("Fish", 3), ("Mushroom", 1), ("Jam", 1)), (At(d, 151), At(d, 152), At(d, 153)));
    }

    /// <summary>
    /// The relic sits in slot 221 with its level as text in Description2.
    /// </summary>
    static RelicUpgrade Relic(AllSlotsData d, string level)
    {
        CampKit.Put(d, 221, "Relic", 1, "Relic");
        d.AllSlotsItems[221].Description2 = level;
        var relic = d.With<RelicUpgrade>();
        relic.AllSlots = d;
        return relic;
    }

    [Fact]
    public void RelicUpgradeSpendsHundredEssenceRaisesTheLevelAndKeepsTheSurplusAsOneStack()
    {
        AllSlotsData d = CampKit.Slots();
        var backpack = CampKit.Wrap<InventoryScreen>(d, 0, 12);
        d.Wrappers = new SlotsWrapper[] { backpack };
        RelicUpgrade relic = Relic(d, "1");
        CampKit.Put(d, 3, "Essence", 70, "Essence");
        CampKit.Put(d, 7, "Essence", 60, "Essence");
        EngineHost.Frame(0.1f);

        // 70 + 60 = 130 Essence, less 100, leaves 30, which ends up as one stack in the first
        // backpack slot, and both source slots become Empty.
        relic.UpgradeRelic();
        Assert.Equal("2", d.AllSlotsItems[221].Description2);
        Assert.Equal(("Essence", 30), (d.AllSlotsItems[0].Type, d.AllSlotsItems[0].Quantity));
        Assert.Equal(("Empty", "Empty"), (d.AllSlotsItems[3].Type, d.AllSlotsItems[7].Type));
        // The backpack's counts are expected to be refreshed: "30" in slot 0 and an empty text for
        // the emptied slot 3.
        Assert.Equal(("30", ""), (backpack.Counts[0].text, backpack.Counts[3].text));
    }

    [Fact]
    public void RelicUpgradeDoesNothingWithTooLittleEssenceOrAtLevelThree()
    {
        AllSlotsData d = CampKit.Slots();
        RelicUpgrade relic = Relic(d, "1");
        CampKit.Put(d, 3, "Essence", 99, "Essence");
        // 99 Essence is one short of the 100 needed, so level and stack stay as they were.
        relic.UpgradeRelic();
        Assert.Equal(("1", 99), (d.AllSlotsItems[221].Description2, d.AllSlotsItems[3].Quantity));

        d.AllSlotsItems[221].Description2 = "3";
        CampKit.Put(d, 5, "Essence", 50, "Essence");
        // At level "3", even 149 Essence in all buys no upgrade.
        relic.UpgradeRelic();
        Assert.Equal(("3", 99, 50), (d.AllSlotsItems[221].Description2, d.AllSlotsItems[3].Quantity, d.AllSlotsItems[5].Quantity));
    }

    // The build widget (PlaceControl), the preview with two sensor objects, and a hidden Well and Hut.
    static PlaceControl Placing(out GameObject hut)
    {
        // Interaction starts off so the tests can see placing switch it back on. The Well is
        // building 0 and the Hut building 1, both hidden until built.
        var data = CampKit.Make<BuildingsData>("Buildings");
        data.With<InteractionControl>().AllowInteraction = false;
        hut = new GameObject("Hut");
        data.BuildingsTransforms = new[] { new GameObject("Well").transform, hut.transform };
        data.BuildingsPositions = new Vector3[2];
        data.BuildingsRotations = new float[2];
        var swapper = CampKit.Make<PlaceItemSwapper>("Preview");
        swapper.Objects = new GameObject[2];
        swapper.Greens = new[] { new Material(), new Material() };
        swapper.Reds = new[] { new Material(), new Material() };
        for (int i = 0; i < 2; i++)
        {
            data.BuildingsTransforms[i].gameObject.SetActive(false);
            // Each preview carries a BuildSensor and a child with a Renderer whose material shows
            // green or red.
            swapper.Objects[i] = new GameObject("preview", typeof(BuildSensor));
            swapper.Objects[i].transform.parent = swapper.transform;
            new GameObject("mesh", typeof(Renderer)).transform.parent = swapper.Objects[i].transform;
        }
        var place = CampKit.Make<PlaceControl>("Widget");
        place.PreviewBuilding = swapper.transform;
        place.Swapper = swapper;
        place.BuildData = data;
        place.BuildC = data.With<BuildControl>();
        place.BuildC.BuildData = data;
        place.AudioUiCtrl = CampKit.Audio();
        return place;
    }

    /// <summary>
    /// Reads the material of the Hut preview's mesh, the first child of preview object 1.
    /// </summary>
    static Material Tint(PlaceControl place) => place.Swapper.Objects[1].transform.GetChild(0).GetComponent<Renderer>().material;

    [Fact]
    public void PlacingABuildingOnAFreeSpotMovesShowsSavesAndCloses()
    {
        PlaceControl place = Placing(out GameObject hut);
        EngineHost.Frame(0.1f);
        place.OpenBuildVidget("Hut", 1);
        place.PreviewBuilding.position = new Vector3(5, 0, 3);
        // Yaw 90 is what the save key Building1Yaw is expected to hold.
        place.PreviewBuilding.rotation = Quaternion.Euler(0, 90, 0);
        EngineHost.Frame(0.1f);
        Assert.True(place.Swapper.Objects[1].activeSelf);
        Assert.Same(place.Swapper.Greens[1], Tint(place));

        place.PlaceBuilding();
        Assert.True(hut.activeSelf);
        Assert.Equal(new Vector3(5, 0, 3), hut.transform.position);
        Assert.Equal(90, hut.transform.eulerAngles.y, 3);
        // The index 1 in the key names is the Hut's index passed to OpenBuildVidget.
        Assert.Equal((5f, 90f, 1), (PlayerPrefs.GetFloat("Building1X"), PlayerPrefs.GetFloat("Building1Yaw"), PlayerPrefs.GetInt("Building1Built")));
        // The widget is expected to move out of view at 9999 once the building is placed.
        Assert.Equal(9999, CampKit.Y(place));
        Assert.False(place.Swapper.Objects[1].activeSelf);
        Assert.True(place.BuildData.GetComponent<InteractionControl>().AllowInteraction);
        Assert.True(place.AudioUiCtrl.Source.isPlaying);

        // At the next start BuildingsData puts the saved Hut back; the Well, never built, stays hidden.
        PlaceControl next = Placing(out GameObject nextHut);
        EngineHost.Frame(0.1f);
        Assert.True(nextHut.activeSelf);
        Assert.Equal(new Vector3(5, 0, 3), nextHut.transform.position);
        Assert.Equal(90, nextHut.transform.eulerAngles.y, 3);
        Assert.False(next.BuildData.BuildingsTransforms[0].gameObject.activeSelf);
    }

    [Fact]
    public void ABlockedSpotTurnsThePreviewRedAndRefusesTheBuilding()
    {
        PlaceControl place = Placing(out GameObject hut);
        EngineHost.Frame(0.1f);
        place.OpenBuildVidget("Hut", 1);
        var rock = new GameObject("Rock", typeof(Collider)).GetComponent<Collider>();
        // Sending OnTriggerEnter with a collider to the Hut preview marks the spot as blocked.
        place.Swapper.Objects[1].SendMessage("OnTriggerEnter", rock);
        EngineHost.Frame(0.1f);
        Assert.Same(place.Swapper.Reds[1], Tint(place));

        place.PlaceBuilding();
        Assert.False(hut.activeSelf);
        // The default -1 comes back only if no float was saved under Building1X.
        Assert.Equal(-1f, PlayerPrefs.GetFloat("Building1X", -1));
        // A refused placement leaves the widget open at y 0 and interaction off.
        Assert.Equal(0, CampKit.Y(place));
        Assert.False(place.BuildData.GetComponent<InteractionControl>().AllowInteraction);

        place.Swapper.Objects[1].SendMessage("OnTriggerExit", rock);
        EngineHost.Frame(0.1f);
        Assert.Same(place.Swapper.Greens[1], Tint(place));

        // Closed with the rock inside no exit comes; reopened at a free spot, the building goes up.
        place.Swapper.Objects[1].SendMessage("OnTriggerEnter", rock);
        place.Close();
        place.OpenBuildVidget("Hut", 1);
        EngineHost.Frame(0.1f);
        // Closing and reopening clears the blocked state, so the preview is green again with the
        // rock never having left.
        Assert.Same(place.Swapper.Greens[1], Tint(place));
        place.PlaceBuilding();
        Assert.True(hut.activeSelf);
    }

    // A screen wired to every part it can open, each part's slots holding an item.
    static RegularScreenOpen Screen()
    {
        // Slot 0 is the backpack; 156, 151, 21, 31 and 41 are the second slots of the smeltery,
        // fireplace, chest, market and resource wrappers; 103 is loot.
        AllSlotsData d = CampKit.Slots();
        foreach (var (slot, quantity) in new[] { (0, 3), (156, 4), (151, 2), (21, 6), (31, 7), (41, 8), (103, 5) })
            CampKit.Put(d, slot, "Ore", quantity);
        var s = CampKit.Make<RegularScreenOpen>("Screen");
        s.UiControl = CampKit.Make<UIController>();
        // Extras starts at y 50, so the tests can see it move away on open and come back on close.
        s.UiControl.Extras = CampKit.Panel(50);
        s.Interaction = CampKit.Make<InteractionControl>();
        s.Tint = CampKit.Make<TintControl>();
        s.Tint.Portals = CampKit.Panel();
        s.Tint.transform.localPosition = new Vector3(0, 9999, 0);
        s.AudioUiCtrl = CampKit.Audio();
        s.Backpack = CampKit.Wrap<InventoryScreen>(d, 0, 2);
        s.Smeltery = CampKit.Wrap<SmelteryWrapper>(d, 155, 4);
        s.Fireplace = CampKit.Wrap<FireplaceWrapper>(d, 150, 4);
        s.Chest = CampKit.Wrap<ChestWrapper>(d, 20, 2);
        s.Market = CampKit.Wrap<MarketController>(d, 30, 2);
        s.ResControl = CampKit.Wrap<ResourceControl>(d, 40, 2);
        s.ResControl.ToolTime = 4;
        s.Loot = CampKit.Wrap<LootWrapper>(d, 100, 2);
        s.ReciepesScroller = CampKit.Make<ReciepesScroll>();
        s.ReciepesScroller.transform.parent = CampKit.Panel(0);
        // The scroller's panel starts at x 0 with borders of -500 and 100; the open test reads its
        // x after one frame as 100.
        s.ReciepesScroller.BorderLeft = -500;
        s.ReciepesScroller.BorderRight = 100;
        s.PortalOpener = CampKit.Make<PortalOpener>();
        s.BH = CampKit.Make<Bh_Shower>();
        s.BH.transform.localPosition = new Vector3(0, 9999, 0);
        EngineHost.Frame(0.1f);
        return s;
    }

    [Fact]
    public void AScreenOpensWithItsOwnContentsAndCloses()
    {
        RegularScreenOpen s = Screen();
        s.ContainsInventory = s.ContainsSmeltery = true;
        Assert.Equal(9999, CampKit.Y(s));

        s.Open();
        Assert.Equal((0f, 0f, 9999f), (CampKit.Y(s), CampKit.Y(s.Tint), CampKit.Y(s.UiControl.Extras)));
        Assert.False(s.Interaction.AllowInteraction);
        Assert.True(s.AudioUiCtrl.Source.isPlaying);
        Assert.Equal(("3", "4"), (s.Backpack.Counts[0].text, s.Smeltery.Counts[1].text));
        // Parts whose flag is off are not refreshed, so their counts stay empty texts.
        Assert.Equal(("", "", "", ""), (s.Fireplace.Counts[1].text, s.Chest.Counts[1].text, s.Market.Counts[1].text, s.ResControl.Counts[1].text));
        // Portals and the BH panel stay out of view, and the tool timer stays at 0 when the
        // resource part is not flagged.
        Assert.Equal((9999f, 9999f, 0f), (CampKit.Y(s.Tint.Portals), CampKit.Y(s.BH), s.ResControl.ToolTimer));

        s.Close();
        Assert.Equal((9999f, 9999f, 50f), (CampKit.Y(s), CampKit.Y(s.Tint), CampKit.Y(s.UiControl.Extras)));
        Assert.True(s.Interaction.AllowInteraction);
    }

    [Fact]
    public void EachContainsFlagOpensAndClosesItsPart()
    {
        RegularScreenOpen s = Screen();
        s.ContainsResourcePlace = s.ContainsWorkbench = s.ContainsFireplace = s.ContainsChest = true;
        s.ContainsPortals = s.ContainsMarket = s.ContainsBH = true;

        s.Open();
        Assert.Equal(("", "2", "6", "7", "8"), (s.Smeltery.Counts[1].text, s.Fireplace.Counts[1].text, s.Chest.Counts[1].text, s.Market.Counts[1].text, s.ResControl.Counts[1].text));
        // Opening the resource part sets its timer to ToolTime, 4.
        Assert.Equal((4f, -100f), (s.ResControl.ToolTimer, s.ReciepesScroller.transform.parent.localPosition.x));
        Assert.Equal((0f, 0f), (CampKit.Y(s.Tint.Portals), CampKit.Y(s.BH)));
        EngineHost.Frame(1);
        // After one 1 s frame the scroller's panel stands at the right border of 100 and the
        // portal opener's scale at 1.
        Assert.Equal((100f, 1f), (s.ReciepesScroller.transform.parent.localPosition.x, s.PortalOpener.transform.localScale.x));

        // A running tool with 1 s left checks that closing stops it and sets its timer back to 4.
        s.ResControl.IsWorking = true;
        s.ResControl.ToolTimer = 1;
        s.Close();
        EngineHost.Frame(0.1f);
        Assert.Equal((false, 4f), (s.ResControl.IsWorking, s.ResControl.ToolTimer));
        // After 0.1 s of closing, the portal opener's scale is expected at 0.8.
        Assert.Equal((9999f, 9999f, 0.8f), (CampKit.Y(s.Tint.Portals), CampKit.Y(s.BH), s.PortalOpener.transform.localScale.x));
    }

    [Fact]
    public void OpenLootShowsTheBackpackAndTheAskedBlockOfLoot()
    {
        RegularScreenOpen s = Screen();
        s.OpenLoot(1);
        // Block 1 of two-slot loot starts at slot 100 + 1 × 2 = 102, so the loot wrapper's
        // Counts[1] shows slot 103.
        Assert.Equal(("3", "5"), (s.Backpack.Counts[0].text, s.Loot.Counts[1].text));
        Assert.Equal((0f, 0f, 9999f), (CampKit.Y(s), CampKit.Y(s.Tint), CampKit.Y(s.UiControl.Extras)));
        Assert.False(s.Interaction.AllowInteraction);
    }
}

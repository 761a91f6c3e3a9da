/*
 * Checks camp-scene UI components one frame at a time: a blurred popup, the skills button, a
 * compass arrow, the death popup, portal animations and scene loading, and the recipes button and
 * scroll. CampKit builds the components and panels used here. Each test sets fields first and runs
 * a frame so Start sees them. The scene tests register build indices with EngineHost.SetScene
 * before the portal starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class PanelTests : EngineTest
{
    [Fact]
    public void PopupOpensBlurredAndClosesOnlyOnceFreeToClose()
    {
        // The blur sits on a camera, so the popup's blur toggling can be read from blur.enabled.
        var blur = new GameObject("Camera", typeof(Camera), typeof(BlurOptimized)).GetComponent<BlurOptimized>();
        var pop = CampKit.Make<OpenPopUp>();
        pop.Interaction = CampKit.Make<InteractionControl>();
        EngineHost.Frame(0.1f);
        Assert.Equal((-1000f, false), (CampKit.Y(pop), blur.enabled));

        pop.Open();
        EngineHost.Frame(0.1f);
        Assert.Equal((0f, true), (CampKit.Y(pop), blur.enabled));

        // While interaction is blocked and FreeToClose is off, Close leaves the popup open and
        // blurred. Once FreeToClose is set, Close hides the popup, drops the blur and allows
        // interaction again.
        pop.Interaction.AllowInteraction = false;
        pop.Close();
        EngineHost.Frame(0.1f);
        Assert.Equal((0f, true, false), (CampKit.Y(pop), blur.enabled, pop.Interaction.AllowInteraction));

        pop.FreeToClose = true;
        pop.Close();
        EngineHost.Frame(0.1f);
        Assert.Equal((-1000f, false, true), (CampKit.Y(pop), blur.enabled, pop.Interaction.AllowInteraction));
    }

    [Fact]
    public void SkillsButtonShrinksOnPressAndSwitchesFaderAndSkillsOnRelease()
    {
        var button = new GameObject("Skills", typeof(RectTransform));
        ((RectTransform)button.transform).sizeDelta = new Vector2(100, 50);
        var skills = button.AddComponent<OpenSkills>();
        skills._FaderController = CampKit.Make<FaderController>();
        skills._SkillsController = CampKit.Make<SkillsController>();
        // Both controllers start far off so that the release moving them to 0 is visible.
        skills._FaderController.transform.localPosition = skills._SkillsController.transform.localPosition = new Vector3(0, 9999, 0);
        EngineHost.Frame(0.1f);

        // Pressing shrinks the button to 90 percent, from 100 by 50 to 90 by 45. The first release
        // restores it and brings the fader and skills to 0, and a second release sends them back
        // to 9999.
        skills.SetDownState();
        Assert.Equal(new Vector2(90, 45), ((RectTransform)button.transform).sizeDelta);
        skills.SetUpState();
        Assert.Equal(new Vector2(100, 50), ((RectTransform)button.transform).sizeDelta);
        Assert.Equal((0f, 0f), (CampKit.Y(skills._FaderController), CampKit.Y(skills._SkillsController)));
        skills.SetUpState();
        Assert.Equal((9999f, 9999f), (CampKit.Y(skills._FaderController), CampKit.Y(skills._SkillsController)));
    }

    [Fact]
    public void CompassArrowTurnsAgainstTheHerosYaw()
    {
        var hero = new GameObject("Hero");
        hero.transform.eulerAngles = new Vector3(0, 30, 0);
        var arrow = CampKit.Make<PointerScript>();
        arrow.Hero = hero;
        EngineHost.Frame(0.1f);
        // The arrow's z angle is 360 minus the hero's yaw: 30 gives 330 and 100 gives 260.
        Assert.Equal(330, arrow.transform.eulerAngles.z, 3);
        hero.transform.eulerAngles = new Vector3(0, 100, 0);
        EngineHost.Frame(0.1f);
        Assert.Equal(260, arrow.transform.eulerAngles.z, 3);
    }

    static PopDead Dead(float energy, int died)
    {
        // RecentlyDied 1 marks a death to handle; the one-second frame lets Start apply it before
        // the test looks.
        PlayerPrefs.SetInt("RecentlyDied", died);
        PlayerPrefs.SetFloat("LastEnergy", energy);
        PlayerPrefs.SetInt("PlayerHp", 30);
        var dead = CampKit.Make<PopDead>();
        dead.Pop = CampKit.Panel(0);
        EngineHost.Frame(1);
        return dead;
    }

    [Fact]
    public void AfterDyingTheDeathPopupTakesEnergyRestoresHpAndOpensAfterADelay()
    {
        PopDead dead = Dead(12, 1);
        // Energy 12 loses 5 to reach 7, hp is set to 100 and the death flag is cleared.
        Assert.Equal((7f, 100, 0), (PlayerPrefs.GetFloat("LastEnergy"), PlayerPrefs.GetInt("PlayerHp"), PlayerPrefs.GetInt("RecentlyDied")));
        Assert.Equal(9999, CampKit.Y(dead));
        // The popup appears after a delay, then its inner panel scales to 1.05, and Close hides it
        // again at once.
        EngineHost.Frame(0.3f);
        Assert.Equal(0, CampKit.Y(dead));
        EngineHost.Frame(0.3f);
        Assert.Equal(1.05f, dead.Pop.localScale.x, 3);

        dead.Close();
        Assert.Equal(9999, CampKit.Y(dead));
    }

    [Fact]
    public void DeathTakesEnergyNoLowerThanZero()
    {
        Dead(3, 1);
        // 3 energy minus 5 is held at 0.
        Assert.Equal(0f, PlayerPrefs.GetFloat("LastEnergy"));
    }

    [Fact]
    public void WithoutARecentDeathThePopupStaysHiddenAndNothingChanges()
    {
        PopDead dead = Dead(12, 0);
        EngineHost.Frame(1);
        // Without a recent death, energy, hp and the popup stay as they were.
        Assert.Equal((12f, 30, 9999f), (PlayerPrefs.GetFloat("LastEnergy"), PlayerPrefs.GetInt("PlayerHp"), CampKit.Y(dead)));
    }

    [Fact]
    public void PortalHiderOpenScalesInFromNothing()
    {
        var portal = CampKit.Make<PortalHider>();
        EngineHost.Frame(0.1f);
        portal.Open();
        // Open starts the portal at zero scale, and two 0.65 s frames bring it to full size.
        Assert.Equal(Vector3.zero, portal.transform.localScale);
        EngineHost.Frame(0.65f);
        EngineHost.Frame(0.65f);
        Assert.Equal(new Vector3(1, 1, 1), portal.transform.localScale);
    }

    static PortalOpener Portal(int scene)
    {
        // Scene 2 is named Cave, and the current scene is registered at the given index, which
        // decides whether the portal acts.
        EngineHost.SetScene(2, "Cave");
        EngineHost.SetScene(scene, "Beach");
        var portal = CampKit.Make<PortalOpener>();
        portal.AudioUiCtrl = CampKit.Audio();
        portal.AudioMusicCtrl = CampKit.Make<AudioMusicController>();
        portal.AudioMusicCtrl.Music = portal.With<AudioSource>();
        EngineHost.Frame(0.1f);
        return portal;
    }

    [Fact]
    public void PortalInSceneOneZoomsThenLoadsSceneTwoAndBack()
    {
        PortalOpener portal = Portal(1);
        // In scene 1 the portal plays its UI sound, fades the music and grows to 40 before scene 2
        // loads; activating it there loads scene 1 again.
        portal.PortalActivate();
        Assert.True(portal.AudioUiCtrl.Source.isPlaying);
        EngineHost.Frame(0.5f);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.True(portal.AudioMusicCtrl.Music.volume < 1);
        EngineHost.Frame(0.5f);
        Assert.Equal(40, portal.transform.localScale.x, 3);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);

        portal.PortalActivate();
        EngineHost.Frame(1);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void PortalInAnotherSceneDoesNothing()
    {
        PortalOpener portal = Portal(3);
        portal.PortalActivate();
        EngineHost.Frame(2);
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        // In scene 3 nothing plays or fades and the scale stays at 0.8.
        Assert.Equal(0.8f, portal.transform.localScale.x, 3);
        Assert.False(portal.AudioUiCtrl.Source.isPlaying || portal.AudioMusicCtrl.isFadeOut);
    }

    [Fact]
    public void RecipesButtonShowsTheListOfItsTypeAndHidesTheOthers()
    {
        var list = CampKit.Make<ReciepesVidget>();
        list.PopFurnance = CampKit.Panel(0);
        list.PopCampfire = CampKit.Panel(0);
        list.PopSummon = CampKit.Panel(0);
        var button = CampKit.Make<ReciepesBtn>();
        button.Type = "Campfire";
        button.Reciepes = list;
        EngineHost.Frame(0.1f);
        Assert.Equal(9999, CampKit.Y(list));

        button.DownState();
        // Pressing scales the button to 0.9. Releasing shows the list with only the Campfire
        // panel, pushing the other two to x 9999, and that panel settles at 0.8 scale two frames
        // later.
        Assert.Equal(0.9f, button.transform.localScale.x);
        button.UpState();
        Assert.Equal(1f, button.transform.localScale.x);
        Assert.Equal(0, CampKit.Y(list));
        Assert.Equal((9999f, 0f, 9999f), (list.PopFurnance.localPosition.x, list.PopCampfire.localPosition.x, list.PopSummon.localPosition.x));
        EngineHost.Frame(0.1f);
        EngineHost.Frame(0.1f);
        Assert.Equal(0.8f, list.PopCampfire.localScale.x, 3);
    }

    static ReciepesScroll Scroll(float x)
    {
        var scroll = CampKit.Make<ReciepesScroll>();
        scroll.transform.parent = CampKit.Panel(0);
        scroll.transform.parent.localPosition = new Vector3(x, 0, 0);
        scroll.BorderLeft = -500;
        scroll.BorderRight = 0;
        EngineHost.Frame(0.1f);
        return scroll;
    }

    /// <summary>
    /// The first mouse x is where the drag begins, each later x takes one 0.1 s frame, and the
    /// parent's final x is returned.
    /// </summary>
    static float Drag(ReciepesScroll scroll, params float[] mouseX)
    {
        Input.mousePosition = new Vector3(mouseX[0], 0, 0);
        scroll.BeginDrag();
        for (int i = 1; i < mouseX.Length; i++)
        {
            Input.mousePosition = new Vector3(mouseX[i], 0, 0);
            EngineHost.Frame(0.1f);
        }
        return scroll.transform.parent.localPosition.x;
    }

    [Fact]
    public void RecipesScrollFollowsTheDragAndFlingsOnRelease()
    {
        ReciepesScroll scroll = Scroll(-100);
        // Moving the mouse from 100 to 50 drags the content from -100 to -150; after release it
        // keeps going another 100 to -250.
        Assert.Equal(-150, Drag(scroll, 100, 60, 50));
        scroll.UpState();
        EngineHost.Frame(0.3f);
        EngineHost.Frame(0.3f);
        Assert.Equal(-250, scroll.transform.parent.localPosition.x, 3);
    }

    [Fact]
    public void RecipesScrollStaysWithinItsBorders()
    {
        ReciepesScroll scroll = Scroll(-100);
        // A drag of -1000 is held at BorderLeft -500. A drag of 480 from there reaches -20, and
        // after release the fling stops at BorderRight 0.
        Assert.Equal(-500, Drag(scroll, 0, -1000));
        scroll.UpState();
        EngineHost.Frame(0.6f);
        Assert.Equal(-500, scroll.transform.parent.localPosition.x);

        Assert.Equal(-20, Drag(scroll, 0, 480));
        scroll.UpState();
        EngineHost.Frame(0.6f);
        Assert.Equal(0, scroll.transform.parent.localPosition.x, 3);
    }
}

/*
 * Opens and closes one UI screen by moving its RectTransform between its parent's origin and y
 * 9999, and fills only the panels its Contains flags select. Open and OpenLoot both play the
 * button sound, hide the extra UI, show the tint and block world interaction. Close reverses these
 * steps, restores interaction and undoes the portal, resource-place and BH extras. Start parks the
 * screen out of view.
 */
using UnityEngine;

public class RegularScreenOpen : MonoBehaviour
{
    public UIController UiControl;
    public InventoryScreen Backpack;
    public ResourceControl ResControl;
    public ChestWrapper Chest;
    public LootWrapper Loot;
    public bool ContainsBH;
    public bool ContainsInventory;
    public bool ContainsLoot;
    public bool ContainsChest;
    public bool ContainsSmeltery;
    public bool ContainsWorkbench;
    public bool ContainsPortals;
    public bool ContainsFireplace;
    public bool ContainsMail;
    public bool ContainsMarket;
    public bool ContainsResourcePlace;
    public InteractionControl Interaction;
    public SmelteryWrapper Smeltery;
    public FireplaceWrapper Fireplace;
    public ReciepesScroll ReciepesScroller;
    public PortalOpener PortalOpener;
    public TintControl Tint;
    public Bh_Shower BH;
    public LeftBarControl LeftBar;
    public MarketController Market;
    public AudioUiController AudioUiCtrl;
    // Start is called before the first frame update
    void Start()
    {
        transform.GetComponent<RectTransform>().localPosition = new Vector3(0, 9999, 0);

    }

    public void Open()
    {
        AudioUiCtrl.BtnPlay();
        UiControl.HideExtras();
        Tint.Show();
        transform.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
        Interaction.AllowInteraction = false;
        // Each Contains flag is checked on its own, so one screen can fill several panels, in the
        // order written.
        if (ContainsInventory)
            Backpack.FormList();
        if (ContainsResourcePlace)
        {
            ResControl.FormList();
            ResControl.ResetToolTimer();
        }
        if (ContainsWorkbench)
        {
            print(222222222);
            ReciepesScroller.OpenScroll();
        }
        if (ContainsSmeltery)
            Smeltery.FormList();
        if (ContainsFireplace)
            Fireplace.FormList();
        if (ContainsChest)
            Chest.FormList();
        if (ContainsPortals)
        {
            Tint.ShowPortals();
            PortalOpener.PortalOpen();
        }
        if (ContainsMarket)
            Market.Refresh();
        if(ContainsBH)
        BH.Show();
    }
    /// <summary>
    /// Always rebuilds the backpack list and then the loot list for Index, whatever the Contains
    /// flags say.
    /// </summary>
    public void OpenLoot(int Index)
    {
        Backpack.FormList();
        AudioUiCtrl.BtnPlay();
        UiControl.HideExtras();
        Tint.Show();
        transform.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
        Interaction.AllowInteraction = false;
        Loot.FormList(Index);
    }

    public void Close()
    {
        Tint.Hide();
        UiControl.RecoverExtras();
        Interaction.AllowInteraction = true;
        transform.GetComponent<RectTransform>().localPosition = new Vector3(0, 9999, 0);
        if (ContainsPortals)
        {
            PortalOpener.PortalHide();
        }
        // Leaving a resource place stops its audio, halts work and resets the tool timer.
        if (ContainsResourcePlace)
        {
            AudioUiCtrl.Stop();
            ResControl.IsWorking = false;
            ResControl.ResetToolTimer();
        }
        AudioUiCtrl.BtnBubblePlay();
        if (ContainsBH)
            BH.Hide();
    }
}

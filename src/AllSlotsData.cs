using UnityEngine;

/// <summary>
/// Every item slot of the camp: 0-11 backpack, 150 campfire fuel, 151-153 campfire, 155 furnace
/// fuel, 156-158 furnace, 220-221 relic.
/// </summary>
public class AllSlotsData : MonoBehaviour
{
    public SlotItem[] AllSlotsItems;
    public SpritesAndTitles SpritesTitles;
    public SlotsWrapper[] Wrappers = new SlotsWrapper[0];

    void Awake()
    {
        AllSlotsItems = new SlotItem[222];
        for (int i = 0; i < AllSlotsItems.Length; i++)
            AllSlotsItems[i] = new SlotItem();
    }

    /// <summary>
    /// A slot whose Type is "Empty" or whose Quantity is 0 or less becomes blank.
    /// </summary>
    public void CleanupEmptySlots()
    {
        for (int i = 0; i < AllSlotsItems.Length; i++)
        {
            SlotItem Item = AllSlotsItems[i];
            if (Item.Type == "Empty" || Item.Quantity <= 0)
            {
                Item.Type = "Empty";
                Item.Description1 = "";
                Item.Description2 = "";
                Item.Quantity = 0;
                Item.IsRefined = false;
                Item.IsFuel = false;
                Item.IsCookable = false;
                Item.ItemSprite = SpritesTitles.ItemSprites[0];
            }
        }
    }

    /// <summary>
    /// Sets each filled slot's flags and sprite from its name.
    /// </summary>
    public void StaticFieldsCleanup()
    {
        for (int i = 0; i < AllSlotsItems.Length; i++)
        {
            SlotItem Item = AllSlotsItems[i];
            if (Item.Type == "Empty")
                continue;
            Item.IsFuel = Item.Description1 == "Wood";
            Item.IsRefined = Item.Description1 == "Ore";
            Item.IsCookable = Item.Description1 == "Fish" || Item.Description1 == "Mushroom" || Item.Description1 == "Berries";
            int Index = System.Array.IndexOf(SpritesTitles.ItemTitles, Item.Description1);
            if (Index >= 0)
                Item.ItemSprite = SpritesTitles.ItemSprites[Index];
        }
    }

    public void Refresh()
    {
        for (int i = 0; i < Wrappers.Length; i++)
            Wrappers[i].FormList();
    }
}

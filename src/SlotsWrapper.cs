using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a run of slots of AllSlotsData, starting at FirstSlot, in its Icons and Counts.
/// </summary>
public class SlotsWrapper : MonoBehaviour
{
    public AllSlotsData AllSlots;
    public int FirstSlot;
    public Image[] Icons;
    public Text[] Counts;

    public virtual void FormList()
    {
        ShowFrom(FirstSlot);
    }

    protected void ShowFrom(int _First)
    {
        for (int i = 0; i < Icons.Length; i++)
        {
            SlotItem Item = AllSlots.AllSlotsItems[_First + i];
            Icons[i].sprite = Item.ItemSprite;
            if (Item.Type == "Empty")
                Counts[i].text = "";
            else
                Counts[i].text = Item.Quantity.ToString();
        }
    }
}

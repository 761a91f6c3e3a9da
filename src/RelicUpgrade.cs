/*
 * Raises the relic in slot 221 by one level, up to level 3, for 100 essence pooled from slots
 * 0–11. All essence stacks there are counted by Type and cleared, and any remainder goes back as a
 * single stack in the first empty slot. The level is kept in the relic's Description2 as a number
 * string.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class RelicUpgrade : MonoBehaviour
{
    public AllSlotsData AllSlots;

    public AbilitiesController AbilitiesCtrl;
    int EssenceForUpgrade = 100;
    int RelicUpgradeSlotIndex = 221;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void UpgradeRelic()
    {
        bool Success= false;

        int EssenceCount = 0;


        // Level is read from the relic slot's Description2 as an integer; non-numeric text throws.
        if ( AllSlots.AllSlotsItems[RelicUpgradeSlotIndex].Type!="Empty" && System.Convert.ToInt32(AllSlots.AllSlotsItems[RelicUpgradeSlotIndex].Description2)<3)
        {

        for (int i=0;i<12;i++)
        {
            if (AllSlots.AllSlotsItems[i].Type=="Essence")
            {
                EssenceCount+= AllSlots.AllSlotsItems[i].Quantity;
            }
        }
        // For example, stacks of 60 and 70 give 130. Both are cleared and 30 goes back into the
        // first empty slot after CleanupEmptySlots; exactly 100 leaves no stack.
        if (EssenceCount>=EssenceForUpgrade)
        {
             Success= true;
            for (int i=0;i<12;i++)
        {
            if (AllSlots.AllSlotsItems[i].Type=="Essence")
            {
               AllSlots.AllSlotsItems[i].Type="Empty";
               AllSlots.AllSlotsItems[i].Quantity = 0;
            }
        }
        AllSlots.CleanupEmptySlots();

           for (int i=0;i<12;i++)
        {
            if (AllSlots.AllSlotsItems[i].Type=="Empty")
            {
                if (EssenceCount-EssenceForUpgrade<=0)
                break;
                AllSlots.AllSlotsItems[i].Type = "Essence";
                AllSlots.AllSlotsItems[i].Description1 = "Magic Essence";
                AllSlots.AllSlotsItems[i].Description2 = "No effects";
                AllSlots.AllSlotsItems[i].Quantity = EssenceCount-EssenceForUpgrade;
                break;

            }

        }

           AllSlots.StaticFieldsCleanup();
        AllSlots.CleanupEmptySlots();

        AllSlots.Refresh();

        }


        if (Success)
        {
            // The level rises only when the slot's Type is Relic. This is checked after the
            // essence has already been taken.
            if ( AllSlots.AllSlotsItems[RelicUpgradeSlotIndex].Type=="Relic")
            AllSlots.AllSlotsItems[RelicUpgradeSlotIndex].Description2 = (System.Convert.ToInt32(AllSlots.AllSlotsItems[RelicUpgradeSlotIndex].Description2) + 1).ToString();
        }
        }
        
    }
}

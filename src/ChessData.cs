/*
 * Stores hero stats as parallel arrays: one index describes one hero across Name, Sprite, Cost,
 * Health and the rest. At Start it also derives each hero's race and class icon and description
 * text. ChessBase finds a hero's index by matching Name and then reads Sprite and Cost at that
 * index. FillExtras compares Race1 and Class1 against fixed names. On a match it writes an icon
 * from Races_pics or Classses_pics, plus a rich-text description, into ConcreteRace, RaceText,
 * ConcreteClass and ClassText at the same index.
 */
using UnityEngine;

public class ChessData : MonoBehaviour
{
	public string[] Name;
	/// <summary>
	/// Race1 and Class1 must be at least as long as Name, and the four output arrays must be too
	/// for any hero whose race or class matches, or FillExtras throws IndexOutOfRangeException.
	/// </summary>
	public string[] Race1;
	public string[] Race2;
	public string[] Class1;
	public string[] Class2;
	public bool[] Ranged;
	public Sprite[] Sprite;
    public int[] Health;
	public int[] Damage;
	public int[] Cost;
	public float[] AttackSpeed;
    public int[] Armor;
    public int[] MagicResist;
    public int[] ManaGain;

    /// <summary>
    /// Filled by FillExtras only for heroes whose race or class name matches; other entries keep
    /// whatever the inspector holds.
    /// </summary>
    public string[] RaceText;
    public string[] ClassText;
    public Sprite[] ConcreteRace;
    public Sprite[] ConcreteClass;
    /// <summary>
    /// FillExtras reads these pools at fixed positions, so Races_pics needs at least 13 entries (up
    /// to index 12) and Classses_pics at least 10 (up to index 9).
    /// </summary>
    public Sprite[] Races_pics;
    public Sprite[] Classses_pics;
    

    /// <summary>
    /// Runs FillExtras once, so the text and icon arrays hold their derived values only after this
    /// object's Start has run.
    /// </summary>
    void Start ()
	{
        FillExtras();
	}


    void FillExtras()
    {

        // Each test is a separate if rather than else-if, but the names differ, so at most one
        // race test and one class test match per hero. Comparison is exact and case-sensitive, so
        // inspector strings must match these literals, for example "Demon Hunter" with its space.
        for (int i = 0; i < Name.Length; i++)
        {
            // Example: a hero whose Race1 is "Beast" gets Races_pics[0] and the Beast text, while
            // "beast" matches nothing and leaves both entries unchanged.
            if (Race1[i] == "Beast")
            {
                ConcreteRace[i] = Races_pics[0];
                // The description is plain data with <br> line tags; its numbers are display text
                // only, and nothing in this class changes stats.
                RaceText[i] = "ALL heroes deal additional damage" + "<br><br>(2) 15% total bonus damage " + "<br>(4) 35% total bonus damage" + "<br>(5) 60% total bonus damage";
            }
           
            if (Race1[i] == "Demon")
            {
                ConcreteRace[i] = Races_pics[1];
                RaceText[i] = "Demon deals 50% of damage as pure.<br>" + "<br>Works ONLY if one demon on the field.";
            }
            if (Race1[i] == "Dragon")
            {
                ConcreteRace[i] = Races_pics[2];
                RaceText[i] = "(3) All dragons start with full mana." + "<br>***DISABLED IN THIS PATCH***";
            }
            // Picture indexes do not follow the order of these tests: Elemental uses 4, while
            // Dwarf, tested later, uses 3.
            if (Race1[i] == "Elemental")
            {
                ConcreteRace[i] = Races_pics[4];
                RaceText[i] = "Have chance to turn MELEE attacker into a stone for 4s" + "<br><br>(2) + Your elemental have chance 30%" + "<br>(4) + ALL your heroes have chance 30%" + "<br>***DISABLED IN THIS PATCH***";
            }
            if (Race1[i] == "Elf")
            {
                ConcreteRace[i] = Races_pics[5];
                RaceText[i] = "Elfs have chance to evade attacks" + "<br><br>(3) 20% total evade chance" + "<br>(6) 40% total evade chance" + "<br>(9) 58% total evade chance";
            }
            if (Race1[i] == "Human")
            {
                ConcreteRace[i] = Races_pics[7];
                RaceText[i] = "Gives all Humans ability to silence target for 4s" + "<br><br>(2) 25% total chance to silence" + "<br>(4) 40% total chance to silence" + "<br>***DISABLED IN THIS PATCH***";
            }
            if (Race1[i] == "Naga")
            {
                ConcreteRace[i] = Races_pics[8];
                RaceText[i] = "Gives magic resistence to ALL units" + "<br><br>(2) 30% total magic resistace" + "<br>(4) 60% total magic resistance";
            }
            if (Race1[i] == "Satyr")
            {
                ConcreteRace[i] = Races_pics[12];
                RaceText[i] = "Conceals your bench when on the bench." + "<br>Conceals your field when on the field." + "<br>***Disabled in this patch***";
            }
            if (Race1[i] == "Ogre")
            {
                ConcreteRace[i] = Races_pics[9];
                RaceText[i] = "Bonus 10% max HP";
            }
            if (Race1[i] == "Dwarf")
            {
                ConcreteRace[i] = Races_pics[3];
                RaceText[i] = "Bonus 300 range of attack" + "<br>***DISABLED IN THIS PATCH***";
            }
            if (Race1[i] == "Orc")
            {
                ConcreteRace[i] = Races_pics[10];
                RaceText[i] = "Orcs have extra max HP" + "<br><br>(2) 200 total bonus max HP" + "<br>(4) 500 total bonus max HP";
            }
            if (Race1[i] == "Troll")
            {
                ConcreteRace[i] = Races_pics[11];
                RaceText[i] = "Provides extra attack speed" + "<br><br>(2) 30% bonus attack speed for Trolls" + "<br>(4) 30% bonus attack speed for ALL your units";
            }
            if (Race1[i] == "Undead")
            {
                ConcreteRace[i] = Races_pics[12];
                RaceText[i] = "Lowers armor to ALL enemies" + "<br><br>(2) 5 total armor reduction" + "<br>(4) 12 total armor reduction";
            }
            if (Race1[i] == "Goblin")
            {
                ConcreteRace[i] = Races_pics[6];
                RaceText[i] = "Gives bonus 15 armour and 15 HP regen" + "<br><br>(3) To random unit" + "<br>(6) To ALL units" + "<br>***DISABLED IN THIS PATCH***";
            }


            // Class matching mirrors the race matching, but here Classses_pics is indexed 0 to 9
            // in the same order as these tests.
            if (Class1[i] == "Assasin")
            {
                ConcreteClass[i] = Classses_pics[0];
                ClassText[i] = "Gives Assasins Heroes critical strike ability" + "<br><br>(3) 10% chance to 3x crit" + "<br>(6) 15% chance to 4x crit" + "<br>(9) 20% chance to 5x crit";
            }
            if (Class1[i] == "Demon Hunter")
            {
                ConcreteClass[i] = Classses_pics[1];
                ClassText[i] = "(1) Enemy Demons loose their power" + "<br>(2) Your Demons keeps their power";
            }
            if (Class1[i] == "Druid")
            {
                ConcreteClass[i] = Classses_pics[2];
                ClassText[i] = "Note. You need different druids to make it work." + "<br><br>(2) Two similar Tier_1 heroes upgrades to Tier_2" + "<br>(4) Two similar Tier_2 heroes upgrades Tier_3";
            }
            if (Class1[i] == "Hunter")
            {
                ConcreteClass[i] = Classses_pics[3];
                ClassText[i] = "Gives your Hunters bonus damage and chance to pierce through evasion" + "<br><br>(3) 30 bonus damage, 30% chance" + "<br>(6) 70 total bonus damage, 58% total chance";
            }
            if (Class1[i] == "Knight")
            {
                ConcreteClass[i] = Classses_pics[4];
                ClassText[i] = "Chance to block half of incoming damage" + "<br><br>(2) 30% chance on being hit" + "<br>(4) 51% total chance on being hit" + "<br>(6) 66% total chance on being hit";
            }
            if (Class1[i] == "Mage")
            {
                ConcreteClass[i] = Classses_pics[5];
                ClassText[i] = "Lowers ALL enemies magic resistence" + "<br><br>(3) minus 40% total magic resist" + "<br>(6) minus 64% total magic resist" + "<br>***DISABLED IN THIS PATCH***";
            }
            if (Class1[i] == "Mech")
            {
                ConcreteClass[i] = Classses_pics[6];
                ClassText[i] = "Gives passive HP regeneration to your Mechs" + "<br><br>(2) 10 hp/s total bonus" + "<br>(4) 30 hp/s total bonus";
            }
            if (Class1[i] == "Shaman")
            {
                ConcreteClass[i] = Classses_pics[7];
                ClassText[i] = "(2) You will auto-hex Enemy unit in the start of each match" + "<br>***DISABLED IN THIS PATCH***";
            }
            if (Class1[i] == "Warlock")
            {
                ConcreteClass[i] = Classses_pics[8];
                ClassText[i] = "Gives lifesteal for ALL your units" + "<br><br>(3) 20% total lifesteal" + "<br>(6) 50% total lifesteal";
            }
            if (Class1[i] == "Warrior")
            {
                ConcreteClass[i] = Classses_pics[9];
                ClassText[i] = "Gives extra armor to your Warriors" + "<br><br>(3) 7 total bonus armor" + "<br>(6) 15 total bonus armor" + "<br>(9) 24 total bonus armor";
            }
        }

    }
}

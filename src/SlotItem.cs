using UnityEngine;

/// <summary>
/// One item slot of AllSlotsData; a free slot has Type "Empty".
/// </summary>
[System.Serializable]
public class SlotItem
{
    public string Type = "Empty";
    public string Description1 = "";
    public string Description2 = "";
    public int Quantity;
    public bool IsRefined;
    public bool IsFuel;
    public bool IsCookable;
    public Sprite ItemSprite;
}

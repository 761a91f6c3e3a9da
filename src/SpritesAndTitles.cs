using UnityEngine;

/// <summary>
/// Parallel arrays of item sprites and names; 0 is blank, 7 Iron, 19 Soup, 20 Jam.
/// </summary>
public class SpritesAndTitles : MonoBehaviour
{
    public Sprite[] ItemSprites;
    public string[] ItemTitles;
}

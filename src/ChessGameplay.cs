using UnityEngine;

/// <summary>
/// The board in play and the player's level (how many units may fight).
/// </summary>
public class ChessGameplay : MonoBehaviour
{
    public GamplayField Field;
    public int Level;
}

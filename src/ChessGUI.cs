using UnityEngine;

/// <summary>
/// Chess screen panels and the control buttons hidden when a fight begins.
/// </summary>
public class ChessGUI : MonoBehaviour
{
    public RectTransform MainMenu;
    public RectTransform Players;
    public PlaceBuildingBtn[] Controls;

    public void OpenMain()
    {
        MainMenu.anchoredPosition = Vector2.zero;
    }
    public void OpenPlayers()
    {
        Players.anchoredPosition = Vector2.zero;
    }
    public void HideControls()
    {
        for (int i = 0; i < Controls.Length; i += 1)
        {
            Controls[i].Hide();
        }
    }
}

/*
 * Menu button that scales down to 85% when pressed and, on release, restores its scale and acts on
 * its Type string: it opens the main menu or players screen, or starts the fight. Show and Hide
 * move it between OriginalPos and an off-screen position.
 */
using UnityEngine;
public class PlaceBuildingBtn : MonoBehaviour
{
    public string Type;
    float StartScale;
    public ChessGUI GUI;
    public ChessGameplay Gameplay;
    public RectTransform Extra;
    public Vector2 OriginalPos;
    public ShowBegins ShowB;
    void Start()
    {
        // Only x is read; both x and y of the press scale are derived from it.
        StartScale = transform.localScale.x;
    }
    public void DownState()
    {
        GetComponent<RectTransform>().localScale = new Vector3(StartScale * 0.85f, StartScale * 0.85f, 1);
    }
    public void UpState()
    {
        GetComponent<RectTransform>().localScale = new Vector3(StartScale * 1f, StartScale * 1f, 1);
        if (Type == "MainMenu")
        {
            Extra.anchoredPosition = new Vector2(9999, 0);
            GUI.OpenMain();
        }
        if (Type == "Players")
        {
            GUI.OpenPlayers();
        }
        // The fight starts only when Gameplay.Field.Slots is at most Gameplay.Level; otherwise the
        // release does nothing more.
        if (Type == "Fight" && Gameplay.Field.Slots <= Gameplay.Level)
        {
            ShowB.BeginningOfFight();
            GUI.HideControls();
        }
    }
    public void Show() {
        GetComponent<RectTransform>().anchoredPosition = OriginalPos;
    }
    public void Hide() {
        GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 9999);
    }
}

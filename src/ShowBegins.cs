using UnityEngine;
using DG.Tweening;

/// <summary>
/// Pops the fight banner and starts the fight.
/// </summary>
public class ShowBegins : MonoBehaviour
{
    public GamplayField GameField;
    public RectTransform Banner;

    public void BeginningOfFight()
    {
        // The banner grows from nothing and shrinks back.
        Banner.localScale = Vector3.zero;
        Banner.DOScale(1f, 0.5f).SetLoops(2, LoopType.Yoyo);
        GameField.StartFight();
    }
}

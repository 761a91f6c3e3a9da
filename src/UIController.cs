/*
 * Hides Extras by moving it to y 9999, and restores it to the local position recorded in Start.
 */
using UnityEngine;

public class UIController : MonoBehaviour
{
    public RectTransform Extras;
    Vector3 ExtrasPosition;

    void Start()
    {
        ExtrasPosition = Extras.localPosition;
    }

    public void HideExtras()
    {
        Extras.localPosition = new Vector3(0, 9999, 0);
    }

    public void RecoverExtras()
    {
        Extras.localPosition = ExtrasPosition;
    }
}

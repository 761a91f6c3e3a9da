using UnityEngine;

/// <summary>
/// The tint behind open screens and the portals panel on it.
/// </summary>
public class TintControl : MonoBehaviour
{
    public RectTransform Portals;

    public void Show()
    {
        GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
    }

    public void Hide()
    {
        GetComponent<RectTransform>().localPosition = new Vector3(0, 9999, 0);
        Portals.localPosition = new Vector3(0, 9999, 0);
    }

    public void ShowPortals()
    {
        Portals.localPosition = new Vector3(0, 0, 0);
    }
}

using UnityEngine;

public class SkillsController : MonoBehaviour
{
    /// <summary>
    /// Moves the panel on screen when it is parked at 9999, else parks it there.
    /// </summary>
    public void Switch()
    {
        RectTransform Rect = GetComponent<RectTransform>();
        if (Rect.localPosition.y == 9999)
            Rect.localPosition = new Vector3(0, 0, 0);
        else
            Rect.localPosition = new Vector3(0, 9999, 0);
    }
}

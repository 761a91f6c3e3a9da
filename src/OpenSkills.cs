/*
 * Button that shrinks to 90% of its enabled size when pressed and, on release, restores it and
 * toggles both the fader and the skills controller.
 */
using UnityEngine;

public class OpenSkills : MonoBehaviour
{
    private Vector2 OriginalSize;
    public FaderController _FaderController;
    public SkillsController _SkillsController;

    void OnEnable()
    {
        // Recaptured on each enable, so the 90% press size is measured against the size at that
        // moment.
        OriginalSize = GetComponent<RectTransform>().sizeDelta;
    }   
    public void SetDownState()
    {
        GetComponent<RectTransform>().sizeDelta = new Vector2(OriginalSize.x * 0.9f, OriginalSize.y * 0.9f);
    }
    public void SetUpState()
    {
        GetComponent<RectTransform>().sizeDelta = new Vector2(OriginalSize.x * 1f, OriginalSize.y * 1f);
        _FaderController.Switch();
        _SkillsController.Switch();
    }
}

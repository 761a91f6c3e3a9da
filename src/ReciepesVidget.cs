/*
 * Shows one of three recipe popups, or hides the whole widget, by moving RectTransforms instead of
 * toggling objects. Show puts the widget at its parent's origin, puts the chosen popup there and
 * parks the other two at x 9999, then plays a short scale pulse on it. Start calls Close, so the
 * widget begins parked at y 9999.
 */
using DG.Tweening;
using UnityEngine;

public class ReciepesVidget : MonoBehaviour
{
    public RectTransform PopFurnance;
    public RectTransform PopCampfire;
    public RectTransform PopSummon;

    private void Start()
    {
        Close();
    }
    public void Show(string Type)
    {
        this.GetComponent<RectTransform>().localPosition = new Vector3(0,0, 0);
        // Type is matched exactly and case-sensitively. Any other string brings the widget into
        // view without moving or scaling any popup, so each popup keeps its last placement.
        if (Type=="Furnance")
        {
            PopFurnance.localPosition = new Vector3(0,0, 0);
            PopCampfire.localPosition = new Vector3(9999,0, 0);
            PopSummon.localPosition = new Vector3(9999,0, 0);
            // The pulse scales to 0.9 over 0.1 s, and the OnComplete callback then tweens it to
            // 0.8 over another 0.1 s, so the popup rests at 0.8.
            PopFurnance.DOScale(new Vector3(.9f,.9f,.9f),.1f).OnComplete(FurnanceGoback);
        }
        if (Type=="Campfire")
        {
            PopFurnance.localPosition = new Vector3(9999,0, 0);
            PopCampfire.localPosition = new Vector3(0,0, 0);
            PopSummon.localPosition = new Vector3(9999,0, 0);
            PopCampfire.DOScale(new Vector3(.9f,.9f,.9f),.1f).OnComplete(CampfireGoback);
        }
        if (Type=="Summon")
        {
            PopFurnance.localPosition = new Vector3(9999,0, 0);
            PopCampfire.localPosition = new Vector3(9999,0, 0);
            PopSummon.localPosition = new Vector3(0,0, 0);
            PopSummon.DOScale(new Vector3(.9f,.9f,.9f),.1f).OnComplete(SummonGoback);
        }
    }
    public void FurnanceGoback()
    {
        PopFurnance.DOScale(new Vector3(.8f,.8f,.8f),.1f);
    }
    public void CampfireGoback()
    {
        PopCampfire.DOScale(new Vector3(.8f,.8f,.8f),.1f);
    }
    public void SummonGoback()
    {
        PopSummon.DOScale(new Vector3(.8f,.8f,.8f),.1f);
    }
    public void Close()
    {
        this.GetComponent<RectTransform>().localPosition = new Vector3(0,9999, 0);
    }
}

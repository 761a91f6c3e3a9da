/*
 * Recipe category button: it shrinks to 90% while pressed and on release restores its scale and
 * asks ReciepesVidget to show its Type.
 */
using UnityEngine;
using DG.Tweening;
public class ReciepesBtn : MonoBehaviour
{
    public string Type;
    public ReciepesVidget Reciepes;

    void Start()
    {
    }
    public void DownState()
    {
        GetComponent<RectTransform>().localScale = new Vector3(0.9f, 0.9f, 0.9f);
    }
    public void UpState()
    {
        GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
        Reciepes.Show(Type);
    }
}

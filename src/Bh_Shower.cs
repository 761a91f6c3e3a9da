/*
 * Shows the panel by moving it to the local origin and hides it by parking it 9999 units up.
 */
using UnityEngine;

public class Bh_Shower : MonoBehaviour
{
    public void Show()
    {
        GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
    }

    public void Hide()
    {
        GetComponent<RectTransform>().localPosition = new Vector3(0, 9999, 0);
    }
}

/*
 * Shows a "you died" popup on scene start when PlayerPrefs flags a recent death, and applies the
 * death penalty: 5 energy off, floored at 0, and player hp reset to 100. The popup otherwise stays
 * parked off screen.
 */
using UnityEngine;
using DG.Tweening;


public class PopDead : MonoBehaviour
{
    public RectTransform Pop;
    void Start()
    {
        transform.localPosition = new Vector3(0, 9999, 0);
        if (PlayerPrefs.GetInt("RecentlyDied") == 1)
        {
            // Tweening to the same position acts as a 1.2 s delay before Open.
            transform.DOLocalMove(new Vector3(0, 9999, 0), 1.2f).OnComplete(Open);
            PlayerPrefs.SetInt("RecentlyDied", 0);
            // E.g. 8 energy becomes 3, while 3 becomes 0.
            if (PlayerPrefs.GetFloat("LastEnergy") >= 5)
            {
                PlayerPrefs.SetFloat("LastEnergy", PlayerPrefs.GetFloat("LastEnergy") - 5);

            }
            else
            {
                PlayerPrefs.SetFloat("LastEnergy", 0);
            }
            PlayerPrefs.SetInt("PlayerHp", 100);
		}
    }

    public void Open()
    {
        transform.localPosition = new Vector3(0, 0, 0);
        // Quick pop: 0.1 s up to 105% and then 0.1 s back to 100%.
        Pop.DOScale(new Vector3(1.05f, 1.05f, 1.05f), 0.1f).OnComplete(PopBack);
    }
    public void PopBack()
    {
        Pop.DOScale(new Vector3(1, 1, 1), 0.1f);
    }
    public void Close()
    {
        transform.localPosition = new Vector3(0, 9999, 0);
    }
}

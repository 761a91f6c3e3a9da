using UnityEngine;
using DG.Tweening;

public class PortalHider : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void Open()
    {
        // Kills running tweens so a repeated Open restarts from zero.
        this.transform.DOKill();
		this.transform.localScale = new Vector3 (0, 0, 0);
		this.transform.DOScale (new Vector3 (1, 1, 1), 1.3f).SetEase(Ease.OutBack);
        
    }
}

/*
 * Portal button that travels between build scenes 1 and 2. PortalOpen and PortalHide scale it
 * between 1 and 0.8, while PortalActivate grows it to 40, preloads the other scene without
 * activating it, plays the portal sound and fades the music. When the grow tween finishes,
 * LoadFinally loads the other scene normally; in any other scene activation does nothing.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class PortalOpener : MonoBehaviour
{
    public AudioMusicController AudioMusicCtrl;
    public AudioUiController AudioUiCtrl;
    // Use this for initialization
    void Start()
    {
        // Zero duration applies 0.8 at once, so the ease has no visible effect.
        GetComponent<RectTransform>().DOScale(0.8f, 0).SetEase(Ease.OutBounce);

    }
    public void PortalHide() {
        // Stops any running scale tween so the new one does not compete with it.
        GetComponent<RectTransform>().DOKill();
        GetComponent<RectTransform>().DOScale(0.8f, 0).SetEase(Ease.InBack);
    }
    public void PortalOpen()
    {
        GetComponent<RectTransform>().DOKill();
        GetComponent<RectTransform>().DOScale(1, 0.5f).SetEase(Ease.OutBack);
    }
    public void PortalActivate()
    {
        if (SceneManager.GetActiveScene().buildIndex == 1)
        {
            GetComponent<RectTransform>().DOScale(40, 1).SetEase(Ease.InQuad).OnComplete(LoadFinally);
            // allowSceneActivation = false keeps the preloaded scene from activating; the switch
            // is made by LoadFinally.
            SceneManager.LoadSceneAsync(2, LoadSceneMode.Additive).allowSceneActivation = false;
            AudioUiCtrl.PortalPlay();
            AudioMusicCtrl.isFadeOut = true;
        }
        if (SceneManager.GetActiveScene().buildIndex == 2)
        {
            GetComponent<RectTransform>().DOScale(40, 1).SetEase(Ease.InQuad).OnComplete(LoadFinally);
            SceneManager.LoadSceneAsync(1, LoadSceneMode.Additive).allowSceneActivation = false;
            AudioUiCtrl.PortalPlay();
            AudioMusicCtrl.isFadeOut = true;
        }
    }
    public void LoadFinally()
    {
        // LoadScene finishes on a later frame, so the active scene read by the second check is
        // still the current one and only one branch loads.
        if (SceneManager.GetActiveScene().buildIndex == 1)
        {
            SceneManager.LoadScene(2);
        }
        if (SceneManager.GetActiveScene().buildIndex == 2)
        {
            SceneManager.LoadScene(1);
        }
    }
}

/*
 * Slides a popup panel on and off screen by its Y position and toggles the main camera's
 * BlurOptimized effect along with it.
 */
using UnityEngine;
using DG.Tweening;
using UnityStandardAssets.ImageEffects;
public class OpenPopUp : MonoBehaviour
{
	public bool FreeToClose;
	public InteractionControl Interaction;
	public string Type;
    void Start()
    {
        GetComponent<RectTransform>().DOMoveY(-1000, 0.01f);
        Camera.main.GetComponent<BlurOptimized>().enabled = false;
    }
    public void Open()
    {
        GetComponent<RectTransform>().DOLocalMoveY(0, 0);
        Camera.main.GetComponent<BlurOptimized>().enabled = true;
    }
    public void Close()
    {
		// Unless FreeToClose is set, the panel stays open and interaction stays blocked.
		if (FreeToClose) {
			Interaction.AllowInteraction = true;
			Camera.main.GetComponent<BlurOptimized>().enabled = false;
			GetComponent<RectTransform>().DOLocalMoveY(-1000, 0);
		}
    }
}

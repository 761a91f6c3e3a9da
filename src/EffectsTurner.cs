using UnityEngine;

public class EffectsTurner : MonoBehaviour
{
    public GameObject[] Effects;

    public void TurnOn()
    {
        foreach (GameObject Effect in Effects)
            Effect.SetActive(true);
    }

    public void TurnOff()
    {
        foreach (GameObject Effect in Effects)
            Effect.SetActive(false);
    }
}

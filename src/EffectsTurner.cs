/*
 * Switches a group of effect objects on or off together. Each call sets every object's active
 * state, so repeating a call gives the same result.
 */
using UnityEngine;

public class EffectsTurner : MonoBehaviour
{
    public GameObject[] Effects;

    public void TurnOn()
    {
        for (int i = 0; i < Effects.Length; i++)
            Effects[i].SetActive(true);
    }

    public void TurnOff()
    {
        for (int i = 0; i < Effects.Length; i++)
            Effects[i].SetActive(false);
    }
}

using UnityEngine;

/// <summary>
/// Whether the world takes taps; screens turn it off while open.
/// </summary>
public class InteractionControl : MonoBehaviour
{
    public bool AllowInteraction = true;
}

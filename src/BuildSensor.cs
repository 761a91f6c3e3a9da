using UnityEngine;

/// <summary>
/// Counts the colliders inside a preview's trigger; building is allowed while none is inside.
/// </summary>
public class BuildSensor : MonoBehaviour
{
    int Inside;

    void OnTriggerEnter(Collider _Other)
    {
        Inside++;
    }

    void OnTriggerExit(Collider _Other)
    {
        Inside--;
    }

    public bool CheckBuild()
    {
        return Inside == 0;
    }
}

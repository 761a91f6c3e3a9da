using UnityEngine;

/// <summary>
/// Counts the colliders inside a preview's trigger; building is allowed while none is inside.
/// </summary>
public class BuildSensor : MonoBehaviour
{
    int Inside;

    // A collider inside the trigger sends no exit when the preview is hidden, and enters again
    // when it is shown, so the count starts over.
    void OnEnable()
    {
        Inside = 0;
    }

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

/// <summary>
/// Gathering place: its slots, whether the tool is working and the tool's countdown.
/// </summary>
public class ResourceControl : SlotsWrapper
{
    public bool IsWorking;
    public float ToolTime;
    public float ToolTimer;

    public void ResetToolTimer()
    {
        ToolTimer = ToolTime;
    }
}

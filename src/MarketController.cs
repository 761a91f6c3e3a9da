/// <summary>
/// Refresh redraws the slots from FirstSlot onward through the inherited FormList.
/// </summary>
public class MarketController : SlotsWrapper
{
    public void Refresh()
    {
        FormList();
    }
}

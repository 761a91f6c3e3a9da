/// <summary>
/// Shows its slots exactly as SlotsWrapper does and adds no members.
/// </summary>
public class InventoryScreen : SlotsWrapper
{
}

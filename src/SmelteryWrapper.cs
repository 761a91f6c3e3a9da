/// <summary>
/// Shows its slots exactly as SlotsWrapper does and adds nothing of its own.
/// </summary>
public class SmelteryWrapper : SlotsWrapper
{
}

/// <summary>
/// A SlotsWrapper subclass that adds no members of its own.
/// </summary>
public class ChestWrapper : SlotsWrapper
{
}

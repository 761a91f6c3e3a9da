/// <summary>
/// Shows the _Index-th block of Icons.Length slots after FirstSlot; FormList() shows the last
/// block asked for.
/// </summary>
public class LootWrapper : SlotsWrapper
{
    int Shown;

    public void FormList(int _Index)
    {
        Shown = _Index;
        FormList();
    }

    public override void FormList()
    {
        ShowFrom(FirstSlot + Shown * Icons.Length);
    }
}

/// <summary>
/// Shows the Index-th block of Icons.Length slots after FirstSlot; FormList() shows the last
/// block asked for.
/// </summary>
public class LootWrapper : SlotsWrapper
{
    int Shown;

    public void FormList(int Index)
    {
        Shown = Index;
        FormList();
    }

    public override void FormList()
    {
        ShowFrom(FirstSlot + Shown * Icons.Length);
    }
}

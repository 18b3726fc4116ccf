/// <summary>
/// One owned card in the inventory grid; a null card blanks the slot but keeps it in the grid.
/// </summary>
public class UIObjectInvenSlot : UIObjectDefaultCard
{
}

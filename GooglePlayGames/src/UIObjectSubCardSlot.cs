/// <summary>
/// The enlarged card shown over a pressed hand card.
/// </summary>
public class UIObjectSubCardSlot : UIObjectDefaultCard
{
}

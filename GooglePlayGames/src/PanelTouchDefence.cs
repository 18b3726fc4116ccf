/// <summary>
/// Full-screen panel that PopupUI raises over everything to catch touches while input is blocked.
/// </summary>
public class PanelTouchDefence : UIPopupPanel
{
}

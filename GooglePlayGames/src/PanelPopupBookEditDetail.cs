/// <summary>
/// Popup opened with a clan id; its filter and close buttons both go through one click handler
/// wired in Awake, and the close button hides the panel.
/// </summary>
public class PanelPopupBookEditDetail : UIPopupPanel
{    
    public UnityEngine.GameObject btnFilter;
    public UnityEngine.GameObject btnClose;

    private void Awake()
    {
        UIEventListener.Get(btnFilter).onClick = this.OnClickFunction;
        UIEventListener.Get(btnClose).onClick  = this.OnClickFunction;
    }

    protected override void OnIn(bool isFirstCall)
    {
    }

    public void SetData(int clanId)
    {
    }

    void OnClickFunction(UnityEngine.GameObject go)
    {
        if (btnFilter == go)
        {
            
        }
        else if (btnClose == go)
        {
            this.Out();
        }
    }
}

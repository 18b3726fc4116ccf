/// <summary>
/// Confirmation popup for using a card: the caller sets the text and subscribes to the OK and
/// cancel events, and each button closes the popup and raises its event.
/// </summary>
public class PanelPopupCardUse : UIPopupPanel
{
    public UILabel labelData;
    public UnityEngine.GameObject btnOk;
    public UnityEngine.GameObject btnCancel;

    public System.Action eventResultOk;
    public System.Action eventResultCancel;

    int m_cardNum = 0;
    int m_creatureSlotNumber = 0;

    private void Awake()
    {
        UIEventListener.Get(btnOk).onClick     = this.OnClickFunction;
        UIEventListener.Get(btnCancel).onClick = this.OnClickFunction;
    }

    protected override void OnIn(bool isFirstCall)
    {

    }

    public void SetData(string data,int cardSlotNumber , int cardNumber , CommonDefine.RoomTeamType team)
    {
        // Only the text is displayed; the slot and card number are kept in fields.
        labelData.text = data;       
        m_creatureSlotNumber = cardSlotNumber;
        m_cardNum = cardNumber;
    }

    private void OnClickFunction(UnityEngine.GameObject go)
    {
        if (go == btnOk)
        {
            this.Out();
            // OK closes the popup before raising eventResultOk, while cancel raises
            // eventResultCancel first and closes afterwards.
            Utility.SafeInvoke(eventResultOk);
        }
        else if (go == btnCancel)
        {
            Utility.SafeInvoke(eventResultCancel);
            this.Out();
        }
    }
}

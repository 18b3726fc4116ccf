/// <summary>
/// Asks the defending player which attacking rival slot to block. SetData marks each slot view as
/// attacking or not, based on the rival slot states. A click on a slot button reports that slot
/// number through eventDefendSlotResult only if that rival slot is still attacking. Any click,
/// including one on the panel background, closes the popup afterwards.
/// </summary>
public class PanelPopupDefense : UIPopupPanel
{
    public UnityEngine.GameObject btnSlot1;

    public UnityEngine.GameObject btnSlot2;
    public UnityEngine.GameObject btnSlot3;
    public UnityEngine.GameObject btnSlot4;
    public UnityEngine.GameObject btnSlot5;

    /// <summary>
    /// Indexed like InGameManager's rival slots, with index 0 left untouched, so buttons 1 to 5
    /// match indexes 1 to 5.
    /// </summary>
    public System.Collections.Generic.List<UIObjectDefSlot> listDefslot;

    public System.Action<int> eventDefendSlotResult;

    int m_DefSlot = 0;
    CardInfo m_DefcardInfo;

    private void Awake()
    {

        UIEventListener.Get(btnSlot1).onClick = this.OnClickFunction;

        UIEventListener.Get(btnSlot2).onClick = this.OnClickFunction;
        UIEventListener.Get(btnSlot3).onClick = this.OnClickFunction;
        UIEventListener.Get(btnSlot4).onClick = this.OnClickFunction;
        UIEventListener.Get(btnSlot5).onClick = this.OnClickFunction;

        // The panel's own object also routes here; it matches no button, so a background click
        // only closes the popup, with no result.
        UIEventListener.Get(base.gameObject).onClick = this.OnClickFunction;
    }

    protected override void OnIn(bool isFirstCall)
    {

    }

    public void SetData(int slotNum , CardInfo cardInfo)
    {
        m_DefSlot = slotNum;
        m_DefcardInfo = cardInfo;

        // Runs from 1 up to the rival slot count, so listDefslot needs at least as many entries as
        // listSlotRival.
        for (int i = 1; i < InGameManager.Instance.listSlotRival.Count; i++)
        {
            if (InGameManager.Instance.listSlotRival[i].CurrentSlotState == DragCardDropSlot.EquipslotState.Attack)
            {
                this.listDefslot[i].SetData(true);
            }
            else
            {
                this.listDefslot[i].SetData(false);
            }
        }
    }

    private void OnClickFunction(UnityEngine.GameObject go)
    {
        if (this.btnSlot1 == go)
        {
            // The state is read again at click time, so a slot that stopped attacking after
            // SetData sends no result.
            if (InGameManager.Instance.listSlotRival[1].CurrentSlotState == DragCardDropSlot.EquipslotState.Attack)
            {
                Utility.SafeInvoke(this.eventDefendSlotResult, 1);
            }
        }
        else if (this.btnSlot2 == go)
        {
            if (InGameManager.Instance.listSlotRival[2].CurrentSlotState == DragCardDropSlot.EquipslotState.Attack)
            {
                Utility.SafeInvoke(this.eventDefendSlotResult, 2);
            }
        }
        else if (this.btnSlot3 == go)
        {
            if (InGameManager.Instance.listSlotRival[3].CurrentSlotState == DragCardDropSlot.EquipslotState.Attack)
            {
                Utility.SafeInvoke(this.eventDefendSlotResult, 3);
            }
        }
        else if (this.btnSlot4 == go)
        {
            if (InGameManager.Instance.listSlotRival[4].CurrentSlotState == DragCardDropSlot.EquipslotState.Attack)
            {
                Utility.SafeInvoke(this.eventDefendSlotResult, 4);
            }
        }
        else if (this.btnSlot5 == go)
        {
            if (InGameManager.Instance.listSlotRival[5].CurrentSlotState == DragCardDropSlot.EquipslotState.Attack)
            {
                Utility.SafeInvoke(this.eventDefendSlotResult, 5);
            }
        }
        this.Out();
    }
}

/*
 * Leader editing popup. OnIn binds one PanelLeaderEditSlot per grid child, fills the slots with
 * the account's leader cards and registers the remove notify handler. A slot's remove event sends
 * a removal request and remembers the slot number, and the server's OK reply resets that slot.
 * OnFocus refills the slots from the current leader list, and OnOut empties the slot list so the
 * next OnIn can rebuild it.
 */
using UnityEngine;
using System.Collections.Generic;
using AlphaCommon;

public class PanelPopupLeaderEdit : UIPopupPanel {

    public GameObject btnLeaderAdd;
    public GameObject btnClose;

    public UIGrid gridLeaderSlot;

    public List<PanelLeaderEditSlot> listLeaderEditSlot;

    /// <summary>
    /// The slot waiting for a removal reply; a newer request replaces it.
    /// </summary>
    private int m_removeSlotNumber = 0;


    private void Awake()
    {
        UIEventListener.Get(btnLeaderAdd).onClick = OnClickFunction;
        UIEventListener.Get(btnClose).onClick = OnClickFunction;
    }
    protected override void OnFocus()
    {
        List<AccountUserCard> list = AccountManager.Instance.UserLeaderCardList;
        // Assumes there are no more leader cards than bound slots; only slots with a card are
        // refreshed, and the rest keep their state.
        for (int i = 0, max = list.Count; i < max; i++)
        {
            listLeaderEditSlot[i].SetData(list[i].CardCode);
            listLeaderEditSlot[i].EventRemove = EventRemoveLeaderSlot;
        }
    }
    protected override void OnOut()
    {
        listLeaderEditSlot.Clear();
    }

    protected override void OnIn(bool isFirstCall)
    {
        ActionHandlerObject.AddEvent_NFCCardRemove(OnCardRemove);
        SetData();
    }
    private void SetData()
    {
        List<Transform> transList = gridLeaderSlot.GetChildList();
        List<AccountUserCard> list = AccountManager.Instance.UserLeaderCardList;
        for (int i = 0, max = transList.Count; i < max; i++)
        {
            listLeaderEditSlot.Add(transList[i].GetComponent<PanelLeaderEditSlot>());
            // Each slot receives its own index, which it hands back through EventRemove as the
            // slot number.
            listLeaderEditSlot[i].Init(i);
        }
        for (int i = 0, max = list.Count; i < max; i++)
        {
            listLeaderEditSlot[i].SetData(list[i].CardCode);
            listLeaderEditSlot[i].EventRemove = EventRemoveLeaderSlot;
        }
    }
    private void EventRemoveLeaderSlot(int slotNumber, long codeKey)
    {
        m_removeSlotNumber = slotNumber;
        MonoSingleton<TWebSocketClientManager>.Instance.Req_NFCCardRemove(codeKey);
    }

    private void OnCardRemove(NFCCardRemoveNotify notify)
    {
        if (notify.ErrorCode == ProtocolErrorCode.OK)
        {
            // Resets the slot recorded by EventRemoveLeaderSlot.
            listLeaderEditSlot[m_removeSlotNumber].RemoveInit(m_removeSlotNumber);
        }
    }
    private void OnClickFunction(GameObject go)
    {
        if (go == btnLeaderAdd)
        {
            PanelPopupNFC popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupNFC>("PanelPopupNFC");
            // Opens the NFC popup in its save mode.
            popup.SetData(PanelPopupNFC.NfcSaveType.NFCSave);
            UIPopupPanelManager.PlayPopup(popup);
        }
        else if(go == btnClose)
        {
            Out();
        }
    }
}

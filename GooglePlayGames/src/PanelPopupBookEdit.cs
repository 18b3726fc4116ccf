/// <summary>
/// Shows the player's saved deck slots as a grid and routes each slot's edit and remove actions. On
/// entry it takes each child of the grid as a slot, wires that slot's edit and remove callbacks,
/// and fills it from the account's stored deck with the same index. A remove only sends a server
/// request, and the slot is reset when the remove notification comes back without an error. Edit
/// closes this popup and opens either the temporary deck editor with the deck's clan or, for a slot
/// with no stored deck, the clan picker. Leaving clears the slot list so the next entry rebuilds
/// it.
/// </summary>
public class PanelPopupBookEdit : UIPopupPanel
{
    public UnityEngine.GameObject btnClose;
    public UnityEngine.GameObject btnOption;

    public UIGrid gridBookSlot;
    /// <summary>
    /// Indexed the same as the grid children and the account's deck slots, so position i is deck
    /// slot i. It is filled in SetData and emptied in OnOut.
    /// </summary>
    System.Collections.Generic.List<UIObjectBookSlot> m_listBookSlot = new System.Collections.Generic.List<UIObjectBookSlot>();

    private void Awake()
    {
        UIEventListener.Get(btnClose).onClick  = this.OnClickFunction;
        UIEventListener.Get(btnOption).onClick = this.OnClickFunction;
    }

    protected override void OnIn(bool isFirstCall)
    {
        // Registered before the slots are built; the handler indexes m_listBookSlot by the slot
        // number the server sends back.
        ActionHandlerObject.AddEvent_NFCDeckRemove(this.OnDeckRemove);

        this.SetData();
    }

    void SetData()
    {
        var listSlot = this.gridBookSlot.GetChildList();

        int count = listSlot.Count;

        // Every grid child must carry UIObjectBookSlot, because the result is used without a null
        // check.
        for (int i = 0; i < count; i++)
        {
            m_listBookSlot.Add(listSlot[i].GetComponent<UIObjectBookSlot>());
            m_listBookSlot[i].eventBookEdit   = this.OpenBookEditDetail;
            m_listBookSlot[i].eventBookRemove = this.RemoveSlot;
        }

        this.SetBookSlot();
    }

    void SetBookSlot()
    {
        if (m_listBookSlot.Count > 0)
        {
            for (int i = 0; i < m_listBookSlot.Count; i++)
            {
                AccountUserDeck deck;

                // A stored deck with no cards is left as the slot already shows it; only a missing
                // deck resets the slot with Init.
                if (AccountManager.Instance.TryGetCardDeck(i, out deck))
                {
                    if (deck.listCodeKey.Count > 0)
                    {
                        m_listBookSlot[i].SetData(deck, i);
                    }
                }
                else
                {
                    m_listBookSlot[i].Init(i);
                }
            }
        }
    }


    private void OnDeckRemove(AlphaCommon.NFCDeckRemoveNotify notify)
    {
        // Nonzero error codes leave the slot unchanged, so a failed removal still shows the deck.
        if (notify.ErrorCode == AlphaCommon.ProtocolErrorCode.OK)
        {
            m_listBookSlot[notify.DeckSlot].Init(notify.DeckSlot);
        }
    }


    void RemoveSlot(int slotNumber)
    {
        // The slot view changes later, in OnDeckRemove, once the server answers.
        TWebSocketClientManager.Instance.Req_NFCDeckRemove(slotNumber);
    }

    void OpenBookEditDetail(int stloNumber)
    {
        // This panel closes first, whichever popup opens next.
        this.Out();

        AccountUserDeck deck;

        if (AccountManager.Instance.TryGetCardDeck(stloNumber, out deck))
        {
            // The clan is taken from the first card whose info resolves and has a positive
            // ClanType. For example, cards whose infos are null, then clan 0, then clan 2 give 2.
            // If no card qualifies, 0 is passed.
            int clanid = 0;

            for (int i = 0; i < deck.listCodeKey.Count; i++)
            {
                CardInfo cardinfo = AccountManager.Instance.GetUserNFCCardInfo(deck.listCodeKey[i]);

                if (cardinfo != null && cardinfo.ClanType > Common.ClanType.None)
                {
                    clanid = (int)cardinfo.ClanType;
                    break;
                }
            }

            PanelPopupTempDeck panel = PopupUI.Instance.GetPanel<PanelPopupTempDeck>("PanelPopupTempDeck");
            panel.SetData(clanid, stloNumber);
            UIPopupPanelManager.PlayPopup(panel);
        }
        else
        {
            // No stored deck for this slot, so a clan is asked for first; TempDeck makes the
            // picker open the temporary deck editor for this slot.
            PanelPopupDeckSelect panel = PopupUI.Instance.GetPanel<PanelPopupDeckSelect>("PanelPopupDeckSelect");
            panel.SetData(PanelPopupDeckSelect.DeckType.TempDeck, stloNumber);
            UIPopupPanelManager.PlayPopup(panel);
        }
    }

    void OpenOption()
    {
        PanelPopupOption panel = PopupUI.Instance.GetPanel<PanelPopupOption>("PanelPopupOption");
        UIPopupPanelManager.PlayPopup(panel);
    }

    protected override void OnOut()
    {
        // Dropping the references lets the next OnIn rebuild the list from the grid without
        // duplicate entries.
        m_listBookSlot.Clear();
    }

    private void OnClickFunction(UnityEngine.GameObject go)
    {
        if (go == this.btnClose)
        {
            this.Out();
        }
        else if (go == this.btnOption)
        {
            this.OpenOption();
        }
    }
}

/// <summary>
/// Lets the player pick a set number of their own cards from the discard list during a match, then
/// sends the pick to the server for one of three game actions. SetData stores how many cards to
/// pick, which action to take and the active card, before the popup opens. Rows in the wrap list
/// add cards to a dictionary keyed by card number. Once enough cards are picked, a confirm box
/// either sends the request or undoes the last pick. The matching server notification closes the
/// popup and refreshes the hand on success, or undoes the last pick on failure.
/// </summary>
public class PanelPopupCardGrave : UIPopupPanel
{
    public enum GraveType { None, RecoveryGrave, TapGrave, TriggerGrave }


    public UILabel labelTitle;
    public UILabel labelData;
    public UILabel labelBottom;

    public CustomUIWrapContent wrapContent;
    public UIScrollView scrollview;

    public System.Action eventCardGraveOk;
    /// <summary>
    /// Raised only after a successful trigger-choice notification, just before the popup closes.
    /// </summary>
    public System.Action eventTriggerCardGraveOk;

    /// <summary>
    /// The pick that completed the required count; a cancel or a failed server reply deselects it.
    /// </summary>
    UIObjectCardGrave m_lastCardGrave;

    AlphaCommon.PlayCardData m_activeCardData;

    GraveType m_graveType;

    int m_GraveCount = 0;

    /// <summary>
    /// Selected cards keyed by card number, so one card cannot be counted twice; its Count is
    /// compared with m_GraveCount.
    /// </summary>
    System.Collections.Generic.Dictionary<int, UIObjectCardGrave> m_dicCardGrave = new System.Collections.Generic.Dictionary<int, UIObjectCardGrave>();

    protected override void OnIn(bool isFirstCall)
    {
        PanelPopupDetail detail = PopupUI.Instance.GetPanel<PanelPopupDetail>("PanelPopupDetail");
        // Closes the card detail popup so it does not stay over the grave list.
        detail.Out();

        ActionHandlerObject.AddEvent_PlayRecoveryTurnOver(this.OnRecoveryTurnOver);
        ActionHandlerObject.AddEvent_PlayCreatureSkill(this.OnCreatureSkill);
        ActionHandlerObject.AddEvent_PlayMainTriggerChoice(this.OnTriggerChoice);

        labelTitle.text  = MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(10016);
        // Shows the full number to pick, since nothing is selected when the popup opens.
        labelData.text   = string.Format(MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(10017),m_GraveCount);
        labelBottom.text = MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(10018);
        wrapContent.onInitializeItem = this.UpdateSetData;
        // The row count is the size of the user's card list, and UpdateSetData reads the same list
        // for each row.
        wrapContent.ResetContents(AccountCardInfoManager.Instance.GetlistUserCard.Count);
    }

    public void SetData(int GraveCount , GraveType type , AlphaCommon.PlayCardData cardData)
    {
        m_GraveCount    = GraveCount;
        m_graveType     = type;
        m_activeCardData = cardData;
    }
    protected override void OnOut()
    {
        // Clearing the selections makes the next opening start with nothing picked.
        m_dicCardGrave.Clear();
    }

    private void EventSelectGrave(UIObjectCardGrave Selectcard)
    {
        Selectcard.IsSelectGraveCard(true);

        // A card number already in the dictionary is not added again, so it is not counted twice.
        if (m_dicCardGrave.ContainsKey(Selectcard.GetCardNumber) == true)
        {
            UIObjectCardGrave Existcard = m_dicCardGrave[Selectcard.GetCardNumber];
        }
        else
        {
            m_dicCardGrave.Add(Selectcard.GetCardNumber, Selectcard);
        }


        // Shows how many picks remain; with m_GraveCount 3 and two cards picked, it shows 1.
        labelData.text = string.Format(MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(10017), m_GraveCount - m_dicCardGrave.Count);

        // Reaching the count opens an OK/Cancel box. OK sends the request; Cancel deselects only
        // the last card, so one more pick is needed.
        if (m_dicCardGrave.Count >= m_GraveCount)
        {
            m_lastCardGrave = Selectcard;
            MessageBoxUI.Instance.OpenMessageBox(MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(12011), MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(20006), PanelPopupMsgBox.BtnType.OkCancel, this.Req_PlayRecoveryTurnOver, Req_CancelEvent);
        }        
    }

    private void Req_PlayRecoveryTurnOver()
    {
        int Usercardcount = AccountCardInfoManager.Instance.GetlistUserCard.Count;

        System.Collections.Generic.List<int> listcard = new System.Collections.Generic.List<int>();

        // Builds the list in the order of the user's card list, not the order the cards were
        // picked, keeping only selected card numbers.
        for (int cardlist = 0; cardlist < Usercardcount; cardlist++)
        {
            if (m_dicCardGrave.ContainsKey(AccountCardInfoManager.Instance.GetlistUserCard[cardlist].CardNumber))
            {
                listcard.Add(AccountCardInfoManager.Instance.GetlistUserCard[cardlist].CardNumber);
            }
        }

        switch (m_graveType)
        {
            case GraveType.None:
                break;
            case GraveType.RecoveryGrave:
                {
                    TWebSocketClientManager.Instance.Req_RecoveryTurnOver(listcard);
                }
                break;
            case GraveType.TapGrave:
                {
                    // Only the first selected card is sent, paired with the user's team, so
                    // listcard must hold at least one card. The stored active card goes as the
                    // other argument.
                    AlphaCommon.PlayCardData selectMineCardData = new AlphaCommon.PlayCardData((AlphaCommon.ePlayTeamType)AccountManager.Instance.UserTeam , listcard[0]);
                    AlphaCommon.PlayCardData selectRivalCardData = m_activeCardData;
                    TWebSocketClientManager.Instance.Req_PlayCreatureSkill(selectRivalCardData, selectMineCardData);
                }
                break;
            case GraveType.TriggerGrave:
                {
                    AlphaCommon.PlayCardData selectMineCardData = new AlphaCommon.PlayCardData((AlphaCommon.ePlayTeamType)AccountManager.Instance.UserTeam , listcard[0]);
                    TWebSocketClientManager.Instance.Req_TriggerChoice(selectMineCardData);
                }
                break;
            default:
                break;
        }

    }

    private void Req_CancelEvent()
    {
        // There is nothing to undo unless a pick has completed the required count.
        if (m_lastCardGrave != null)
        {
            this.EventCancelGrave(m_lastCardGrave);
        }        
    }

    private void EventCancelGrave(UIObjectCardGrave CancelCard)
    {
        if (CancelCard != null)
        {
            CancelCard.IsSelectGraveCard(false);
            m_dicCardGrave.Remove(CancelCard.GetCardNumber);
            labelData.text = string.Format(MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(10017), m_GraveCount - m_dicCardGrave.Count);
        }
    }

    private void OnTriggerChoice(AlphaCommon.PlayMainTriggerChoiceNotify notify)
    {
        if (notify.ErrorCode == AlphaCommon.ProtocolErrorCode.OK)
        {           
            // The hand is reset and repositioned before the callback runs and before the popup
            // closes.
            m_activeCardData = null;

            InGameManager.Instance.panelIngame.ShowFirstHandPage();

            InGameManager.Instance.customGrid.Reposition();

            Utility.SafeInvoke(eventTriggerCardGraveOk);

            this.Out();
        }
        else
        {
            this.EventCancelGrave(m_lastCardGrave);
        }
    }

    private void OnCreatureSkill(AlphaCommon.PlayCreatureSkillNotify notify)
    {
        if (notify.ErrorCode == AlphaCommon.ProtocolErrorCode.OK)
        {
            m_activeCardData = null;

            InGameManager.Instance.panelIngame.ShowFirstHandPage();
            InGameManager.Instance.customGrid.Reposition();

            this.Out();
        }
        else
        {
            // On error the last pick is deselected, which leaves one more card to pick before the
            // confirm box opens again.
            this.EventCancelGrave(m_lastCardGrave);
        }
    }

    private void OnRecoveryTurnOver(AlphaCommon.PlayRecoveryTurnOverNotify notify)
    {
        if (notify.ErrorCode == AlphaCommon.ProtocolErrorCode.OK)
        {
            this.Out();
            m_activeCardData = null;
            InGameManager.Instance.panelIngame.ShowFirstHandPage();
            InGameManager.Instance.customGrid.Reposition();
        }
        else
        {
            this.EventCancelGrave(m_lastCardGrave);
        }
    }

    void UpdateSetData(UnityEngine.GameObject go, int wrapIndex, int realIndex)
    {
        System.Collections.Generic.List<CardInfo> listcardInfo = AccountCardInfoManager.Instance.GetlistUserCard;

        UIObjectCardGrave cardObj = go.GetComponent<UIObjectCardGrave>();

        if (cardObj != null)
        {
            int arrayIndex;

            // Wraps negative scroll indexes into range: with 10 cards, realIndex -3 gives 3 and
            // then (10 - 3) % 10 = 7.
            if (realIndex < 0)
            {
                arrayIndex = (-realIndex % listcardInfo.Count);
                arrayIndex = (listcardInfo.Count - arrayIndex) % listcardInfo.Count;
            }
            else
            {
                arrayIndex = realIndex % listcardInfo.Count;
            }

            cardObj.SetData(listcardInfo[arrayIndex]);

            UIObjectCardGrave data;
            // Rows are reused while scrolling, so selection comes from the dictionary. A selected
            // card number marks this row, and any other row is cleared.
            if (m_dicCardGrave.TryGetValue(listcardInfo[arrayIndex].CardNumber, out data) == true)
            {
                cardObj.IsSelectGraveCard(true);
            }
            else
            {
                cardObj.IsSelectGraveCard(false);
            }

            // Callbacks are assigned on every fill, so reused rows always report to this panel.
            cardObj.eventSelectGrave = this.EventSelectGrave;
            cardObj.eventCancelGrave = this.EventCancelGrave;
        }
    }
}

/*
 * Runs a target-selection popup for card effects: a SetData or SetDataUnEquip overload records the
 * choice type and state, clears earlier targets through InitList, then shows a marker for each
 * eligible player or rival slot and stores a PlayCardData for it keyed by slot number. Awake
 * routes all twelve leader and slot buttons to OnClickFunction, which looks up the clicked slot's
 * stored data and passes it to Req_EventResult to send the request that matches the choice type.
 * OnIn subscribes to the server replies; a reply with error code zero raises eventResult, clears
 * the targets and closes the panel. Data must be set before any click, since clicks read the
 * dictionaries that SetData fills.
 */
using System.Collections.Generic;
using AlphaCommon;
using UnityEngine;

public class PanelPopupTriggerChoice : UIPopupPanel
{
    /// <summary>
    /// Decides which server request Req_EventResult sends for the picked target; None and values
    /// without a case there send nothing.
    /// </summary>
    public enum choiceType
    {
        None ,                                      
        Leader ,                                    
        Solider ,                                    
        Equip ,                                      
        Focus ,                                      
        Instant,
        Trigger,
        Tap,
        LeaderChoice,
    }

    /// <summary>
    /// Only Choice lets the list-based SetData and SetDataUnEquip fill markers, and only Choice
    /// starts the time check in OnIn; None and ChoiceWait show the loading object instead.
    /// </summary>
    public enum choiceState
    {
        None,
        Choice,
        ChoiceWait,
    }
    /// <summary>
    /// Set by every SetData overload and read by Req_EventResult when a button is clicked.
    /// </summary>
    private choiceType          m_MagicChoiceType   = choiceType.None;
    private choiceState         m_choiceState       = choiceState.None;

    /// <summary>
    /// Card whose skill is used in a Tap request; set by the slot-based SetData overloads and reset
    /// to null by InitList.
    /// </summary>
    private PlayCardData        m_tapSkillCardData;

    public GameObject           btnLeaderRival;
    public GameObject           btnLeaderPlayer;

    /// <summary>
    /// Target markers indexed by slot number; InitList indexes listRival with listPlayer's indices,
    /// so listRival needs at least as many entries as listPlayer.
    /// </summary>
    public List<GameObject>     listRival;
    public List<GameObject>     listPlayer;

    public GameObject           btnRivalSlot1;
    public GameObject           btnRivalSlot2;
    public GameObject           btnRivalSlot3;
    public GameObject           btnRivalSlot4;
    public GameObject           btnRivalSlot5;


    public GameObject           btnPlayerSlot1;
    public GameObject           btnPlayerSlot2;
    public GameObject           btnPlayerSlot3;
    public GameObject           btnPlayerSlot4;
    public GameObject           btnPlayerSlot5;

    public GameObject           objselectLoading;
    public GameObject           objTriggerChoice;

    /// <summary>
    /// Target payloads keyed by slot number, filled by SetData and read by OnClickFunction; the
    /// slot adds check ContainsKey first, so the first entry for a slot is the one kept.
    /// </summary>
    private Dictionary<int, PlayCardData> m_dicPlayerTargetData = new Dictionary<int, PlayCardData>();
    private Dictionary<int, PlayCardData> m_dicRivalTargetData = new Dictionary<int, PlayCardData>();

    public System.Action<int, int> eventSelectTrigger;

    /// <summary>
    /// Raised on a successful server reply, before the targets are cleared and the panel closes.
    /// </summary>
    public System.Action            eventResult;

    /// <summary>
    /// Every button shares one handler, which tells them apart by comparing the clicked object.
    /// </summary>
    private void Awake()
    {
        UIEventListener.Get(btnLeaderRival).onClick     = OnClickFunction;
        UIEventListener.Get(btnLeaderPlayer).onClick    = OnClickFunction;
        UIEventListener.Get(btnRivalSlot1).onClick      = OnClickFunction;
        UIEventListener.Get(btnRivalSlot2).onClick      = OnClickFunction;
        UIEventListener.Get(btnRivalSlot3).onClick      = OnClickFunction;
        UIEventListener.Get(btnRivalSlot4).onClick      = OnClickFunction;
        UIEventListener.Get(btnRivalSlot5).onClick      = OnClickFunction;

        UIEventListener.Get(btnPlayerSlot1).onClick     = OnClickFunction;
        UIEventListener.Get(btnPlayerSlot2).onClick     = OnClickFunction;
        UIEventListener.Get(btnPlayerSlot3).onClick     = OnClickFunction;
        UIEventListener.Get(btnPlayerSlot4).onClick     = OnClickFunction;
        UIEventListener.Get(btnPlayerSlot5).onClick     = OnClickFunction;
    }


    protected override void OnIn(bool isFirstCall)
    {
        // Subscribes to the six replies that can close this popup, one for each request kind
        // Req_EventResult sends.
        ActionHandlerObject.AddEvent_PlayMainTriggerChoice      (OnTriggerChoice);
        ActionHandlerObject.AddEvent_PlayMainChoice(OnMainChoice);
        ActionHandlerObject.AddEvent_PlayAttackChoice           (OnMainAttackChoice);
        ActionHandlerObject.AddEvent_PlayDefendChoice           (OnMainDefenceChoice);
        ActionHandlerObject.AddEvent_PlayMainLeaderSkill        (OnMainLeaderSkill);
        ActionHandlerObject.AddEvent_PlayCreatureSkill          (OnCreatureSkill);

        // In Choice the server time check starts and the choice UI shows; in None or ChoiceWait
        // the time check ends and only the loading object shows.
        switch (m_choiceState)
        {
            case choiceState.None:
            case choiceState.ChoiceWait:
            {
                TWebSocketClientManager.Instance.Req_TimeCheckEnd(AccountManager.Instance.GetRemainTime, AccountManager.Instance.UserTeam);

                objselectLoading.SetActive(true);
                objTriggerChoice.SetActive(false);
            } break;

            case choiceState.Choice:
            {
                TWebSocketClientManager.Instance.Req_TimeCheckStart(AccountManager.Instance.GetRemainTime, AccountManager.Instance.UserTeam);

                objTriggerChoice.SetActive(true);
                objselectLoading.SetActive(false);
            } break;
        }
    }

    /// <summary>
    /// Works like the list-based SetData, but each card number resolves to a pair of equipment
    /// slots: the slot on the card's own side stores its equipbuff and the slot on the opposite
    /// side stores its equipdebuff. Markers are filled only when openchoice is Choice.
    /// </summary>
    public void SetDataUnEquip(List<PlayCardData> listChoicCardData, choiceType choicetype ,choiceState openchoice)
    {
        m_MagicChoiceType       = choicetype;
        m_choiceState           = openchoice;

        InitList();

        if (m_choiceState == choiceState.Choice)
        {
            for (int i = 0; i < listChoicCardData.Count; i++)
            {
                // The two team enums are different types, so they are compared as ints; a card on
                // the user's team fills player markers from the first returned slot.
                if ((int)listChoicCardData[i].Team == (int)AccountManager.Instance.UserTeam)
                {
                    // A Number of 0 is handled as the leader target, stored under
                    // CommonDefine.LeaderNumber instead of a looked-up slot.
                    if (listChoicCardData[i].Number != 0)
                    {
                        DragCardDropSlot dragcardslot;
                        DragCardDropSlot dragcardslotrival;
                        InGameManager.Instance.GetFindEquipCardDragCardSlot(listChoicCardData[i].Number, out dragcardslot, out dragcardslotrival, CommonDefine.PlayerType.Player);

                        if (dragcardslot != null)
                        {
                            listPlayer[dragcardslot.slotNumber].SetActive(true);

                            if (!m_dicPlayerTargetData.ContainsKey(dragcardslot.slotNumber))
                            {
                                // The player-side slot stores its equipbuff tagged with the slot's
                                // own team.
                                m_dicPlayerTargetData.Add(dragcardslot.slotNumber, new PlayCardData((AlphaCommon.ePlayTeamType)dragcardslot.GetSlotTeam, dragcardslot.GetCardInfo.equipbuff));
                            }
                        }

                        if (dragcardslotrival != null)
                        {
                            listRival[dragcardslotrival.slotNumber].SetActive(true);

                            if (!m_dicRivalTargetData.ContainsKey(dragcardslotrival.slotNumber))
                            {
                                // The debuff entry on the rival side is tagged with the user's own
                                // team, not the slot's.
                                m_dicRivalTargetData.Add(dragcardslotrival.slotNumber, new PlayCardData((AlphaCommon.ePlayTeamType)AccountManager.Instance.UserTeam, dragcardslotrival.GetCardInfo.equipdebuff));
                            }
                        }
                    }
                    else
                    {
                        listPlayer[CommonDefine.LeaderNumber].SetActive(true);

                        m_dicPlayerTargetData.Add(CommonDefine.LeaderNumber, new PlayCardData((AlphaCommon.ePlayTeamType)AccountManager.Instance.UserTeam, 0));
                    }
                }
                else
                {
                    if (listChoicCardData[i].Number != 0)
                    {
                        DragCardDropSlot dragcardslot;
                        DragCardDropSlot dragcardslotrival;
                        // For a rival card the lookup is done as Guest and the two returned slots
                        // swap roles: the first fills a rival marker, the second a player marker.
                        InGameManager.Instance.GetFindEquipCardDragCardSlot(listChoicCardData[i].Number, out dragcardslot, out dragcardslotrival, CommonDefine.PlayerType.Guest);

                        if (dragcardslot != null)
                        {
                            listRival[dragcardslot.slotNumber].SetActive(true);

                            if (!m_dicRivalTargetData.ContainsKey(dragcardslot.slotNumber))
                            {
                                m_dicRivalTargetData.Add(dragcardslot.slotNumber, new PlayCardData((AlphaCommon.ePlayTeamType)dragcardslot.GetSlotTeam, dragcardslot.GetCardInfo.equipbuff));
                            }
                        }

                        if (dragcardslotrival != null)
                        {
                            listPlayer[dragcardslotrival.slotNumber].SetActive(true);

                            // Opposite of the user's team: Red gives TeamBlue, any other team
                            // gives TeamRed.
                            ePlayTeamType rivalteam = (AccountManager.Instance.UserTeam == CommonDefine.RoomTeamType.Red) ? ePlayTeamType.TeamBlue : ePlayTeamType.TeamRed;

                            if (!m_dicPlayerTargetData.ContainsKey(dragcardslotrival.slotNumber))
                            {
                                // The debuff placed on the user's side is tagged with the rival's
                                // team.
                                m_dicPlayerTargetData.Add(dragcardslotrival.slotNumber, new PlayCardData(rivalteam, dragcardslotrival.GetCardInfo.equipdebuff));
                            }
                        }
                    }
                    else
                    {
                        listRival[CommonDefine.LeaderNumber].SetActive(true);

                        ePlayTeamType rivalteam     = (AccountManager.Instance.UserTeam == CommonDefine.RoomTeamType.Red) ? ePlayTeamType.TeamBlue : ePlayTeamType.TeamRed;

                        m_dicRivalTargetData.Add(CommonDefine.LeaderNumber, new PlayCardData(rivalteam, 0));
                    }
                }
            }
        } 
    }

    /// <summary>
    /// Each card in the list becomes one target: cards of the user's team light player markers and
    /// the rest light rival markers, and each stored payload carries the slot's team and card
    /// number. Nothing is marked unless openchoice is Choice.
    /// </summary>
    public void SetData(List<PlayCardData> listChoicCardData, choiceType choicetype, choiceState openchoice)
    {
        m_MagicChoiceType = choicetype;
        m_choiceState = openchoice;

        // InitList also nulls m_tapSkillCardData, so a Tap choice set up through this overload has
        // no skill card.
        InitList();

        if (m_choiceState == choiceState.Choice)
        {
            for (int i = 0; i < listChoicCardData.Count; i++)
            {
                if ((int)listChoicCardData[i].Team == (int)AccountManager.Instance.UserTeam)
                {
                    if (listChoicCardData[i].Number != 0)
                    {
                        DragCardDropSlot dragcardslot;
                        InGameManager.Instance.GetFindDragCardSlot(listChoicCardData[i].Number, out dragcardslot, CommonDefine.PlayerType.Player);

                        if (dragcardslot != null)
                        {
                            listPlayer[dragcardslot.slotNumber].SetActive(true);

                            if (!m_dicPlayerTargetData.ContainsKey(dragcardslot.slotNumber))
                            {
                                m_dicPlayerTargetData.Add(dragcardslot.slotNumber, new PlayCardData((AlphaCommon.ePlayTeamType)dragcardslot.GetSlotTeam, dragcardslot.GetCardInfo.CardNumber));
                            }
                        }
                    }
                    else
                    {
                        listPlayer[CommonDefine.LeaderNumber].SetActive(true);

                        m_dicPlayerTargetData.Add(CommonDefine.LeaderNumber,  new PlayCardData((AlphaCommon.ePlayTeamType)AccountManager.Instance.UserTeam, 0));
                    }
                } 
                else
                {
                    if (listChoicCardData[i].Number != 0)
                    {
                        DragCardDropSlot dragcardslot;
                        InGameManager.Instance.GetFindDragCardSlot(listChoicCardData[i].Number, out dragcardslot, CommonDefine.PlayerType.Guest);

                        if (dragcardslot != null)
                        {
                            listRival[dragcardslot.slotNumber].SetActive(true);

                            if (!m_dicRivalTargetData.ContainsKey(dragcardslot.slotNumber))
                            {
                                m_dicRivalTargetData.Add(dragcardslot.slotNumber, new PlayCardData((AlphaCommon.ePlayTeamType)dragcardslot.GetSlotTeam, dragcardslot.GetCardInfo.CardNumber));
                            }
                        }
                    }
                    else
                    {
                        listRival[CommonDefine.LeaderNumber].SetActive(true);

                        ePlayTeamType rivalteam = (AccountManager.Instance.UserTeam == CommonDefine.RoomTeamType.Red) ? ePlayTeamType.TeamBlue : ePlayTeamType.TeamRed;

                        m_dicRivalTargetData.Add(CommonDefine.LeaderNumber, new PlayCardData(rivalteam, 0));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Offers every occupied rival slot, whatever openchoice is.
    /// </summary>
    public void SetData(choiceType choicetype, choiceState openchoice)
    {
        m_MagicChoiceType       = choicetype;
        m_choiceState           = openchoice;

        InitList();

        // Starts at index 1, so entry 0 of listSlotRival is never offered; slots with no card info
        // are skipped.
        for (int i = 1, cnt = InGameManager.Instance.listSlotRival.Count; i < cnt; i++)
        {
            DragCardDropSlot slot = InGameManager.Instance.listSlotRival[i];

            if (slot.GetCardInfo == null)
                continue;

            int slotnum = slot.slotNumber;
            listRival[slotnum].SetActive(true);

            if (!m_dicRivalTargetData.ContainsKey(slotnum))
            {
                m_dicRivalTargetData.Add(slotnum, new PlayCardData((AlphaCommon.ePlayTeamType)slot.GetSlotTeam, slot.GetCardInfo.CardNumber));
            }
        }
    }

    /// <summary>
    /// Offers the occupied slots on one side, the player's when isplayerCreatureDestory is true and
    /// the rival's otherwise, and keeps cardData for a Tap request.
    /// </summary>
    public void SetData(PlayCardData cardData, choiceType choicetype, choiceState openchoice, bool isplayerCreatureDestory)
    {
        // Must run before m_tapSkillCardData is assigned, because InitList resets it to null.
        InitList();
        
        m_MagicChoiceType       = choicetype;
        m_choiceState           = openchoice;
        m_tapSkillCardData      = cardData;

        if (isplayerCreatureDestory)
        {
            // As in the rival loop, index 0 of the slot list is skipped.
            for (int i = 1, cnt = InGameManager.Instance.listSlotPlayer.Count; i < cnt; i++)
            {
                DragCardDropSlot slot = InGameManager.Instance.listSlotPlayer[i];

                if (slot.GetCardInfo == null)
                    continue;

                int slotnum = slot.slotNumber;
                listPlayer[slotnum].SetActive(true);

                if (!m_dicPlayerTargetData.ContainsKey(slotnum))
                {
                    m_dicPlayerTargetData.Add(slotnum, new PlayCardData((AlphaCommon.ePlayTeamType)slot.GetSlotTeam, slot.GetCardInfo.CardNumber));
                }
            }
        }
        else
        {
            for (int i = 1, cnt = InGameManager.Instance.listSlotRival.Count; i < cnt; i++)
            {
                DragCardDropSlot slot = InGameManager.Instance.listSlotRival[i];

                if (slot.GetCardInfo == null)
                    continue;

                int slotnum = slot.slotNumber;
                listRival[slotnum].SetActive(true);

                if (!m_dicRivalTargetData.ContainsKey(slotnum))
                {
                    m_dicRivalTargetData.Add(slotnum, new PlayCardData((AlphaCommon.ePlayTeamType)slot.GetSlotTeam, slot.GetCardInfo.CardNumber));
                }
            }
        }
    }

    /// <summary>
    /// Offers only the occupied slots in listSlot, starting at index 0, on the side chosen by
    /// isplayer; each slot's slotNumber picks both the marker and the key.
    /// </summary>
    public void SetData(PlayCardData cardData, choiceType choicetype, choiceState openchoice, bool isplayer, List<DragCardDropSlot> listSlot)
    {
        InitList();

        m_MagicChoiceType   = choicetype;
        m_choiceState       = openchoice;
        m_tapSkillCardData  = cardData;

        int count = listSlot.Count;

        if (isplayer)
        {
            for (int i = 0; i < count; i++)
            {
                DragCardDropSlot slot = listSlot[i];

                if (slot.GetCardInfo == null)
                    continue;

                int slotnum = slot.slotNumber;
                listPlayer[slotnum].SetActive(true);

                if (!m_dicPlayerTargetData.ContainsKey(slotnum))
                {
                    m_dicPlayerTargetData.Add(slotnum, new PlayCardData((AlphaCommon.ePlayTeamType)slot.GetSlotTeam, slot.GetCardInfo.CardNumber));
                }
            }
        }
        else
        {
            for (int i = 0; i < count; i++)
            {
                DragCardDropSlot slot = listSlot[i];

                if (slot.GetCardInfo == null)
                    continue;

                int slotnum = slot.slotNumber;
                listRival[slotnum].SetActive(true);

                if (!m_dicRivalTargetData.ContainsKey(slotnum))
                {
                    m_dicRivalTargetData.Add(slotnum, new PlayCardData((AlphaCommon.ePlayTeamType)slot.GetSlotTeam, slot.GetCardInfo.CardNumber));
                }
            }
        }

    }

    /// <summary>
    /// Offers the occupied slots from both given lists at once, player side first, then rival side.
    /// </summary>
    public void SetData(PlayCardData cardData, choiceType choicetype, choiceState openchoice, List<DragCardDropSlot> listPlayerSlot, List<DragCardDropSlot> listRivalSlot)
    {
        InitList();

        m_MagicChoiceType   = choicetype;
        m_choiceState       = openchoice;
        m_tapSkillCardData  = cardData;

        int count = listPlayerSlot.Count;

        for (int i = 0; i < count; i++)
        {
            DragCardDropSlot slot = listPlayerSlot[i];

            if (slot.GetCardInfo == null)
                continue;

            int slotnum = slot.slotNumber;
            listPlayer[slotnum].SetActive(true);

            if (!m_dicPlayerTargetData.ContainsKey(slotnum))
            {
                m_dicPlayerTargetData.Add(slotnum, new PlayCardData((AlphaCommon.ePlayTeamType)slot.GetSlotTeam, slot.GetCardInfo.CardNumber));
            }
        }

        count = listRivalSlot.Count;

        for (int i = 0; i < count; i++)
        {
            DragCardDropSlot slot = listRivalSlot[i];

            if (slot.GetCardInfo == null)
                continue;

            int slotnum = slot.slotNumber;
            listRival[slotnum].SetActive(true);

            if (!m_dicRivalTargetData.ContainsKey(slotnum))
            {
                m_dicRivalTargetData.Add(slotnum, new PlayCardData((AlphaCommon.ePlayTeamType)slot.GetSlotTeam, slot.GetCardInfo.CardNumber));
            }
        }
    }

    /// <summary>
    /// Clears both target maps and the tap card and hides every marker, so each SetData starts from
    /// nothing and the panel closes empty.
    /// </summary>
    private void InitList()
    {
        m_dicPlayerTargetData.Clear();
        m_dicRivalTargetData.Clear();
        m_tapSkillCardData = null;

        for (int i = 0; i < listPlayer.Count; i++)
        {
            listPlayer[i].SetActive(false);
            listRival[i].SetActive(false);
        }
    }

    /// <summary>
    /// A non-zero error code leaves the popup open with its targets in place, so the buttons still
    /// work.
    /// </summary>
    private void OnTriggerChoice(PlayMainTriggerChoiceNotify notify)
    {
        if (notify.ErrorCode == 0)
        {
            Utility.SafeInvoke(eventResult);
            InitList();
            Out();
        }
    }
    private void OnMainChoice(PlayMainChoiceNotify notify)
    {
        if (notify.ErrorCode == 0)
        {
            Utility.SafeInvoke(eventResult);
            InitList();
            Out();
        }
    }

    private void OnMainAttackChoice(PlayAttackChoiceNotify notify)
    {
        if (notify.ErrorCode == 0)
        {
            Utility.SafeInvoke(eventResult);
            InitList();
            Out();
        }
    }


    private void OnMainDefenceChoice(PlayDefendChoiceNotify notify)
    {
        if (notify.ErrorCode == 0)
        {
            Utility.SafeInvoke(eventResult);
            InitList();
            Out();
        }
    }

    private void OnMainLeaderSkill(PlayMainLeaderSkillNotify notify)
    {
        if (notify.ErrorCode == 0)
        {

            Utility.SafeInvoke(eventResult);
            InitList();
            Out();
        }
    }

    private void OnCreatureSkill(PlayCreatureSkillNotify notify)
    {
        if (notify.ErrorCode == 0)
        {

            Utility.SafeInvoke(eventResult);
            InitList();
            Out();
        }
    }

    /// <summary>
    /// Sends the request that matches m_MagicChoiceType with the chosen target; the reply comes
    /// back through one of the handlers subscribed in OnIn.
    /// </summary>
    private void Req_EventResult(PlayCardData data)
    {
        switch (m_MagicChoiceType)
        {
            case choiceType.None:
            {

            } break;

            case choiceType.Trigger:
            {
                // In the Guest states the time check is ended before the choice request is sent.
                switch (InGameManager.Instance.CurrentInGameState)
                {
                    case CommonDefine.InGameStateType.GuestMain:
                    case CommonDefine.InGameStateType.GuestAttack:
                    case CommonDefine.InGameStateType.GuestDefend:
                        {
                            TWebSocketClientManager.Instance.Req_TimeCheckEnd(AccountManager.Instance.GetRemainTime, AccountManager.Instance.UserTeam);
                        }
                        break;
                }

                TWebSocketClientManager.Instance.Req_TriggerChoice(data);
            } break;

            case choiceType.Solider:
            case choiceType.Focus:
            {
                switch (InGameManager.Instance.CurrentInGameState)
                {
                    case CommonDefine.InGameStateType.GuestMain:
                    case CommonDefine.InGameStateType.GuestAttack:
                    case CommonDefine.InGameStateType.GuestDefend:
                    {
                        TWebSocketClientManager.Instance.Req_TimeCheckEnd(AccountManager.Instance.GetRemainTime, AccountManager.Instance.UserTeam);
                    } break;
                }
                
                    TWebSocketClientManager.Instance.Req_PlayMainChoice(data);
            } break;

            case choiceType.Instant:
            {
                // Instant targets go to the attack or the defence request depending on the current
                // state; in any other state nothing is sent.
                switch (InGameManager.Instance.CurrentInGameState)
                {
                    case CommonDefine.InGameStateType.PlayAttack:
                    case CommonDefine.InGameStateType.GuestAttack:
                        TWebSocketClientManager.Instance.Req_PlayMainAttackChoice(data);
                        break;

                    case CommonDefine.InGameStateType.PlayDefend:
                    case CommonDefine.InGameStateType.GuestDefend:
                        TWebSocketClientManager.Instance.Req_PlayMainDefenceChoice(data);
                        break;
                }
            } break;

            case choiceType.Leader:
            {
                TWebSocketClientManager.Instance.Req_PlayMainLeaderSkill(data);
            } break;

            case choiceType.Tap:
            {
                // Sends the skill card stored by SetData together with the chosen target.
                TWebSocketClientManager.Instance.Req_PlayCreatureSkill(m_tapSkillCardData, data);
            } break;
            case choiceType.LeaderChoice:
            {
                TWebSocketClientManager.Instance.Req_PlayMainChoice(data);
            } break;

            default:
            {
                
            } break;
        }
    }

    /// <summary>
    /// Maps the clicked button to a fixed key: the leader buttons use CommonDefine.LeaderNumber and
    /// slot buttons 1 to 5 use keys 1 to 5. The dictionary indexer throws KeyNotFoundException if
    /// the last SetData did not add that key.
    /// </summary>
    private void OnClickFunction(GameObject go)
    {
        if (btnLeaderPlayer == go)
        {
            Req_EventResult(m_dicPlayerTargetData[CommonDefine.LeaderNumber]);
            return;
        }

        if (btnLeaderRival == go)
        {
            Req_EventResult(m_dicRivalTargetData[CommonDefine.LeaderNumber]);
            return;
        }

        if (btnPlayerSlot1 == go)
        {
            Req_EventResult(m_dicPlayerTargetData[1]);
            return;
        }

        if (btnPlayerSlot2 == go)
        {
            Req_EventResult(m_dicPlayerTargetData[2]);
            return;
        }

        if (btnPlayerSlot3 == go)
        {
            Req_EventResult(m_dicPlayerTargetData[3]);
            return;
        }

        if (btnPlayerSlot4 == go)
        {
            Req_EventResult(m_dicPlayerTargetData[4]);
            return;
        }

        if (btnPlayerSlot5 == go)
        {
            Req_EventResult(m_dicPlayerTargetData[5]);
            return;
        }

        if (btnRivalSlot1 == go)
        {
            Req_EventResult(m_dicRivalTargetData[1]);
            return;
        }

        if (btnRivalSlot2 == go)
        {
            Req_EventResult(m_dicRivalTargetData[2]);
            return;
        }

        if (btnRivalSlot3 == go)
        {
            Req_EventResult(m_dicRivalTargetData[3]);
            return;
        }

        if (btnRivalSlot4 == go)
        {
            Req_EventResult(m_dicRivalTargetData[4]);
            return;
        }

        if (btnRivalSlot5 == go)
        {
            Req_EventResult(m_dicRivalTargetData[5]);
            return;
        }
    }
}

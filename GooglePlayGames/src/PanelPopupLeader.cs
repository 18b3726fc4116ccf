/*
 * In-match popup for the player's leader: it shows the leader card art and six quick-chat buttons,
 * and offers the leader skill. OnIn registers server notify handlers and refreshes the chat labels
 * and cooldown tint. SetData decides whether the skill button is shown and how it is tinted. A
 * skill tap either hands off to TapSkill, which opens a target-choice popup, or closes with a
 * notice. All quick chats share one cooldown timestamp, m_prevTime, which persists between
 * openings, and a successful skill or chat notify from the server closes the popup.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using AlphaCommon;
using Common;

public class PanelPopupLeader : UIPopupPanel
{
    public UITexture textureImage;

    public GameObject btnLeaderTap;
    public UISprite spriteBtn;
    public UILabel labelBtnTap;

    public List<UILabel> listLabel;
    public List<UISprite> listSprite;

    public GameObject btnOut;
    public GameObject btnChat1;
    public GameObject btnChat2;
    public GameObject btnChat3;
    public GameObject btnChat4;
    public GameObject btnChat5;
    public GameObject btnChat6;

    /// <summary>
    /// Set by SetData; when true it blocks the skill even if the cost allows it.
    /// </summary>
    private bool m_isTap = false;
    private int m_skillCost;
    /// <summary>
    /// The Time.time after which another quick chat may be sent; zero means no cooldown has started
    /// yet.
    /// </summary>
    private float m_prevTime = 0f;
    /// <summary>
    /// Seconds added to Time.time when a chat is sent, so a chat at 10.0 s blocks further chats
    /// until after 12.0 s.
    /// </summary>
    private float m_quickChatpressDelayTime = 2.0f;
    private Color m_ActiveColor = new Color(1, 1, 1, 1);
    private Color m_InActiveColor = new Color(0.4f, 0.4f, 0.4f, 1);
    private void Awake()
    {
        UIEventListener.Get(btnLeaderTap).onClick = OnClickFunction;
        UIEventListener.Get(btnOut).onClick = OnClickFunction;
        UIEventListener.Get(btnChat1).onClick = OnClickFunction;
        UIEventListener.Get(btnChat2).onClick = OnClickFunction;
        UIEventListener.Get(btnChat3).onClick = OnClickFunction;
        UIEventListener.Get(btnChat4).onClick = OnClickFunction;
        UIEventListener.Get(btnChat5).onClick = OnClickFunction;
        UIEventListener.Get(btnChat6).onClick = OnClickFunction;
    }
    protected override void OnIn(bool isFirstCall)
    {
        // These handlers close the popup once the server confirms a skill or a chat.
        ActionHandlerObject.AddEvent_PlayMainLeaderSkill(OnLeaderSkill);
        ActionHandlerObject.AddEvent_PlayChat(OnPlayChat);

        BaseCard card = MonoSingleton<XtsDataManager>.Instance.GetBaseCardKey(AccountManager.Instance.GetMasterKey);

        // Default art is shown first; LoadTexture swaps in the leader's card image through the
        // callback below.
        textureImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetDefaultImage;

        List<BaseQuickChat> chatList = MonoSingleton<XtsDataManager>.Instance.GetQuickChetKey(AccountManager.Instance.GetMasterKey);
        // Assumes listLabel has at least as many entries as the leader's quick-chat list.
        for(int i = 0; i < chatList.Count; i++)
        {
            listLabel[i].text = MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(chatList[i].Text);
        }
        
        // Chat clicks do not grey the buttons; because a confirmed chat closes the popup, the grey
        // tint is shown when the popup is reopened within the cooldown. For example, with a chat
        // at 10.0 s and a reopen at 11.0 s, the buttons stay grey until Time.time passes 12.0 s.
        if(Time.time < m_prevTime)
        {
            int maxCount = listSprite.Count;
            for (int i = 0; i < maxCount; i++)
            {
                listSprite[i].color = m_InActiveColor;
            }
            // Started by name, so the string must match the coroutine method's name exactly.
            StartCoroutine("IsQuickChatTtme");
        }
        else
        {
            int maxCount = listSprite.Count;
            for (int i = 0; i < maxCount; i++)
            {
                listSprite[i].color = m_ActiveColor;
            }
        }
        if (card != null)
            MonoSingleton<ResourceManager>.Instance.GetGameCard(card.CardImage, LoadTexture);
    }
    IEnumerator IsQuickChatTtme()
    {
        // Polls once per frame until the shared cooldown ends, then restores the active tint.
        while(Time.time < m_prevTime)
        {
            yield return null;
        }
         
        int maxCount = listSprite.Count;
        for (int i = 0; i < maxCount; i++)
        {
            listSprite[i].color = m_ActiveColor;
        }
    }
    /// <summary>
    /// A negative cost hides the skill button; otherwise the button is shown, and it is greyed
    /// outside the PlayMain state. The cost and tap flag are kept for the click check.
    /// </summary>
    public void SetData( bool IsTap ,int leaderSKillCost)
    {
        m_skillCost = leaderSKillCost;
        m_isTap = IsTap;
        if(leaderSKillCost < 0)
        {
            btnLeaderTap.SetActive(false); 
        }
        else
        {
            btnLeaderTap.SetActive(true);
            if(MonoSingleton<InGameManager>.Instance.CurrentInGameState != CommonDefine.InGameStateType.PlayMain)
            {
                spriteBtn.color = m_InActiveColor;
                labelBtnTap.color = m_InActiveColor;
            }
            else
            {
                spriteBtn.color = m_ActiveColor;
                labelBtnTap.color = m_ActiveColor;
            }
        }
    }
    private void OnLeaderSkill(PlayMainLeaderSkillNotify notify)
    {
        // Only a successful result closes the popup; an error leaves it open.
        if ( notify.ErrorCode == ProtocolErrorCode.OK )
        {
            Out();
        }
    }
    private void OnPlayChat( PlayChatNotify notify )
    {
        if ( notify.ErrorCode == ProtocolErrorCode.OK )
        {
            Out();
        }
    }
    private void TapSkill( int key )
    {
        // Stops when the card-use manager reports that the skill can't be used in the current
        // phase.
        if( !InGameCardUseManager.Instance.IsUsePhaseCheck( key ) )
        {
            return;
        }
        BaseSKill targetSkill = MonoSingleton<XtsDataManager>.Instance.GetBaseSkillKey( key );

        if (targetSkill == null)
            return;
        
        // Passed to the choice popup empty; nothing fills it here.
        PlayCardData playData = new PlayCardData();
            
        // The skill's team value picks which side's slots are offered as targets; a value outside
        // the three cases below does nothing.
        CommonDefine.targetTeam target = (CommonDefine.targetTeam)targetSkill.Team;
            
        // Fetched up front, but shown only when at least one target slot exists.
        PanelPopupTriggerChoice choicePanel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupTriggerChoice>("PanelPopupTriggerChoice");

        switch (target)
        {
        case CommonDefine.targetTeam.Player:
            List<DragCardDropSlot> tagetPlayerList = InGameCardUseManager.Instance.GetSkillAttachSlotList(key, CommonDefine.targetTeam.Player);
            if (tagetPlayerList.Count > 0)
            {
                // The boolean is true for the player side; the rival case below passes false.
                choicePanel.SetData(playData, PanelPopupTriggerChoice.choiceType.Leader, PanelPopupTriggerChoice.choiceState.Choice,
                    true, tagetPlayerList);
                UIPopupPanelManager.PlayPopup(choicePanel);
            }
            break;
        case CommonDefine.targetTeam.Rival:
            List<DragCardDropSlot> tagetRivalList = InGameCardUseManager.Instance.GetSkillAttachSlotList(key, CommonDefine.targetTeam.Rival);
            if (tagetRivalList.Count > 0)
            {
                choicePanel.SetData(playData, PanelPopupTriggerChoice.choiceType.Leader, PanelPopupTriggerChoice.choiceState.Choice,
                    false, tagetRivalList);
                UIPopupPanelManager.PlayPopup(choicePanel);
            }
            break;
        // Both sides are queried, and the popup opens if either side has a slot. For example, no
        // player targets and two rival targets still opens it.
        case CommonDefine.targetTeam.All:
            List<DragCardDropSlot> aPlayerTargetList = InGameCardUseManager.Instance.GetSkillAttachSlotList(key, CommonDefine.targetTeam.Player);
            List<DragCardDropSlot> bRivalTargetList = InGameCardUseManager.Instance.GetSkillAttachSlotList(key, CommonDefine.targetTeam.Rival);
            if (aPlayerTargetList.Count > 0 || bRivalTargetList.Count > 0)
            {
                choicePanel.SetData(playData, PanelPopupTriggerChoice.choiceType.Leader, PanelPopupTriggerChoice.choiceState.Choice,
                    aPlayerTargetList, bRivalTargetList);
                UIPopupPanelManager.PlayPopup(choicePanel);
            }
            break;
        }
    }
    private void OnClickFunction(GameObject go)
    {
        if (go == btnLeaderTap)
        {
            // Every branch closes the popup first; outside PlayMain the same cost notice is shown
            // as when the cost is short.
            if( MonoSingleton<InGameManager>.Instance.CurrentInGameState != CommonDefine.InGameStateType.PlayMain )
            {
                Out();
                MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("Not_Cost"),null,1.0f);
            }
            else if (m_skillCost <= MonoSingleton<InGameManager>.Instance.GetCurrentCost && !m_isTap)
            {
                // Reached only in PlayMain with enough cost and no prior tap. With a cost of 3 and
                // 5 available, the skill goes ahead; with a cost of 6 it falls to the notice
                // below.
                Out();
                TapSkill(AccountManager.Instance.GetMasterKey);
            }
            else
            {
                Out();
                MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("Not_Cost"),null,1.0f);
            }
        }
        else if (go == btnOut)
        {
            Out();
        }
        else if (go == btnChat1)
        {
            // Clicks before m_prevTime are ignored without notice; a sent chat restarts the
            // two-second window for all six buttons.
            if( Time.time > m_prevTime )
            {
                m_prevTime = Time.time + m_quickChatpressDelayTime;
                // The argument is the button's position, 1 to 6.
                MonoSingleton<TWebSocketClientManager>.Instance.Req_QuickChat(1);
            }
        }
        else if (go == btnChat2)
        {
            if( Time.time > m_prevTime )
            {
                m_prevTime = Time.time + m_quickChatpressDelayTime;
                MonoSingleton<TWebSocketClientManager>.Instance.Req_QuickChat(2);
            }
        }
        else if (go == btnChat3)
        {
            if( Time.time > m_prevTime )
            {
                m_prevTime = Time.time + m_quickChatpressDelayTime;
                MonoSingleton<TWebSocketClientManager>.Instance.Req_QuickChat(3);
            }
        }
        else if (go == btnChat4)
        {
            if( Time.time > m_prevTime )
            {
                m_prevTime = Time.time + m_quickChatpressDelayTime;
                MonoSingleton<TWebSocketClientManager>.Instance.Req_QuickChat(4);
            }
        }
        else if (go == btnChat5)
        {
            if( Time.time > m_prevTime )
            {
                m_prevTime = Time.time + m_quickChatpressDelayTime;
                MonoSingleton<TWebSocketClientManager>.Instance.Req_QuickChat(5);
            }
        }
        else if (go == btnChat6)
        {
            if( Time.time > m_prevTime )
            {
                m_prevTime = Time.time + m_quickChatpressDelayTime;
                MonoSingleton<TWebSocketClientManager>.Instance.Req_QuickChat(6);
            }
        }
    }
    private void LoadTexture(UnityEngine.Object text)
    {
        // A null result keeps the default image set in OnIn.
        if (text != null)
        {
            textureImage.mainTexture = text as Texture;
        }
    }
}

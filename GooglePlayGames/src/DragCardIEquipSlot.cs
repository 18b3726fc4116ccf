/*
 * Turns a hand card that is dragged and dropped onto a board slot into a server request to play
 * that card. OnDragDropRelease sends drops made in the main, attack or defend states to
 * MainTurnAction. MainTurnAction branches on the card type, checks the phase, the side of the
 * target and whether the slot holds a creature, then hides the hand slot, records the drop slot
 * and surface, and sends the matching request. Unequip is set as the socket manager's failure
 * callback and is also called directly when a card cannot be played; it puts the hand slot back
 * and clears the recorded drop. Dragging either signals that dragging is blocked, stretches an
 * aiming arrow, or moves the card through the base class.
 */
using AlphaCommon;
using Common;
using static CommonDefine;
using System;
using UnityEngine;

public class DragCardIEquipSlot : DragCard
{
    public GameObject prefab;

    /// <summary>
    /// The hand slot whose card is being dragged. Its card info picks the branch in MainTurnAction,
    /// and the slot stays hidden while a play request is pending.
    /// </summary>
    public UIObjectHandCardSlot m_targetSlot;

    public UISprite spriteArrow;

    public Color activeClor;

    public Color InActiveColor;

    public Animation ani;

    /// <summary>
    /// When true, Dragging aims an arrow at the pointer instead of moving the card.
    /// </summary>
    private bool m_IsMagicSoloCard = false;

    /// <summary>
    /// The slot the card was dropped on. It is set just before a play request and read by Unequip,
    /// which sets it back to null.
    /// </summary>
    private DragCardDropSlot m_dragcardPos;

    /// <summary>
    /// The drop surface, kept so that Unequip can pass it to StopDrag.
    /// </summary>
    private GameObject m_surface;

    private Transform LineLocalpos;

    protected override void Awake()
    {
        base.Awake();
    }

    public override void OnDragDropRelease(GameObject suface)
    {
        // Both the slot and the game manager must allow dragging. Otherwise the release is ignored
        // completely, and neither the base handler nor ShowHandCard runs.
        if (!m_targetSlot.IsDragAction || !MonoSingleton<InGameManager>.Instance.IsHandDragAction)
        {
            return;
        }
        if (suface != null)
        {
            // The None state does nothing here and falls through to the base release and
            // ShowHandCard. The three play states try to play the card first. Any other state runs
            // only the base release and returns without showing the hand again.
            switch (MonoSingleton<InGameManager>.Instance.CurrentInGameState)
            {
                case InGameStateType.None:
                    break;
                case InGameStateType.PlayMain:
                case InGameStateType.PlayAttack:
                case InGameStateType.PlayDefend:
                    MainTurnAction(suface);
                    break;
                default:
                    base.OnDragDropRelease(suface);
                    return;
            }
        }
        base.OnDragDropRelease(suface);
        MonoSingleton<InGameManager>.Instance.ShowHandCard(IsActive: true);
    }

    public override void OnPress(bool IsPress)
    {
        // Shows the card's sub-card preview while the card is pressed and hides it on release.
        if (m_targetSlot != null)
        {
            MonoSingleton<InGameManager>.Instance.SubCardShow(m_targetSlot.gameObject, m_targetSlot.GetCardInfo, IsPress);
        }
    }

    public override void Dragging(Vector2 vecPos)
    {
        // Any drag movement hides the preview that the press opened.
        MonoSingleton<InGameManager>.Instance.SubCardShow(m_targetSlot.gameObject, m_targetSlot.GetCardInfo, IsShow: false);
        if (!m_targetSlot.IsDragAction || !MonoSingleton<InGameManager>.Instance.IsHandDragAction)
        {
            // Dragging is blocked, so the animation plays forward in place of moving the card.
            ActiveAnimation.Play(ani, AnimationOrTween.Direction.Forward);
        }
        else if (m_IsMagicSoloCard)
        {
            // Works in the card's local space: the arrow's height becomes the distance from its
            // pivot to the pointer, truncated to an int.
            Vector3 vecLocal = m_TransCard.InverseTransformPoint(UICamera.lastWorldPosition);
            float dist = Vector3.Distance(LineLocalpos.localPosition, vecLocal);
            spriteArrow.height = (int)dist;
            Vector3 dir = (vecLocal - LineLocalpos.localPosition).normalized;
            // Vector3.Angle is unsigned, so the sign comes from the cross product. For a pointer
            // straight to the right, dir is (1,0,0), the angle is 90 and the cross product's z is
            // -1, so the rotation is -90 and the arrow, which starts pointing up, now points
            // right.
            float angle = Vector3.Angle(Vector3.up, dir);
            if (Vector3.Cross(Vector3.up, dir).z < 0f)
            {
                angle = 0f - angle;
            }
            LineLocalpos.rotation = Quaternion.Euler(0f, 0f, angle);
        }
        else
        {
            base.Dragging(vecPos);
        }
    }

    protected override void StopDrag(GameObject surface)
    {
        base.StopDrag(surface);
    }

    private void MainTurnAction(GameObject target)
    {
        // Drops on anything that is not a board slot are ignored.
        DragCardDropSlot dropSlot = target.GetComponent<DragCardDropSlot>();
        if (dropSlot == null)
        {
            return;
        }
        if (m_targetSlot.GetCardInfo == null)
        {
            return;
        }
        switch (m_targetSlot.GetCardInfo.CardType)
        {
            case CardType.Solider:
                {
                    // A soldier needs an empty slot on the player's own team, and only during the
                    // main phase.
                    if (!dropSlot.IsSummon && dropSlot.GetSlotTeam == AccountManager.Instance.UserTeam && MonoSingleton<InGameManager>.Instance.CurrentInGameState == InGameStateType.PlayMain)
                    {
                        m_dragcardPos = dropSlot;
                        m_surface = target;
                        // Looks up the player's own copy of the card by its number to read its
                        // cost.
                        CardInfo playedCard = AccountCardInfoManager.Instance.GetUserCardInfoNumber(m_targetSlot.GetCardInfo.CardNumber);
                        // Moves the dragged card onto the slot, placing it at the slot's origin.
                        m_TransCard.parent = m_dragcardPos.gameObject.transform;
                        m_TransCard.localPosition = Vector3.zero;
                        m_targetSlot.gameObject.SetActive(false);
                        if (playedCard != null)
                        {
                            // The cost must not exceed the current soul. For example, a card
                            // costing 3 with 2 soul is returned through Unequip and no request is
                            // sent.
                            if (playedCard.Cost <= AccountManager.Instance.GetSoul)
                            {
                                // The callback is set before the request so that a rejection from
                                // the server puts the card back in the hand.
                                MonoSingleton<TWebSocketClientManager>.Instance.eventFaillMessage = Unequip;
                                MonoSingleton<TWebSocketClientManager>.Instance.Req_PlayMainCreature(playedCard.CardNumber, m_dragcardPos.slotNumber);
                            }
                            else
                            {
                                Unequip();
                            }
                        }
                        else
                        {
                            Unequip();
                        }
                    }
                    break;
                }
            case CardType.Focus:
                {
                    // These three card keys need no creature in the slot. They are played only in
                    // the main phase while focus is active.
                    if (m_targetSlot.GetCardInfo.CardKey.Equals(300001) || m_targetSlot.GetCardInfo.CardKey.Equals(300003) || m_targetSlot.GetCardInfo.CardKey.Equals(400007))
                    {
                        if (MonoSingleton<InGameManager>.Instance.CurrentInGameState != InGameStateType.PlayMain || !MonoSingleton<InGameManager>.Instance.IsFocusActiveCheck)
                        {
                            break;
                        }
                        // The target side is Player when the slot belongs to the user's team and
                        // Rival otherwise. InGameCardUseManager checks whether the card may target
                        // that side.
                        targetTeam slotSide = (!dropSlot.GetSlotTeam.Equals(AccountManager.Instance.UserTeam)) ? targetTeam.Rival : targetTeam.Player;
                        if (!InGameCardUseManager.Instance.IsTeamCheck(m_targetSlot.GetCardInfo.CardKey, slotSide))
                        {
                            break;
                        }
                        m_dragcardPos = dropSlot;
                        m_surface = target;
                        m_targetSlot.gameObject.SetActive(false);
                        CardInfo playedCard = AccountCardInfoManager.Instance.GetUserCardInfoNumber(m_targetSlot.GetCardInfo.CardNumber);
                        if (playedCard == null)
                        {
                            Unequip();
                            break;
                        }
                        MonoSingleton<EffectManager>.Instance.PlayInvokeEffect(m_dragcardPos.gameObject, playedCard.effectActive);
                        // The target card number is 0 here, so the target is the team alone and
                        // not a creature.
                        PlayCardData targetData = new PlayCardData((AlphaCommon.ePlayTeamType)dropSlot.GetSlotTeam, 0);
                        MonoSingleton<TWebSocketClientManager>.Instance.Req_PlayMainFocucs(m_targetSlot.GetCardInfo.CardNumber, targetData);
                        MonoSingleton<TWebSocketClientManager>.Instance.eventFaillMessage = Unequip;
                        break;
                    }
                    // Every other focus card needs a creature in the slot, the main phase and
                    // active focus, and must pass both the team check and the magic-use check.
                    if (dropSlot.IsSummon && MonoSingleton<InGameManager>.Instance.CurrentInGameState == InGameStateType.PlayMain && MonoSingleton<InGameManager>.Instance.IsFocusActiveCheck)
                    {
                        targetTeam slotSide = (!dropSlot.GetSlotTeam.Equals(AccountManager.Instance.UserTeam)) ? targetTeam.Rival : targetTeam.Player;
                        if (!InGameCardUseManager.Instance.IsTeamCheck(m_targetSlot.GetCardInfo.CardKey, slotSide))
                        {
                            break;
                        }
                        if (!InGameCardUseManager.Instance.IsMagicUseCheck(m_targetSlot.GetCardInfo.CardKey, slotSide, dropSlot))
                        {
                            break;
                        }
                        // Play goes ahead only when base card data exists for the key; otherwise
                        // the drop does nothing.
                        BaseCard baseCardKey = MonoSingleton<XtsDataManager>.Instance.GetBaseCardKey(m_targetSlot.GetCardInfo.CardKey);
                        if (baseCardKey != null)
                        {
                            m_dragcardPos = dropSlot;
                            m_surface = target;
                            m_targetSlot.gameObject.SetActive(false);
                            CardInfo playedCard = AccountCardInfoManager.Instance.GetUserCardInfoNumber(m_targetSlot.GetCardInfo.CardNumber);
                            if (playedCard == null)
                            {
                                Unequip();
                                break;
                            }
                            MonoSingleton<EffectManager>.Instance.PlayInvokeEffect(m_dragcardPos.gameObject, playedCard.effectActive);
                            // The occupying creature's card number becomes the target, together
                            // with its team.
                            PlayCardData targetData = new PlayCardData((AlphaCommon.ePlayTeamType)dropSlot.GetSlotTeam, m_dragcardPos.GetCardInfo.CardNumber);
                            MonoSingleton<TWebSocketClientManager>.Instance.Req_PlayMainFocucs(m_targetSlot.GetCardInfo.CardNumber, targetData);
                            MonoSingleton<TWebSocketClientManager>.Instance.eventFaillMessage = Unequip;
                        }
                    }
                    break;
                }
            case CardType.Equip:
                {
                    // Equip cards are played only on an occupied slot during the main phase.
                    if (!dropSlot.IsSummon || MonoSingleton<InGameManager>.Instance.CurrentInGameState != InGameStateType.PlayMain)
                    {
                        break;
                    }
                    targetTeam slotSide = (!dropSlot.GetSlotTeam.Equals(AccountManager.Instance.UserTeam)) ? targetTeam.Rival : targetTeam.Player;
                    if (!InGameCardUseManager.Instance.IsTeamCheck(m_targetSlot.GetCardInfo.CardKey, slotSide))
                    {
                        break;
                    }
                    // A creature on the player's own side is refused if it already has an equip
                    // buff, and a rival creature is refused if it already has an equip debuff.
                    if (dropSlot.GetSlotTeam == AccountManager.Instance.UserTeam)
                    {
                        if (dropSlot.GetCardInfo.equipbuff > 0)
                        {
                            break;
                        }
                    }
                    else if (dropSlot.GetCardInfo.equipdebuff > 0)
                    {
                        break;
                    }
                    m_dragcardPos = dropSlot;
                    m_surface = target;
                    m_targetSlot.gameObject.SetActive(false);
                    {
                        CardInfo playedCard = AccountCardInfoManager.Instance.GetUserCardInfoNumber(m_targetSlot.GetCardInfo.CardNumber);
                        if (playedCard == null)
                        {
                            Unequip();
                            break;
                        }
                        // The effect plays on the target slot right away, before the server
                        // answers.
                        MonoSingleton<EffectManager>.Instance.PlayInvokeEffect(m_dragcardPos.gameObject, playedCard.effectActive);
                        if (playedCard != null)
                        {
                            if (InGameCardUseManager.Instance.IsCardUseCreature(playedCard.CardKey))
                            {
                                MonoSingleton<TWebSocketClientManager>.Instance.eventFaillMessage = Unequip;
                                // Sends the equip request for the target team and creature, with
                                // Unequip ready to undo the play if the server reports a failure.
                                PlayCardData targetData = new PlayCardData((AlphaCommon.ePlayTeamType)dropSlot.GetSlotTeam, m_dragcardPos.GetCardInfo.CardNumber);
                                MonoSingleton<TWebSocketClientManager>.Instance.Req_PlayMainEquip(playedCard.CardNumber, targetData);
                            }
                            else
                            {
                                MonoSingleton<TWebSocketClientManager>.Instance.eventFaillMessage = Unequip;
                                PlayCardData targetData = new PlayCardData((AlphaCommon.ePlayTeamType)dropSlot.GetSlotTeam, m_dragcardPos.GetCardInfo.CardNumber);
                                MonoSingleton<TWebSocketClientManager>.Instance.Req_PlayMainEquip(playedCard.CardNumber, targetData);
                            }
                        }
                        break;
                    }
                }
            case CardType.Instant:
                {
                    // Instants need a creature in the slot and a phase that InGameCardUseManager
                    // accepts for this card key.
                    if (!dropSlot.IsSummon || !InGameCardUseManager.Instance.IsUsePhaseCheck(m_targetSlot.GetCardInfo.CardKey))
                    {
                        break;
                    }
                    targetTeam slotSide = (!dropSlot.GetSlotTeam.Equals(AccountManager.Instance.UserTeam)) ? targetTeam.Rival : targetTeam.Player;
                    if (!InGameCardUseManager.Instance.IsTeamCheck(m_targetSlot.GetCardInfo.CardKey, slotSide))
                    {
                        break;
                    }
                    // The magic-use check also receives the drop slot, so it can judge the
                    // specific creature being targeted.
                    if (!InGameCardUseManager.Instance.IsMagicUseCheck(m_targetSlot.GetCardInfo.CardKey, slotSide, dropSlot))
                    {
                        break;
                    }
                    m_dragcardPos = dropSlot;
                    m_surface = target;
                    m_targetSlot.gameObject.SetActive(false);
                    CardInfo playedCard = AccountCardInfoManager.Instance.GetUserCardInfoNumber(m_targetSlot.GetCardInfo.CardNumber);
                    if (playedCard == null)
                    {
                        Unequip();
                        break;
                    }
                    MonoSingleton<EffectManager>.Instance.PlayInvokeEffect(m_dragcardPos.gameObject, playedCard.effectActive);
                    // A request goes out only in the attack or defend state, and the state decides
                    // which of the two instant requests is sent.
                    switch (MonoSingleton<InGameManager>.Instance.CurrentInGameState)
                    {
                        case InGameStateType.PlayAttack:
                            {
                                PlayCardData targetData = new PlayCardData((AlphaCommon.ePlayTeamType)dropSlot.GetSlotTeam, m_dragcardPos.GetCardInfo.CardNumber);
                                MonoSingleton<TWebSocketClientManager>.Instance.Req_AttackInstant(m_targetSlot.GetCardInfo.CardNumber, targetData);
                                MonoSingleton<TWebSocketClientManager>.Instance.eventFaillMessage = Unequip;
                                break;
                            }
                        case InGameStateType.PlayDefend:
                            {
                                PlayCardData targetData = new PlayCardData((AlphaCommon.ePlayTeamType)dropSlot.GetSlotTeam, m_dragcardPos.GetCardInfo.CardNumber);
                                MonoSingleton<TWebSocketClientManager>.Instance.Req_DefendInstant(m_targetSlot.GetCardInfo.CardNumber, targetData);
                                MonoSingleton<TWebSocketClientManager>.Instance.eventFaillMessage = Unequip;
                                break;
                            }
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Undoes a drop: it shows the hand, makes the hand slot visible again, ends the drag on the
    /// recorded surface and clears the equip on the slot.
    /// </summary>
    private void Unequip()
    {
        MonoSingleton<InGameManager>.Instance.ShowHandCard(IsActive: true);
        m_targetSlot.gameObject.SetActive(true);
        StopDrag(m_surface);
        // SetUnEquip receives the card that was played.
        m_dragcardPos.SetUnEquip(m_targetSlot.GetCardInfo);
        // Clearing both fields means the next drop has to record its own slot and surface before
        // Unequip can run again.
        m_dragcardPos = null;
        m_surface = null;
    }
}

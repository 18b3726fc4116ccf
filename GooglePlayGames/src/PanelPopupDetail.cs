/// <summary>
/// Card detail popup shown during a match, with a tap button and, for equipped cards, an equipment
/// skill button. SetData decides which buttons show and how they are shaded, based on the use
/// phase, the card's owner, its skill type and the current cost. It fills one view for a plain
/// card, or the card and its buff and debuff equipment for an equipped card. Clicking tap closes
/// the popup and hands the card number to eventTap. Clicking skill sends a server request, and the
/// popup closes when the equip-skill notification succeeds.
/// </summary>
public class PanelPopupDetail : UIPopupPanel
{
    /// <summary>
    /// None is only the starting value; SetData always picks Single or Equip.
    /// </summary>
    public enum DetailType
    {
        None = -1,
        Single,
        Equip        
    }

    public UISprite spriteTap;
    public UILabel labelTap;
    public UISprite spriteEquip;
    public UILabel labelEquip;

    /// <summary>
    /// Views are indexed by position: a plain card uses its slot number, and an equipped card uses
    /// 1 for itself and 3 and 5 for its equipment.
    /// </summary>
    public System.Collections.Generic.List<UIObjectDefaultCard> listSingleDefaultCard;

    public UnityEngine.GameObject btnTap;
    public UnityEngine.GameObject backSelect;
    public UnityEngine.GameObject btnSkill;

    public System.Action<int> eventTap;

    int m_SlotNumber = 0;

    int m_equipSkill;
    int m_cardNumber;

    /// <summary>
    /// Set by the caller; it decides whether an affordable tap fires eventTap or shows the Not_Cost
    /// notice.
    /// </summary>
    bool m_isTap;

    CardInfo m_cardInfo;
    CardInfo m_equipCardInfo;

    private void Awake()
    {
        UIEventListener.Get(btnTap).onClick     = this.OnClickFunction;
        UIEventListener.Get(backSelect).onClick = this.OnClickFunction;
        UIEventListener.Get(btnSkill).onClick = this.OnClickFunction;
    }

    protected override void OnIn(bool isFirstCall)
    {
        // Registered on every opening; only a successful equip-skill notification closes the
        // popup, and errors leave it open.
        ActionHandlerObject.AddEvent_PlayMainEquipSkill(this.OnEquipSkill);
    }

    public void SetData(int slotNumber, CardInfo cardInfo , CommonDefine.RoomTeamType teamType,bool isTap)
    {
        m_SlotNumber = slotNumber;
        this.m_cardNumber = cardInfo.CardNumber;
        m_cardInfo = cardInfo;

        // Both buttons start hidden, so the state shown for the previous card does not carry over.
        btnSkill.SetActive(false);
        btnTap.SetActive(false);
        m_isTap = isTap;

        if (InGameCardUseManager.Instance.IsUsePhaseCheck(cardInfo.CardKey))
        {
            btnTap.SetActive(true);
            // Full colour only for a Tap-skill card when isTap is set; otherwise the button stays
            // active but is dimmed to 0.4 grey.
            if (cardInfo.skillType == CommonDefine.SkillType.Tap && isTap)
            {
                UnityEngine.Color tapcolor = new UnityEngine.Color(1, 1, 1, 1);

                this.spriteTap.color = tapcolor;
                this.labelTap.color  = tapcolor;
            }
            else
            {
                UnityEngine.Color tapcolor = new UnityEngine.Color(0.4f, 0.4f, 0.4f, 1);

                this.spriteTap.color = tapcolor;
                this.labelTap.color = tapcolor;
            }
        }

        // Rival cards never show the tap button, even in a phase where the card can be used.
        if (teamType != AccountManager.Instance.UserTeam)
        {
            btnTap.SetActive(false);
        }

        DetailType type = DetailType.None;

        // Every view is hidden first; only the views filled below belong to this card.
        for (int i = 0; i < listSingleDefaultCard.Count; i++)
        {
            listSingleDefaultCard[i].gameObject.SetActive(false);              
        }

        // A positive buff or debuff equipment number makes this an equipped card; when both are
        // zero, it is a single card.
        if (cardInfo.equipbuff > 0 || cardInfo.equipdebuff > 0)
        {
            type = DetailType.Equip;
        }
        else
        {
            type = DetailType.Single;
        }

        switch (type)
        {
            case DetailType.None:
                break;
            case DetailType.Single:
                // m_SlotNumber must be a valid index into listSingleDefaultCard.
                listSingleDefaultCard[m_SlotNumber].SetData(cardInfo);
                break;
            case DetailType.Equip:

                listSingleDefaultCard[1].SetData(cardInfo);

                if (cardInfo.equipbuff > 0 && cardInfo.equipdebuff > 0)
                {
                    CardInfo SelectCard;
                    // Equipment is looked up on the side that owns it. For the user's card, the
                    // buff comes from the user's cards and the debuff from the guest's; for a
                    // rival card, it is the other way round.
                    if (teamType == AccountManager.Instance.UserTeam)
                    {
                        SelectCard = AccountCardInfoManager.Instance.GetUserCardInfoNumber(cardInfo.equipbuff);

                        listSingleDefaultCard[3].SetData(SelectCard);

                        SelectCard = AccountCardInfoManager.Instance.GetGuestCardInfoNumber(cardInfo.equipdebuff);

                        listSingleDefaultCard[5].SetData(SelectCard);
                    }
                    else
                    {
                        SelectCard = AccountCardInfoManager.Instance.GetGuestCardInfoNumber(cardInfo.equipbuff);

                        listSingleDefaultCard[3].SetData(SelectCard);

                        SelectCard = AccountCardInfoManager.Instance.GetUserCardInfoNumber(cardInfo.equipdebuff);

                        listSingleDefaultCard[5].SetData(SelectCard);

                    }
                }
                else
                {
                    if (teamType == AccountManager.Instance.UserTeam)
                    {
                        CardInfo SelectCard;
                        if (cardInfo.equipbuff > 0)
                        {
                            SelectCard = AccountCardInfoManager.Instance.GetUserCardInfoNumber(cardInfo.equipbuff);

                            listSingleDefaultCard[3].SetData(SelectCard);

                            m_equipSkill = EquipSkillNumber(SelectCard.CardNumber);

                            // The skill button appears only when the user's own buff equipment has
                            // a SkillTap skill; rival cards never get it.
                            if (SelectCard.skillType == CommonDefine.SkillType.SkillTap)
                            {
                                btnSkill.SetActive(true);
                            }
                            else
                            {
                                btnSkill.SetActive(false);
                            }

                            m_equipCardInfo = SelectCard;

                            // Dimmed to 0.4 grey when the skill cost is above the current cost,
                            // for example 3 against 2. A click then does nothing, because
                            // OnClickFunction checks the same comparison.
                            if (m_equipCardInfo.SkillCost > InGameManager.Instance.GetCurrentCost)
                            {
                                UnityEngine.Color skillcolor = new UnityEngine.Color(0.4f, 0.4f, 0.4f, 1);

                                this.spriteEquip.color = skillcolor;
                                this.labelEquip.color = skillcolor;
                            }
                            else
                            {
                                UnityEngine.Color skillcolor = new UnityEngine.Color(1, 1, 1, 1);

                                this.spriteEquip.color = skillcolor;
                                this.labelEquip.color = skillcolor;
                            }
                        }

                        if (cardInfo.equipdebuff > 0)
                        {
                            SelectCard = AccountCardInfoManager.Instance.GetGuestCardInfoNumber(cardInfo.equipdebuff);

                            listSingleDefaultCard[3].SetData(SelectCard);
                        }

                    }
                    else
                    {
                        if (cardInfo.equipbuff > 0)
                        {
                            CardInfo SelectCard = AccountCardInfoManager.Instance.GetGuestCardInfoNumber(cardInfo.equipbuff);

                            listSingleDefaultCard[3].SetData(SelectCard);
                        }

                        if (cardInfo.equipdebuff > 0)
                        {
                            CardInfo SelectCard = AccountCardInfoManager.Instance.GetUserCardInfoNumber(cardInfo.equipdebuff);

                            listSingleDefaultCard[3].SetData(SelectCard);
                        }
                    }
                }


                 break;
            default:
                break;
        }
    }

    private void OnEquipSkill(AlphaCommon.PlayMainEquipSkillNotify notify)
    {
        if (notify.ErrorCode == AlphaCommon.ProtocolErrorCode.OK)
        {
            this.Out();
        }
    }

    int EquipSkillNumber(int cardNumber)
    {
        return cardNumber;
    }

    protected override void OnOut()
    {
        // Hides only the view at m_SlotNumber; equipment views stay as they are until the next
        // SetData hides them.
        this.listSingleDefaultCard[m_SlotNumber].gameObject.SetActive(false);

        m_cardInfo = null;                
    }

    private void OnClickFunction(UnityEngine.GameObject go)
    {
        // The cost check comes first, so with too little cost the click does nothing. With enough
        // cost but m_isTap false, the popup closes and the Not_Cost notice is shown.
        if (go == btnTap && InGameManager.Instance.GetCurrentCost >= m_cardInfo.TapCost)
        {
            if (m_isTap)
            {
                this.Out();
                Utility.SafeInvoke(eventTap, m_cardNumber);
            }
            else
            {
                this.Out();
                MessageBoxUI.Instance.OpenShortNotify(Localization.Get("Not_Cost"));
            }
            
        }
        else if (go == backSelect)
        {
            // A background tap hides the shown card's view before closing; OnOut hides the same
            // view again.
            this.listSingleDefaultCard[m_SlotNumber].gameObject.SetActive(false);

            this.Out();
        }
        else if (go == btnSkill && m_equipCardInfo.SkillCost <= InGameManager.Instance.GetCurrentCost)
        {            
            AlphaCommon.PlayCardData activeCardData = new AlphaCommon.PlayCardData();

            // The popup stays open here; OnEquipSkill closes it once the server reports success.
            TWebSocketClientManager.Instance.Req_PlayEquipSkill(m_equipSkill, activeCardData);
        }
    }
}

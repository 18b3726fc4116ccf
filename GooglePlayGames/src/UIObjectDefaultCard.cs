using UnityEngine;

/// <summary>
/// A card face: art sprite (CardImage), clan sprite, name, cost and power. SetData shows the object;
/// a null card leaves it shown but blank.
/// </summary>
public class UIObjectDefaultCard : MonoBehaviour
{
    public UISprite spriteCard;
    public UISprite spriteClan;
    public UILabel labelName;
    public UILabel labelCost;
    public UILabel labelPower;

    protected CardInfo m_cardInfo;

    public virtual void SetData(CardInfo cardInfo)
    {
        m_cardInfo = cardInfo;
        gameObject.SetActive(true);
        bool isCard = cardInfo != null;
        spriteCard.spriteName = isCard ? cardInfo.CardImageid : string.Empty;
        spriteClan.spriteName = isCard ? CommonDefine.ClanName[(int)cardInfo.ClanType] : string.Empty;
        labelName.text = isCard ? cardInfo.CardName : string.Empty;
        labelCost.text = isCard ? cardInfo.Cost.ToString() : string.Empty;
        labelPower.text = isCard ? cardInfo.Power.ToString() : string.Empty;
    }

    public CardInfo GetCardInfo
    {
        get { return m_cardInfo; }
    }
}

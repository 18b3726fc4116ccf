using System.Collections.Generic;
using Common;

/// <summary>
/// A card as the match and the lobby use it: the table row's values, the number the server gave
/// the card in a match, its current power and properties, and the equipment cards on it.
/// </summary>
public class CardInfo
{
    public int CardNumber;
    public int CardKey;
    public string CardName;
    public int Cost;
    public int TapCost;
    public int SkillCost;
    public int Power;
    /// <summary>
    /// The card's effect id (Effect1): battle effects 1-11, invoke effects 201-208.
    /// </summary>
    public int effectActive;
    /// <summary>
    /// Number of the own-side equipment card on this card, 0 for none.
    /// </summary>
    public int equipbuff;
    /// <summary>
    /// Number of the other side's equipment card on this card, 0 for none.
    /// </summary>
    public int equipdebuff;
    public CardType CardType;
    public ClanType ClanType;
    public string CardImageid;
    public string SkillText;
    /// <summary>
    /// CardPropertyType values the card has now: the table's Properly1-3, then attached and removed
    /// ones.
    /// </summary>
    public List<int> listProperty = new List<int>();
    public CommonDefine.SkillType skillType;

    public CardInfo(BaseCard card) : this(card, 0)
    {
    }

    public CardInfo(BaseCard card, int cardNumber)
    {
        CardNumber = cardNumber;
        Set(card.CardKey, card.CardName, card.Cost, card.TapCost, card.SkillCost, card.Power, card.Effect1, card.CardType, card.Clan, card.CardImage, card.SkillText, card.SkillType);
        AddProperties(card.Properly1, card.Properly2, card.Properly3);
    }

    public CardInfo(BaseNFC card)
    {
        Set(card.CardKey, card.CardName, card.Cost, card.TapCost, card.SkillCost, card.Power, card.Effect1, card.CardType, card.Clan, card.CardImage, card.SkillText, card.SkillType);
        AddProperties(card.Properly1, card.Properly2, card.Properly3);
    }

    void Set(int key, string name, int cost, int tapCost, int skillCost, int power, int effect, CardType type, ClanType clan, string image, string skillText, int skill)
    {
        CardKey = key;
        CardName = name;
        Cost = cost;
        TapCost = tapCost;
        SkillCost = skillCost;
        Power = power;
        effectActive = effect;
        CardType = type;
        ClanType = clan;
        CardImageid = image;
        SkillText = skillText;
        skillType = (CommonDefine.SkillType)skill;
    }

    void AddProperties(params CardPropertyType[] properties)
    {
        foreach (CardPropertyType property in properties)
            if (property != CardPropertyType.None)
                UpdateEquipProperty((int)property);
    }

    /// <summary>
    /// Gives the card a property; one it already has is not added twice.
    /// </summary>
    public void UpdateEquipProperty(int property)
    {
        if (!listProperty.Contains(property))
            listProperty.Add(property);
    }

    public void UpdateRemoveProperty(int property)
    {
        listProperty.Remove(property);
    }

    /// <summary>
    /// The same equipment number attaches and then removes: the server reports attach, remove and
    /// recall of an equipment card all with its number.
    /// </summary>
    public void UpdateEquipbuff(int equipNumber)
    {
        equipbuff = equipbuff == equipNumber ? 0 : equipNumber;
    }

    /// <summary>
    /// Same rule as UpdateEquipbuff, for the other side's equipment.
    /// </summary>
    public void UpdateEquipdebuff(int equipNumber)
    {
        equipdebuff = equipdebuff == equipNumber ? 0 : equipNumber;
    }
}

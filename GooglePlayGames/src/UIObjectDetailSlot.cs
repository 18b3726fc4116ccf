using UnityEngine;

/// <summary>
/// The card detail view in a match: the card face and its skill text.
/// </summary>
public class UIObjectDetailSlot : UIObjectDefaultCard
{
    public UILabel labelSkillText;

    public override void SetData(CardInfo cardInfo)
    {
        base.SetData(cardInfo);
        labelSkillText.text = cardInfo != null ? cardInfo.SkillText : string.Empty;
    }

    public void Show(bool isShow)
    {
        gameObject.SetActive(isShow);
    }
}

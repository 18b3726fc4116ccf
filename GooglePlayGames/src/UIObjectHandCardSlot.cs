using UnityEngine;

/// <summary>
/// A card in the hand, or the creature on a board slot. Keeps the cost and power it shows, which
/// cost and battle events change apart from the CardInfo, and whether the card may be dragged.
/// </summary>
public class UIObjectHandCardSlot : UIObjectDefaultCard
{
    public GameObject objInActive;
    public Animation ani;

    int m_cost;
    int m_power;
    bool m_isDragAction = true;

    public override void SetData(CardInfo cardInfo)
    {
        base.SetData(cardInfo);
        m_cost = cardInfo.Cost;
        m_power = cardInfo.Power;
        m_isDragAction = true;
        CardActiveUpdate(CommonDefine.CardActive.Active);
    }

    /// <summary>
    /// Hides the slot; the last card stays readable through GetCardInfo.
    /// </summary>
    public void Clear()
    {
        gameObject.SetActive(false);
    }

    public void CostRefresh(int cost)
    {
        m_cost = cost;
        labelCost.text = cost.ToString();
    }

    /// <summary>
    /// The card may be dragged only while its cost is within the current cost; otherwise it is shown
    /// inactive.
    /// </summary>
    public void ActiveCardCostCheck(int currentCost)
    {
        m_isDragAction = m_cost <= currentCost;
        CardActiveUpdate(m_isDragAction ? CommonDefine.CardActive.Active : CommonDefine.CardActive.InActive);
    }

    public void CardActiveUpdate(CommonDefine.CardActive active)
    {
        objInActive.SetActive(active == CommonDefine.CardActive.InActive);
    }

    public void RecoveryPower(int maxPower)
    {
        SetPower(maxPower);
    }

    public void SubPower(int damage)
    {
        SetPower(m_power - damage);
    }

    public void AddPower(int addPower)
    {
        SetPower(m_power + addPower);
    }

    void SetPower(int power)
    {
        m_power = power;
        labelPower.text = power.ToString();
    }

    public void playAni()
    {
        ActiveAnimation.Play(ani, AnimationOrTween.Direction.Forward);
    }

    public bool IsDragAction
    {
        get { return m_isDragAction; }
    }
}

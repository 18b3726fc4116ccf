using System;
using UnityEngine;

/// <summary>
/// One card in a pick list. A click asks to select the card, or to cancel it when it is selected;
/// the list decides and calls IsSelectGraveCard.
/// </summary>
public class UIObjectCardGrave : UIObjectDefaultCard
{
    public GameObject objSelect;
    public GameObject btnSlot;

    public Action<UIObjectCardGrave> eventSelectGrave;
    public Action<UIObjectCardGrave> eventCancelGrave;

    bool m_isSelect;

    void Awake()
    {
        UIEventListener.Get(btnSlot).onClick = OnClickFunction;
    }

    public void IsSelectGraveCard(bool isSelect)
    {
        m_isSelect = isSelect;
        objSelect.SetActive(isSelect);
    }

    void OnClickFunction(GameObject go)
    {
        if (m_isSelect)
            Utility.SafeInvoke(eventCancelGrave, this);
        else
            Utility.SafeInvoke(eventSelectGrave, this);
    }

    public int GetCardNumber { get { return m_cardInfo.CardNumber; } }
}

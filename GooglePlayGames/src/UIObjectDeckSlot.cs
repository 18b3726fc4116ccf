using System;
using UnityEngine;

/// <summary>
/// One saved deck in the lobby list: name, clan, card count and a check mark. Clicking a slot that
/// holds a deck checks it and reports its deck number through eventDeckSelect.
/// </summary>
public class UIObjectDeckSlot : MonoBehaviour
{
    public UILabel labelDeckName;
    public UISprite spriteClan;
    public UILabel labelDeckCount;
    public GameObject objCheck;
    public GameObject btnSlot;

    public Action<int> eventDeckSelect;

    int m_deckNumber = -1;

    void Awake()
    {
        UIEventListener.Get(btnSlot).onClick = OnClickFunction;
    }

    /// <summary>
    /// A null deck empties the slot and clears its check mark.
    /// </summary>
    public void SetData(AccountUserDeck userDeck)
    {
        if (userDeck == null)
        {
            m_deckNumber = -1;
            labelDeckName.text = string.Empty;
            spriteClan.spriteName = string.Empty;
            labelDeckCount.text = string.Empty;
            SetChackIcon(false);
            return;
        }

        m_deckNumber = userDeck.deckNumber;
        labelDeckName.text = userDeck.deckName;
        spriteClan.spriteName = CommonDefine.ClanAlpaName[userDeck.clanId];
        labelDeckCount.text = Localization.Get("CostNumber", userDeck.listCodeKey.Count, CommonDefine.CurrentCardMaxCount);
    }

    public void SetChackIcon(bool isCheck)
    {
        objCheck.SetActive(isCheck);
    }

    void OnClickFunction(GameObject go)
    {
        if (m_deckNumber < 0)
            return;
        SetChackIcon(true);
        Utility.SafeInvoke(eventDeckSelect, m_deckNumber);
    }

    public int GetDeckNumber { get { return m_deckNumber; } }
}

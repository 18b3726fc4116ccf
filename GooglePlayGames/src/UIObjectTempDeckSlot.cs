using System;
using UnityEngine;

/// <summary>
/// One card place of a deck being built. Clicking a filled slot reports its slot number through
/// eventClear; an empty slot shows the deck's clan.
/// </summary>
public class UIObjectTempDeckSlot : UIObjectDefaultCard
{
    public enum ActiveCardState { UnEquipCard, EquipCard }

    public GameObject btnSlot;

    public Action<int> eventClear;

    ActiveCardState m_cardState = ActiveCardState.UnEquipCard;
    int m_slotNumber;
    int m_clanId;
    long m_nfcKey;
    string m_nfcCode = string.Empty;

    void Awake()
    {
        UIEventListener.Get(btnSlot).onClick = OnClickFunction;
    }

    public void SetClan(int clanId)
    {
        m_clanId = clanId;
        if (m_cardState == ActiveCardState.UnEquipCard)
            spriteClan.spriteName = CommonDefine.ClanName[clanId];
    }

    /// <summary>
    /// nfcKey is the card's code key; nfcCode the scanned NFC text (empty for cards already saved).
    /// </summary>
    public void SetData(CardInfo cardInfo, int slotNumber, long nfcKey, string nfcCode)
    {
        base.SetData(cardInfo);
        m_slotNumber = slotNumber;
        m_nfcKey = nfcKey;
        m_nfcCode = nfcCode;
        m_cardState = ActiveCardState.EquipCard;
    }

    /// <summary>
    /// Empties the slot; it stays shown so the grid keeps its places.
    /// </summary>
    public void Clear()
    {
        base.SetData(null);
        m_nfcKey = 0;
        m_nfcCode = string.Empty;
        m_cardState = ActiveCardState.UnEquipCard;
        SetClan(m_clanId);
    }

    void OnClickFunction(GameObject go)
    {
        if (m_cardState == ActiveCardState.EquipCard)
            Utility.SafeInvoke(eventClear, m_slotNumber);
    }

    public ActiveCardState GetCardState { get { return m_cardState; } }

    /// <summary>
    /// 0 while the slot is empty.
    /// </summary>
    public int GetCardKey { get { return m_cardState == ActiveCardState.EquipCard ? m_cardInfo.CardKey : 0; } }

    public long GetNfcKey { get { return m_nfcKey; } }

    public string GetNFCCode { get { return m_nfcCode; } }
}

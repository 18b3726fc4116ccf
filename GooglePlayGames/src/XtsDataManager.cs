using System.Collections.Generic;
using Common;
using UnityEngine;

/// <summary>
/// The game's tables, read from the folder the data patch writes (ResourceManager's target folder).
/// Kept across scene changes.
/// </summary>
public class XtsDataManager : MonoSingleton<XtsDataManager>
{
    DataManager m_dataManager;

    protected override void OnAwake()
    {
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Reads every patched table again; called once the data patch has finished.
    /// </summary>
    public void Initialize()
    {
        m_dataManager = new DataManager(ResourceManager.GetTargetDirectory());
        m_dataManager.LoadDatas();
    }

    public DataManager BaseDataManager
    {
        get { return m_dataManager; }
    }

    public List<BaseCard> listBaseCard()
    {
        return BaseDataManager.Cards;
    }

    public List<BaseNFC> listBaseNFC()
    {
        return BaseDataManager.NFCs;
    }

    /// <summary>
    /// Null when the key is not in BT_Card.
    /// </summary>
    public BaseCard GetBaseCardKey(int cardKey)
    {
        BaseCard card;
        BaseDataManager.Card_CardKeys.TryGetValue(cardKey, out card);
        return card;
    }

    /// <summary>
    /// Null when the key is not in BT_NFC.
    /// </summary>
    public BaseNFC GetBaseNfcCard(int cardKey)
    {
        BaseNFC card;
        BaseDataManager.NFC_CardKeys.TryGetValue(cardKey, out card);
        return card;
    }

    /// <summary>
    /// True when the key is a BT_NFC row of a leader card.
    /// </summary>
    public bool TryGetBaseLeaderNFCId(int cardKey, out BaseNFC leader)
    {
        leader = GetBaseNfcCard(cardKey);
        return leader != null && leader.CardType == CardType.Leader;
    }

    /// <summary>
    /// The BT_SKill row of the card, or null.
    /// </summary>
    public BaseSKill GetBaseSkillKey(int cardKey)
    {
        return BaseDataManager.SKills.Find(r => r.CardKey == cardKey);
    }

    /// <summary>
    /// The text of the key, or an empty string when the key is not in BT_Text.
    /// </summary>
    public string GetBaseTextKey(int textKey)
    {
        BaseText text = BaseDataManager.Texts.Find(r => r.TextKey == textKey);
        return text != null ? text.Kr : string.Empty;
    }

    /// <summary>
    /// The quick chats of a leader: the BT_QuickChat rows whose GroupKey is the leader's card key.
    /// </summary>
    public List<BaseQuickChat> GetQuickChetKey(int leaderCardKey)
    {
        return BaseDataManager.QuickChats.FindAll(r => r.GroupKey == leaderCardKey);
    }

    /// <summary>
    /// The tier of a score: the BT_Class row with the highest Value not above the score, or the
    /// lowest row when the score is below them all. Null only when the table is empty.
    /// </summary>
    public BaseClass GetTierScore(int score)
    {
        BaseClass tier = null;
        BaseClass lowest = null;
        foreach (BaseClass row in BaseDataManager.Classs)
        {
            if (lowest == null || row.Value < lowest.Value)
                lowest = row;
            if (row.Value <= score && (tier == null || row.Value > tier.Value))
                tier = row;
        }
        return tier ?? lowest;
    }
}

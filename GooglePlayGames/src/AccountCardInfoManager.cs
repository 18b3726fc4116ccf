/*
 * Holds a card catalogue built from XtsDataManager's base cards, plus match tables for the
 * local player and the opponent. Each side has a dictionary from in-match card number to CardInfo
 * for its deck, and a list for its hand. Cards must be registered with SetPlayerDeckGameCard or
 * SetGuestDeckGameCard before SetHandCard can put them in a hand, because hand additions look the
 * number up in that dictionary. GetActiveCard picks a side by comparing the given team with
 * AccountManager's UserTeam. Removing a card from the hand keeps its deck entry, and
 * RemoveActiveCard drops only the deck entry.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

using Common;
using AlphaCommon;

/// <summary>
/// 계정 카드 관련 정보.
/// </summary>
public class AccountCardInfoManager
{
    /// <summary>
    /// Selects which side's tables the hand and removal methods touch; None makes those methods do
    /// nothing.
    /// </summary>
    public enum PlayerType
    {
        None = 0,
        Player = 1,
        Guest = 2
    }

    private static AccountCardInfoManager s_instance;

    /// <summary>
    /// Filled by the constructor and again by Clear, with CardInfo entries that carry no in-match
    /// card number; GetCardInfoKey searches it by CardKey.
    /// </summary>
    private List<CardInfo> m_totalCardInfolist = new List<CardInfo>();  // 카드종류 리스트.
    /// <summary>
    /// Player's hand, holding the same CardInfo references as the dictionary; calling SetHandCard
    /// twice with one number puts the card here twice.
    /// </summary>
    private List<CardInfo> m_listPlayerCardInfo = new List<CardInfo>();
    /// <summary>
    /// Keyed by in-match card number; the first registration of a number is kept and later ones
    /// with the same number are ignored.
    /// </summary>
    private Dictionary<int, CardInfo> m_dicPlayerCardInfo = new Dictionary<int, CardInfo>();
    private List<CardInfo> m_listGuestCardInfo = new List<CardInfo>();
    private Dictionary<int, CardInfo> m_dicGuestCardInfo = new Dictionary<int, CardInfo>();

    /// <summary>
    /// 인스턴스를 반환.
    /// </summary>
    public static AccountCardInfoManager Instance
    {
        get
        {
            // Created on first access; the constructor fills the catalogue from listBaseCard.
            if (s_instance == null)
            {
                s_instance = new AccountCardInfoManager();
            }
            return s_instance;
        }
    }

    /// <summary>
    /// 생성자: 내부 초기화.
    /// </summary>
    private AccountCardInfoManager()
    {
        LoadData();
    }

    // 데이터 로드.
    void LoadData()
    {
        // 카드 종류를 리스트로 할당 하기. 플레이어 카드 구분.
        AddCradType();
    }

    public Texture PTFullPath(string order)
    {
        // Loads from the Resources path "CardImage/" plus the given string; Resources.Load gives
        // null when no asset is there, and the cast keeps it null.
        return (Texture)Resources.Load("CardImage/" + order, typeof(Texture));
    }

    // 카드 종류를 리스트로 할당하는 함수.
    void AddCradType()
    {
        List<Common.BaseCard> TempCardlist = MonoSingleton<XtsDataManager>.Instance.listBaseCard();

        for (int i = 0; i < TempCardlist.Count; i++)
        {
            m_totalCardInfolist.Add(new CardInfo(TempCardlist[i]));
        }
    }

    /// <summary>
    /// 모든 정보를 정리.
    /// </summary>
    public void Clear()
    {
        this.m_totalCardInfolist.Clear();
        AddCradType();
        this.m_dicGuestCardInfo.Clear();
        this.m_listGuestCardInfo.Clear();
        this.m_dicPlayerCardInfo.Clear();
        this.m_listPlayerCardInfo.Clear();
    }

    /// <summary>
    /// Empties only the hand list; deck entries stay, so the redrawn hand can be rebuilt with
    /// SetHandCard from the same card numbers.
    /// </summary>
    public void MulliganPlayerClear()
    {
        this.m_listPlayerCardInfo.Clear();
    }

    public void MulliganGuestClear()
    {
        this.m_listGuestCardInfo.Clear();
    }

    #region Active Card

    // 해당 카드 타입.
    public CardInfo GetActiveCard(AlphaCommon.ePlayTeamType team, int cardnumber)
    {
        // Both team enums are compared as ints, so ePlayTeamType and RoomTeamType must number each
        // team the same way; a match returns the player's card, anything else the opponent's.
        if ((int)AccountManager.Instance.UserTeam == (int)team)
        {
            return GetUserCardInfoNumber(cardnumber);
        }
        else
        {
            return GetGuestCardInfoNumber(cardnumber);
        }
    }

    public CardInfo GetUserCardInfoNumber(int number)
    {
        CardInfo card = null;
        // Returns null when the number was never registered or was removed by RemoveActiveCard.
        if (m_dicPlayerCardInfo.TryGetValue(number, out card))
        {
            return card;
        }

        return card;
    }

    public CardInfo GetGuestCardInfoNumber(int number)
    {
        CardInfo card = null;
        if (m_dicGuestCardInfo.TryGetValue(number, out card))
        {
            return card;
        }
        return card;
    }

    public CardInfo GetCardInfoKey(int key)
    {
        // Linear search that returns the first catalogue entry with this CardKey, or null.
        return m_totalCardInfolist.Find(r => r.CardKey == key);
    }

   
    public void RemoveHandCardGameCard(PlayerType  playrType, int cardnumber)
    {
        switch (playrType)
        {
            case PlayerType.None:
                {

                }
                break;
            case PlayerType.Player:
                {
                    if (m_dicPlayerCardInfo.ContainsKey(cardnumber))
                    {
                        CardInfo cardInfo = m_dicPlayerCardInfo[cardnumber];
                        // List.Remove drops only the first matching reference, and the card stays
                        // in the deck dictionary.
                        m_listPlayerCardInfo.Remove(cardInfo);
                    }
                    else
                    {
                        // 카드 번호가 존재하지 않음.
                    }
                }
                break;
            case PlayerType.Guest:
                {
                    if (m_dicGuestCardInfo.ContainsKey(cardnumber))
                    {
                        CardInfo cardInfo = m_dicGuestCardInfo[cardnumber];
                        m_listGuestCardInfo.Remove(cardInfo);
                    }
                    else
                    {
                        // 카드 번호가 존재하지 않음.
                    }
                }
                break;
        }
    }


    public void RemoveActiveCard(PlayerType playrType, int cardnumber)
    {
        switch (playrType)
        {
            case PlayerType.None:
                {

                }
                break;
            case PlayerType.Player:
                {
                    if (m_dicPlayerCardInfo.ContainsKey(cardnumber))
                    {
                        // Drops only the dictionary entry; a copy of the card already in the hand
                        // list stays there.
                        m_dicPlayerCardInfo.Remove(cardnumber);
                    }
                    else
                    {
                        // 카드 번호가 존재하지 않음.
                    }
                }
                break;
            case PlayerType.Guest:
                {
                    if (m_dicGuestCardInfo.ContainsKey(cardnumber))
                    {
                        m_dicGuestCardInfo.Remove(cardnumber);
                    }
                    else
                    {
                        // 카드 번호가 존재하지 않음.
                    }
                }
                break;
        }
    }
    // 덱에 있는 카드.

    /// <summary>
    /// 인게임 시작시.
    /// </summary>
    public void SetPlayerDeckGameCard(int cardNumber , int key)
    {
        // Fetches the whole base card list on every call and searches it linearly for the key.
        List<Common.BaseCard> TempCardlist = MonoSingleton<XtsDataManager>.Instance.listBaseCard();

        Common.BaseCard BC = TempCardlist.Find(r => r.CardKey == key);

        // The first registration of a card number wins; a repeated number with a different key is
        // ignored.
        if (m_dicPlayerCardInfo.ContainsKey(cardNumber) == false)
        {
            CardInfo cardInfo = new CardInfo(BC,cardNumber);
            m_dicPlayerCardInfo.Add(cardNumber, cardInfo);
        }
    }

    public void SetGuestDeckGameCard(int cardNumber ,int key)
    {
        List<Common.BaseCard> TempCardlist = MonoSingleton<XtsDataManager>.Instance.listBaseCard();

        Common.BaseCard BC = TempCardlist.Find(r => r.CardKey == key);

        if (m_dicGuestCardInfo.ContainsKey(cardNumber) == false)
        {
            CardInfo cardInfo = new CardInfo(BC, cardNumber);
            m_dicGuestCardInfo.Add(cardNumber, cardInfo);
        }
    }

    /// <summary>
    /// 패에 있는 카드.
    /// </summary>
    /// <param name="player"></param>
    /// <param name="cardNumber"></param>
    public void SetHandCard(PlayerType player, int cardNumber)
    {
        switch (player)
        {
            case PlayerType.None:
                {

                }
                break;
            case PlayerType.Player:          // 플레이어 유저 핸드 카드.
                {
                    // An unregistered number is skipped silently, so the deck entry must exist
                    // before the card is drawn.
                    if (m_dicPlayerCardInfo.ContainsKey(cardNumber) == true)
                    {
                        CardInfo cardInfo = m_dicPlayerCardInfo[cardNumber];
                        m_listPlayerCardInfo.Add(cardInfo);
                    }
                }
                break;
            case PlayerType.Guest:          // 게스트 유저 핸드 카드.
                {
                    if (m_dicGuestCardInfo.ContainsKey(cardNumber) == true)
                    {
                        CardInfo cardInfo = m_dicGuestCardInfo[cardNumber];
                        m_listGuestCardInfo.Add(cardInfo);
                    }
                }
                break;
        }
    }


    public List<CardInfo> GetlistUserCard
    {
        // Returns the live list rather than a copy, so changes made by callers change this hand
        // state.
        get { return m_listPlayerCardInfo; }
    }
    public List<CardInfo> GetlistGuestCard
    {
        get { return m_listGuestCardInfo; }
    }

    #endregion
}

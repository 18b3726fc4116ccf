/*
 * Keeps the signed-in account in a singleton that one of two LogIn overloads fills from a login
 * notification: nickname, rating score, uid, owned cards and saved decks, with the extended
 * overload also taking the chat channel. Every owned card goes into the active list, and a card
 * that XtsDataManager recognises as a leader also goes into the leader list. Match setup runs
 * through SetRoom and SetUserGameData, which record the player's team, the opening HP, soul, deck,
 * grave, leader key and time, and wrap the opponent's data. The Refresh methods then update single
 * values during play, and Clear returns almost everything to its starting values.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;
using AlphaCommon;

/// <summary>
/// 계정 관련 정보.
/// </summary>
public class AccountManager
{
    private static AccountManager s_instance;

    private int maxHp = 0;
    private int HP = 0;
    private int Soul = 0;
    /// <summary>
    /// Set from match data by SetUserGameData, and overwritten with the number of saved decks by
    /// every SetRefreshCardDeck call.
    /// </summary>
    private int DeckCount = 0;
    /// <summary>
    /// Starts at 1, is set back to 1 by Clear, and is changed only by SetDeck.
    /// </summary>
    private int DeckNumber = 1;
    private int Grave = 0;
    private int LeaderMasterKey = 0;
    private int TierScore = 0;
    private int NextTierScore = 0;
    private int RemainTime = 0;

    private long m_uid = 0;
    private string m_nickName = string.Empty;
    private int chatNumber = 0;

    private InGameGuestData m_GuestRoomData = null;         // 게스트 스타 클랜
    private InGameGuestUserData m_GuestUserData = null;  // 게스트 핸드 에 있는 카드 정보.


    /// <summary>
    /// Saved decks keyed by deck number; SetRefreshCardDeck replaces an existing entry instead of
    /// adding a second one.
    /// </summary>
    private Dictionary<int, AccountUserDeck> m_dicAccountCardDeck = new Dictionary<int, AccountUserDeck>();

    // 유저 카드 정보.
    private List<AccountUserCard> m_accountActiveUserCard = new List<AccountUserCard>();

    // 로그인시 받오는 리더 카드 정보.
    private List<AccountUserCard> m_accountLeaderCardInfo = new List<AccountUserCard>();

    private bool m_isFirstSelect = false;  // 제일 먼저 시작한 쪽.

    /// <summary>
    /// Starts as Red and is overwritten by SetRoom and SetUserGameData; Clear leaves it unchanged.
    /// </summary>
    CommonDefine.RoomTeamType m_playerTeam = CommonDefine.RoomTeamType.Red;

    /// <summary>
    /// 인스턴스를 반환.
    /// </summary>
    public static AccountManager Instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = new AccountManager();
            }
            return s_instance;
        }
    }

    /// <summary>
    /// 생성자: 내부 초기화.
    /// </summary>
    private AccountManager()
    {
    }

    public void LogIn(AlphaCommon.LoginExNotify UserData)
    {
        // Cards are appended to the existing lists, so a second login without Clear keeps the
        // earlier entries next to the new ones.
        m_nickName = UserData.Nick;
        TierScore = UserData.Record.Score;
        m_uid = UserData.UID;
        // Only this overload records the channel; the LoginNotify overload leaves chatNumber as it
        // was.
        this.chatNumber = UserData.Channel.Number;
        // 초기 카드 들.
        for (int i = 0; i < UserData.Cards.Count; i++)
        {
            SetAddCard(UserData.Cards[i].CardKey, UserData.Cards[i].CodeKey);
        }

        for(int i = 0; i <UserData.Decks.Count; i ++)
        {
            // Each deck is stored under its Deck number; when two decks share a number, the later
            // one replaces the earlier.
            SetRefreshCardDeck(UserData.Decks[i].Deck, new AccountUserDeck(UserData.Decks[i].Cards, UserData.Decks[i].DeckName, UserData.Decks[i].ClanType, UserData.Decks[i].Deck));
        }
    }

    public void LogIn(AlphaCommon.LoginNotify UserData)
    {
        m_nickName = UserData.Nick;
        TierScore = UserData.Record.Score;
        m_uid = UserData.UID;

        for(int i = 0 ; i < UserData.Cards.Count ; i ++)
        {
            SetAddCard(UserData.Cards[i].CardKey, UserData.Cards[i].CodeKey);
        }


        for (int i = 0; i < UserData.Decks.Count; i++)
        {

            SetRefreshCardDeck(UserData.Decks[i].Deck, new AccountUserDeck(UserData.Decks[i].Cards, UserData.Decks[i].DeckName, UserData.Decks[i].ClanType, UserData.Decks[i].Deck));
        }
    }


    public void SetNickName(string NickName)
    {
        m_nickName = NickName;
    }

    /// <summary> 인게임에서 최초에 받은 정보</summary>
    public void SetUserGameData(AlphaCommon.GamePlayData data, AlphaCommon.GamePlayData guestData)
    {
        // Overwrites the opening match values from the player's GamePlayData, replacing whatever
        // login or earlier refreshes had stored.
        HP = data.Power;
        Soul = data.Soul;
        DeckCount = data.Deck;
        Grave = data.Grave;
        LeaderMasterKey = data.LeaderKey;
        RemainTime = data.RemainSecond;
        m_playerTeam = (CommonDefine.RoomTeamType)data.Team;

        // Opponent data is wrapped only when present; passing null keeps the previous
        // m_GuestUserData rather than clearing it.
        if(guestData != null)
        {
            m_GuestUserData = new InGameGuestUserData(guestData);
        }
    }

    public void SetRoom(AlphaCommon.ePlayTeamType playerteam, AlphaCommon.RoomPlayData guestData)
    {
        // Casts between the two team enums by numeric value, the same mapping that SetFirstSelect
        // and GetActiveCard rely on.
        m_playerTeam = (CommonDefine.RoomTeamType)playerteam;

        if(guestData != null)
        {
            m_GuestRoomData = new InGameGuestData(guestData);
        }
    }

    public void SetFirstSelect(AlphaCommon.ePlayTeamType playerteam)
    {
        // Reads UserTeam through the singleton, which is this same object; the result is true when
        // the given team is the player's team, so the team must already be set by SetRoom or
        // SetUserGameData.
        m_isFirstSelect = (int)AccountManager.Instance.UserTeam == (int)playerteam ? true : false;
    }

    /// <summary>
    /// 덱 번호.
    /// </summary>
    /// <param name="deckKey"></param>
    public void SetDeck(int deckKey)
    {
        this.DeckNumber = deckKey;
    }

    public void RefreshSoul(int soul)
    {
        this.Soul = soul;
    }

    public void RefreshHp(int _Hp)
    {
        this.HP = _Hp;
    }


    public void RefreshScore(int score)
    {
        this.TierScore = score;
    }
    /// <summary> 인게임이 아닌 곳에서 사용시 다음 티어 점수만 넣어줌 </summary>
    public void NextScore(int score)
    {
        this.NextTierScore = score;
    }

    /// <summary> 계정 카드 정보 추가 </summary>
    public void SetAddCard(int key , long cardCode)
    {
        // The new BaseNFC is replaced through the out parameter and only the boolean is used; a
        // leader key gets two separate AccountUserCard objects, one in each list.
        Common.BaseNFC baseNfc = new Common.BaseNFC();

        if(MonoSingleton<XtsDataManager>.Instance.TryGetBaseLeaderNFCId(key , out baseNfc) == true)
        {
            m_accountLeaderCardInfo.Add(new AccountUserCard(key, cardCode));
        }
        m_accountActiveUserCard.Add(new AccountUserCard(key, cardCode));
    }

    /// <summary> 계정 리스트에 카드 계정 삭제 </summary>
    public void AccountRemoveCardCode(long cardCode)
    {
        // Compares the long codes by value and removes the first card with that code; an unknown
        // code leaves the list unchanged.
        AccountUserCard accountInfo = this.m_accountActiveUserCard.Find(r => r.CardCode.Equals(cardCode));
        if(accountInfo != null)
        {
            this.m_accountActiveUserCard.Remove(accountInfo);
        }
        else
        {
            // 유저에 없는 카드이다.
        }
    }

    public void AccountRemoveLeaderCardCode(long cardCode)
    {
        // An unknown code changes neither list.
        AccountUserCard accountInfo = this.m_accountLeaderCardInfo.Find(r => r.CardCode.Equals(cardCode));
        if (accountInfo != null)
        {
            this.AccountRemoveCardCode(cardCode);
            this.m_accountLeaderCardInfo.Remove(accountInfo);
        }
        else
        {
            // 유저에 없는 카드이다.
        }
    }

    /// <summary>
    /// 카드 계정 보유하고 잇는 카드인지 체크 한다.
    /// </summary>
    /// <param name="cardCode"></param>
    /// <returns></returns>
    public bool AcccountUserCardCheck(long cardCode)
    {
        // Searches the active list through UserCardlist; leader cards count as owned because
        // SetAddCard puts them in that list as well.
        AccountUserCard accountInfo = UserCardlist.Find(r => r.CardCode.Equals(cardCode));

        return accountInfo != null ? true : false;
    }

    /// <summary> 계정 덱 관리 </summary>
    public void SetRefreshCardDeck(int deckNumber , AccountUserDeck _UserCardDeck)
    {
        if(m_dicAccountCardDeck.ContainsKey(deckNumber) == false)
        {
            this.m_dicAccountCardDeck.Add(deckNumber, _UserCardDeck);
        }
        else
        {
            m_dicAccountCardDeck[deckNumber] = _UserCardDeck;
        }
        // The count follows the dictionary size; for example, saving decks 1, 2 and then 2 again
        // leaves a count of 2.
        DeckCount = m_dicAccountCardDeck.Count;
    }

    /// <summary> 덱 카드 삭제 </summary>
    public void SetRemoveDeck(int deckNumber , List<long> _listRemoveCard)
    {
        // Removes the whole deck entry, and an unknown deck number does nothing.
        if(m_dicAccountCardDeck.ContainsKey(deckNumber) == true)
        {
            m_dicAccountCardDeck.Remove(deckNumber);
        }
    }

    /// <summary> 덱 카드 정보 가져오기 </summary>
    public bool TryGetCardDeck(int deck , out AccountUserDeck _listCard)
    {
        return m_dicAccountCardDeck.TryGetValue(deck , out _listCard);
    }

    /// <summary> 클랜별 덱 리스트 </summary>
    public bool TryGetListClan(int clanId , out List<AccountUserDeck> listUserDeck)
    {
        // A fresh list is always created, so the out value is empty but never null when the method
        // returns false.
        listUserDeck = new List<AccountUserDeck>();
        foreach (var item in m_dicAccountCardDeck)
        {
            if(item.Value.clanId.Equals(clanId))
            {
                listUserDeck.Add(item.Value);
            }
        }

        if (listUserDeck.Count > 0)
            return true;
        else
            return false;
    }
    /// <summary> 보유 시간 리프레쉬 </summary>
    public void RefreshRemainTime(int remainTime)
    {
        this.RemainTime = remainTime;
    }

    ///<summary>채널번호 갱신</summary>
    public void RefreshchatNumber(int ChannelNumber)
    {
        this.chatNumber = ChannelNumber;
    }

    /// <summary> InGame에서 사용하는 스타 기사 카드 </summary>
    public CardInfo GetUserNFCCardInfo(long nfcCode)
    {
        // An unowned code gives key 0, which is looked up like any other key; null comes back when
        // no base card is found.
        int getCardKey = GetUserCardKey(nfcCode);

        Common.BaseNFC baseCard = MonoSingleton<XtsDataManager>.Instance.GetBaseNfcCard(getCardKey);

        if (baseCard == null) return null;

        return new CardInfo(baseCard);
    }

    public int GetUserCardKey(long code)
    {
        // 0 is the result for a code that is not in the active list.
        int card = 0;
        AccountUserCard accountInfo = m_accountActiveUserCard.Find(r => r.CardCode.Equals(code));
        if (accountInfo != null)
        {
            card = accountInfo.CardKey;
        }
        else
        {
            // 유저에 없는 카드이다.
        }
        return card;
    }


    /// <summary> 정리. </summary>
    public void Clear()
    {
        // Every listed field returns to its declared starting value, including DeckNumber back to
        // 1; nickname and team are not reset here.
        this.maxHp = 0;
        this.HP = 0;
        this.Soul = 0;
        this.DeckCount = 0;
        this.DeckNumber = 1;
        this.Grave = 0;
        this.LeaderMasterKey = 0;
        this.TierScore = 0;
        this.NextTierScore = 0;
        this.RemainTime = 0;
        this.m_uid = 0;
        this.chatNumber = 0;

        this.m_dicAccountCardDeck.Clear();
        this.m_accountActiveUserCard.Clear();
        this.m_accountLeaderCardInfo.Clear();
        this.m_GuestRoomData = null;
        this.m_GuestUserData = null;
        m_isFirstSelect = false;
    }

    /// <summary>
    /// 계정 활성화 된  카드 리스트
    /// </summary>
    public List<AccountUserCard> UserCardlist
    {
        // Returns the live list rather than a copy; the leader list and deck dictionary below are
        // returned the same way.
        get { return m_accountActiveUserCard; }
    }

    /// <summary>
    /// 계정 리더 카드 리스트 
    /// </summary>
    public List<AccountUserCard> UserLeaderCardList
    {
        get { return m_accountLeaderCardInfo; }
    }

    /// <summary>
    /// 계정 덱 카드 리스트.
    /// </summary>
    public Dictionary<int, AccountUserDeck> UserCardDeck
    {
        get { return m_dicAccountCardDeck; }
    }

    /// <summary>
    /// Read by AccountCardInfoManager.GetActiveCard and by SetFirstSelect to tell the local side
    /// from the opponent.
    /// </summary>
    public CommonDefine.RoomTeamType UserTeam
    {
        get { return m_playerTeam; }
    }
    /// <summary>
    /// Holds either the match deck value or the saved deck count, whichever was set last.
    /// </summary>
    public int GetDeckTotalCount
    {
        get { return this.DeckCount; }
    }
    /// <summary>
    /// 유저 닉 네임 가져오기.
    /// </summary>
    public string NickName
    {
        get
        {
            return m_nickName;
        }
    }
    /// <summary>
    /// 유저 uid 가져오기.
    /// </summary>
    public long UID
    {
        get
        {
            return m_uid;
        }
    }

    /// <summary>
    /// 덱 번호 반환.
    /// </summary>
    public int GetDeckNumber
    {
        get
        {
            return this.DeckNumber;
        }
    }

    public int GetMasterKey
    {
        get { return this.LeaderMasterKey; }
    }
    /// <summary>
    /// 체력 반환.
    /// </summary>
    public int GetHP
    {
        get { return this.HP; }
    }

    /// <summary>
    /// 소울 반환.
    /// </summary>
    public int GetSoul
    {
        get { return this.Soul; }
    }

    public int GetScore
    {
        get { return this.TierScore; }
    }

    public int GetNextScore
    {
        get { return this.NextTierScore; }
    }

    public bool IsFirstSelect
    {
        get { return m_isFirstSelect; }
    }

    /// <summary>
    /// Null until SetRoom receives opponent data, and null again after Clear.
    /// </summary>
    public InGameGuestData RoomGuestRoomData
    {
        get { return m_GuestRoomData; }
    }

    // 게스트 정보.
    public InGameGuestUserData GuestUserData
    {
        // Null until SetUserGameData receives opponent data, and null again after Clear.
        get { return m_GuestUserData; }
    }

    public int GetRemainTime
    {
        get { return this.RemainTime; }
    }

    /// <summary>
    /// Set only by the LoginExNotify login or by RefreshchatNumber, and set back to 0 by Clear.
    /// </summary>
    public int GetChannelNumber
    {
        get { return this.chatNumber; }
    }
}

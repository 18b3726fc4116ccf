/*
 * Plain holders that copy values from packet types: InGameGuestUserData mirrors a player's in-game
 * state from GamePlayData, InGameGuestData keeps a room player's nick, id and team, and the card
 * and deck types store what their constructors receive.
 */
using System;
using System.Collections.Generic;
using AlphaCommon;
using static CommonDefine;

public class InGameGuestUserData
{
    public int HP;
    public int Soul;
    public int Deck;
    public int Grave;
    public int MasterKey;
    public int DeckNumber;
    public int RemainTime;
    public string NickName;

    /// <summary>
    /// Sets the same fields as UpdateData; neither method assigns DeckNumber, so it stays 0.
    /// </summary>
    public InGameGuestUserData(GamePlayData data)
    {
        HP = data.Power;
        Soul = data.Soul;
        Deck = data.Deck;
        Grave = data.Grave;
        NickName = data.Nick;
        MasterKey = data.LeaderKey;
        RemainTime = data.RemainSecond;
    }
    public void UpdateData(GamePlayData data)
    {
        HP = data.Power;
        Soul = data.Soul;
        Deck = data.Deck;
        Grave = data.Grave;
        MasterKey = data.LeaderKey;
        NickName = data.Nick;
        RemainTime = data.RemainSecond;
    }

    public void RefreshRemainTime(int remainTime)
    {
        RemainTime = remainTime;

        // Negative input is clamped to zero, e.g. -3 becomes 0 while 5 stays 5.
        if (RemainTime <= 0)
        {
            RemainTime = 0;
        }
    }
}

public class InGameGuestData
{
    public string NickName;
    public Int64 uid;
    public RoomTeamType team;

    public InGameGuestData(RoomPlayData data)
    {
        NickName = data.Nick;
        uid      = data.UID;
        // The raw Team number is cast to the enum without checking it is a defined value.
        team     = (CommonDefine.RoomTeamType)data.Team;
    }
}

public class AccountUserCard
{
    public Int32 CardKey;
    public Int64 CardCode;

    public AccountUserCard(int _key, Int64 _cardCode)
    {
        CardKey = _key;
        CardCode = _cardCode;
    }
}

public class AccountUserDeck
{
    public List<Int64> listCodeKey;
    public string deckName;
    public Int32 clanId;
    public Int32 deckNumber;

    public AccountUserDeck(List<Int64> _listdeckCodeKey, String name, Int32 _clanId, Int32 _deckNumber)
    {
        // The caller's list is stored by reference, so later changes to it show here.
        listCodeKey = _listdeckCodeKey;
        deckName = name;
        clanId = _clanId;
        deckNumber = _deckNumber;
    }
}

// A plain stand-in for the game's server: sign-in, nickname and login commands.
using System;
using System.Collections.Generic;
using System.Linq;
using AlphaCommon;

namespace StubServer;

public partial class GameServer
{
    void AddAccountHandlers()
    {
        On<PlatformLoginRequest>("PlatformLogin", PlatformLogin);
        OnUser<UserCreateRequest>("UserCreate", UserCreate);
        OnUser<LoginExRequest>("LoginEx", LoginEx);
    }

    /// <summary>
    /// Guest: an empty LoginID makes a new account with a new id, a saved one finds its
    /// account. Google: the account of the id given. IsUserCreate tells whether the account
    /// already has its nickname (the client then goes on to LoginEx).
    /// </summary>
    void PlatformLogin(Request request, PlatformLoginRequest req)
    {
        string loginId = req.LoginID ?? "";
        switch (req.LoginType)
        {
            case ePlatFormType.Guest:
                if (loginId.Length == 0)
                    loginId = "guest-" + Guid.NewGuid().ToString("N");
                break;
            case ePlatFormType.Google:
                if (loginId.Length == 0)
                {
                    request.Fail(UserErrorType.Error_PlatformLogin_UserLogin, "no account id");
                    return;
                }
                break;
            default:
                request.Fail(UserErrorType.Error_PlatformLogin_PlatFromType, "unknown sign-in type");
                return;
        }

        Account account = accounts.Find(a => a.Platform == req.LoginType && a.LoginID == loginId);
        if (account == null)
        {
            account = new Account { UID = nextUid++, Platform = req.LoginType, LoginID = loginId };
            accounts.Add(account);
        }
        request.Session.Account = account;
        request.Reply(new PlatformLoginNotify { UID = account.UID, IsUserCreate = account.Nick != null, LoginID = loginId });
    }

    /// <summary>
    /// Gives the account its nickname; a name another account holds is refused.
    /// </summary>
    void UserCreate(Request request, Account account, UserCreateRequest req)
    {
        string nick = (req.Nick ?? "").Trim();
        if (nick.Length == 0)
        {
            request.Fail(UserErrorType.Error_UserCreate_Create, "empty nickname");
            return;
        }
        if (accounts.Any(a => a != account && string.Equals(a.Nick, nick, StringComparison.OrdinalIgnoreCase)))
        {
            request.Fail(UserErrorType.Error_UserCreate_AlreadyNick, "nickname taken");
            return;
        }
        if (account.Nick != null && account.Nick != nick)
        {
            request.Fail(UserErrorType.Error_UserCreate_AlreadyUser, "account already has a nickname");
            return;
        }
        account.Nick = nick;
        request.Reply(new UserCreateNotify { Nick = nick });
    }

    /// <summary>
    /// What LoginEx answers. Leaders: the code keys of the leader cards held, joined
    /// by commas (the client itself finds leaders among Cards).
    /// </summary>
    LoginExNotify Profile(Account account, Session session)
    {
        return new LoginExNotify
        {
            UID = account.UID,
            Nick = account.Nick ?? "",
            Leaders = string.Join(",", account.Cards.Where(c => IsLeader(c.CardKey)).Select(c => c.CodeKey)),
            Cards = new List<CardData>(account.Cards),
            Decks = account.Decks.Values.Select(CopyDeck).ToList(),
            Record = account.Record,
            IsUserCreate = account.Nick != null,
            Channel = ChannelData(session.Channel),
        };
    }

    void LoginEx(Request request, Account account, LoginExRequest req)
    {
        request.Reply(Profile(account, request.Session));
    }

    bool IsLeader(int cardKey)
    {
        CardRow row;
        return tables.Cards.TryGetValue(cardKey, out row) && row.CardType == "Leader";
    }

    static DeckData CopyDeck(DeckData deck)
    {
        return new DeckData { Deck = deck.Deck, DeckName = deck.DeckName, ClanType = deck.ClanType, Cards = new List<long>(deck.Cards) };
    }
}

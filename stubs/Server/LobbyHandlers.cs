// A plain stand-in for the game's server: lobby commands. Chat is relayed to the sessions in the
// sender's channel. NFC codes are decoded with AlphaCommon's CardCode; a physical card (its CodeKey) belongs
// to one account and sits in at most one deck; deleting a deck or taking a card out of one also
// unregisters those cards, as the client does on its side.
using System;
using System.Collections.Generic;
using System.Linq;
using AlphaCommon;

namespace StubServer;

public partial class GameServer
{
    int DeckSize { get { return tables.Handles["DeckCardCount"]; } }
    int MaxCopies { get { return tables.Handles["DeckCardCopyMax"]; } }
    const int MaxDeckSlot = 99;
    static readonly string[] ClanNames = { "None", "Rodella", "Codysia", "Arma", "Etc" };

    void AddLobbyHandlers()
    {
        OnUser<ChatChannelChangeRequest>("ChatChannelChange", ChatChannelChange);
        OnUser<ChatRequest>("Chat", Chat);
        OnUser<NFCCardAddRequest>("NFCCardAdd", NFCCardAdd);
        OnUser<NFCCardRemoveRequest>("NFCCardRemove", NFCCardRemove);
        OnUser<NFCDeckAddRequest>("NFCDeckAdd", NFCDeckAdd);
        OnUser<NFCDeckRemoveRequest>("NFCDeckRemove", NFCDeckRemove);
        OnUser<NFCDeckCardAddRequest>("NFCDeckCardAdd", NFCDeckCardAdd);
        OnUser<NFCDeckCardRemoveRequest>("NFCDeckCardRemove", NFCDeckCardRemove);
    }

    static ChatChannelData ChannelData(int number)
    {
        return new ChatChannelData { Number = number, Name = "Channel " + number };
    }

    void ChatChannelChange(Request request, Account account, ChatChannelChangeRequest req)
    {
        if (req.Number < 1 || req.Number > 99)
        {
            request.Fail(UserErrorType.Error_Chat, "no such channel");
            return;
        }
        request.Session.Channel = req.Number;
        request.Reply(new ChatChannelChangeNotify { Channel = ChannelData(req.Number) });
    }

    /// <summary>
    /// Answers the sender, then sends ChatMessage to every signed-in session in its channel
    /// (the sender too), named with the account's nickname.
    /// </summary>
    void Chat(Request request, Account account, ChatRequest req)
    {
        if (string.IsNullOrEmpty(req.Message))
        {
            request.Fail(UserErrorType.Error_Chat, "empty message");
            return;
        }
        request.Reply(new ChatNotify());
        var message = new ChatOneWayMessage { Name = account.Nick ?? req.Name, Message = req.Message };
        foreach (Session session in sessions.Values)
        {
            if (session.Account != null && session.Connection != null && session.Channel == request.Session.Channel)
                session.Send("ChatMessage", message);
        }
    }

    // Registers one card (the client's leader scan).
    void NFCCardAdd(Request request, Account account, NFCCardAddRequest req)
    {
        CardRow row;
        CardData card = Decode(req.CardCode, out row);
        if (card == null)
        {
            request.Fail(UserErrorType.Error_NFCCardAdd_Code, "unreadable card code");
            return;
        }
        if (row == null)
        {
            request.Fail(UserErrorType.Error_NFCCardAdd_CardRegister, "unknown card " + card.CardKey);
            return;
        }
        if (OwnerOf(card.CodeKey) != null)
        {
            request.Fail(UserErrorType.Error_NFCCardAdd_AlreadyUse, "card already registered");
            return;
        }
        account.Cards.Add(card);
        request.Reply(new NFCCardAddNotify { RefreshCard = card });
    }

    void NFCCardRemove(Request request, Account account, NFCCardRemoveRequest req)
    {
        CardData card = account.Cards.Find(c => c.CodeKey == req.CodeKey);
        if (card == null || DeckOf(account, req.CodeKey) != null)
        {
            request.Fail(UserErrorType.Error_NFCCardRemove_Remove, card == null ? "card not registered" : "card is in a deck");
            return;
        }
        account.Cards.Remove(card);
        request.Reply(new NFCCardRemoveNotify { CodeKey = req.CodeKey });
    }

    /// <summary>
    /// Builds a deck from scanned codes. Codes held by another account or another deck go to
    /// UseCodeKey; codes that are unreadable or break a deck rule go to FailedCodeKey; the rest
    /// make the deck (DeckCodeKey), registering the cards the account did not hold yet
    /// (RefreshCards). No deck is kept when no card fits.
    /// </summary>
    void NFCDeckAdd(Request request, Account account, NFCDeckAddRequest req)
    {
        if (req.DeckSlot < 0 || req.DeckSlot > MaxDeckSlot || account.Decks.ContainsKey(req.DeckSlot) || req.ClanType < 1 || req.ClanType > 3)
        {
            request.Fail(UserErrorType.Error_NFCDeckAdd_Register, "slot taken or clan unknown");
            return;
        }
        var deck = new DeckData { Deck = req.DeckSlot, DeckName = req.DeckName ?? "", ClanType = req.ClanType, Cards = new List<long>() };
        var notify = new NFCDeckAddNotify { RefreshCards = new List<CardData>(), FailedCodeKey = new List<long>(), UseCodeKey = new List<long>() };
        foreach (string code in req.CardCodes ?? new List<string>())
        {
            CardRow row;
            CardData card = Decode(code, out row);
            if (card == null || row == null || DeckRule(account, deck, row, card.CodeKey) != null)
                notify.FailedCodeKey.Add(card == null ? 0 : card.CodeKey);
            else if (InUse(account, deck, card.CodeKey))
                notify.UseCodeKey.Add(card.CodeKey);
            else
            {
                if (!account.Cards.Exists(c => c.CodeKey == card.CodeKey))
                {
                    account.Cards.Add(card);
                    notify.RefreshCards.Add(card);
                }
                deck.Cards.Add(card.CodeKey);
            }
        }
        if (deck.Cards.Count > 0)
        {
            account.Decks[deck.Deck] = deck;
            notify.RefreshDeck = CopyDeck(deck);
        }
        notify.DeckCodeKey = new List<long>(deck.Cards);
        request.Reply(notify);
    }

    void NFCDeckRemove(Request request, Account account, NFCDeckRemoveRequest req)
    {
        DeckData deck;
        if (!account.Decks.TryGetValue(req.DeckSlot, out deck))
        {
            request.Fail(UserErrorType.Error_NFCDeckRemove_Find, "no deck in slot " + req.DeckSlot);
            return;
        }
        account.Decks.Remove(req.DeckSlot);
        account.Cards.RemoveAll(c => deck.Cards.Contains(c.CodeKey));
        request.Reply(new NFCDeckRemoveNotify { DeckSlot = req.DeckSlot, RemoveCodeKeys = new List<long>(deck.Cards) });
    }

    void NFCDeckCardAdd(Request request, Account account, NFCDeckCardAddRequest req)
    {
        DeckData deck;
        if (!account.Decks.TryGetValue(req.DeckSlot, out deck))
        {
            request.Fail(UserErrorType.Error_NFCDeckCardAdd_Register, "no deck in slot " + req.DeckSlot);
            return;
        }
        CardRow row;
        CardData card = Decode(req.CardCode, out row);
        string refused = card == null ? "unreadable card code" : row == null ? "unknown card " + card.CardKey : DeckRule(account, deck, row, card.CodeKey);
        if (refused != null)
        {
            request.Fail(UserErrorType.Error_NFCDeckCardAdd_Code, refused);
            return;
        }
        if (InUse(account, deck, card.CodeKey))
        {
            request.Fail(UserErrorType.Error_NFCDeckCardAdd_AlreadyUse, "card is used elsewhere");
            return;
        }
        CardData owned = account.Cards.Find(c => c.CodeKey == card.CodeKey);
        if (owned == null)
            account.Cards.Add(owned = card);
        deck.Cards.Add(card.CodeKey);
        request.Reply(new NFCDeckCardAddNotify { RefreshDeck = CopyDeck(deck), RefreshCard = owned });
    }

    void NFCDeckCardRemove(Request request, Account account, NFCDeckCardRemoveRequest req)
    {
        DeckData deck;
        if (!account.Decks.TryGetValue(req.DeckSlot, out deck) || !deck.Cards.Contains(req.CodeKey))
        {
            request.Fail(UserErrorType.Error_NFCDeckCardRemove_Remove, "card not in that deck");
            return;
        }
        deck.Cards.Remove(req.CodeKey);
        account.Cards.RemoveAll(c => c.CodeKey == req.CodeKey);
        request.Reply(new NFCDeckCardRemoveNotify { RefreshDeck = CopyDeck(deck), RemoveCodeKey = req.CodeKey });
    }

    // The card a code names, or null when it does not decode; row is its BT_NFC row, if any.
    CardData Decode(string code, out CardRow row)
    {
        row = null;
        CardCode decoded;
        try { decoded = new CardCode(code ?? "", true); }
        catch (Exception) { return null; }
        if (decoded.CodeKey == 0)
            return null;
        tables.Cards.TryGetValue(decoded.CardKey, out row);
        return new CardData
        {
            CodeKey = decoded.CodeKey,
            CountryCode = decoded.CountryCode,
            Season = decoded.Season,
            Episode = decoded.Episode,
            Index = decoded.Index,
            CardKey = decoded.CardKey,
            CardType = decoded.CardType,
            RegDate = DateTime.Now,
        };
    }

    /// <summary>
    /// Why the card may not join the deck, or null: no leaders, the deck's clan or Etc only, at
    /// most MaxCopies of a card, each physical card once, DeckSize cards in all.
    /// </summary>
    string DeckRule(Account account, DeckData deck, CardRow row, long codeKey)
    {
        if (row.CardType == "Leader")
            return "a leader cannot go in a deck";
        if (row.Clan != ClanNames[deck.ClanType] && row.Clan != "Etc")
            return "card of another clan";
        if (deck.Cards.Contains(codeKey))
            return "card already in the deck";
        if (deck.Cards.Count(k => account.Cards.Exists(c => c.CodeKey == k && c.CardKey == row.CardKey)) >= MaxCopies)
            return "too many copies";
        if (deck.Cards.Count >= DeckSize)
            return "deck is full";
        return null;
    }

    // True when another account holds the card or another of this account's decks uses it.
    bool InUse(Account account, DeckData deck, long codeKey)
    {
        Account owner = OwnerOf(codeKey);
        if (owner != null && owner != account)
            return true;
        DeckData other = DeckOf(account, codeKey);
        return other != null && other != deck;
    }

    Account OwnerOf(long codeKey)
    {
        return accounts.Find(a => a.Cards.Exists(c => c.CodeKey == codeKey));
    }

    static DeckData DeckOf(Account account, long codeKey)
    {
        return account.Decks.Values.FirstOrDefault(d => d.Cards.Contains(codeKey));
    }
}

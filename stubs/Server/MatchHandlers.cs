// A plain stand-in for the game's server: matchmaking and the match commands of the player's side
// (see Match.cs for the match and the API other handler files use). A quick match always pairs the
// player with the server's own side; quick play (leader 0) uses a temporary deck.
using System;
using System.Collections.Generic;
using System.Linq;
using AlphaCommon;
using SelleRia.Common;

namespace StubServer;

public partial class GameServer
{
    const int TempLeader = 100001;
    readonly Dictionary<Session, Match> matches = new Dictionary<Session, Match>();
    Dictionary<int, Card> cardStats;
    int matchCount;

    void AddMatchHandlers()
    {
        cardStats = Match.Stats(tables);
        OnUser<RoomQuickRequest>("RoomQuick", RoomQuick);
        OnMatch<RoomLeaveRequest>("RoomLeave", RoomLeave);
        OnMatch<PlayMulliganRequest>("PlayMulligan", PlayMulligan);
        OnMatch<TimeCheckStartRequest>("TimeCheckStart", (request, match, req) => TimeCheck(request, match, req.Team, req.RemainSecond, true));
        OnMatch<TimeCheckEndRequest>("TimeCheckEnd", (request, match, req) => TimeCheck(request, match, req.Team, req.RemainSecond, false));
        OnMatch<PlayMainTurnOverRequest>("PlayMainTurnOver", (request, match, req) => TurnOver(request, match, Phase.Main, new PlayMainTurnOverNotify()));
        OnMatch<PlayAttackTurnOverRequest>("PlayAttackTurnOver", (request, match, req) => TurnOver(request, match, Phase.Attack, new PlayAttackTurnOverNotify()));
        OnMatch<PlayDefendTurnOverRequest>("PlayDefendTurnOver", (request, match, req) => TurnOver(request, match, Phase.Defend, new PlayDefendTurnOverNotify()));
        OnMatch<PlayRecoveryTurnOverRequest>("PlayRecoveryTurnOver", PlayRecoveryTurnOver);
        OnMatch<PlayMainCreatureRequest>("PlayMainCreature", PlayMainCreature);
        OnMatch<PlayMainEquipRequest>("PlayMainEquip", PlayMainEquip);
        OnMatch<PlayMainFocusRequest>("PlayMainFocus", (request, match, req) =>
            PlaySpell(request, match, Phase.Main, "Focus", req.CardNumber, req.Target, (choice, effects) => new PlayMainFocusNotify { Choice = choice, Effects = effects }));
        OnMatch<PlayAttackInstantRequest>("PlayAttackInstant", (request, match, req) =>
            PlaySpell(request, match, Phase.Attack, "Instant", req.CardNumber, req.Target, (choice, effects) => new PlayAttackInstantNotify { Choice = choice, Effects = effects }));
        OnMatch<PlayDefendInstantRequest>("PlayDefendInstant", (request, match, req) =>
            PlaySpell(request, match, Phase.Defend, "Instant", req.CardNumber, req.Target, (choice, effects) => new PlayDefendInstantNotify { Choice = choice, Effects = effects }));
        OnMatch<PlayAttackCreatureRequest>("PlayAttackCreature", PlayAttackCreature);
        OnMatch<PlayAttackCreatureCancelRequest>("PlayAttackCreatureCancel", PlayAttackCreatureCancel);
        OnMatch<PlayDefendCreatureRequest>("PlayDefendCreature", PlayDefendCreature);
        OnMatch<PlayDefendCreatureCancelRequest>("PlayDefendCreatureCancel", PlayDefendCreatureCancel);
    }

    public Match MatchOf(Session session)
    {
        Match match;
        return matches.TryGetValue(session, out match) && !match.Ended ? match : null;
    }

    /// <summary>
    /// Registers a command that needs a running match.
    /// </summary>
    void OnMatch<T>(string command, Action<Request, Match, T> handler) where T : new()
    {
        OnUser<T>(command, (request, account, body) =>
        {
            Match match = MatchOf(request.Session);
            if (match == null)
                request.Fail(UserErrorType.Error_Play_RoomFind, "not in a match");
            else
                handler(request, match, body);
        });
    }

    /// <summary>
    /// Leader 0 plays with the temporary deck (the leader's clan cards in table order); otherwise
    /// the account's leader card and the deck in the slot must exist. A card key without a BT_Card
    /// row is refused.
    /// </summary>
    void RoomQuick(Request request, Account account, RoomQuickRequest req)
    {
        int leaderKey = TempLeader;
        IEnumerable<int> deckKeys;
        if (req.LeaderCodeKey == 0)
            deckKeys = TempDeck(leaderKey);
        else
        {
            CardData leader = account.Cards.Find(c => c.CodeKey == req.LeaderCodeKey);
            DeckData deck;
            if (leader == null || !IsLeader(leader.CardKey) || !account.Decks.TryGetValue(req.DeckSlot, out deck))
            {
                request.Fail(UserErrorType.Error_RoomQuick, "no such leader or deck");
                return;
            }
            leaderKey = leader.CardKey;
            deckKeys = deck.Cards.Select(k => account.Cards.Find(c => c.CodeKey == k)).Where(c => c != null).Select(c => c.CardKey).ToList();
        }
        int unknown = deckKeys.Concat(TempDeck(TempLeader)).FirstOrDefault(k => !cardStats.ContainsKey(k));
        if (unknown != 0)
        {
            request.Fail(UserErrorType.Error_RoomQuick, "unknown card " + unknown);
            return;
        }
        var player = new Side { Team = ePlayTeamType.Red, Nick = account.Nick, UID = account.UID, Account = account, LeaderKey = leaderKey };
        var rival = new Side { Team = ePlayTeamType.Blue, Nick = "Server", UID = 0, LeaderKey = TempLeader };
        var match = new Match(++matchCount, request.Session, player, rival, tables.Handles);
        match.FillDeck(player, deckKeys, cardStats);
        match.FillDeck(rival, TempDeck(TempLeader), cardStats);
        matches[request.Session] = match;
        request.Reply(new RoomQuickNotify
        {
            Room = new RoomData
            {
                Number = match.Number,
                MasterNick = player.Nick,
                RedPlay = new RoomPlayData { Nick = player.Nick, Team = player.Team, UID = player.UID },
                BluePlay = new RoomPlayData { Nick = rival.Nick, Team = rival.Team, UID = rival.UID },
            },
        });
        match.Start();
    }

    // The leader's clan cards (not leaders), twice each, at most DeckSize.
    IEnumerable<int> TempDeck(int leaderKey)
    {
        string clan = tables.Cards[leaderKey].Clan;
        var keys = tables.Cards.Values.Where(r => r.Clan == clan && r.CardType != "Leader").Select(r => r.CardKey).ToList();
        return keys.Concat(keys).Take(DeckSize);
    }

    /// <summary>
    /// Giving up: the match ends and the player goes back to the lobby's chat channel. No record
    /// changes, since the leave's answer and message carry none for the client to show.
    /// </summary>
    void RoomLeave(Request request, Match match, RoomLeaveRequest req)
    {
        match.Phase = Phase.End;
        matches.Remove(request.Session);
        ChatChannelData channel = ChannelData(request.Session.Channel);
        request.Reply(new RoomLeaveNotify { Channel = channel });
        match.Send("RoomLeaveMessage", new RoomLeaveOneWayMessage { Nick = match.Player.Nick, Channel = channel });
    }

    void PlayMulligan(Request request, Match match, PlayMulliganRequest req)
    {
        if (match.Phase != Phase.Mulligan || match.Player.Mulliganed)
        {
            request.Fail(UserErrorType.Error_PlayMulligan, "mulligan already chosen");
            return;
        }
        request.Reply(match.Mulligan(req.IsMulligan));
        match.AfterMulligan();
    }

    /// <summary>
    /// The timer of a side: its remaining time is kept and echoed to the player. A start with no
    /// time left ends the side's phase, as its turn-over would.
    /// </summary>
    void TimeCheck(Request request, Match match, ePlayTeamType team, int remain, bool start)
    {
        Side side = match.SideOf(team);
        side.RemainSecond = Math.Max(0, remain);
        if (start)
        {
            request.Reply(new TimeCheckStartNotify());
            match.Send("TimeCheckStartMessage", new TimeCheckStartOneWayMessage { Team = team, RemainSecond = side.RemainSecond });
            if (side.RemainSecond == 0 && PhaseOwner(match) == side)
                match.EndPhase();
        }
        else
        {
            request.Reply(new TimeCheckEndNotify());
            match.Send("TimeCheckEndMessage", new TimeCheckEndOneWayMessage { Team = team, RemainSecond = side.RemainSecond });
        }
    }

    static Side PhaseOwner(Match match)
    {
        return match.Phase == Phase.Defend ? match.Other(match.TurnSide) : match.TurnSide;
    }

    void TurnOver(Request request, Match match, Phase phase, BaseNotify reply)
    {
        if (match.Phase != phase || PhaseOwner(match) != match.Player)
        {
            request.Fail(UserErrorType.Error_Play_Turn, "not your " + phase + " phase");
            return;
        }
        request.Reply(reply);
        match.EndPhase();
    }

    void PlayRecoveryTurnOver(Request request, Match match, PlayRecoveryTurnOverRequest req)
    {
        if (match.Phase != Phase.Recovery || match.TurnSide != match.Player)
        {
            request.Fail(UserErrorType.Error_PlayRecoveryTurnOver, "not your recovery phase");
            return;
        }
        List<int> thrown = (req.ThrowCards ?? new List<int>()).Where(n => match.Player.Hand.Exists(c => c.Number == n)).ToList();
        thrown.ForEach(n => match.Discard(match.Player, n));
        request.Reply(new PlayRecoveryTurnOverNotify { ThrowCards = thrown });
        match.EndPhase();
    }

    void PlayMainCreature(Request request, Match match, PlayMainCreatureRequest req)
    {
        string refused = match.CannotSummon(match.Player, req.CardNumber, req.CreatureNumber);
        if (refused != null)
        {
            request.Fail(UserErrorType.Error_PlayMainCreature, refused);
            return;
        }
        request.Reply(new PlayMainCreatureNotify { Events = match.Summon(match.Player, req.CardNumber, req.CreatureNumber) });
    }

    /// <summary>
    /// The hand card of that type, if the player may play it now and pay for it; else null.
    /// </summary>
    static Card Playable(Match match, Phase phase, string type, int cardNumber)
    {
        Card card = match.Player.Hand.Find(c => c.Number == cardNumber);
        if (card == null || card.Type != type || match.Phase != phase || PhaseOwner(match) != match.Player || card.Cost > match.Player.Soul)
            return null;
        return card;
    }

    // The slot of a creature on the board of the target's team, or -1.
    static int SlotOf(Match match, PlayCardData target)
    {
        return target == null ? -1 : Array.FindIndex(match.SideOf(target.Team).Slots, 1, c => c != null && c.Number == target.Number);
    }

    /// <summary>
    /// An equip card on a creature: its power goes up by the card's power on the player's own
    /// creature and down on the rival's (destroyed at 0).
    /// </summary>
    void PlayMainEquip(Request request, Match match, PlayMainEquipRequest req)
    {
        Card card = Playable(match, Phase.Main, "Equip", req.CardNumber);
        int slot = SlotOf(match, req.Target);
        if (card == null || slot < 0)
        {
            request.Fail(UserErrorType.Error_PlayMainEquip, "cannot equip that");
            return;
        }
        Side side = match.SideOf(req.Target.Team);
        side.Slots[slot].EquippedWith = card.Number;
        int change = side == match.Player ? card.Power : -card.Power;
        var events = new List<PlayEvent> { match.Pay(match.Player, card), match.ToGrave(match.Player, card) };
        // The attach sets the creature's equip number, by which the client finds the equip skill.
        events.Add(new CustomEventEquipAttach { EquipTeam = match.Player.Team, EquipNumber = card.Number, TargetTeam = side.Team, TargetNumber = side.Slots[slot].Number }.ToBaseCast());
        events.AddRange(match.ChangePower(side, slot, change));
        request.Reply(new PlayMainEquipNotify
        {
            Equip = new PlayCardData(match.Player.Team, card.Number),
            Target = req.Target,
            Effects = new List<EffectData>(),
            Events = events,
        });
    }

    /// <summary>
    /// A focus or instant card: its BT_SKill row's Power (+ raises, - lowers; destroyed at 0)
    /// changes the target creature, or with Scope 3 every creature of the target team; a row that
    /// asks for a choice (Count above 0) changes the creature chosen instead.
    /// </summary>
    void PlaySpell(Request request, Match match, Phase phase, string type, int cardNumber, PlayCardData target, Func<ChoiceData, List<PlayCardEffect>, BaseNotify> reply)
    {
        Card card = Playable(match, phase, type, cardNumber);
        SkillRow skill = card == null ? null : skills.GetValueOrDefault(card.Key);
        Side side = target == null || skill == null ? null : match.SideOf(target.Team);
        List<int> slots = side == null ? new List<int>()
            : skill.Scope == 3 ? Enumerable.Range(1, 5).Where(i => side.Slots[i] != null).ToList()
            : new[] { SlotOf(match, target) }.Where(i => i > 0).ToList();
        if (card == null || slots.Count == 0)
        {
            request.Fail(UserErrorType.Error_Play_State, "cannot play that");
            return;
        }
        var events = new List<PlayEvent> { match.Pay(match.Player, card), match.ToGrave(match.Player, card) };
        var effects = new List<PlayCardEffect>();
        if (skill.Count > 0)
            effects.Add(new PlayCardEffect { Target = target, Effects = new List<EffectData>(), Events = new List<PlayEvent>() });
        else
            foreach (int slot in slots)
                effects.Add(new PlayCardEffect { Target = new PlayCardData(side.Team, side.Slots[slot].Number), Effects = new List<EffectData>(), Events = match.ChangePower(side, slot, skill.Power) });
        effects[0].Events.InsertRange(0, events);
        request.Reply(reply(Ask(match, skill, new PlayCardData(match.Player.Team, card.Number)), effects));
    }

    void PlayAttackCreature(Request request, Match match, PlayAttackCreatureRequest req)
    {
        Side me = match.Player;
        int slot = req.CreatureNumber;
        if (match.Phase != Phase.Attack || match.TurnSide != me || slot < 1 || slot > 5 || me.Slots[slot] == null || me.Slots[slot].Tapped || me.Slots[slot].Sick)
        {
            request.Fail(UserErrorType.Error_PlayAttackCreature, "that creature cannot attack");
            return;
        }
        me.Attackers.Add(slot);
        me.Slots[slot].Tapped = true;
        request.Reply(new PlayAttackCreatureNotify { CreatureNumber = slot });
    }

    void PlayAttackCreatureCancel(Request request, Match match, PlayAttackCreatureCancelRequest req)
    {
        Side me = match.Player;
        if (match.Phase != Phase.Attack || !me.Attackers.Remove(req.CreatureNumber))
        {
            request.Fail(UserErrorType.Error_PlayAttackCreatureCancel, "that creature is not attacking");
            return;
        }
        me.Slots[req.CreatureNumber].Tapped = false;
        request.Reply(new PlayAttackCreatureCancelNotify { CreatureNumber = req.CreatureNumber });
    }

    /// <summary>
    /// The defender moves into the slot facing the attacker (the two slots swap), as the client
    /// shows it.
    /// </summary>
    void PlayDefendCreature(Request request, Match match, PlayDefendCreatureRequest req)
    {
        Side me = match.Player, attacker = match.Rival;
        int a = req.AttackNumber, d = req.DefendNumber;
        if (match.Phase != Phase.Defend || match.TurnSide != attacker || !attacker.Attackers.Contains(a) || d < 1 || d > 5 || me.Slots[d] == null || me.Slots[d].Tapped || me.Defends.ContainsKey(a))
        {
            request.Fail(UserErrorType.Error_PlayDefendCreature, "cannot defend that way");
            return;
        }
        Card defender = me.Slots[d];
        me.Slots[d] = me.Slots[a];
        me.Slots[a] = defender;
        me.Defends[a] = d;
        request.Reply(new PlayDefendCreatureNotify { AttackNumber = a, DefendNumber = d });
    }

    void PlayDefendCreatureCancel(Request request, Match match, PlayDefendCreatureCancelRequest req)
    {
        Side me = match.Player;
        if (match.Phase != Phase.Defend || !me.Defends.Remove(req.CreatureNumber))
        {
            request.Fail(UserErrorType.Error_PlayDefendCreatureCancel, "that creature is not defending");
            return;
        }
        request.Reply(new PlayDefendCreatureCancelNotify { CreatureNumber = req.CreatureNumber });
    }
}

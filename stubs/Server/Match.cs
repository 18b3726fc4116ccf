// A plain stand-in for the game's server: one match between the player's account (Red) and the
// server's own side (Blue), played in the plainest way that lets a whole match run through.
//
// API for handler files (all calls run under GameServer's state lock, as handlers do):
// - GameServer.MatchOf(request.Session) is the session's match, or null; OnMatch<T>(command,
//   (request, match, body) => ...) registers a command that needs one (refused otherwise).
// - match.Player / match.Rival are the two Sides; match.SideOf(team) and match.Other(side) find
//   them. A Side holds Team, Nick, LeaderKey, Power (leader HP, BT_Handle's LeaderHp), Soul,
//   RemainSecond (from TurnSecond), LeaderTapped, Deck, Hand,
//   Slots[0..5] (slot 0 = the leader, 1-5 creatures, null = empty), Grave, Attackers (slot
//   numbers) and Defends (attacking slot -> the defender, which moves into that slot number).
//   Card: Number (unique in the match), Key, Type ("Solider", "Equip", "Instant", "Focus",
//   "Leader"), Cost, Power, Tapped, Sick (summoned this turn: it attacks from its side's next turn). match.Card(number) finds a card anywhere.
// - match.Send(name, message) sends a one-way message to the player with the session's next seed
//   (request.Reply answers under the request's name first, so reply, then Send).
// - match.Phase / match.Turn are the current phase and the team whose turn it is (Defend belongs
//   to the other team). match.EndPhase() closes the current phase and starts the next one:
//   Main -> Attack -> Defend (other team; closed at once when nothing attacks) -> Battle -> Recovery -> the next turn's Soul + Main.
//   The server's side takes its turn by itself (RivalMain/RivalAttack: it summons the first
//   creature it can afford into its first empty slot, then attacks with every ready creature;
//   it never defends and discards down to BT_Handle's HandCardMax).
// - Event helpers build the PlayEvent lists the client plays: Summon (a CardUse takes the card
//   out of the client's hand list), SoulSub, Draw, ToGrave,
//   Destroy (with the CardToGrave that carries the grave count), LeaderSub (each returns the PlayEvent),
//   ChangePower (a creature's power changed by a signed amount: PowerAdd or PowerSub, destroyed at 0).
// - match.Finish(winner) sends StartEndMessage with both records and ends the match.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using AlphaCommon;

namespace StubServer;

public class Card
{
    public int Number;
    public int Key;
    public string Type;
    public int Cost;
    public int Power;
    // The skill costs, read by the skill commands from the BT_Card rows (Stats).
    public int TapCost;
    public int SkillCost;
    public bool Tapped;
    public bool Sick;
    public int EquippedWith; // the number of the equip card on this creature, 0 for none
}

public class Side
{
    public ePlayTeamType Team;
    public string Nick;
    public long UID;
    public Account Account;
    public int LeaderKey;
    public int Power;
    public int Soul;
    public int RemainSecond;
    public int Turns;
    public bool Mulliganed;
    public bool LeaderTapped; // the leader's skill is used, once a turn
    public List<Card> Deck = new List<Card>();
    public List<Card> Hand = new List<Card>();
    public Card[] Slots = new Card[6];
    public List<Card> Grave = new List<Card>();
    public SortedSet<int> Attackers = new SortedSet<int>();
    public Dictionary<int, int> Defends = new Dictionary<int, int>();

    public GamePlayData PlayData()
    {
        return new GamePlayData { Nick = Nick, Power = Power, Soul = Soul, Deck = Deck.Count, Grave = Grave.Count, LeaderKey = LeaderKey, Team = Team, RemainSecond = RemainSecond };
    }
}

public enum Phase { Mulligan, Main, Attack, Defend, Battle, Recovery, End }

public class Match
{
    public readonly int HandStart, HandMax;
    public readonly int Number;
    public readonly Session Session;
    public readonly Side Player, Rival;
    public Phase Phase = Phase.Mulligan;
    public ePlayTeamType Turn = ePlayTeamType.Red;
    int nextCardNumber = 1;

    /// <summary>
    /// Hand sizes, leader HP and turn seconds come from the BT_Handle values the server serves.
    /// </summary>
    public Match(int number, Session session, Side player, Side rival, Dictionary<string, int> handles)
    {
        Number = number;
        Session = session;
        Player = player;
        Rival = rival;
        HandStart = handles["StartHandCount"];
        HandMax = handles["HandCardMax"];
        foreach (Side s in new[] { player, rival })
        {
            s.Power = handles["LeaderHp"];
            s.RemainSecond = handles["TurnSecond"];
        }
    }

    public Side SideOf(ePlayTeamType team) { return team == Player.Team ? Player : Rival; }
    public Side Other(Side side) { return side == Player ? Rival : Player; }
    public Side TurnSide { get { return SideOf(Turn); } }
    public bool Ended { get { return Phase == Phase.End; } }

    public void Send(string name, object message)
    {
        Session.Send(name, message);
    }

    public Card Card(int number)
    {
        foreach (Side s in new[] { Player, Rival })
            foreach (Card c in s.Deck.Concat(s.Hand).Concat(s.Slots.Where(x => x != null)).Concat(s.Grave))
                if (c.Number == number)
                    return c;
        return null;
    }

    /// <summary>
    /// A deck from card keys, in order, numbered for this match; card stats from BT_Card (every key
    /// has a row: RoomQuick refuses others).
    /// </summary>
    public void FillDeck(Side side, IEnumerable<int> keys, Dictionary<int, Card> stats)
    {
        foreach (int key in keys)
        {
            Card s = stats[key];
            side.Deck.Add(new Card { Number = nextCardNumber++, Key = key, Type = s.Type, Cost = s.Cost, Power = s.Power });
        }
    }

    /// <summary>
    /// BT_Card rows as cards (Number 0): type, cost, power and skill costs by card key.
    /// </summary>
    public static Dictionary<int, Card> Stats(DataTables tables)
    {
        var stats = new Dictionary<int, Card>();
        TableFile file = tables.Find("BT_Card");
        if (file != null)
            foreach (XElement e in XDocument.Parse(file.Text).Root.Elements("BaseCard"))
                stats[(int)e.Attribute("CardKey")] = new Card { Key = (int)e.Attribute("CardKey"), Type = (string)e.Attribute("CardType"), Cost = (int?)e.Attribute("Cost") ?? 0, Power = (int?)e.Attribute("Power") ?? 0, TapCost = (int?)e.Attribute("TapCost") ?? 0, SkillCost = (int?)e.Attribute("SkillCost") ?? 0 };
        return stats;
    }

    static List<GameCardData> CardList(IEnumerable<Card> cards)
    {
        return cards.Select(c => new GameCardData { CardNumber = c.Number, CardKey = c.Key }).ToList();
    }

    void Deal(Side side, int count)
    {
        for (int i = 0; i < count && side.Deck.Count > 0; i++)
        {
            side.Hand.Add(side.Deck[0]);
            side.Deck.RemoveAt(0);
        }
    }

    // ---- start and mulligan ----

    public void Start()
    {
        Send("RoomEnterMessage", new RoomEnterOneWayMessage { PlayInfo = new RoomPlayData { Nick = Rival.Nick, Team = Rival.Team, UID = Rival.UID } });
        Send("StartPlayMessage", new StartPlayOneWayMessage { RedPlay = SideOf(ePlayTeamType.Red).PlayData(), RedCards = CardList(SideOf(ePlayTeamType.Red).Deck), BluePlay = SideOf(ePlayTeamType.Blue).PlayData(), BlueCards = CardList(SideOf(ePlayTeamType.Blue).Deck) });
        Send("StartPlayCoinMessage", new StartPlayCoinOneWayMessage { StartTeam = Turn });
        Deal(Player, HandStart);
        Deal(Rival, HandStart);
        Rival.Mulliganed = true;
        Send("StartPlayMulliganMessage", new StartPlayMulliganOneWayMessage { Team = Player.Team, HandCards = CardList(Player.Hand) });
    }

    /// <summary>
    /// A redraw puts the hand at the back of the deck and deals a new one. Once both sides have
    /// chosen, EndPlayMulliganMessage follows and the first turn starts.
    /// </summary>
    public PlayMulliganNotify Mulligan(bool redraw)
    {
        if (redraw)
        {
            Player.Deck.AddRange(Player.Hand);
            Player.Hand.Clear();
            Deal(Player, HandStart);
        }
        Player.Mulliganed = true;
        return new PlayMulliganNotify { HandCards = CardList(Player.Hand), IsMulligan = redraw };
    }

    public void AfterMulligan()
    {
        Side red = SideOf(ePlayTeamType.Red), blue = SideOf(ePlayTeamType.Blue);
        Send("EndPlayMulliganMessage", new EndPlayMulliganOneWayMessage { IsRedMulligan = red.Mulliganed, IsBlueMulligan = blue.Mulliganed, RedLeaderPower = red.Power, BlueLeaderPower = blue.Power });
        BeginTurn(Turn);
    }

    // ---- phases ----

    /// <summary>
    /// Soul phase: soul = the side's turn count (at most 10), creatures and leader untap, one card
    /// drawn (none on the very first turn of the match); then the main phase.
    /// </summary>
    void BeginTurn(ePlayTeamType team)
    {
        Turn = team;
        Side side = TurnSide;
        side.Turns++;
        side.Soul = Math.Min(side.Turns, 10);
        side.Attackers.Clear();
        side.LeaderTapped = false;
        Other(side).Defends.Clear();
        foreach (Card c in side.Slots.Where(c => c != null))
            c.Tapped = false;
        var events = new List<PlayEvent> { new CustomEventSoulAdd { EventTeam = team, AddSoul = side.Soul, Soul = side.Soul }.ToBaseCast() };
        if (Player.Turns + Rival.Turns > 1 && side.Deck.Count > 0)
            events.Add(Draw(side));
        Send("StartPlaySoulMessage", new StartPlaySoulOneWayMessage { Team = team, Events = events });
        Send("EndPlaySoulMessage", new EndPlaySoulOneWayMessage());
        Phase = Phase.Main;
        Send("StartPlayMainMessage", new StartPlayMainOneWayMessage { Team = team });
        if (side == Rival)
            RivalMain();
    }

    /// <summary>
    /// Closes the current phase and opens the next; the server's side plays its own phases.
    /// </summary>
    public void EndPhase()
    {
        Side side = TurnSide, other = Other(side);
        switch (Phase)
        {
            case Phase.Main:
                Send("EndPlayMainMessage", new EndPlayMainOneWayMessage());
                Phase = Phase.Attack;
                Send("StartPlayAttackMessage", new StartPlayAttackOneWayMessage { Team = Turn });
                if (side == Rival)
                    RivalAttack();
                break;
            case Phase.Attack:
                Send("EndPlayAttackMessage", new EndPlayAttackOneWayMessage { Team = Turn });
                Phase = Phase.Defend;
                Send("StartPlayDefendMessage", new StartPlayDefendOneWayMessage { Team = other.Team });
                if (other == Rival || side.Attackers.Count == 0)
                    EndPhase();
                break;
            case Phase.Defend:
                Send("EndPlayDefendMessage", new EndPlayDefendOneWayMessage { Team = other.Team });
                Battle();
                break;
            case Phase.Recovery:
                Send("EndPlayRecoveryMessage", new EndPlayRecoveryOneWayMessage { Team = Turn, HandCount = side.Hand.Count, GraveCount = side.Grave.Count });
                BeginTurn(other.Team);
                break;
        }
    }

    /// <summary>
    /// Each attacker fights the creature that defends it (each takes the other's power as damage,
    /// the powers left are reported and kept, and one left at 0 is destroyed, both on a tie) or hits the
    /// other leader for 100. A leader at 0 ends the match; else recovery follows,
    /// in which the side's creatures summoned this turn lose Sick (CreatureUnSommonSequela).
    /// </summary>
    void Battle()
    {
        Phase = Phase.Battle;
        Side attack = TurnSide, defend = Other(attack);
        var battles = new List<BattleEventInfo>();
        foreach (int slot in attack.Attackers.ToList())
        {
            Card a = attack.Slots[slot];
            if (a == null)
                continue;
            var info = new BattleEventInfo { BattleNumber = battles.Count + 1, AttackTeam = attack.Team, AttackNumber = slot, AttackPower = a.Power, DefendTeam = defend.Team, Events = new List<PlayEvent>() };
            Card d = defend.Defends.ContainsKey(slot) ? defend.Slots[slot] : null;
            if (d != null)
            {
                info.BattleType = eBattleType.Creature;
                info.DefendNumber = slot;
                info.AttackPower = Math.Max(0, a.Power - d.Power);
                info.DefendPower = Math.Max(0, d.Power - a.Power);
                info.AttackDamage = d.Power;
                info.DefendDamage = a.Power;
                // One left at 0 is destroyed; a damaged survivor keeps the power left, and the
                // client's stored power follows it.
                foreach (var (side, card, left) in new[] { (attack, a, info.AttackPower), (defend, d, info.DefendPower) })
                {
                    if (left == 0)
                        info.Events.AddRange(Destroy(side, slot));
                    else if (left < card.Power)
                        info.Events.AddRange(ChangePower(side, slot, left - card.Power));
                }
            }
            else
            {
                info.BattleType = eBattleType.Leader;
                defend.Power = Math.Max(0, defend.Power - 100);
                info.LeaderTeam = defend.Team;
                info.LeaderDamage = 100;
                info.LeaderPower = defend.Power;
            }
            battles.Add(info);
        }
        attack.Attackers.Clear();
        defend.Defends.Clear();
        Send("StartPlayBattleMessage", new StartPlayBattleOneWayMessage { Team = attack.Team, Battles = battles, Arranges = new List<PlayEvent>() });
        Send("EndPlayBattleMessage", new EndPlayBattleOneWayMessage());
        if (defend.Power <= 0)
        {
            Finish(attack.Team);
            return;
        }
        Phase = Phase.Recovery;
        Side red = SideOf(ePlayTeamType.Red), blue = SideOf(ePlayTeamType.Blue);
        var events = new List<PlayEvent>();
        for (int slot = 1; slot < attack.Slots.Length; slot++)
            if (attack.Slots[slot] != null && attack.Slots[slot].Sick)
            {
                attack.Slots[slot].Sick = false;
                events.Add(new CustomEventCreatureUnSommonSequela { CreatureTeam = attack.Team, CreatureNumber = slot }.ToBaseCast());
            }
        Send("StartPlayRecoveryMessage", new StartPlayRecoveryOneWayMessage { Team = Turn, Events = events, RedHandCardCount = red.Hand.Count, BlueHandCardCount = blue.Hand.Count });
        if (attack == Rival)
        {
            while (Rival.Hand.Count > HandMax)
                Discard(Rival, Rival.Hand[0].Number);
            EndPhase();
        }
    }

    public void Discard(Side side, int cardNumber)
    {
        Card c = side.Hand.Find(x => x.Number == cardNumber);
        if (c == null)
            return;
        side.Hand.Remove(c);
        side.Grave.Add(c);
    }

    /// <summary>
    /// The winner's record gains a win and 10 points, the loser's a loss (points never below 0).
    /// </summary>
    public void Finish(ePlayTeamType winner)
    {
        Phase = Phase.End;
        foreach (Side s in new[] { Player, Rival })
        {
            if (s.Account == null)
                continue;
            if (s.Team == winner) { s.Account.Record.WinCount++; s.Account.Record.Score += 10; }
            else { s.Account.Record.LoseCount++; s.Account.Record.Score = Math.Max(0, s.Account.Record.Score - 10); }
        }
        Side red = SideOf(ePlayTeamType.Red), blue = SideOf(ePlayTeamType.Blue);
        Send("StartEndMessage", new StartEndOneWayMessage { WinTeam = winner, RedRecordData = red.Account?.Record ?? new RecordData(), BlueRecordData = blue.Account?.Record ?? new RecordData() });
        Send("EndEndMessage", new EndEndOneWayMessage());
    }

    // ---- playing cards ----

    /// <summary>
    /// Why the side may not summon this hand card into that slot, or null.
    /// </summary>
    public string CannotSummon(Side side, int cardNumber, int slot)
    {
        Card c = side.Hand.Find(x => x.Number == cardNumber);
        if (Phase != Phase.Main || Turn != side.Team)
            return "not your main phase";
        if (c == null || c.Type != "Solider")
            return "no such creature in the hand";
        if (slot < 1 || slot > 5 || side.Slots[slot] != null)
            return "slot not free";
        return c.Cost > side.Soul ? "not enough soul" : null;
    }

    /// <summary>
    /// Puts the hand card on the board and pays its cost; the events the client plays.
    /// </summary>
    public List<PlayEvent> Summon(Side side, int cardNumber, int slot)
    {
        Card c = side.Hand.Find(x => x.Number == cardNumber);
        side.Hand.Remove(c);
        side.Slots[slot] = c;
        c.Tapped = false;
        c.Sick = true;
        return new List<PlayEvent>
        {
            Pay(side, c),
            new CustomEventCardUse { EventTeam = side.Team, CardNumber = c.Number, CardKey = c.Key }.ToBaseCast(),
            new CustomEventCreatureSommon { CreatureTeam = side.Team, CreatureNumber = slot, Power = c.Power, PowerMax = c.Power, CardTeam = side.Team, CardKey = c.Key, CardNumber = c.Number }.ToBaseCast(),
        };
    }

    public PlayEvent Pay(Side side, Card c)
    {
        side.Soul -= c.Cost;
        return new CustomEventSoulSub { EventTeam = side.Team, SubSoul = c.Cost, Soul = side.Soul }.ToBaseCast();
    }

    public PlayEvent Draw(Side side)
    {
        Card c = side.Deck[0];
        side.Deck.RemoveAt(0);
        side.Hand.Add(c);
        return new CustomEventDeckToDraw { EventTeam = side.Team, DrawCardKey = c.Key, DrawCardNumber = c.Number, DeckCount = side.Deck.Count }.ToBaseCast();
    }

    /// <summary>
    /// A played spell or equip card goes from the hand to the grave.
    /// </summary>
    public PlayEvent ToGrave(Side side, Card c)
    {
        side.Hand.Remove(c);
        side.Grave.Add(c);
        return new CustomEventCardToGrave { CardTeam = side.Team, CardNumber = c.Number, CardKey = c.Key, GraveCount = side.Grave.Count }.ToBaseCast();
    }

    public List<PlayEvent> Destroy(Side side, int slot)
    {
        Card c = side.Slots[slot];
        side.Slots[slot] = null;
        side.Grave.Add(c);
        return new List<PlayEvent>
        {
            new CustomEventCreatureDestroy { CreatureTeam = side.Team, CreatureNumber = slot, CardNumber = c.Number }.ToBaseCast(),
            new CustomEventCardToGrave { CardTeam = side.Team, CardNumber = c.Number, CardKey = c.Key, GraveCount = side.Grave.Count }.ToBaseCast(),
        };
    }

    public List<PlayEvent> ChangePower(Side side, int slot, int change)
    {
        Card c = side.Slots[slot];
        c.Power = Math.Max(0, c.Power + change);
        var events = new List<PlayEvent>();
        if (change >= 0)
            events.Add(new CustomEventCreaturePowerAdd { CreatureTeam = side.Team, CreatureNumber = slot, Add = change, AddMax = change, Power = c.Power, PowerMax = c.Power }.ToBaseCast());
        else
            events.Add(new CustomEventCreaturePowerSub { CreatureTeam = side.Team, CreatureNumber = slot, Sub = -change, SubMax = -change, Power = c.Power, PowerMax = c.Power }.ToBaseCast());
        if (c.Power == 0)
            events.AddRange(Destroy(side, slot));
        return events;
    }

    // ---- the server's own side ----

    void RivalMain()
    {
        Card c = Rival.Hand.FirstOrDefault(x => x.Type == "Solider" && x.Cost <= Rival.Soul);
        int slot = Array.FindIndex(Rival.Slots, 1, s => s == null);
        if (c != null && slot > 0)
            Send("PlayMainCreatureMessage", new PlayMainCreatureOneWayMessage { Events = Summon(Rival, c.Number, slot) });
        EndPhase();
    }

    void RivalAttack()
    {
        for (int slot = 1; slot < Rival.Slots.Length; slot++)
        {
            Card c = Rival.Slots[slot];
            if (c == null || c.Tapped || c.Sick)
                continue;
            Rival.Attackers.Add(slot);
            c.Tapped = true;
            Send("PlayAttackCreatureMessage", new PlayAttackCreatureOneWayMessage { CreatureTeam = Rival.Team, CreatureNumber = slot });
        }
        EndPhase();
    }
}

// A plain stand-in for the game's server: the in-match skills, choices and quick chat of the
// player's side (see Match.cs for the match API). Skills come from BT_SKill rows (Goods: what pays,
// Count, UsePhase, Team: 1 own, 2 rival, 3 any, Power: the power change) and cost the card's
// TapCost (leader and creature taps) or SkillCost (equip skills) from BT_Card, as the client shows
// them:
// - a tap skill changes the chosen creature's power by its row's Power (+ raises, - lowers);
//   Goods 3 (discard) throws the picked hand card and leaves the target to a trigger choice (a
//   TriggerGroup the player answers with PlayMainTriggerChoice); any other row with Count above 0
//   (leader, creature, focus and instant skills) asks for a choice (Ask);
// - an equip skill taps the creature facing the equipped one;
// - a pending choice (PlayMainChoice / PlayAttackChoice / PlayDefendChoice) applies its power change
//   to the chosen target.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using AlphaCommon;
using SelleRia.Common;

namespace StubServer;

public class SkillRow
{
    public int Goods, Count, UsePhase, Scope, Team, Power, TapCost, SkillCost;
}

/// <summary>
/// A choice the player still owes: who may be chosen and the power change.
/// </summary>
public class PendingChoice
{
    public List<PlayCardData> Targets;
    public int Change;
}

public partial class GameServer
{
    Dictionary<int, SkillRow> skills;
    readonly Dictionary<Match, PendingChoice> pendingChoices = new Dictionary<Match, PendingChoice>();

    void AddMatchSkillHandlers()
    {
        skills = SkillRows();
        OnMatch<PlayChatRequest>("PlayChat", PlayChat);
        OnMatch<PlayMainLeaderSkillRequest>("PlayMainLeaderSkill", PlayMainLeaderSkill);
        OnMatch<PlayCreatureSkillRequest>("PlayCreatureSkill", PlayCreatureSkill);
        OnMatch<PlayMainEquipSkillRequest>("PlayMainEquipSkill", PlayMainEquipSkill);
        OnMatch<PlayMainTriggerChoiceRequest>("PlayMainTriggerChoice", (request, match, req) =>
            Choose(request, match, req.TargetCard, effects => new PlayMainTriggerChoiceNotify { TriggerGroups = ResultGroups(match, effects) }));
        OnMatch<PlayMainChoiceRequest>("PlayMainChoice", (request, match, req) =>
            Choose(request, match, req.Target, effects => new PlayMainChoiceNotify { Effects = effects }));
        OnMatch<PlayAttackChoiceRequest>("PlayAttackChoice", (request, match, req) =>
            Choose(request, match, req.Target, effects => new PlayAttackChoiceNotify { Effects = effects }));
        OnMatch<PlayDefendChoiceRequest>("PlayDefendChoice", (request, match, req) =>
            Choose(request, match, req.Target, effects => new PlayDefendChoiceNotify { Effects = effects }));
    }

    /// <summary>
    /// BT_SKill rows by card key, with the card's tap and skill costs from the BT_Card rows
    /// (cardStats, read by AddMatchHandlers).
    /// </summary>
    Dictionary<int, SkillRow> SkillRows()
    {
        var rows = new Dictionary<int, SkillRow>();
        foreach (XElement e in XDocument.Parse(tables.Find("BT_SKill").Text).Root.Elements("BaseSKill"))
        {
            int key = (int)e.Attribute("CardKey");
            cardStats.TryGetValue(key, out Card card);
            rows[key] = new SkillRow { Goods = (int)e.Attribute("Goods"), Count = (int)e.Attribute("Count"), UsePhase = (int)e.Attribute("UsePhase"), Scope = (int)e.Attribute("Scope"), Team = (int)e.Attribute("Team"), Power = (int?)e.Attribute("Power") ?? 0, TapCost = card?.TapCost ?? 0, SkillCost = card?.SkillCost ?? 0 };
        }
        return rows;
    }

    /// <summary>
    /// Quick chat numbers that BT_QuickChat gives the sender's leader go to both sides as
    /// PlayChatMessage with the sender's team.
    /// </summary>
    void PlayChat(Request request, Match match, PlayChatRequest req)
    {
        if (!tables.QuickChats.Contains((match.Player.LeaderKey, req.ChatType)))
        {
            request.Fail(UserErrorType.Error_Play_State, "no such quick chat");
            return;
        }
        request.Reply(new PlayChatNotify());
        match.Send("PlayChatMessage", new PlayChatOneWayMessage { Team = match.Player.Team, ChatType = req.ChatType });
    }

    // Why the player may not use that skill now, or null. UsePhase: 1 main, 2 attack, 3 defend, 4 attack or defend.
    string CannotUse(Match match, SkillRow skill, int cost)
    {
        if (skill == null)
            return "no skill";
        bool inPhase = skill.UsePhase == 1 ? match.Phase == Phase.Main : skill.UsePhase == 2 ? match.Phase == Phase.Attack
            : skill.UsePhase == 3 ? match.Phase == Phase.Defend : skill.UsePhase == 4 && (match.Phase == Phase.Attack || match.Phase == Phase.Defend);
        if (!inPhase || PhaseOwner(match) != match.Player)
            return "not the skill's phase";
        return cost > match.Player.Soul ? "not enough soul" : null;
    }

    // The creature slot of a target the skill's Team allows (1 own, 2 rival, 3 any), or -1.
    int SkillTarget(Match match, SkillRow skill, PlayCardData target)
    {
        int slot = SlotOf(match, target);
        if (slot < 0)
            return -1;
        bool own = target.Team == match.Player.Team;
        return skill.Team == 3 || (skill.Team == 1) == own ? slot : -1;
    }

    PlayEvent PaySoul(Side side, int cost)
    {
        side.Soul -= cost;
        return new CustomEventSoulSub { EventTeam = side.Team, SubSoul = cost, Soul = side.Soul }.ToBaseCast();
    }

    /// <summary>
    /// A row with Count above 0 asks for a choice among the creatures its Team allows; its Power
    /// waits for the chosen one (Choose). Other rows get an empty choice.
    /// </summary>
    ChoiceData Ask(Match match, SkillRow skill, PlayCardData source)
    {
        if (skill.Count == 0)
            return new ChoiceData();
        var targets = new[] { match.Player, match.Rival }.Where(s => skill.Team == 3 || (skill.Team == 1) == (s == match.Player))
            .SelectMany(s => s.Slots.Skip(1).Where(c => c != null).Select(c => new PlayCardData(s.Team, c.Number))).ToList();
        pendingChoices[match] = new PendingChoice { Targets = targets, Change = skill.Power };
        return new ChoiceData { ChoiceCard = source, ChoiceTeam = match.Player.Team, ChoiceTargets = targets };
    }

    // The request's target takes the skill's change, or only the events before when the row asks for a choice.
    PlayCardEffect Result(Match match, SkillRow skill, int slot, PlayCardData target, List<PlayEvent> before)
    {
        return skill.Count > 0 ? new PlayCardEffect { Target = target, Effects = new List<EffectData>(), Events = before } : Hit(match, slot, match.SideOf(target.Team), skill.Power, before);
    }

    // One target's result: the power change (a skill row's Power).
    PlayCardEffect Hit(Match match, int slot, Side side, int change, List<PlayEvent> before)
    {
        Card c = side.Slots[slot];
        var events = new List<PlayEvent>(before);
        var target = new PlayCardData(side.Team, c.Number);
        events.AddRange(match.ChangePower(side, slot, change));
        return new PlayCardEffect { Target = target, Effects = new List<EffectData> { new EffectData(change > 0 ? eEffectType.PowerUp : eEffectType.PowerDown, Math.Abs(change)) }, Events = events };
    }

    /// <summary>
    /// The leader's tap skill, once a turn, on a creature its skill's Team allows.
    /// </summary>
    void PlayMainLeaderSkill(Request request, Match match, PlayMainLeaderSkillRequest req)
    {
        Side me = match.Player;
        skills.TryGetValue(me.LeaderKey, out SkillRow skill);
        string refused = me.LeaderTapped ? "the leader is tapped" : CannotUse(match, skill, skill?.TapCost ?? 0);
        int slot = refused == null ? SkillTarget(match, skill, req.Target) : -1;
        if (slot < 0)
        {
            request.Fail(UserErrorType.Error_Play_State, refused ?? "no such target");
            return;
        }
        me.LeaderTapped = true;
        var before = new List<PlayEvent> { PaySoul(me, skill.TapCost), new CustomEventLeaderTap { LeaderTeam = me.Team, IsTap = true }.ToBaseCast() };
        request.Reply(new PlayMainLeaderSkillNotify { Choice = Ask(match, skill, new PlayCardData(me.Team, 0)), Effects = new List<PlayCardEffect> { Result(match, skill, slot, req.Target, before) } });
    }

    /// <summary>
    /// A ready creature of the player's taps for its skill. With Goods 3 the request's target is
    /// the hand card thrown to pay, and the skill's own target is left to a trigger choice.
    /// </summary>
    void PlayCreatureSkill(Request request, Match match, PlayCreatureSkillRequest req)
    {
        Side me = match.Player;
        int from = SlotOf(match, req.Creature);
        Card creature = from > 0 && req.Creature.Team == me.Team ? me.Slots[from] : null;
        SkillRow skill = null;
        if (creature != null)
            skills.TryGetValue(creature.Key, out skill);
        string refused = creature == null || creature.Tapped ? "that creature cannot tap" : CannotUse(match, skill, skill?.TapCost ?? 0);
        Card thrown = refused == null && skill.Goods == 3 ? me.Hand.Find(c => req.Target != null && c.Number == req.Target.Number) : null;
        int slot = refused == null && skill.Goods != 3 ? SkillTarget(match, skill, req.Target) : -1;
        if (refused != null || (skill.Goods == 3 ? thrown == null : slot < 0))
        {
            request.Fail(UserErrorType.Error_Play_State, refused ?? "no such target");
            return;
        }
        creature.Tapped = true;
        var before = new List<PlayEvent> { PaySoul(me, skill.TapCost), new CustomEventCreatureTap { CreatureTeam = me.Team, CreatureNumber = from }.ToBaseCast() };
        if (thrown == null)
        {
            request.Reply(new PlayCreatureSkillNotify { Choice = Ask(match, skill, new PlayCardData(me.Team, creature.Number)), Effects = new List<PlayCardEffect> { Result(match, skill, slot, req.Target, before) } });
            return;
        }
        before.Add(match.ToGrave(me, thrown));
        var targets = Enumerable.Range(1, 5).Select(i => me.Slots[i]).Where(c => c != null).Select(c => new PlayCardData(me.Team, c.Number)).ToList();
        pendingChoices[match] = new PendingChoice { Targets = targets, Change = skill.Power };
        var source = new PlayCardData(me.Team, creature.Number);
        var group = new TriggerGroupData { TriggerGroupNumber = 1, ChoiceTeam = me.Team, ChoiceTriggerNumber = 1, ChoiceTargets = targets };
        group.Triggers.Add(new TriggerData { TriggerNumber = 1, TriggerCard = source, TargetCard = source, Effects = new List<EffectData> { new EffectData(eEffectType.PowerUp, skill.Power) } });
        request.Reply(new PlayCreatureSkillNotify { Choice = new ChoiceData(), Effects = new List<PlayCardEffect> { new PlayCardEffect { Target = source, Effects = new List<EffectData>(), Events = before } }, TriggerGroups = new List<TriggerGroupData> { group } });
    }

    /// <summary>
    /// The equip card's skill taps the rival creature in the slot facing the equipped creature.
    /// </summary>
    void PlayMainEquipSkill(Request request, Match match, PlayMainEquipSkillRequest req)
    {
        Side me = match.Player, rival = match.Rival;
        Card equip = match.Card(req.CardNumber);
        SkillRow skill = null;
        if (equip != null && equip.Type == "Equip" && me.Grave.Contains(equip))
            skills.TryGetValue(equip.Key, out skill);
        int slot = equip == null ? -1 : Array.FindIndex(me.Slots, 1, c => c != null && c.EquippedWith == equip.Number);
        string refused = slot < 0 ? "no equipped creature" : CannotUse(match, skill, skill?.SkillCost ?? 0);
        if (refused == null && (rival.Slots[slot] == null || rival.Slots[slot].Tapped))
            refused = "nothing to tap";
        if (refused != null)
        {
            request.Fail(UserErrorType.Error_Play_State, refused);
            return;
        }
        rival.Slots[slot].Tapped = true;
        var events = new List<PlayEvent> { PaySoul(me, skill.SkillCost), new CustomEventCreatureTap { CreatureTeam = rival.Team, CreatureNumber = slot }.ToBaseCast() };
        request.Reply(new PlayMainEquipSkillNotify { Choice = new ChoiceData(), Effects = new List<PlayCardEffect> { new PlayCardEffect { Target = new PlayCardData(rival.Team, rival.Slots[slot].Number), Effects = new List<EffectData> { new EffectData(eEffectType.Tap, 0) }, Events = events } } });
    }

    /// <summary>
    /// The player answers the pending choice with one of its targets; the change applies to it.
    /// </summary>
    void Choose(Request request, Match match, PlayCardData target, Func<List<PlayCardEffect>, BaseNotify> reply)
    {
        pendingChoices.TryGetValue(match, out PendingChoice pending);
        int slot = pending != null && target != null && pending.Targets.Exists(t => t.Team == target.Team && t.Number == target.Number) ? SlotOf(match, target) : -1;
        if (slot < 0)
        {
            request.Fail(UserErrorType.Error_Play_State, pending == null ? "nothing to choose" : "not a choice target");
            return;
        }
        pendingChoices.Remove(match);
        request.Reply(reply(new List<PlayCardEffect> { Hit(match, slot, match.SideOf(target.Team), pending.Change, new List<PlayEvent>()) }));
    }

    // A trigger choice's answer as a result group: the chosen card and its events.
    static List<TriggerGroupData> ResultGroups(Match match, List<PlayCardEffect> effects)
    {
        var group = new TriggerGroupData { TriggerGroupNumber = 1 };
        foreach (PlayCardEffect e in effects)
        {
            var result = new ResultTriggerData { TargetCard = e.Target };
            result.TriggerEvents.AddRange(e.Events);
            group.Results.Add(result);
        }
        return new List<TriggerGroupData> { group };
    }
}

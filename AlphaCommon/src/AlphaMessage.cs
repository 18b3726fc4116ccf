/*
 * Declares the JSON payload classes for game messages, grouped by phase of play: most phases have
 * a Start and End pair, and each action inside a phase (creatures, instants, skills, equipment)
 * gets its own class. Each class is a plain data holder marked ProtocolMember with single-letter
 * JsonProperty keys, so the wire names are the letters, not the field names. Cards and creatures
 * are referred to by a team plus an integer number, events travel as generic PlayEvent lists, and
 * pending trigger choices travel as TriggerGroupData lists. The only logic is the BattleEventInfo
 * constructor's defaults.
 */
using SelleRia.Common;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace AlphaCommon
{
    #region OneWay

    #region Card

    /// <summary>
    /// Pairs a card's number with a key; nothing here checks or links the two ints.
    /// </summary>
    [ProtocolMember]
    public class GameCardData
    {
        /// <summary>
        /// Keys are positional letters, so renaming a field leaves the wire format unchanged, but
        /// changing or reusing a letter breaks any reader that expects the old key.
        /// </summary>
        [JsonProperty("A")]
        public int CardNumber;
        [JsonProperty("B")]
        public int CardKey;
    }

    #endregion

    #region Game

    /// <summary>
    /// Red and Blue are mirrored field for field, with A and B for red and C and D for blue, so one
    /// side can be filled without the other.
    /// </summary>
    [ProtocolMember]
    public class StartPlayOneWayMessage
    {
        [JsonProperty("A")]
        public GamePlayData RedPlay; // 可空
        [JsonProperty("B")]
        public List<GameCardData> RedCards; // 可空
        [JsonProperty("C")]
        public GamePlayData BluePlay; // 可空
        [JsonProperty("D")]
        public List<GameCardData> BlueCards; // 可空
    }
    /// <summary>
    /// Has no fields, so the message type alone signals the end, and Newtonsoft writes it as an
    /// empty JSON object.
    /// </summary>
    [ProtocolMember]
    public class EndPlayOneWayMessage
    {
    }

    #endregion

    #region End

    /// <summary>
    /// Win, lose and draw tallies plus a score, all plain ints with no bounds enforced here.
    /// </summary>
    [ProtocolMember]
    public class RecordData
    {
        [JsonProperty("A")]
        public int WinCount;
        [JsonProperty("B")]
        public int LoseCount;
        [JsonProperty("C")]
        public int DrawCount;
        [JsonProperty("D")]
        public int Score;
    }

    /// <summary>
    /// Result message with the winning team and a separate record for each side.
    /// </summary>
    [ProtocolMember]
    public class StartEndOneWayMessage
    {
        [JsonProperty("A")]
        public ePlayTeamType WinTeam;
        [JsonProperty("B")]
        public RecordData RedRecordData; // 可空
        [JsonProperty("C")]
        public RecordData BlueRecordData; // 可空
    }

    [ProtocolMember]
    public class EndEndOneWayMessage
    {
    }

    #endregion

    #region RoomChat

    /// <summary>
    /// Free-text chat that, unlike PlayChatOneWayMessage, carries no team, only the string.
    /// </summary>
    [ProtocolMember]
    public class RoomChatOneWayMessage
    {
        [JsonProperty("A")]
        public string Message;
    }

    #endregion

    #region 用于客户端实现checkTriggerAbirity的效果，与触发效果进入效果栈无关的触发选择

    /// <summary>
    /// Unlike the phase messages, this one holds only the trigger group list, with no team or
    /// events.
    /// </summary>
    [ProtocolMember]
    public class PlayTriggerChoiceOneWayMessage
    {
        [JsonProperty("A")]
        public List<TriggerGroupData> TriggerGroups;
    }

    #endregion

    #region 游戏流程

    #region 开始阶段
    #region 投币阶段

    /// <summary>
    /// StartTeam names the side that begins; the matching end message has no fields.
    /// </summary>
    [ProtocolMember]
    public class StartPlayCoinOneWayMessage
    {
        [JsonProperty("A")]
        public ePlayTeamType StartTeam;
    }

    [ProtocolMember]
    public class EndPlayCoinOneWayMessage
    {
    }

    #endregion

    #region 换牌阶段
    /// <summary>
    /// A single Team field means one message describes one side's hand.
    /// </summary>
    [ProtocolMember]
    public class StartPlayMulliganOneWayMessage
    {
        [JsonProperty("A")]
        public ePlayTeamType Team;
        [JsonProperty("B")]
        public List<GameCardData> HandCards;
    }

    /// <summary>
    /// Closes the mulligan for both sides at once, with a flag per side for whether it swapped and
    /// each side's leader power.
    /// </summary>
    [ProtocolMember]
    public class EndPlayMulliganOneWayMessage
    {
        [JsonProperty("A")]
        public bool IsRedMulligan;
        [JsonProperty("B")]
        public bool IsBlueMulligan;
        [JsonProperty("C")]
        public int RedLeaderPower;
        [JsonProperty("D")]
        public int BlueLeaderPower;
    }
    #endregion
    #endregion

    #region 灵魂阶段

    /// <summary>
    /// Team is the acting side and Events lists the phase's events in list order.
    /// </summary>
    [ProtocolMember]
    public class StartPlaySoulOneWayMessage
    {
        [JsonProperty("A")]
        public ePlayTeamType Team;
        [JsonProperty("B")]
        public List<PlayEvent> Events;
    }

    [ProtocolMember]
    public class EndPlaySoulOneWayMessage
    {
    }

    #endregion

    #region 主要阶段
    /// <summary>
    /// Main phase start carries no event list, only the team and any pending trigger groups.
    /// </summary>
    [ProtocolMember]
    public class StartPlayMainOneWayMessage
    {
        [JsonProperty("A")]
        public ePlayTeamType Team;
        [JsonProperty("B")]
        public List<TriggerGroupData> TriggerGroups; // （可null）如果存在，就需要进入待处理队列处理
    }

    [ProtocolMember]
    public class EndPlayMainOneWayMessage
    {
    }
    #endregion

    #region 攻击阶段

    /// <summary>
    /// Attack start and end have the same three fields (team, events, trigger groups), so only the
    /// class tells them apart.
    /// </summary>
    [ProtocolMember]
    public class StartPlayAttackOneWayMessage
    {
        [JsonProperty("A")]
        public ePlayTeamType Team;
        [JsonProperty("B")]
        public List<PlayEvent> Events;
        [JsonProperty("C")]
        public List<TriggerGroupData> TriggerGroups; // 可空
    }

    [ProtocolMember]
    public class EndPlayAttackOneWayMessage
    {
        [JsonProperty("A")]
        public ePlayTeamType Team;
        [JsonProperty("B")]
        public List<PlayEvent> Events;
        [JsonProperty("C")]
        public List<TriggerGroupData> TriggerGroups; // （可null）如果存在，就需要进入待处理队列处理
    }
    #endregion

    #region 防御阶段

    /// <summary>
    /// Same shape as the attack pair; the defend start and end classes differ only by type.
    /// </summary>
    [ProtocolMember]
    public class StartPlayDefendOneWayMessage
    {
        [JsonProperty("A")]
        public ePlayTeamType Team;
        [JsonProperty("B")]
        public List<PlayEvent> Events;
        [JsonProperty("C")]
        public List<TriggerGroupData> TriggerGroups; // （可null）如果存在，就需要进入待处理队列处理
    }

    [ProtocolMember]
    public class EndPlayDefendOneWayMessage
    {
        [JsonProperty("A")]
        public ePlayTeamType Team;
        [JsonProperty("B")]
        public List<PlayEvent> Events;
        [JsonProperty("C")]
        public List<TriggerGroupData> TriggerGroups; // （可null）如果存在，就需要进入待处理队列处理
    }
    #endregion

    #region 战斗阶段
    /// <summary>
    /// Describes one clash between an attacker, a defender and a leader side, each given by team,
    /// number, damage and power plus ability flags. Only BattleNumber has a letter key. The other
    /// public fields serialize under their own names through Newtonsoft's default field handling,
    /// so renaming them changes the wire format.
    /// </summary>
    [ProtocolMember]
    public class BattleEventInfo
    {
        [JsonProperty("A")]
        public int BattleNumber;
        public eBattleType BattleType;
        public ePlayTeamType AttackTeam;
        public int AttackNumber;
        public int AttackDamage;
        public int AttackPower;
        public bool AttackIsShield;
        public bool AttackIsFristAttack;
        public bool AttackIsGrow;
        public bool AttackIsGuard;
        public bool AttackIsPreferment;
        public int AttackPiercingDamage;
        public ePlayTeamType DefendTeam;
        public int DefendNumber;
        public int DefendDamage;
        public int DefendPower;
        public bool DefendIsShield;
        public bool DefendIsFristAttack;
        public bool DefendIsGrow;
        public ePlayTeamType LeaderTeam;
        public int LeaderDamage;
        public int LeaderPower;
        public List<PlayEvent> Events;

        /// <summary>
        /// Starts Events as an empty list, so a freshly built instance never has null Events, and
        /// sets all three team fields to None. Fields not assigned here, such as BattleNumber,
        /// BattleType and AttackIsGuard, keep their type defaults. When Newtonsoft deserializes
        /// into this class it runs this constructor first, then overwrites each field present in
        /// the JSON.
        /// </summary>
        public BattleEventInfo()
        {
            Events = new List<PlayEvent>();

            AttackTeam = ePlayTeamType.None;
            AttackNumber = 0;
            AttackDamage = 0;
            AttackPower = 0;
            AttackIsShield = false;
            AttackIsFristAttack = false;
            AttackIsGrow = false;
            AttackIsPreferment = false;
            AttackPiercingDamage = 0;

            DefendTeam = ePlayTeamType.None;
            DefendNumber = 0;
            DefendDamage = 0;
            DefendPower = 0;
            DefendIsShield = false;
            DefendIsFristAttack = false;
            DefendIsGrow = false;

            LeaderTeam = ePlayTeamType.None;
            LeaderDamage = 0;
            LeaderPower = 0;
        }
    }

    /// <summary>
    /// Battles holds one BattleEventInfo per clash, and Arranges is a further PlayEvent list kept
    /// apart from each battle's own Events and from CostDrawEvents.
    /// </summary>
    [ProtocolMember]
    public class StartPlayBattleOneWayMessage
    {
        [JsonProperty("A")]
        public ePlayTeamType Team; // （可null）只有Multi的时候会用到 意思是这个人的战斗阶段没结束
        [JsonProperty("B")]
        public List<BattleEventInfo> Battles;
        [JsonProperty("C")]
        public List<TriggerGroupData> TriggerGroups; //（可null）第一组， 可null表示没有触发效果，断言必须有触发效果，才会spilt
        [JsonProperty("D")]
        public List<PlayEvent> CostDrawEvents; // （可null）第二组
        [JsonProperty("E")]
        public List<PlayEvent> Arranges;
    }

    [ProtocolMember]
    public class EndPlayBattleOneWayMessage
    {
    }
    #endregion

    #region 恢复阶段

    /// <summary>
    /// Reports both sides' hand sizes as counts, not card lists, next to the acting team's events.
    /// </summary>
    [ProtocolMember]
    public class StartPlayRecoveryOneWayMessage
    {
        [JsonProperty("A")]
        public ePlayTeamType Team;
        [JsonProperty("B")]
        public List<PlayEvent> Events;
        [JsonProperty("C")]
        public int RedHandCardCount;
        [JsonProperty("D")]
        public int BlueHandCardCount;
    }

    /// <summary>
    /// Carries the hand and grave counts for the named team only; the other side's counts are not
    /// included.
    /// </summary>
    [ProtocolMember]
    public class EndPlayRecoveryOneWayMessage
    {
        [JsonProperty("A")]
        public ePlayTeamType Team;
        [JsonProperty("B")]
        public int HandCount;
        [JsonProperty("C")]
        public int GraveCount;
    }
    #endregion

    #endregion

    #region 主要阶段
    #region 主要阶段建立生物

    /// <summary>
    /// Carries no team or card reference of its own, so what happened is expressed only through
    /// Events and trigger groups.
    /// </summary>
    [ProtocolMember]
    public class PlayMainCreatureOneWayMessage
    {
        [JsonProperty("A")]
        public List<PlayEvent> Events; // 可空 第一组
        [JsonProperty("B")]
        public List<TriggerGroupData> TriggerGroups; //（可null）第二组 断言只会出现一组 如果存在 就需要进入待处理队列处理
    }

    #endregion

    #region 主要阶段仪式魔法建立场

    /// <summary>
    /// Focus, instant, leader skill, creature skill and equip skill messages share one shape: the
    /// player's ChoiceData, the resulting card effects, and trigger groups.
    /// </summary>
    [ProtocolMember]
    public class PlayMainFocusOneWayMessage
    {
        [JsonProperty("A")]
        public ChoiceData Choice;
        [JsonProperty("B")]
        public List<PlayCardEffect> Effects;
        [JsonProperty("C")]
        public List<TriggerGroupData> TriggerGroups; //（可null）如果存在，就需要进入待处理队列处理
    }

    #endregion

    #region 主要阶段建立v了的法术

    /// <summary>
    /// The Choice variants drop ChoiceData and keep only effects and trigger groups; the attack and
    /// defend Choice messages have the same two fields.
    /// </summary>
    [ProtocolMember]
    public class PlayMainChoiceOneWayMessage
    {
        [JsonProperty("A")]
        public List<PlayCardEffect> Effects;
        [JsonProperty("B")]
        public List<TriggerGroupData> TriggerGroups; //（可null）如果存在，就需要进入待处理队列处理
    }

    #endregion

    #region 主要阶段发动装备
    /// <summary>
    /// Names both the equipment and its target as PlayCardData, and uses EffectData rather than
    /// PlayCardEffect for its effects, unlike the other main-phase plays.
    /// </summary>
    [ProtocolMember]
    public class PlayMainEquipOneWayMessage
    {
        [JsonProperty("A")]
        public PlayCardData Equip;
        [JsonProperty("B")]
        public PlayCardData Target;
        [JsonProperty("C")]
        public List<EffectData> Effects;
        [JsonProperty("D")]
        public bool IsShield;
        [JsonProperty("E")]
        public List<PlayEvent> Events;
        [JsonProperty("F")]
        public List<TriggerGroupData> TriggerGroups; //（可null）如果存在，就需要进入待处理队列处理
    }
    #endregion

    #endregion

    #region 进入攻击时

    #region 攻击阶段发动攻击生物

    /// <summary>
    /// Identifies the attacking creature by team plus number; the cancel message below uses the
    /// same pair to undo it.
    /// </summary>
    [ProtocolMember]
    public class PlayAttackCreatureOneWayMessage
    {
        [JsonProperty("A")]
        public ePlayTeamType CreatureTeam;
        [JsonProperty("B")]
        public int CreatureNumber;
    }

    #endregion

    #region 攻击阶段取消生物攻击

    [ProtocolMember]
    public class PlayAttackCreatureCancelOneWayMessage
    {
        [JsonProperty("A")]
        public ePlayTeamType CreatureTeam;
        [JsonProperty("B")]
        public int CreatureNumber;
    }

    #endregion

    #region 攻击阶段发动速攻法术

    [ProtocolMember]
    public class PlayAttackInstantOneWayMessage
    {
        [JsonProperty("A")]
        public ChoiceData Choice;
        [JsonProperty("B")]
        public List<PlayCardEffect> Effects;
        [JsonProperty("C")]
        public List<TriggerGroupData> TriggerGroups; //（可null）如果存在，就需要进入待处理队列处理
    }

    #endregion

    #region 攻击阶段建立速攻的v了的法术

    [ProtocolMember]
    public class PlayAttackChoiceOneWayMessage
    {
        [JsonProperty("A")]
        public List<PlayCardEffect> Effects;
        [JsonProperty("B")]
        public List<TriggerGroupData> TriggerGroups; //（可null）如果存在，就需要进入待处理队列处理
    }
    #endregion

    #endregion

    #region 进入防御时

    #region 防御阶段发动防御生物

    /// <summary>
    /// Pairs two creatures, each given by team and number, so a defender can be matched to its
    /// attacker, while the cancel message below carries just one creature.
    /// </summary>
    [ProtocolMember]
    public class PlayDefendCreatureOneWayMessage
    {
        [JsonProperty("A")]
        public ePlayTeamType AttackTeam;
        [JsonProperty("B")]
        public int AttackNumber;
        [JsonProperty("C")]
        public ePlayTeamType DefendTeam;
        [JsonProperty("D")]
        public int DefendNumber;
    }

    #endregion

    #region 防御阶段取消防御生物

    [ProtocolMember]
    public class PlayDefendCreatureCancelOneWayMessage
    {
        [JsonProperty("A")]
        public ePlayTeamType CreatureTeam;
        [JsonProperty("B")]
        public int CreatureNumber;
    }

    #endregion

    #region 防御阶段发动速攻法术

    [ProtocolMember]
    public class PlayDefendInstantOneWayMessage
    {
        [JsonProperty("A")]
        public ChoiceData Choice;
        [JsonProperty("B")]
        public List<PlayCardEffect> Effects;
        [JsonProperty("C")]
        public List<TriggerGroupData> TriggerGroups; //（可null）如果存在，就需要进入待处理队列处理
    }

    #endregion

    #region 防御阶段建立速攻的v了的法术

    [ProtocolMember]
    public class PlayDefendChoiceOneWayMessage
    {
        [JsonProperty("A")]
        public List<PlayCardEffect> Effects;
        [JsonProperty("B")]
        public List<TriggerGroupData> TriggerGroups; //（可null）如果存在，就需要进入待处理队列处理
    }
    #endregion

    #endregion

    #region 发动禁区效果（只有主要阶段可发动哦）

    #region 主要阶段发动领袖技能

    [ProtocolMember]
    public class PlayMainLeaderSkillOneWayMessage
    {
        [JsonProperty("A")]
        public ChoiceData Choice;
        [JsonProperty("B")]
        public List<PlayCardEffect> Effects;
        [JsonProperty("C")]
        public List<TriggerGroupData> TriggerGroups; //（可null）如果存在，就需要进入待处理队列处理
    }

    #endregion
    #region 主要阶段发动生物技能

    [ProtocolMember]
    public class PlayCreatureSkillOneWayMessage
    {
        [JsonProperty("A")]
        public ChoiceData Choice;
        [JsonProperty("B")]
        public List<PlayCardEffect> Effects;
        [JsonProperty("C")]
        public List<TriggerGroupData> TriggerGroups; //（可null）如果存在，就需要进入待处理队列处理
    }

    #endregion

    #region 主要阶段发动装备技能

    [ProtocolMember]
    public class PlayMainEquipSkillOneWayMessage
    {
        [JsonProperty("A")]
        public ChoiceData Choice;
        [JsonProperty("B")]
        public List<PlayCardEffect> Effects;
        [JsonProperty("C")]
        public List<TriggerGroupData> TriggerGroups; //（可null）如果存在，就需要进入待处理队列处理
    }
    #endregion

    #endregion

    #region 战斗中交谈

    /// <summary>
    /// ChatType is a bare int code with no enum, and no range is checked here.
    /// </summary>
    [ProtocolMember]
    public class PlayChatOneWayMessage
    {
        [JsonProperty("A")]
        public ePlayTeamType Team;
        [JsonProperty("B")]
        public int ChatType;
    }

    #endregion

    #region 游戏时间

    /// <summary>
    /// Timer start and end carry the same team and remaining-second count, so a reader can tell
    /// them apart only by type.
    /// </summary>
    [ProtocolMember]
    public class TimeCheckStartOneWayMessage
    {
        [JsonProperty("A")]
        public ePlayTeamType Team;
        [JsonProperty("B")]
        public int RemainSecond;
    }

    [ProtocolMember]
    public class TimeCheckEndOneWayMessage
    {
        [JsonProperty("A")]
        public ePlayTeamType Team;
        [JsonProperty("B")]
        public int RemainSecond;
    }

    #endregion
    #endregion
}

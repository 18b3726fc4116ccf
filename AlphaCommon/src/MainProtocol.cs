/*
 * Defines the in-match messages and the data shapes they share. Requests identify cards either by
 * an integer number or by a PlayCardData, which is a team plus a number. Replies report results as
 * PlayCardEffect lists, as a ChoiceData listing effects that still need targets, and as
 * TriggerGroupData, which nests triggers, shields and results down to single EffectData values.
 * Members marked with JsonProperty travel under those letters. PlayCardData and the trigger types
 * travel under their field names. The file also holds deck editing and the turn-over, attack and
 * defend messages.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using SelleRia.Common;

namespace AlphaCommon
{
    /// <summary>
    /// Addresses a target by team, eTargetType and an integer value. No field ties TargetValue to a
    /// particular type, so its meaning depends on TargetType.
    /// </summary>
    [ProtocolMember]
    public class TargetData
    {
        /// <summary>
        /// 대상 팀
        /// </summary>
        [JsonProperty("A")]
        public ePlayTeamType TargetTeam;

        /// <summary>
        /// 대상 타입
        /// </summary>
        [JsonProperty("B")]
        public eTargetType TargetType;

        /// <summary>
        /// 대상 값
        /// </summary>
        [JsonProperty("C")]
        public Int32 TargetValue;

        /// <summary>
        /// Newtonsoft.Json uses this public parameterless constructor when reading JSON and then
        /// fills the fields by key. A missing key leaves the type default, for example TargetValue
        /// 0.
        /// </summary>
        public TargetData()
        {

        }

        /// <summary>
        /// Builds a target in code. The three arguments are copied with no checks, so any value
        /// passes through unchanged.
        /// </summary>
        public TargetData(ePlayTeamType team, eTargetType type, Int32 value)
        {
            this.TargetTeam = team;
            this.TargetType = type;
            this.TargetValue = value;
        }
    }

    /// <summary>
    /// Both numbers are plain Int32 values under keys A and B, with no range check in this type. A
    /// key missing from the JSON leaves 0.
    /// </summary>
    public class PlayMainCreatureRequest : BaseRequest
    {
        /// <summary>
        /// 크리쳐 설치 카드 위치
        /// </summary>
        [JsonProperty("A")]
        public Int32 CardNumber;

        /// <summary>
        /// 크리쳐 갑옷 번호
        /// </summary>
        [JsonProperty("B")]
        public Int32 CreatureNumber;
    }

    /// <summary>
    /// The common card reference used by most requests and replies in this file. Its fields have no
    /// JsonProperty, so Newtonsoft.Json writes them as Team and Number. Renaming either field
    /// changes the wire format, unlike the lettered fields elsewhere.
    /// </summary>
    [ProtocolMember]
    public class PlayCardData
    {
        /// <summary>
        /// 플레이 팀
        /// </summary>
        public ePlayTeamType Team;

        /// <summary>
        /// 카드 번호
        /// </summary>
        public Int32 Number;

        /// <summary>
        /// Used by Newtonsoft.Json and by the ChoiceData and PlayCardEffect constructors. It yields
        /// a reference whose Number is 0 and whose Team is the enum's default value.
        /// </summary>
        public PlayCardData()
        {

        }

        /// <summary>
        /// Builds a reference from a team and a card number, copied without validation.
        /// </summary>
        public PlayCardData(ePlayTeamType team, Int32 number)
        {
            this.Team = team;
            this.Number = number;
        }
    }

    /// <summary>
    /// Pairs a trigger number with the trigger card, its EffectData list and a target card. There
    /// is no constructor, so Effects and both card references start null and must be assigned
    /// before use.
    /// </summary>
    [ProtocolMember]
    public class TriggerData
    {
        /// <summary>
        /// 트리거 번호
        /// </summary>
        public Int32 TriggerNumber;

        /// <summary>
        /// 트리거 카드
        /// </summary>
        public PlayCardData TriggerCard;

        /// <summary>
        /// 이펙트
        /// </summary>
        public List<EffectData> Effects;

        /// <summary>
        /// 타겟 카드
        /// </summary>
        public PlayCardData TargetCard;
    }

    /// <summary>
    /// Used in TriggerGroupData.Shields. Each entry bundles its own trigger list, a single target
    /// card and a list of shield events.
    /// </summary>
    [ProtocolMember]
    public class TriggerShieldData
    {
        /// <summary>
        /// 트리거 목록
        /// </summary>
        public List<TriggerData> Triggers;

        /// <summary>
        /// 타겟 카드
        /// </summary>
        public PlayCardData TargetCard;

        /// <summary>
        /// 이벤트
        /// </summary>
        public List<PlayEvent> ShieldEvents;

        /// <summary>
        /// Both lists are created here, so code that builds a shield can add to them at once, while
        /// TargetCard stays null. When Newtonsoft.Json reads into this object, its default settings
        /// add incoming items to these existing lists. An explicit JSON null replaces a list with
        /// null.
        /// </summary>
        public TriggerShieldData()
        {
            this.Triggers = new List<TriggerData>();
            this.ShieldEvents = new List<PlayEvent>();
        }
    }

    /// <summary>
    /// Links one EffectData to a trigger number. ResultTriggerEffectData.TriggerEffects holds lists
    /// of these. TriggerEffect starts null because there is no constructor.
    /// </summary>
    [ProtocolMember]
    public class TriggerEffectData
    {
        /// <summary>
        /// 트리거 번호
        /// </summary>
        public Int32 TriggerNumber;

        /// <summary>
        /// 트리거 이펙트
        /// </summary>
        public EffectData TriggerEffect;
    }

    /// <summary>
    /// One result entry: a list of per-trigger effects plus a single ResultEffect.
    /// ResultTriggerData.ResultTriggers holds lists of these.
    /// </summary>
    [ProtocolMember]
    public class ResultTriggerEffectData
    {
        /// <summary>
        /// 트리거 이펙트 목록
        /// </summary>
        public List<TriggerEffectData> TriggerEffects;

        /// <summary>
        /// 결과 이펙트
        /// </summary>
        public EffectData ResultEffect;

        /// <summary>
        /// Only TriggerEffects is created here, so ResultEffect stays null until it is set.
        /// </summary>
        public ResultTriggerEffectData()
        {
            this.TriggerEffects = new List<TriggerEffectData>();
        }
    }

    /// <summary>
    /// Ties result entries and trigger events to one target card. It forms the deepest branch of
    /// TriggerGroupData: group, result, result trigger, trigger effect, then EffectData.
    /// </summary>
    [ProtocolMember]
    public class ResultTriggerData
    {
        /// <summary>
        /// 결과 타겟 카드
        /// </summary>
        public PlayCardData TargetCard;

        /// <summary>
        /// 결과 트리거 목록
        /// </summary>
        public List<ResultTriggerEffectData> ResultTriggers;

        /// <summary>
        /// 트리거 이벤트
        /// </summary>
        public List<PlayEvent> TriggerEvents;

        /// <summary>
        /// Both lists start empty and TargetCard starts null. The pre-made lists behave as
        /// described for TriggerShieldData when read from JSON.
        /// </summary>
        public ResultTriggerData()
        {
            this.ResultTriggers = new List<ResultTriggerEffectData>();
            this.TriggerEvents = new List<PlayEvent>();
        }
    }

    /// <summary>
    /// Returned as a list by the creature, trigger-choice, focus, choice, equip, skill and
    /// attack-choice replies. Besides the trigger, shield and result branches, it carries the
    /// choosing team, the chosen trigger number and the chosen targets. Its fields have no
    /// JsonProperty, so the field names are the JSON keys, and renaming one changes the wire
    /// format.
    /// </summary>
    [ProtocolMember]
    public class TriggerGroupData
    {
        /// <summary>
        /// 트리거 그룸 번호
        /// </summary>
        public Int32 TriggerGroupNumber;

        /// <summary>
        /// 트리거 목록
        /// </summary>
        public List<TriggerData> Triggers;

        /// <summary>
        /// 트리거 쉴드 목록
        /// </summary>
        public List<TriggerShieldData> Shields;

        /// <summary>
        /// 결과 우선 적용 목록
        /// </summary>
        public List<ResultTriggerData> Results;

        /// <summary>
        /// 선택 팀
        /// </summary>
        public ePlayTeamType ChoiceTeam;

        /// <summary>
        /// 선택 트리거 번호
        /// </summary>
        public Int32 ChoiceTriggerNumber;

        /// <summary>
        /// 선택된 타겟 카드
        /// </summary>
        public List<PlayCardData> ChoiceTargets;

        /// <summary>
        /// A fresh group starts at number 0 with ChoiceTeam None and four empty lists, so it
        /// serializes every list as [] rather than null.
        /// </summary>
        public TriggerGroupData()
        {
            this.TriggerGroupNumber = 0;
            this.ChoiceTeam = ePlayTeamType.None;
            this.ChoiceTriggerNumber = 0;
            this.Triggers = new List<TriggerData>();
            this.Shields = new List<TriggerShieldData>();
            this.Results = new List<ResultTriggerData>();
            this.ChoiceTargets = new List<PlayCardData>();
        }
    }

    /// <summary>
    /// 이펙트 데이터
    /// </summary>
    [ProtocolMember]
    public class EffectData
    {
        /// <summary>
        /// 이펙트 명령
        /// </summary>
        [JsonProperty("A")]
        public eEffectType Type;

        /// <summary>
        /// 이펙트 명령 값
        /// </summary>
        [JsonProperty("B")]
        public Int32 Value;

        /// <summary>
        /// Used when reading JSON. Type and Value keep their defaults until keys A and B are read.
        /// </summary>
        public EffectData()
        {

        }

        /// <summary>
        /// Builds an effect in one call; for example, new EffectData(type, 3) gives Value 3 for
        /// that Type. Nothing checks that the value suits the type.
        /// </summary>
        public EffectData(eEffectType type, Int32 value)
        {
            this.Type = type;
            this.Value = value;
        }
    }

    /// <summary>
    /// Describes a pending choice in the focus, leader-skill, creature-skill and equipment-skill
    /// replies: the chosen card, its team, the targets already fixed and the effects that still
    /// need a target. Unlike the trigger types, it uses the lettered keys A to D.
    /// </summary>
    [ProtocolMember]
    public class ChoiceData
    {
        /// <summary>
        /// 선택한 카드
        /// </summary>
        [JsonProperty("A")]
        public PlayCardData ChoiceCard;

        /// <summary>
        /// 선택한 카드 팀
        /// </summary>
        [JsonProperty("B")]
        public ePlayTeamType ChoiceTeam;

        /// <summary>
        /// 확정된 타겟 카드 목록
        /// </summary>
        [JsonProperty("C")]
        public List<PlayCardData> ChoiceTargets;

        /// <summary>
        /// 선택해야 하는 이펙트 목록
        /// </summary>
        [JsonProperty("D")]
        public List<EffectData> Effects;

        /// <summary>
        /// Every member gets a non-null starting value. A reply built this way with nothing chosen
        /// still sends an empty card reference, team None and two empty lists, not nulls.
        /// </summary>
        public ChoiceData()
        {
            this.ChoiceCard = new PlayCardData();
            this.ChoiceTeam = ePlayTeamType.None;
            this.ChoiceTargets = new List<PlayCardData>();
            this.Effects = new List<EffectData>();
        }
    }
    
    /// <summary>
    /// 덱 변경 요청
    /// </summary>
    public class DeckEditRequest : BaseRequest
    {
        /// <summary>
        /// 덱 슬롯 번호
        /// </summary>
        [JsonProperty("A")]
        public Int32 DeckNumber;

        /// <summary>
        /// 카드 목록
        /// </summary>
        [JsonProperty("B")]
        public List<Int64> Cards;
    }

    /// <summary>
    /// 덱 변경 응답
    /// </summary>
    public class DeckEditNotify : BaseNotify
    {

    }

    /// <summary>
    /// Unlike the skill replies, this carries raw PlayEvent entries rather than PlayCardEffect
    /// lists. Neither list is created here, so either may be null if the sender leaves it unset.
    /// </summary>
    public class PlayMainCreatureNotify : BaseNotify
    {
        /// <summary>
        /// 플레이 이벤트 목록
        /// </summary>
        [JsonProperty("A")]
        public List<PlayEvent> Events;

        /// <summary>
        /// 트리거 그룹 목록
        /// </summary>
        [JsonProperty("B")]
        public List<TriggerGroupData> TriggerGroups;
    }

    /// <summary>
    /// Carries a single PlayCardData, the same shape as one entry of
    /// TriggerGroupData.ChoiceTargets.
    /// </summary>
    public class PlayMainTriggerChoiceRequest : BaseRequest
    {
        /// <summary>
        /// 타겟 카드
        /// </summary>
        [JsonProperty("A")]
        public PlayCardData TargetCard;
    }

    /// <summary>
    /// The reply carries only trigger groups, with no effect or event lists.
    /// </summary>
    public class PlayMainTriggerChoiceNotify : BaseNotify
    {
        /// <summary>
        /// 트리거 그룹 목록
        /// </summary>
        [JsonProperty("A")]
        public List<TriggerGroupData> TriggerGroups;
    }

    /// <summary>
    /// Takes a card number and a PlayCardData target. Nothing in this type checks that either one
    /// refers to a real card.
    /// </summary>
    public class PlayMainFocusRequest : BaseRequest
    {
        /// <summary>
        /// 특정기 번호
        /// </summary>
        [JsonProperty("A")]
        public Int32 CardNumber;

        /// <summary>
        /// 타겟 카드
        /// </summary>
        [JsonProperty("B")]
        public PlayCardData Target;
    }

    /// <summary>
    /// The per-target result used by the focus, skill, choice and attack-choice replies: one target
    /// card, its shield flag, its effects and its events.
    /// </summary>
    [ProtocolMember]
    public class PlayCardEffect
    {
        /// <summary>
        /// 타겟 카드
        /// </summary>
        [JsonProperty("A")]
        public PlayCardData Target;

        /// <summary>
        /// 쉴드 여부
        /// </summary>
        [JsonProperty("B")]
        public Boolean IsShield;

        /// <summary>
        /// 이펙트 목록
        /// </summary>
        [JsonProperty("C")]
        public List<EffectData> Effects;

        /// <summary>
        /// 이벤트 목록
        /// </summary>
        [JsonProperty("D")]
        public List<PlayEvent> Events;

        /// <summary>
        /// Defaults to an empty target reference, IsShield false and two empty lists, so a bare
        /// instance serializes with no null members.
        /// </summary>
        public PlayCardEffect()
        {
            this.Target = new PlayCardData();
            this.IsShield = false;
            this.Effects = new List<EffectData>();
            this.Events = new List<PlayEvent>();
        }
    }

    /// <summary>
    /// Has the same three-part shape as the leader, creature and equipment skill replies: a
    /// ChoiceData, then PlayCardEffect results, then trigger groups. All three stay null unless the
    /// sender sets them.
    /// </summary>
    public class PlayMainFocusNotify : BaseNotify
    {
        /// <summary>
        /// 타겟 선택
        /// </summary>
        [JsonProperty("A")]
        public ChoiceData Choice;

        /// <summary>
        /// 이펙트 목록
        /// </summary>
        [JsonProperty("B")]
        public List<PlayCardEffect> Effects;

        /// <summary>
        /// 트리거 그룹 목록
        /// </summary>
        [JsonProperty("C")]
        public List<TriggerGroupData> TriggerGroups;
    }

    /// <summary>
    /// 이펙트 적용 요청
    /// </summary>
    public class PlayMainChoiceRequest : BaseRequest
    {
        /// <summary>
        /// 타겟 카드
        /// </summary>
        [JsonProperty("A")]
        public PlayCardData Target;
    }

    /// <summary>
    /// 이펙트 적용 결과
    /// </summary>
    public class PlayMainChoiceNotify : BaseNotify
    {
        /// <summary>
        /// 이펙트 목록
        /// </summary>
        [JsonProperty("A")]
        public List<PlayCardEffect> Effects;

        /// <summary>
        /// 트리거 그룹 목록
        /// </summary>
        [JsonProperty("B")]
        public List<TriggerGroupData> TriggerGroups;
    }

    /// <summary>
    /// 장비 설치 요청
    /// </summary>
    public class PlayMainEquipRequest : BaseRequest
    {
        /// <summary>
        /// 장비 카드 번호
        /// </summary>
        [JsonProperty("A")]
        public Int32 CardNumber;

        /// <summary>
        /// 타겟 카드
        /// </summary>
        [JsonProperty("B")]
        public PlayCardData Target;
    }

    /// <summary>
    /// 장비 설치 응답
    /// </summary>
    public class PlayMainEquipNotify : BaseNotify
    {
        /// <summary>
        /// 장비 카드
        /// </summary>
        [JsonProperty("A")]
        public PlayCardData Equip;

        /// <summary>
        /// 타겟
        /// </summary>
        [JsonProperty("B")]
        public PlayCardData Target;

        /// <summary>
        /// 이펙트 목록
        /// </summary>
        [JsonProperty("C")]
        public List<EffectData> Effects;

        /// <summary>
        /// 쉴드 여부
        /// </summary>
        [JsonProperty("D")]
        public Boolean IsShield;

        /// <summary>
        /// 이벤트 목록
        /// </summary>
        [JsonProperty("E")]
        public List<PlayEvent> Events;

        /// <summary>
        /// 트리거 그룹 목록
        /// </summary>
        [JsonProperty("F")]
        public List<TriggerGroupData> TriggerGroups;
    }

    /// <summary>
    /// 리더 스킬 요청
    /// </summary>
    public class PlayMainLeaderSkillRequest : BaseRequest
    {
        /// <summary>
        /// 타겟
        /// </summary>
        [JsonProperty("A")]
        public PlayCardData Target;
    }

    /// <summary>
    /// 리더 스킬 응답
    /// </summary>
    public class PlayMainLeaderSkillNotify : BaseNotify
    {
        /// <summary>
        /// 선택
        /// </summary>
        [JsonProperty("A")]
        public ChoiceData Choice;

        /// <summary>
        /// 이펙트 목록
        /// </summary>
        [JsonProperty("B")]
        public List<PlayCardEffect> Effects;

        /// <summary>
        /// 트리거 그룹 목록
        /// </summary>
        [JsonProperty("C")]
        public List<TriggerGroupData> TriggerGroups;
    }
    
    /// <summary>
    /// 크리쳐 스킬 요청
    /// </summary>
    public class PlayCreatureSkillRequest : BaseRequest
    {
        /// <summary>
        /// 크리쳐 카드
        /// </summary>
        [JsonProperty("A")]
        public PlayCardData Creature;

        /// <summary>
        /// 타겟 카드
        /// </summary>
        [JsonProperty("B")]
        public PlayCardData Target;
    }

    /// <summary>
    /// 크리쳐 스킬 응답
    /// </summary>
    public class PlayCreatureSkillNotify : BaseNotify
    {
        /// <summary>
        /// 선택
        /// </summary>
        [JsonProperty("A")]
        public ChoiceData Choice;

        /// <summary>
        /// 이펙트 목록
        /// </summary>
        [JsonProperty("B")]
        public List<PlayCardEffect> Effects;

        /// <summary>
        /// 트리거 그룹 목록
        /// </summary>
        [JsonProperty("C")]
        public List<TriggerGroupData> TriggerGroups;
    }

    /// <summary>
    /// 장비 스킬 요청
    /// </summary>
    public class PlayMainEquipSkillRequest : BaseRequest
    {
        /// <summary>
        /// 장비 카드 번호
        /// </summary>
        [JsonProperty("A")]
        public Int32 CardNumber;

        /// <summary>
        /// 타겟
        /// </summary>
        [JsonProperty("B")]
        public PlayCardData Target;
    }

    /// <summary>
    /// 장비 스킬 응답
    /// </summary>
    public class PlayMainEquipSkillNotify : BaseNotify
    {
        /// <summary>
        /// 선택
        /// </summary>
        [JsonProperty("A")]
        public ChoiceData Choice;

        /// <summary>
        /// 이펙트 목록
        /// </summary>
        [JsonProperty("B")]
        public List<PlayCardEffect> Effects;

        /// <summary>
        /// 트리거 그룹 목록
        /// </summary>
        [JsonProperty("C")]
        public List<TriggerGroupData> TriggerGroups;
    }

    /// <summary>
    /// 메인 턴 종료 요청
    /// </summary>
    public class PlayMainTurnOverRequest : BaseRequest
    {

    }

    /// <summary>
    /// 메인 턴 종료 응답
    /// </summary>
    public class PlayMainTurnOverNotify : BaseNotify
    {

    }

    /// <summary>
    /// 공격 턴 종료 요청
    /// </summary>
    public class PlayAttackTurnOverRequest : BaseRequest
    {

    }

    /// <summary>
    /// 공격 턴 종료 응답
    /// </summary>
    public class PlayAttackTurnOverNotify : BaseNotify
    {

    }

    /// <summary>
    /// 크리쳐 공격 요청
    /// </summary>
    public class PlayAttackCreatureRequest : BaseRequest
    {
        /// <summary>
        /// 크리쳐 번호
        /// </summary>
        [JsonProperty("A")]
        public Int32 CreatureNumber;
    }

    /// <summary>
    /// 크리쳐 공격 응답
    /// </summary>
    public class PlayAttackCreatureNotify : BaseNotify
    {
        /// <summary>
        /// 크리쳐 번호
        /// </summary>
        [JsonProperty("A")]
        public Int32 CreatureNumber;
    }

    /// <summary>
    /// 크리쳐 공격 요청 취소 요청
    /// </summary>
    public class PlayAttackCreatureCancelRequest : BaseRequest
    {
        /// <summary>
        /// 크리쳐 번호
        /// </summary>
        [JsonProperty("A")]
        public Int32 CreatureNumber;
    }

    /// <summary>
    /// 크리쳐 공격 요청 취소 응답
    /// </summary>
    public class PlayAttackCreatureCancelNotify : BaseNotify
    {
        /// <summary>
        /// 크리쳐 번호
        /// </summary>
        [JsonProperty("A")]
        public Int32 CreatureNumber;
    }

    /// <summary>
    /// 타겟팅 요청
    /// </summary>
    public class PlayAttackChoiceRequest : BaseRequest
    {
        /// <summary>
        /// 타겟 카드
        /// </summary>
        [JsonProperty("A")]
        public PlayCardData Target;
    }

    /// <summary>
    /// 타겟팅 응답
    /// </summary>
    public class PlayAttackChoiceNotify : BaseNotify
    {
        /// <summary>
        /// 이펙트 목록
        /// </summary>
        [JsonProperty("A")]
        public List<PlayCardEffect> Effects;

        /// <summary>
        /// 트리거 그룹 목록
        /// </summary>
        [JsonProperty("B")]
        public List<TriggerGroupData> TriggerGroups;
    }

    /// <summary>
    /// 수비 크리쳐 요청
    /// </summary>
    public class PlayDefendCreatureRequest : BaseRequest
    {
        /// <summary>
        /// 공격 크리쳐
        /// </summary>
        [JsonProperty("A")]
        public Int32 AttackNumber;

        /// <summary>
        /// 수비 크리쳐
        /// </summary>
        [JsonProperty("B")]
        public Int32 DefendNumber;
    }

    /// <summary>
    /// 수비 크리쳐 응답
    /// </summary>
    public class PlayDefendCreatureNotify : BaseNotify
    {
        /// <summary>
        /// 공격 크리쳐
        /// </summary>
        [JsonProperty("A")]
        public Int32 AttackNumber;

        /// <summary>
        /// 수비 크리쳐
        /// </summary>
        [JsonProperty("B")]
        public Int32 DefendNumber;

        /// <summary>
        /// 탭 방어 여부
        /// </summary>
        [JsonProperty("C")]
        public Boolean IsTapDefend;
    }

    /// <summary>
    /// 수비 크리쳐 요청 취소 요청
    /// </summary>
    public class PlayDefendCreatureCancelRequest : BaseRequest
    {
        /// <summary>
        /// 수비 크리쳐
        /// </summary>
        [JsonProperty("A")]
        public Int32 CreatureNumber;
    }

    /// <summary>
    /// 수비 크리쳐 요청 취소 응답
    /// </summary>
    public class PlayDefendCreatureCancelNotify : BaseNotify
    {
        /// <summary>
        /// 수비 크리쳐
        /// </summary>
        [JsonProperty("A")]
        public Int32 CreatureNumber;

        /// <summary>
        /// 탭 방어 여부
        /// </summary>
        [JsonProperty("C")]
        public Boolean IsTapDefend;
    }

    /// <summary>
    /// 수비 턴 종료 요청
    /// </summary>
    public class PlayDefendTurnOverRequest : BaseRequest
    {

    }

    /// <summary>
    /// 수비 턴 종료 응답
    /// </summary>
    public class PlayDefendTurnOverNotify : BaseNotify
    {

    }

    /// <summary>
    /// 수비 타겟 요청
    /// </summary>
    public class PlayDefendChoiceRequest : BaseRequest
    {
        /// <summary>
        /// 타겟 카드
        /// </summary>
        [JsonProperty("A")]
        public PlayCardData Target;
    }
}

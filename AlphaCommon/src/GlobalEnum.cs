/*
 * Declares shared enumerations for login platform, card properties and effects, card and cost
 * kinds, targets, teams, room and play phases, battle kind and user kind. Every enum here except
 * eUserType reserves zero for None, so an unset field of those types reads as None. eUserType uses
 * -1 as its invalid value instead. Several enums add alias names that reuse an existing member's
 * value, so two spellings resolve to one number.
 */
namespace AlphaCommon
{
    public enum  ePlatFormType
    {
        None = 0,

        Guest = 1,
        Google = 2,

        /// <summary>
        /// TypeGuest and TypeGoogle are aliases equal to Guest (1) and Google (2).
        /// </summary>
        TypeGuest = Guest,
        TypeGoogle = Google
    }

    public enum  ePropertyType
    {
        None = 0,

        Guard = 1,
        Preferment = 2,
        Grow = 3,
        FirstAttack = 4,
        Speed = 5,
        Shield = 6,

        //어택/디펜스 방식
        AttackMode = 7,
        DefendMode = 8,

        /// <summary>
        /// Growth is an alias of Grow (3). Sequela then takes the next unused value, 9, after
        /// DefendMode.
        /// </summary>
        Growth = Grow,
        Sequela = 9
    }

    public enum  eEffectType
    {
        None = 0,

        ///리더 power 증감
        LeaderPowerAdd = 1,
        LeaderPowerSub = 2,

        ///파워 증감.
        CreatureContPowerAdd = 3,
        CreatureContPowerSub = 4,
        CreatureTempPowerAdd = 5,
        CreatureTempPowerSub = 6,

        CreatureTap = 7,
        CreatureUnTap = 8,

        ///맥스 파워 증감
        CreatureMaxPowerAdd = 9,
        CreatureMaxPowerSub = 10,

        ///현재 파워 증감.
        CreatureCurPowerAdd = 11,
        CreatureCurPowerSub = 12,

        ///크리쳐 속성 부여/해재.
        CreaturePropertyAttach = 13,
        CreatureTempPropertyAttach = 14,

        CreaturePropertyRemove = 15,
        CreatureTempPropertyRemove = 16,

        CreatureReverse = 17,
        CreatureRecall = 18,

        ///크리쳐 파괴
        Destroy = 19,

        ///크리쳐 제물
        Sacrifice = 20,

        ///에퀴프 해재.
        UnEquip = 21,

        ///카드 뽑기.
        Draw = 22,

        //에퀴프 소환 취소
        EquipRecall = 23,

        //손패 -> 묘지
        HandToGrave = 24,

        //덱 -> 묘지
        DeckToGrave = 25,

        //코스트 감소 등..
        CostAdd = 26,
        CostSub = 27,

        /// <summary>
        /// The names from here down to TargetDestroy are aliases of the numbered effects above. For
        /// example, PowerUp equals CreatureContPowerAdd (3) and Hand equals CreatureRecall (18).
        /// </summary>
        PowerUp = CreatureContPowerAdd,
        PowerDown = CreatureContPowerSub,
        AttackPowerUp = CreatureTempPowerAdd,
        AttackPowerDown = CreatureTempPowerSub,
        TargetPowerSub = CreatureCurPowerSub,
        Tap = CreatureTap,
        UnTap = CreatureUnTap,
        PropertyBuff = CreaturePropertyAttach,
        AttackPropertyBuff = CreatureTempPropertyAttach,
        PropertyRemove = CreaturePropertyRemove,
        AttackPropertyRemove = CreatureTempPropertyRemove,
        Hand = CreatureRecall,
        TargetDestroy = Destroy,

        /// <summary>
        /// Numbering resumes at 28, right after CostSub (27), so none of these codes collides with
        /// an earlier value. The last one is PreferentPowerUp = 37.
        /// </summary>
        TargetEquipPowerUp = 28,
        TargetEquipPowerDown = 29,
        TargetAttackPowerUp = 30,
        TargetAttackPowerDown = 31,
        Increment = 32,
        LeaderTap = 33,
        LeaderUnTap = 34,
        OptionChoice = 35,
        GrowPowerUp = 36,
        PreferentPowerUp = 37
    }

    /// <summary>
    /// eCardType and eCostType use the same numbers 1 to 5 for matching kinds, so casting by value
    /// maps Solider (2) to eCostType.Creature (2).
    /// </summary>
    public enum eCardType
    {
        None = 0,

        Leader = 1,
        Solider = 2,
        Equip = 3,
        Focus = 4,  //필드 카드
        Instant = 5,
    }

    public enum eCostType
    {
        None = 0,

        Leader = 1,
        Creature = 2,
        Equip = 3,
        Focus = 4,  //필드 카드
        Instant = 5
    }

    /// <summary>
    /// The members after None have no explicit values, so they take 1 to 4 in declaration order.
    /// Inserting a member in the middle renumbers every member after it.
    /// </summary>
    public enum eTargetType
    {
        None = 0,

        Leader,
        Creature,
        Equip,
        HandCard
    }

    public enum ePlayTeamType
    {
        None = 0,

        Red = 1,
        Blue = 2,

        /// <summary>
        /// The ACT_ and Team names are aliases: ACT_RED, TeamRed and Red all equal 1.
        /// </summary>
        ACT_NONE = None,
        ACT_RED = Red,
        ACT_BLUE = Blue,
        TeamRed = Red,
        TeamBlue = Blue
    }

    public enum eRoomStateType
    {
        None = 0,   //없음.
        Ready = 1,  //준비.
        Play = 2,   //진행.
        End = 3,    //종료.
    }

    /// <summary>
    /// Sub-states are numbered 1000 to 1007 in phase order, from the coin toss through recovery.
    /// </summary>
    public enum ePlaySubStateType
    {
        None = 0,

        ///시작 단계
        PlayCoin = 1000,        //동전 토스.
        PlayMulligan = 1001,    //핸드 교체.
        PlaySoul = 1002,        //소울.

        ///행동 단계
        PlayMain = 1003,
        PlayAttack = 1004,
        PlayDefend = 1005,
        PlayBattle = 1006,

        ///회복 단계.
        PlayRecovery = 1007
    }

    public enum eBattleType
    {
        None = 0,

        //전투 정보.
        Creature = 1,

        //패배
        Leader = 2,

        /// <summary>
        /// Magic is an alias of Creature (1), so a magic battle and a creature battle share one
        /// code.
        /// </summary>
        Magic = Creature
    }

    public enum eUserType
    {
        /// <summary>
        /// The invalid value -1 sits below the counted range that starts at 0x0.
        /// </summary>
        eUserType_Invalid = -1,

        eUserType_New			        = 0x0,		// 신규유저
        eUserType_Existing		        = 0x1,		// 기존유저
        /// <summary>
        /// eUserType_Count takes the next value after 0x1, which is 2 and equals the number of real
        /// user types.
        /// </summary>
        eUserType_Count
    }
}

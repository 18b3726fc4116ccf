/*
 * Defines two integer code sets for this namespace: PlayEventType classifies play events by the
 * game object they affect, and UserErrorType reports the outcome of a request. Both enums group
 * codes into numeric blocks. A category member holds a round base value, and its detailed members
 * add small offsets to that base, so a code's block can be read from its range. Some names are
 * aliases that share a value with another member. Aliases compare equal, and converting such a
 * value back to a name may give either name.
 */
using SelleRia.Common;

namespace AlphaCommon
{
    //연출 분류
    public enum PlayEventType
    {
        /// <summary>
        /// Zero is the value of a default-initialized PlayEventType, so an event that was never set
        /// reads as None.
        /// </summary>
        None = 0,
        /// <summary>
        /// Default is an alias of None, not a separate code, and the two names compare equal.
        /// </summary>
        Default = None,

        ///턴
        Turn = 1000,

        //턴 시작
        TurnStart = Turn + 1,

        //턴 종료
        TurnEnd = Turn + 2,

        ///소울
        Soul = 2000,

        ///소울 추가
        SoulAdd = Soul + 1,

        ///소울 감소
        SoulSub = Soul + 2,

        ///크리쳐
        Creature = 3000,

        ///크리쳐 스킬 사용
        CreaturePropertyUse = Creature + 1,

        ///크리쳐 속성
        CreaturePropertyAttach = Creature + 2,
        /// <summary>
        /// Creature codes run from Creature + 1 = 3001 up to 3018, which stays below the Leader
        /// base of 4000.
        /// </summary>
        CreaturePropertyRemove = Creature + 3,

        ///크리쳐 태핑
        CreatureTap = Creature + 4,
        CreatureUnTap = Creature + 5,

        ///크리쳐 소환
        CreatureRecall = Creature + 6,
        CreatureSacrifice = Creature + 7,   //제물
        CreatureSommon = Creature + 8,  //소환
        CreatureUnSommonSequela = Creature + 9, //소환 해재 후유증

        ///크리쳐 파괴
        CreatureDestroy = Creature + 10,

        //파워 변화.
        CreaturePowerAdd = Creature + 11,
        CreaturePowerSub = Creature + 12,

        ///크리쳐
        CreatureAttack = Creature + 13,
        CreatureAttackCancel = Creature + 14,
        CreatureDefend = Creature + 15,
        CreatureDefendCancel = Creature + 16,
        CreatureReverse = Creature + 17,
        /// <summary>
        /// CreatureRecovery is the last creature code: Creature + 18 = 3018.
        /// </summary>
        CreatureRecovery = Creature + 18,

        ///리더
        Leader = 4000,

        ///리더 파워 증감
        LeaderPowerAdd = Leader + 1,
        LeaderPowerSub = Leader + 2,

        LeaderTap = Leader + 3,

        ///에퀴프
        Equip = 5000,

        ///에퀴프 장착/해재
        EquipAttach = Equip + 1,
        EquipRemove = Equip + 2,

        /// <summary>
        /// Equip + 3 = 5003 follows the attach/remove pair in the Equip block.
        /// </summary>
        EquipRecall = Equip + 3,    //에퀴프 소환 취소

        ///카드.
        Card = 6000,

        ///카드 사용 
        CardUse = Card + 1,

        //필드에서 소멸.
        CardToGrave = Card + 2,

        ///덱.
        Deck = 7000,
        /// <summary>
        /// Deck codes count up from 7000: draw is 7001, grave is 7002 and refresh is 7003.
        /// </summary>
        DeckToDraw = Deck + 1,
        DeckToGrave = Deck + 2,
        DeckRefresh = Deck + 3,

        ///핸드 카드 이동
        HandCard = 8000,

        //손패 카드 버림.
        HandCardToGrave = HandCard + 1,

        ///코스트 변화
        Cost = 11000,
        /// <summary>
        /// These are written as literals instead of Cost + n, though they land on the same pattern
        /// (11001 and 11002). Changing Cost alone will not move them.
        /// </summary>
        CostAdd = 11001,
        CostSub = 11002,

        /// <summary>
        /// The creature cost names are aliases of CostAdd and CostSub. A creature cost change and a
        /// general cost change therefore carry the same number and cannot be told apart by value.
        /// </summary>
        CreatureCostAdd = CostAdd,
        CreatureCostSub = CostSub,
    }

    /// <summary>
    /// Result codes for requests. Zero means success, and every other value names a failure.
    /// </summary>
    public enum UserErrorType
        {
            /// <summary>
            /// Successed is zero, so default(UserErrorType) reads as success.
            /// </summary>
            Successed = 0,

            Error_Chat = 1,      //결과 실패
            Error_Chat2 = 2,

            Error_DB_Base = 10000,
            /// <summary>
            /// Written as a literal, it equals Error_DB_Base + 1.
            /// </summary>
            Error_DB_Connected_faield = 10001,

            /// <summary>
            /// Each request family starts 100 above the previous one: platform login at 10100,
            /// login at 10200, NFC card add at 10300, and so on. Its detailed errors sit at base +
            /// 1, + 2 and upward.
            /// </summary>
            Error_PlatformLogin = Error_DB_Base + 100,
            /// <summary>
            /// For example, Error_PlatformLogin + 1 = 10100 + 1 = 10101.
            /// </summary>
            Error_PlatformLogin_PlatFromType = Error_PlatformLogin + 1,
            Error_PlatformLogin_AcountCreate = Error_PlatformLogin + 2,
            Error_PlatformLogin_NewUIDCreate = Error_PlatformLogin + 3,
            Error_PlatformLogin_UserLogin = Error_PlatformLogin + 4,

            Error_LoginEx = Error_DB_Base + 200,
            Error_LoginEx_UserInit = Error_LoginEx + 1,


            Error_NFCCardAdd = Error_DB_Base + 300,
            Error_NFCCardAdd_Code = Error_NFCCardAdd + 1,
            Error_NFCCardAdd_AlreadyUse = Error_NFCCardAdd + 2,
            Error_NFCCardAdd_CardRegister = Error_NFCCardAdd + 3,

            Error_NFCCardRemove = Error_DB_Base + 400,
            Error_NFCCardRemove_Remove = Error_NFCCardRemove + 1,

            Error_NFCDeckAdd = Error_DB_Base + 500,
            Error_NFCDeckAdd_Register = Error_NFCDeckAdd + 1,

            Error_NFCDeckCardAdd = Error_DB_Base + 600,
            Error_NFCDeckCardAdd_Code = Error_NFCDeckCardAdd+1,
            Error_NFCDeckCardAdd_AlreadyUse = Error_NFCDeckCardAdd + 2,
            Error_NFCDeckCardAdd_CardRegister = Error_NFCDeckCardAdd + 3,
            Error_NFCDeckCardAdd_Register = Error_NFCDeckCardAdd + 4,

            Error_NFCDeckCardRemove = Error_DB_Base + 700,
            Error_NFCDeckCardRemove_Remove = Error_NFCDeckCardRemove + 1,
            Error_NFCDeckCardRemove_CardRemove = Error_NFCDeckCardRemove + 2,

            Error_NFCDeckRemove = Error_DB_Base + 700,
            Error_NFCDeckRemove_Find = Error_NFCDeckRemove + 1,
            Error_NFCDeckRemove_Remove = Error_NFCDeckRemove+2,

            /// <summary>
            /// Play errors start at 10800 and run to Error_RoomQuick = 10831, staying below 10900.
            /// </summary>
            Error_Play = Error_DB_Base + 800,
            Error_Play_RoomFind = Error_Play + 1,
            Error_Play_PlayFind = Error_Play + 2,
            Error_Play_State = Error_Play + 3,
            Error_Play_Turn = Error_Play + 4,
            Error_Play_Trigger = Error_Play + 5,
            Error_PlayAttackChoice = Error_Play + 6,
            Error_PlayAttackCreature = Error_Play + 7,
            Error_PlayAttackCreatureCancel = Error_Play + 8,
            Error_PlayAttackInstant = Error_Play + 9,
            Error_PlayAttackTurnOver = Error_Play + 10,
            Error_PlayChat = Error_Play + 11,
            Error_PlayCreatureSkill = Error_Play + 12,
            Error_PlayDefendChoice = Error_Play + 13,
            Error_PlayDefendCreature = Error_Play + 14,
            Error_PlayDefendCreatureCancel = Error_Play + 15,
            Error_PlayDefendInstant = Error_Play + 16,
            Error_PlayDefendTurnOver = Error_Play + 17,
            Error_PlayMainChoice = Error_Play + 18,
            Error_PlayMainCreature = Error_Play + 19,
            Error_PlayMainEquip = Error_Play + 20,
            Error_PlayMainEquipSkill = Error_Play + 21,
            Error_PlayMainFocus = Error_Play + 22,
            Error_PlayMainLeaderSkill = Error_Play + 23,
            Error_PlayMainTriggerChoice = Error_Play + 24,
            Error_PlayMainTurnOver = Error_Play + 25,
            Error_PlayMulligan = Error_Play + 26,
            Error_PlayRecoveryTurnOver = Error_Play + 27,
            Error_TimeCheckEnd = Error_Play + 28,
            Error_TimeCheckStart = Error_Play + 29,
            Error_RoomLeave = Error_Play + 30,
            Error_RoomQuick = Error_Play + 31,

            /// <summary>
            /// User creation jumps to Error_DB_Base + 10000 = 20000, well outside the hundreds
            /// blocks, and its detailed errors are 20001 to 20003.
            /// </summary>
            Error_UserCreate = Error_DB_Base + 10000,
            Error_UserCreate_AlreadyUser = Error_UserCreate + 1,
            Error_UserCreate_AlreadyNick = Error_UserCreate + 2,
            Error_UserCreate_Create = Error_UserCreate + 3,
        }

}

using UnityEngine;

//일반적으로 스마트봇 등급에 대한 것을 정의 하는 곳

/// <summary>
/// 스마트봇의 이펙트에 대한 것들을 정의하는 곳
/// </summary>
public static class CommonDefine
{
    //카드 사출여부 
    public enum CardActive : int
    {
        Active = 0, //액티브
        InActive = 1, //인엑티브
    }

    //카드 속성 
    public enum CardAttributeType : int
    {
        None = 0,
        Vangilance, //경계
        Promotion, //진화
        RankUp, //계급업
        FirstStrike, //선제공격
        Speed, //신속
        Shiled,//방패
        AttackMode, //공격형태
        ShiledMode, //방어형태
    }

    //카드 마법 타입 
    public enum CardMagicType : int
    {
        None = 0,
        Leader, //리더
        Solider, //크리쳐
        Equip, //마법
        Focus, //집중
        Instan,//인스턴스
    }

    public enum CardMaterial : int
    {
        None = 0,
        PlayerCreaturedestroy = 1,
        PlayerCreaturesacrifice = 2,
        HandCardGrave = 3,
        PlayerLeaderHp = 4,
        RivalCreature = 5,

    }

    //카드 레어도 
    public enum CardRearityType : int
    {
        None = 0,
        Common, //일반
        Uncommon, //언커먼
        Rare, //레어
        Epic, //에픽
        Mythic,//미식
        Legend,//레전드
    }

    //카드 종족  
    public enum CardTribeType : int
    {
        None = 0,
        Human, //인간
        Vampire, //뱀피르
        Puppet, //강인형강체
        /// <summary>
        /// Beast is pinned to 5, so no member has the value 4. Every member after Beast counts up
        /// from 5, for example Lycanthrope = 6 and Spirit = 14.
        /// </summary>
        Beast = 5, //비스트
        Lycanthrope, //비스트킨
        Druid, //드루이드
        Dwarf, //드워프
        Darkelf, //다크엘프
        Elf, //엘프
        Fairy, //페어리
        Fantasyanimal, //환수
        Ghost, //고스트
        Insect, //인섹트
        Spirit, //스피릿
    }

    //카드가 스킬을 쓸 시에 대상 
    public enum CardUseTarget : int
    {
        None = 0,
        Creature,//크리쳐 
        TapCreature,//탭 중인 크리쳐 
        UnTapCreature,//언탭 중인 크리쳐 
        DamageCreature,//대상이 된 크리쳐
        Leader,//리더 
        PowerDown2000Creature,//파워가 2000이하 크리쳐 
        CleanCodi,//코디스가 클랜인 카드(리더는 제외)

        CleanArma, //아르마가 클랜인 카드(리더는 제외)
        CleanRodelra, //로델라가 클랜인 카드(리더는 제외)
        PowerDown4000Creature, //파워 4000 이하 크리쳐
        PowerUp4000Creature, //파워 4000 이상 크리쳐
    }

    //카드 게임 페이즈 타입 
    public enum InGameStateType : int
    {
        None = 0,
        /// <summary>
        /// Ready states run from 1 to 4, before PlayCoin.
        /// </summary>
        ReadyCoin = 1,
        ReadyMulliganFirst = 2,
        ReadyMulliganSecond = 3,
        WaiteGame = 4,

        /// <summary>
        /// Play phases start at 1000, apart from the Ready values 1-4, so code can tell in-match
        /// states from pre-match states by range.
        /// </summary>
        PlayCoin = 1000, //동전던지기 
        PlayMulligan = 1001,
        PlaySoul = 1002, //솔던전   
        PlayMain = 1003, //솔던전   
        PlayAttack = 1004, //어텍 
        PlayDefend = 1005, //내가 방어
        PlayBattle = 1006, //전투 
        PlayRecovery = 1007, //회복 
                             

        /// <summary>
        /// Guest phases continue the numbering from 1008 after PlayRecovery (1007). Each number
        /// must stay unique across the whole enum.
        /// </summary>
        GuestMain = 1008, //솔던전   
        GuestAttack = 1009, //어텍 
        GuestDefend = 1010, //내가 방어
        GuestBattle = 1011, //전투 
        GuestRecovery = 1012, //회복
    }

    //게이머 타입 
    public enum PlayerType : int
    {
        None = 0,
        Player,
        Guest,
    }

    //슬롯 숫자 정의 
    public enum SlotNumber : int
    {
        /// <summary>
        /// Leader is slot 0, the same as LeaderNumber. Creature slots are 1 to 5.
        /// </summary>
        Leader = 0,
        Slot1 = 1,
        Slot2 = 2,
        Slot3 = 3,
        Slot4 = 4,
        Slot5 = 5,
    }

    //카드 슬롯타입 
    public enum SlotType : int
    {
        None = 0,
        creature = 1,//크리쳐 
        magic = 2,//마법
        Tap = 3, //탭중
        UnTap = 4, //언탭

    }

    //카드 능력치 변경 수치  
    public static Color cUpPower = new Color(0.03f, 0.6f, 1f, 255f);
    public static Color cDownPower = new Color(1f, 0.2f, 0.03f, 255f);
    public static Color cDefaultColor = new Color(255f, 255f, 255f, 255f);

    public const float title_wait_time = 1.0f;

    public static float BgmVolume = 1f;

    //카드 숫자 정의
    public static int CurrentCardMaxCount = 29;
    public static int DefaultInGameCardDeck = 23;

    public const int DefaultCardCount = 6;

    //카드 최대 갯수 
    public static int MaxCard = 7;
    //최대 소울 갯수 
    public static int MaxSoul = 5;

    /// <summary>
    /// Const values are copied into every place that uses them when they are compiled, so changing
    /// one means rebuilding all of them.
    /// </summary>
    public const int DefaultTireScore = 1000;

    /// <summary>
    /// Index 0 is reserved for the leader, matching SlotNumber.Leader.
    /// </summary>
    public const int LeaderNumber = 0;

    /// <summary>
    /// Most of the name tables below keep index 0 as an empty string, so a zero or None value maps
    /// to no sprite name. Indexing past the end throws IndexOutOfRangeException.
    /// </summary>
    public static string[] CardName =
    {
        string.Empty,
        "Hot",
        "New",
    };

    /// <summary>
    /// Indexed directly by cost, so it covers costs 0 to 6. A cost of 7 or more throws.
    /// </summary>
    public static string[] CardCostName =
    {
        "cost_text_00",
        "cost_text_01",
        "cost_text_02",
        "cost_text_03",
        "cost_text_04",
        "cost_text_05",
        "cost_text_06",
    };

    /// <summary>
    /// Index 0 uses the same sprite as CardCostName, and only costs 1 to 6 have an "add" variant.
    /// </summary>
    public static string[] CardCostAddName =
    {
        "cost_text_00",
        "cost_text_01add",
        "cost_text_02add",
        "cost_text_03add",
        "cost_text_04add",
        "cost_text_05add",
        "cost_text_06add",
    };

    public static string[] CardPropertyName =
    {
        string.Empty,
        "Skill_Vangilance",
        "Skill_RankUp",
        "Skill_Promotion",
        "Skill_FirstStrike",
        "Skill_Speed",
        "Skill_Shiled",
        "Skill_AttackMode",
        "Skill_Defence_Mode",
    };

    public static string[] CardTribeName =
    {
        string.Empty,
        "Tribe_Human",
        "Tribe_Vampire",
        "Tribe_Dwarf",
        "Tribe_Fairy",
        "Tribe_Spirit",
        "Tribe_Machine",
        "Tribe_Elf",
        "Tribe_Fantasyanimal",
        "Tribe_Ghost",
        "Tribe_Gnome",
        "Tribe_Insect",
        "Tribe_Lycanthrope",
        "Tribe_Puppet",
    };

    public static string[] CardMagicName =
    {
        string.Empty,
        "Type_Leader",
        "Type_servant",
        "Type_Equip",
        "Type_Focus",
        "Type_Instant",
    };

    public static string[] CardFrame =
    {
        string.Empty,
        "frame_colorbg_1",//커먼
        "frame_colorbg_1",//언커먼
        "frame_colorbg_1",//레어
        "frame_colorbg_1",//에픽
        "frame_colorbg_1",//미식
        "frame_colorbg_1",//레전드
        "frame_colorbg_1",
        "frame_colorbg_1",
    };


    /// <summary>
    /// Indexed by clan 1 to 3, with an empty string at index 0. A clan id of 4 is out of range
    /// here.
    /// </summary>
    public static string[] leaderThumb =
    {
        string.Empty,
        "user_leader_pic01",    //코디스
        "user_leader_pic02", //로델라
        "user_leader_pic03", //아르마
    };

    public static string[] leaderRivalThumb =
    {
        string.Empty,
        "enemy_leader_pic01",   //코디스
        "enemy_leader_pic02", //로델라
        "enemy_leader_pic03", //아르마
    };

    public static string[] CardEquipName =
   {
        string.Empty,
        "ingame_userAddCard",
        "ingame_enemyAddCard",
    };

    /// <summary>
    /// Indexed by clan id 1 to 4, where ids 3 and 4 share the same name. Index 0 is empty.
    /// </summary>
    public static string[] ClanName =
    {
        string.Empty,
        "clan_rodella", //코디스
        "clan_kodisia", //로델라
        "clan_arma", //아르마 
        "clan_arma", //아르마 
    };

    public static string[] ClanAlpaName =
    {
        string.Empty,
        "icon_clan_rodella", //코디스
        "icon_clan_kodisia", //로델라
        "icon_clan_arma", //아르마 
        "icon_clan_arma", //아르마 
    };

    /// <summary>
    /// Two entries, indexed 0 and 1.
    /// </summary>
    public static string[] FirstGameName =
    {
        "attackfirst_red", //후공
        "attackfirst_blue", //선공
    };

    /// <summary>
    /// Index 0 is the lobby background, and clans use indexes 1 to 3. An index of 4 is out of range
    /// here, unlike ClanName.
    /// </summary>
    public static string[] ClanLobby =
    {
        "lobby_listback", //로비 
        "lobby_decklist001", //코디스
        "lobby_decklist003", //로델라
        "lobby_decklist002", //아르마 
    };

    /// <summary>
    /// Both 0 and 4 map to the "none" image, so clan ids 0 to 4 are all valid indexes.
    /// </summary>
    public static string[] lobby_leaderName =
    {
        "lobby_deckselect_none",
        "lobby_deckselect_img005", //코디스
        "lobby_deckselect_img004", //로델라
        "lobby_deckselect_img003", //아르마  
        "lobby_deckselect_none",
    };

    /// <summary>
    /// Both the first and last entries reuse icon_race001, so indexes 0 to 4 are valid.
    /// </summary>
    public static string[] lobby_raceIcon ={

        "icon_race001",//로비
        "icon_race001", //코디스
        "icon_race002", //로델라
        "icon_race003", //아르마   
        "icon_race001",//로비

    };

    /// <summary>
    /// Seven tiers, indexed 0 to 6.
    /// </summary>
    public static string[] TierSmallName =
    {
        "tier_small_000",
        "tier_small_001",
        "tier_small_002",
        "tier_small_003",
        "tier_small_004",
        "tier_small_005",
        "tier_small_006",
    };

    /// <summary>
    /// Indexes 0 and 1 share ingame_gem_001, and the valid range is 0 to 4.
    /// </summary>
    public static string[] CostSpriteBackName =
    {
        "ingame_gem_001",
        "ingame_gem_001",
        "ingame_gem_002",
        "ingame_gem_003",
        "ingame_gem_004",
    };


    /// <summary>
    /// Used as the amount a power upgrade changes, in the same units as Power (for example 4000
    /// becomes 5000).
    /// </summary>
    public const int UpGradePower = 1000;

    //클랜 이름
    public static string GetClanName(int clanId)
    {
        // Ids 3 and 4 return the same localized name. Any other id, including 0, returns an empty
        // string, and Localization is not called.
        string name = string.Empty;
        switch (clanId)
        {
            case 1:
                name = Localization.Get("Rodella");
                break;
            case 2:
                name = Localization.Get("Kodisia");
                break;
            case 3:
                name = Localization.Get("Arma");
                break;
            case 4:
                name = Localization.Get("Arma");
                break;
        }
        return name;
    }

    //클랜 스킬 이름
    public static string GetClanSkillName(int clanId)
    {
        // Same id mapping as GetClanName. Unknown ids return an empty string.
        string name = string.Empty;
        switch (clanId)
        {
            case 1:
                name = Localization.Get("RodellaSkill");
                break;
            case 2:
                name = Localization.Get("KodisiaSkill");
                break;
            case 3:
                name = Localization.Get("ArmaSkill");
                break;
            case 4:
                name = Localization.Get("ArmaSkill");
                break;
        }
        return name;
    }

    //클랜 리더 이름
    public static string GetClanLeaderName(int clanId)
    {
        // Same id mapping as GetClanName. Unknown ids return an empty string.
        string name = string.Empty;
        switch (clanId)
        {
            case 1:
                name = Localization.Get("RodellaName");
                break;
            case 2:
                name = Localization.Get("KodisiaName");
                break;
            case 3:
                name = Localization.Get("ArmaName");
                break;
            case 4:
                name = Localization.Get("ArmaName");
                break;
        }
        return name;
    }

    public enum RoomTeamType : int
    {
        None = 0,
        Red,
        Blue,
    }

    public enum effectType : int
    {
        None = 0,
        /// <summary>
        /// Effect ids start at 3000001 and go up by one. The table data must use these exact
        /// numbers.
        /// </summary>
        ContinueUp = 3000001, //지속 적 상승
        ContinueDown = 3000002, //지속 적 다운
        TemporaryUp = 3000003, //일시적 상승
        TemporaryDown = 3000004, //일시적 다운
        DestroyMagic = 3000005, //파괴
        ContinueDestory = 3000006, //지연
        Damage = 3000007, //데미지  
        Sacrifice = 3000008, //희생
        DrawCard = 3000009, //드로우
        ResourcesAdd = 3000010, // 파워 추가
        Tap = 3000011, //탭 
        UnTap = 3000012, //언탭 
        ShiledBlock = 3000013, //실드 무시
        CardThrowOut = 3000014, //카드 던지기 
        Return = 3000015, //강제 손으로 되돌리기 
    }

    /// <summary>
    /// 효과 타겟팅 대상
    /// </summary>
    public enum targetTeam : int
    {
        /// <summary>
        /// PlayerToRival is 4, a separate value, not the sum of Player (1) and Rival (2). All is 3.
        /// </summary>
        None = 0, //대상 없음
        Player = 1, //나의 소환 크리쳐
        Rival = 2, //상대 소환 크리쳐
        All = 3, //모든 크리쳐
        PlayerToRival = 4, //나의 모든 크리쳐
    }//시전 대상 

    public enum Message_Type : int
    {
        HeadMessageBox = 0,
        MessageBox,
        NotifyBox,
        Alert,
        CostAlert,

    }

    public enum TapScope : int
    {
        None = 0,
        SoloScope = 1,
        AutoScope = 2,
        GlobalScope = 3,
    }//범위 

    public enum SkillType : int
    {
        None = 0,
        Tap = 1, //탭 스킬
        LeaderTap = 2, //리더탭 스킬
        SkillTap = 3,
    }//리더탭, 탭가능, 리더가능 
}

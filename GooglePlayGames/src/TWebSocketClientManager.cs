/*
 * Keeps the client's single game-server connection. It creates the WebSocketClient, registers
 * server-message callbacks on an AlphaServer_ActionHandler, sends requests, and turns the replies
 * into account, deck, hand and battle state. SocketCreate has to run before Connect or any Req_
 * method, because all of them go through m_webSocketClient; Update pumps that client once per
 * frame. Each Req_ method fills a request object and passes it to the client's Proxy; the result
 * comes back to the matching Notify handler, which acts only when ErrorCode is 0. OneWay messages
 * drive the match phases, and handlers write into AccountManager, AccountCardInfoManager,
 * InGamePlayData and InGameManager before raising the public Action events for UI code.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SelleRia.Client;
using AlphaCommon;
using TcgClient;
using static CommonDefine;
using Common;
using Scene;

public partial class TWebSocketClientManager : MonoSingleton<TWebSocketClientManager>
{
    /// <summary>
    /// Chooses the built-in server address in Connect. None matches no switch case, so it keeps the
    /// default address assigned before the switch. ProxyUrl and ReleaseUrl select the same address.
    /// </summary>
    public enum UrlType
    {
        None,
        ProxyUrl,
        TestUrl,
        China,
        ReleaseUrl,
    }

    #region Public Event
    /// <summary>
    /// The public Action fields are raised by the message handlers below through
    /// Utility.SafeInvoke. A listener attaches with += and should detach before it is destroyed,
    /// because this singleton keeps the delegate references.
    /// </summary>
    public Action eventRoomEnterMessage;
    public Action eventRoomLeaveMessage;
    public Action eventRoomReadyMessage;
    public Action eventRoomStartMessage;
    /// <summary>
    /// Raised by OnCoin after the first-turn team has been stored in AccountManager, so listeners
    /// can read it there.
    /// </summary>
    public Action evnetCoinSelectMessage;
    /// <summary>
    /// Raised after queued play events and triggers have been pushed into InGamePlayData. This
    /// covers the creature summon notify, the soul, main-creature, attack, defend and battle
    /// one-way messages. Listeners are expected to play the queue back.
    /// </summary>
    public Action eventPlayEventMessage;
    /// <summary>
    /// Raised by several Notify handlers (focus, instants, leader, creature and equip skills,
    /// creature summon) when ErrorCode is non-zero.
    /// </summary>
    public Action eventFaillMessage;
    public Action<string> eventFaillStringMessage;
    public Action<int> eventAttackMessage;
    public Action<int> eventAttackCancelMessage;
    /// <summary>
    /// OnDefenceCreatureMessage invokes this as (AttackNumber, DefendNumber), so the first int is
    /// the attacker slot and the second is the defender slot.
    /// </summary>
    public Action<int, int> eventDefenceMessage;
    public Action<int> eventDefencCanceleMessage;
    /// <summary>
    /// No shown handler raises this; battle data from OnStartBattleMessage goes into
    /// InGamePlayData.SetBattleEventInfo instead.
    /// </summary>
    public Action<List<BattleEventInfo>> eventBattleStart;
    public Action eventBattleEnd;
    public Action eventTrigger;
    public Action<ePlayTeamType> eventTimerStart;
    public Action<ePlayTeamType> eventTimerEnd;
    public Action<PlayChatOneWayMessage> eventQuickChatMessage;
    public Action eventEndResultMessage;
    /// <summary>
    /// Receives the raw EndPlayRecoveryOneWayMessage after the wait popup has been closed.
    /// </summary>
    public Action<EndPlayRecoveryOneWayMessage> eventEndRecovery;
    /// <summary>
    /// Arguments are the sender name and then the message text, as forwarded by OneChatMessage.
    /// </summary>
    public Action<string, string> eventChatMessage;
    public Action<string, string> eventChatShotMessage;
    /// <summary>
    /// Arguments are the channel name and then the channel number, raised by OnChatChange after the
    /// number has been stored in AccountManager.
    /// </summary>
    public Action<string, int> eventChatChangeMessage;
    /// <summary>
    /// Raised after a successful Login or LoginEx notify, once AccountManager.LogIn has taken the
    /// account data.
    /// </summary>
    public Action eventTitleNext;
    #endregion

    /// <summary>
    /// Owned by this singleton. SocketCreate creates it and OnDestroy closes it and sets it back to
    /// null. Any Req_ call made while it is null dereferences null.
    /// </summary>
    private TcgClient.WebSocketClient m_webSocketClient;

    private int m_isSuccess;

    /// <summary>
    /// Built by WebSocketInit around the current client. All callbacks registered below live on
    /// this instance.
    /// </summary>
    private AlphaServer_ActionHandler m_actionHandler;

    #region Public Func
    /// <summary>
    /// Called by SocketCreate right after the client is created, so the null check below is false
    /// on that path. Registration happens once per SocketCreate call; calling SocketCreate again
    /// creates a new client and a new handler with its own callbacks.
    /// </summary>
    void WebSocketInit()
    {
        // The handler is constructed before the null check, so it wraps whatever m_webSocketClient
        // holds at this moment.
        m_actionHandler = new AlphaServer_ActionHandler(m_webSocketClient);

        // Requests a return to the Title scene when there is no client. The method does not return
        // here, so registration still continues.
        if (IsWebSocketPossible == false)
        {
            SceneManagers.Instance.ChangeScene(SceneManagers.Scene.Title);
        }

        // This first block registers OneWay callbacks for server-pushed messages such as room,
        // phase, chat and timer events. From the chat channel change onward, the callbacks are
        // Notify handlers that receive the result of a matching Req_ call.
        m_actionHandler.AddEvent_RoomEnterMessage(OneRoomEnterMessage);
        m_actionHandler.AddEvent_RoomLeaveMessage(OneRoomLeaveMessage);
        m_actionHandler.AddEvent_StartPlayMessage(OneStartPlayMessage);
        // Two callbacks are attached to the same ChatOneWayMessage (here and OnChatMessage below).
        // OneChatMessage is the one that forwards name and text to the chat events.
        m_actionHandler.AddEvent_ChatMessage(OneChatMessage);
        m_actionHandler.AddEvent_PlayChatMessage(OnQuickPlayChatMessage);
        m_actionHandler.AddEvent_ChatMessage(OnChatMessage);
        m_actionHandler.AddEvent_StartPlayCoinMessage(OnCoin);
        m_actionHandler.AddEvent_StartPlayMulliganMessage(OnStartMulliganMessage);
        m_actionHandler.AddEvent_EndPlayMulliganMessage(OnEndMulliganMessage); // OnEndMulligan은 멀리건 종료후 0코스트 시작까지 끝난 후 리턴됨

        // Soul start and end both end up raising eventPlayEventMessage. The start handler queues
        // the message's events first.
        m_actionHandler.AddEvent_StartPlaySoulMessage(OnStartPlaySoulMessage);
        m_actionHandler.AddEvent_EndPlaySoulMessage(OnEndPlaySoulMessage);

        m_actionHandler.AddEvent_StartPlayMainMessage(OnStartMainMessage);
        m_actionHandler.AddEvent_EndPlayMainMessage(OnEndPlayMainMessage);
        m_actionHandler.AddEvent_PlayMainCreatureMessage(OnPlayMainCreatureMessage);

        m_actionHandler.AddEvent_StartPlayAttackMessage(OnStartPlayAttackMessage);
        m_actionHandler.AddEvent_PlayAttackCreatureMessage(OnAttackCreatureMessage);
        m_actionHandler.AddEvent_PlayAttackCreatureCancelMessage(OnAttackCancelMessage);
        m_actionHandler.AddEvent_EndPlayAttackMessage(OnEndPlayAttackMessage);

        m_actionHandler.AddEvent_StartPlayDefendMessage(OnStartPlayDefendMessage);
        m_actionHandler.AddEvent_EndPlayDefendMessage(OnEndDefendMessage);
        m_actionHandler.AddEvent_PlayDefendCreatureMessage(OnDefenceCreatureMessage);
        m_actionHandler.AddEvent_PlayDefendCreatureCancelMessage(OnDefenceCancelCreatureMessage);

        m_actionHandler.AddEvent_StartPlayBattleMessage(OnStartBattleMessage);
        m_actionHandler.AddEvent_EndPlayBattleMessage(OnEndBattleMessage);

        m_actionHandler.AddEvent_StartPlayRecoveryMessage(OnStartPlayRecoveryMessage);
        m_actionHandler.AddEvent_EndPlayRecoveryMessage(OnEndPlayRecoveryMessage);

        // Trigger-choice, focus, choice, instant, equip and skill one-way messages push their
        // Choice, Effects and TriggerGroups into InGamePlayData, each only when the field is
        // non-null.
        m_actionHandler.AddEvent_PlayTriggerChoiceMessage(OnChoiceTriggerMessage);
        m_actionHandler.AddEvent_PlayMainFocusMessage(OnFocusMessage);
        m_actionHandler.AddEvent_PlayMainChoiceMessage(OnChoiceMessage);
        m_actionHandler.AddEvent_PlayAttackChoiceMessage(OnAttackChoiceMessage);
        m_actionHandler.AddEvent_PlayAttackInstantMessage(OnAttackInstantMessage);
        m_actionHandler.AddEvent_PlayDefendChoiceMessage(OnDefenceChoiceMessage);
        m_actionHandler.AddEvent_PlayDefendInstantMessage(OnDefenceInstantMessage);
        m_actionHandler.AddEvent_PlayMainEquipMessage(OnMainEquipMessage);
        m_actionHandler.AddEvent_PlayMainLeaderSkillMessage(OnMainLeaderSkill);
        m_actionHandler.AddEvent_PlayCreatureSkillMessage(OnCreatureSkillMessage);
        m_actionHandler.AddEvent_PlayMainEquipSkillMessage(OnMainEquipSkillMessage);

        m_actionHandler.AddEvent_TimeCheckStartMessage(OnTimeCheckStartMessage);
        m_actionHandler.AddEvent_TimeCheckEndMessage(OnTimeCheckEndMessage);


        // 채팅 채널 변경
        m_actionHandler.AddEvent_ChatChannelChange(OnChatChange);

        // 채팅 메시지 
        m_actionHandler.AddEvent_Chat(OnChat);

        // Only OneStartEndMessage does work at game end. The EndPlay and EndEnd handlers are
        // registered but have empty bodies.
        m_actionHandler.AddEvent_EndPlayMessage(OneEndPlayMessage);
        m_actionHandler.AddEvent_StartEndMessage(OneStartEndMessage);
        m_actionHandler.AddEvent_EndEndMessage(OneEndEndMessage);

        // 멀리건
        m_actionHandler.AddEvent_PlayMulligan(OnMulligan);

        // 플랫폼 로그인
        m_actionHandler.AddEvent_PlatformLogin(OnPlatformLogin);
        // 유저 생성
        m_actionHandler.AddEvent_UserCreate(OnUserCrate);

        // 로그인
        m_actionHandler.AddEvent_Login(OnLogIn);

        // 로그인 강제
        m_actionHandler.AddEvent_LoginEx(OnLogInEx);

        // 방 참여
        m_actionHandler.AddEvent_RoomQuick(OnRoomQuick);

        // 방 떠나기
        m_actionHandler.AddEvent_RoomLeave(OnRoomLeave);

        // 플레이 턴 종료
        m_actionHandler.AddEvent_PlayMainTurnOver(OnMainTurnOver);
        // The four turn-over callbacks answer Req_MainTurnOver, Req_AttackTurnOver,
        // Req_DefendTurnOver and Req_RecoveryTurnOver. Only the recovery one changes state.
        m_actionHandler.AddEvent_PlayAttackTurnOver(OnAttackTurnOnver);
        m_actionHandler.AddEvent_PlayDefendTurnOver(OnDefendTurnOver);
        m_actionHandler.AddEvent_PlayRecoveryTurnOver(OnRecoveryTurnOver);

        // 크리쳐 메인에 출현
        m_actionHandler.AddEvent_PlayMainCreature(OnMainCreature);

        // 크리쳐 어택 예약
        m_actionHandler.AddEvent_PlayAttackCreature(OnAttackCreature);

        // 크러쳐 어택 예약 취소
        m_actionHandler.AddEvent_PlayAttackCreatureCancel(OnAttackCreatureCancel);

        // 크리쳐 디펜스 예약
        m_actionHandler.AddEvent_PlayDefendCreature(OnDefenceCreature);

        // 크리쳐 디펜스 예약 취소
        m_actionHandler.AddEvent_PlayDefendCreatureCancel(OnDefenceCreatureCancel);

        // 트리거 선택
        m_actionHandler.AddEvent_PlayMainTriggerChoice(OnTriggerChoice);

        // 장비 사용
        m_actionHandler.AddEvent_PlayMainEquip(OnPlayMainEquip);

        // 집중 주문
        m_actionHandler.AddEvent_PlayMainFocus(OnPlayFocus);

        // 메인 선택
        m_actionHandler.AddEvent_PlayMainChoice(OnMainChoice);

        // 공격 선택
        m_actionHandler.AddEvent_PlayAttackChoice(OnAttackChoice);

        // 공격 순간 기동
        m_actionHandler.AddEvent_PlayAttackInstant(OnAttackInstant);

        // 수비 선택
        m_actionHandler.AddEvent_PlayDefendChoice(OnDefenceChoice);
        // 수비 순간 기동
        m_actionHandler.AddEvent_PlayDefendInstant(OnDefenceInstant);

        // 도전 능력
        m_actionHandler.AddEvent_PlayMainLeaderSkill(OnLeaderSkill);

        // 크리쳐 능력
        m_actionHandler.AddEvent_PlayCreatureSkill(OnCreatureSkill);

        // 아이템 능력
        m_actionHandler.AddEvent_PlayMainEquipSkill(OnPlayEquipSkill);

        // 플레이 채팅
        m_actionHandler.AddEvent_PlayChat(OnPlayChat);
        // 카드 추가
        m_actionHandler.AddEvent_NFCCardAdd(OnNFCCardAdd);
        // 카드 제거
        m_actionHandler.AddEvent_NFCCardRemove(OnNFCCardRemove);

        // 덱 추가
        m_actionHandler.AddEvent_NFCDeckAdd(OnNFCDeckAdd);

        // 덱 삭제
        m_actionHandler.AddEvent_NFCDeckRemove(OnDeckRemove);

        // 덱 카드 추가 
        m_actionHandler.AddEvent_NFCDeckCardAdd(OnNFCDeckCardAdd);

        // 덱 카드 제거
        m_actionHandler.AddEvent_NFCDeckCardRemove(OnNFCDeckCardRemove);

        // 타임 체크 시작
        m_actionHandler.AddEvent_TimeCheckStart(OnTimeCheckStart);

        // 타임 체크 끝
        m_actionHandler.AddEvent_TimeCheckEnd(OnTimeCheckEnd);
    }

    /// <summary>
    /// Runs every frame on the singleton. It handles the hardware back button and drives the socket
    /// client.
    /// </summary>
    private void Update()
    {
        if (InputHelper.IsPressedBackButton)
        {
            // Opens an OK/Cancel box; Application.Quit is passed as the OK action, so the app
            // quits only when the user confirms.
            MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("BackButton"), Localization.Get("BackButton_data"), PanelPopupMsgBox.BtnType.OkCancel, Application.Quit);
        }

        //Server Connect Check
        if (m_webSocketClient != null)
        {
            // The client gets its Update once per frame from here. Before SocketCreate or after
            // OnDestroy there is no client and nothing is pumped.
            m_webSocketClient.Update();
        }
    }


    /// <summary>
    /// Closes the socket when the singleton's GameObject is destroyed. Setting the field to null
    /// also makes a running WaitConnectAndEvent loop send the game to Title on its next frame.
    /// </summary>
    public void OnDestroy()
    {
        if (m_webSocketClient != null)
        {
            m_webSocketClient.Close();
            m_webSocketClient = null;
        }
    }

    #region webSocket   

    /// <summary>
    /// Must be called before Connect and before any Req_ method. It replaces any existing client
    /// without closing it first.
    /// </summary>
    public void SocketCreate()
    {
        m_webSocketClient = new WebSocketClient();
        WebSocketInit();
    }

    // bool = true 정상적으로 연결됨.
    public void Connect(Action<bool> eventConnect, UrlType Urltype)
    {
        // Default address, used when Urltype is None or has no case of its own.
        string Url = "http://203.0.113.1:20000";
        switch (Urltype)
        {
            case UrlType.ProxyUrl:
                Url = "http://203.0.113.2:20000";
                break;
            case UrlType.TestUrl:
                Url = "ws://192.168.1.8:20010";
                break;
            case UrlType.ReleaseUrl:
                Url = "http://203.0.113.2:20000";
                break;
            case UrlType.China:
                Url = "ws://203.0.113.1:30010";
                break;
        }
        // The server address setting overrides the built-in addresses (TCG_SERVER_URL).
        Url = Environment.GetEnvironmentVariable("TCG_SERVER_URL") ?? Url;
       
        // The persistent directory is selected before the proxy branch reads
        // ResourceManager.GetTargetDirectory for its data and resource managers.
        ResourceManager.SetTargetDirectoryType(ResourceManager.PathType.Persistent);

        // The scheme decides the transport: any address containing "http" goes through the proxy
        // connection info, and anything else, such as a ws address, is opened directly.
        if (Url.Contains("http"))
        {
            try
            {
                // Both SelleRia managers are rooted at the persistent target directory chosen just
                // above.
                SelleRia.Client.BaseDatas.BaseDataManager dataManager = new SelleRia.Client.BaseDatas.BaseDataManager(ResourceManager.GetTargetDirectory());
                var resourceManager = new SelleRia.Client.BaseDatas.ResourceManager(ResourceManager.GetTargetDirectory());

                // UID and ServerGroupID are sent as 0, and the store type and client version are
                // fixed strings, so the proxy connection carries no per-user identity at this
                // point.
                SmurfProxyConnectionInfo info = new SmurfProxyConnectionInfo()
                {
                    Url = Url,
                    UID = 0,
                    ServerGroupID = 0,
                    StoreType = "android",
                    ClientVersion = "1.0.0",
                    DataManager = dataManager,
                    ResourceManager = resourceManager
                };

                // Exceptions from Open are logged and reported to eventConnect as false, and the wait
                // coroutine is not started.
                m_webSocketClient.Open(info);
            }
            catch (Exception e)
            {
                Debug.LogError("Proxy Server Exception : " + e.Message);
                Utility.SafeInvoke(eventConnect, false);
                return;
            }
        }
        else
        {
            try
            {
                Debug.Log("none Proxy server");
                // Direct open with fixed timeout and retry arguments as the WebSocketClient.Open
                // overload takes them.
                m_webSocketClient.Open(Url, 30000, 30000, 10);
            }
            catch (Exception e)
            {
                Debug.LogError("none Proxy Server Exception : " + e.Message);
                Utility.SafeInvoke(eventConnect, false);
                return;
            }

        }

        // This starts in both branches once Open returns without an exception.
        StartCoroutine(WaitConnectAndEvent(eventConnect));
    }

    /// <summary>
    /// Polls once per frame until the client reports IsConnected, then reports the result to
    /// eventConnect. No timeout is applied here, so the wait lasts until the client connects or is
    /// destroyed.
    /// </summary>
    IEnumerator WaitConnectAndEvent(Action<bool> eventConnect)
    {
        bool isSuccess;

        while (true)
        {
            // If OnDestroy cleared the client during the wait, the coroutine goes to the Title
            // scene and ends without calling eventConnect.
            if (m_webSocketClient == null)
            {
                SceneManagers.Instance.ChangeScene(SceneManagers.Scene.Title);
                yield break;
            }


            // IsConnected is read fresh each frame. The first frame on which it is true ends the
            // loop.
            if (m_webSocketClient.IsConnected)
            {
                isSuccess = true;
                break;
            }

            yield return null;
        }


        // This line is reached only through the break on IsConnected, so eventConnect receives
        // true here. A false result reaches the caller only from the catch blocks in Connect.
        Utility.SafeInvoke(eventConnect, isSuccess);
    }
    #endregion

    #region 유저 생성 및 로그인 

    // 계정 생성
    public void Req_UserCrate(string nickName)
    {
        // On success the server's reply goes to OnUserCrate, which stores the nickname.
        UserCreateRequest req = new UserCreateRequest();
        req.Nick = nickName;

        m_webSocketClient.Proxy.UserCreate(req);
    }

    // 플랫폼 로그인
    public void Req_PlatformLogIn(string loginid, ePlatFormType loginType)
    {
        // The platform login request carries device details taken from Unity. The reply is handled
        // by OnPlatformLogin.
        PlatformLoginRequest req = new PlatformLoginRequest();

        PlatformDetailData detailData = new PlatformDetailData();

        // CountryCode is filled from the system language enum name, for example "Korean", not from
        // an ISO country code.
        detailData.CountryCode = Application.systemLanguage.ToString();
        detailData.DeviceID = SystemInfo.deviceUniqueIdentifier;
        // The nickname comes from Unity's Social local user. It is whatever that user object
        // reports at call time, which can be empty if nobody is authenticated.
        detailData.Nick = UnityEngine.Social.localUser.userName;
        detailData.OSType = "Android";
        detailData.Store = "Android";
        // The Version field receives the operating system description string from SystemInfo.
        detailData.Version = SystemInfo.operatingSystem;

        req.DetailData = detailData;
        req.DeviceID = SystemInfo.deviceUniqueIdentifier;
        req.LoginType = loginType;
        req.LoginID = loginid;

        m_webSocketClient.Proxy.PlatformLogin(req);
    }
    #endregion

    /// <summary>
    /// Starts the server-side turn timer for a team. OnChoiceMessage calls this to resume the
    /// player's timer after a choice popup closes.
    /// </summary>
    public void Req_TimeCheckStart(int remainTime, CommonDefine.RoomTeamType team)
    {
        TimeCheckStartRequest req = new TimeCheckStartRequest();
        req.RemainSecond = remainTime;
        // The cast maps RoomTeamType to ePlayTeamType by underlying integer, so both enums must
        // keep matching numbers for each team. The phase handlers rely on the same mapping in the
        // other direction.
        req.Team = (AlphaCommon.ePlayTeamType)team;
        m_webSocketClient.Proxy.TimeCheckStart(req);
    }

    /// <summary>
    /// Counterpart of Req_TimeCheckStart. Failures come back to OnTimeCheckEnd, which only logs the
    /// server message.
    /// </summary>
    public void Req_TimeCheckEnd(int remainTime, CommonDefine.RoomTeamType team)
    {
        TimeCheckEndRequest req = new TimeCheckEndRequest();
        req.RemainSecond = remainTime;
        req.Team = (AlphaCommon.ePlayTeamType)team;
        m_webSocketClient.Proxy.TimeCheckEnd(req);
    }   

    // 덱에 카드 추가
    public void Req_NFCDeckCardAdd(int slotNumber, string addnfcKey)
    {
        // Blocks touch input with the PACKET defence. OnNFCDeckCardAdd lifts it as soon as the
        // reply arrives, whether or not the reply is an error.
        MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);

        NFCDeckCardAddRequest req = new NFCDeckCardAddRequest();
        req.DeckSlot = slotNumber;
        // Cards are added by their NFC string key, while the remove requests below identify cards
        // by a long CodeKey.
        req.CardCode = addnfcKey;

        m_webSocketClient.Proxy.NFCDeckCardAdd(req);
    }

    // 덱 카드 삭제
    public void Req_NFCDeckCardRemove(int slotNumber, long removeCardCode)
    {
        // Touch is blocked until OnNFCDeckCardRemove runs StopTouchDefence.
        MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
        NFCDeckCardRemoveRequest req = new NFCDeckCardRemoveRequest();
        req.DeckSlot = slotNumber;
        req.CodeKey = removeCardCode;

        m_webSocketClient.Proxy.NFCDeckCardRemove(req);
    }

    // 덱 생성 
    public void Req_NFCDeckCreate(int slotNumber, int clanid, string deckName, List<string> listnfcKey)
    {
        // Each NFC request blocks input in the same way, and each matching NFC notify handler
        // stops the block before it looks at ErrorCode.
        MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
        NFCDeckAddRequest req = new NFCDeckAddRequest();
        req.DeckSlot = slotNumber;
        req.CardCodes = listnfcKey;

        req.ClanType = clanid;
        req.DeckName = deckName;
        m_webSocketClient.Proxy.NFCDeckAdd(req);
    }

    // 덱 삭제
    public void Req_NFCDeckRemove(int slotNumber)
    {
        // OnDeckRemove removes the deck and then every card code key the server reports.
        MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
        NFCDeckRemoveRequest req = new NFCDeckRemoveRequest();
        req.DeckSlot = slotNumber;
        m_webSocketClient.Proxy.NFCDeckRemove(req);
    }

    // 카드 추가
    public void Req_NFCCardAdd(string cardCode)
    {
        // The reply to this request is OnNFCCardAdd, which stores the returned CardKey and CodeKey
        // pair.
        MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
        NFCCardAddRequest req = new NFCCardAddRequest();
        req.CardCode = cardCode;

        m_webSocketClient.Proxy.NFCCardAdd(req);
    }

    // 카드 삭제
    public void Req_NFCCardRemove(long cardCode)
    {
        // The reply is OnNFCCardRemove, which removes the code key as a leader card.
        MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
        NFCCardRemoveRequest req = new NFCCardRemoveRequest();
        req.CodeKey = cardCode;
        m_webSocketClient.Proxy.NFCCardRemove(req);
    }

    /// <summary>
    /// Sends a preset in-match chat id. Other players' quick chats arrive through
    /// OnQuickPlayChatMessage.
    /// </summary>
    public void Req_QuickChat(int chatId)
    {
        PlayChatRequest req = new PlayChatRequest();

        req.ChatType = chatId;

        m_webSocketClient.Proxy.PlayChat(req);
    }

    /// <summary>
    /// The sender name is taken from AccountManager at send time, so the nickname must be set first
    /// (by login or user creation).
    /// </summary>
    public void Req_Chat(string message)
    {
        ChatRequest req = new ChatRequest();
        req.Message = message;
        req.Name = AccountManager.Instance.NickName;

        m_webSocketClient.Proxy.Chat(req);
    }

    //채팅 채널 변경
    public void Req_ChatChannelChange(int number)
    {
        ChatChannelChangeRequest req = new ChatChannelChangeRequest();

        req.Number = number;

        m_webSocketClient.Proxy.ChatChannelChange(req);
    }

    /// <summary>
    /// Plain id and password login. Success arrives in OnLogIn, which fills AccountManager and
    /// raises eventTitleNext.
    /// </summary>
    public void Req_LogIn(string id, string password)
    {
        LoginRequest req = new LoginRequest();

        req.ID = id;
        req.Password = password;

        m_webSocketClient.Proxy.Login(req);
    }

    /// <summary>
    /// Sends an empty LoginEx request. OnLogInEx treats success the same way OnLogIn does.
    /// </summary>
    public void Req_LogInEx()
    {
        LoginExRequest req = new LoginExRequest();

        m_webSocketClient.Proxy.LoginEx(req);
    }

    /// <summary>
    /// Joins a quick match with the chosen leader card key and deck slot. OnRoomQuick works out
    /// which side the user is on.
    /// </summary>
    public void Req_RoomQuick(long leadrCodeKey, int slotNumber)
    {
        RoomQuickRequest req = new RoomQuickRequest();
        req.LeaderCodeKey = leadrCodeKey;
        req.DeckSlot = slotNumber;

        m_webSocketClient.Proxy.RoomQuick(req);
    }


    public void Req_RoomLeave()
    {
        RoomLeaveRequest req = new RoomLeaveRequest();

        m_webSocketClient.Proxy.RoomLeave(req);
    }

    // 메인 턴 종료
    public void Req_MainTurnOver()
    {
        PlayMainTurnOverRequest req = new PlayMainTurnOverRequest();

        m_webSocketClient.Proxy.PlayMainTurnOver(req);
    }

    // 어택 턴 종료
    public void Req_AttackTurnOver()
    {
        PlayAttackTurnOverRequest req = new PlayAttackTurnOverRequest();

        m_webSocketClient.Proxy.PlayAttackTurnOver(req);
    }

    // 수비 턴 종료
    public void Req_DefendTurnOver()
    {
        PlayDefendTurnOverRequest req = new PlayDefendTurnOverRequest();

        m_webSocketClient.Proxy.PlayDefendTurnOver(req);
    }

    // 회수 턴 종료
    public void Req_RecoveryTurnOver(List<int> listThrowCards)
    {
        PlayRecoveryTurnOverRequest req = new PlayRecoveryTurnOverRequest();
        // The caller's list is stored on the request as is, and OnRecoveryTurnOver later removes
        // the cards the server reports back as thrown.
        req.ThrowCards = listThrowCards;

        m_webSocketClient.Proxy.PlayRecoveryTurnOver(req);
    }

    // 멀리건 처리
    public void Req_Mulligan(bool isMulligan)
    {
        // True asks for a redraw. OnMulligan rebuilds the hand only when the reply's IsMulligan is
        // true.
        PlayMulliganRequest req = new PlayMulliganRequest();

        req.IsMulligan = isMulligan;

        m_webSocketClient.Proxy.PlayMulligan(req);
    }

    /// <summary>
    /// CreatureNumber is the player's slot index. OnAttackCreature uses it directly as an index
    /// into listSlotPlayer, so it must lie inside that list.
    /// </summary>
    public void Req_Attack(int attackNumber)
    {
        PlayAttackCreatureRequest req = new PlayAttackCreatureRequest();

        req.CreatureNumber = attackNumber;

        m_webSocketClient.Proxy.PlayAttackCreature(req);
    }

    public void Req_AttackCancel(int attackCancel)
    {
        PlayAttackCreatureCancelRequest req = new PlayAttackCreatureCancelRequest();

        req.CreatureNumber = attackCancel;

        m_webSocketClient.Proxy.PlayAttackCreatureCancel(req);
    }

    /// <summary>
    /// The request takes the defender's slot as DefendNumber and the attacker's slot as
    /// AttackNumber. OnDefenceCreature later moves the defender into the attacker's lane.
    /// </summary>
    public void Req_Defence(int defenceNumber, int attackNumber)
    {
        PlayDefendCreatureRequest req = new PlayDefendCreatureRequest();

        req.AttackNumber = attackNumber;
        req.DefendNumber = defenceNumber;

        m_webSocketClient.Proxy.PlayDefendCreature(req);
    }

    public void Req_DefenceCancel(int creatureNumber)
    {
        PlayDefendCreatureCancelRequest req = new PlayDefendCreatureCancelRequest();

        req.CreatureNumber = creatureNumber;

        m_webSocketClient.Proxy.PlayDefendCreatureCancel(req);
    }

    /// <summary>
    /// CardNumber picks the hand card and CreatureNumber the board slot it is placed in.
    /// </summary>
    public void Req_PlayMainCreature(int cardNumber, int slotNumber)
    {
        PlayMainCreatureRequest req = new PlayMainCreatureRequest();

        req.CardNumber = cardNumber;
        req.CreatureNumber = slotNumber;

        m_webSocketClient.Proxy.PlayMainCreature(req);
    }

    /// <summary>
    /// Equip and skill requests pass a PlayCardData target. Their notify handlers queue the
    /// returned choice, effects and triggers into InGamePlayData.
    /// </summary>
    public void Req_PlayMainEquip(int cardNumber, PlayCardData targetData)
    {
        PlayMainEquipRequest req = new PlayMainEquipRequest();

        req.CardNumber = cardNumber;
        req.Target = targetData;

        m_webSocketClient.Proxy.PlayMainEquip(req);
    }

    public void Req_DefendInstant(int cardNumber, PlayCardData _targetData)
    {
        PlayDefendInstantRequest req = new PlayDefendInstantRequest();
        req.CardNumber = cardNumber;
        req.Target = _targetData;
        m_webSocketClient.Proxy.PlayDefendInstant(req);
    }

    public void Req_AttackInstant(int cardNumber, PlayCardData _targetData)
    {
        PlayAttackInstantRequest req = new PlayAttackInstantRequest();
        req.CardNumber = cardNumber;
        req.Target = _targetData;
        m_webSocketClient.Proxy.PlayAttackInstant(req);
    }

    public void Req_PlayMainFocucs(int cardNumber, PlayCardData _targetData)
    {
        PlayMainFocusRequest req = new PlayMainFocusRequest();

        req.CardNumber = cardNumber;
        req.Target = _targetData;

        m_webSocketClient.Proxy.PlayMainFocus(req);
    }

    /// <summary>
    /// Answers a pending trigger choice. OnTriggerChoice queues any further trigger groups the
    /// server returns.
    /// </summary>
    public void Req_TriggerChoice(PlayCardData targetData)
    {
        PlayMainTriggerChoiceRequest req = new PlayMainTriggerChoiceRequest();

        req.TargetCard = targetData;

        m_webSocketClient.Proxy.PlayMainTriggerChoice(req);
    }

    public void Req_PlayMainChoice(PlayCardData targetData)
    {
        PlayMainChoiceRequest req = new PlayMainChoiceRequest();

        req.Target = targetData;

        m_webSocketClient.Proxy.PlayMainChoice(req);
    }

    public void Req_PlayMainAttackChoice(PlayCardData targetData)
    {
        PlayAttackChoiceRequest req = new PlayAttackChoiceRequest();

        req.Target = targetData;

        m_webSocketClient.Proxy.PlayAttackChoice(req);
    }

    public void Req_PlayMainDefenceChoice(PlayCardData targetData)
    {
        PlayDefendChoiceRequest req = new PlayDefendChoiceRequest();

        req.Target = targetData;

        m_webSocketClient.Proxy.PlayDefendChoice(req);
    }

    public void Req_PlayMainLeaderSkill(PlayCardData targetData)
    {
        PlayMainLeaderSkillRequest req = new PlayMainLeaderSkillRequest();

        req.Target = targetData;

        m_webSocketClient.Proxy.PlayMainLeaderSkill(req);
    }

    /// <summary>
    /// Sends both the acting creature and the target.
    /// </summary>
    public void Req_PlayCreatureSkill(PlayCardData activeCreature, PlayCardData targetData)
    {
        PlayCreatureSkillRequest req = new PlayCreatureSkillRequest();

        req.Creature = activeCreature;
        req.Target = targetData;

        m_webSocketClient.Proxy.PlayCreatureSkill(req);
    }

    public void Req_PlayEquipSkill(int cardNumber, PlayCardData targetData)
    {
        PlayMainEquipSkillRequest req = new PlayMainEquipSkillRequest();

        req.CardNumber = cardNumber;
        req.Target = targetData;

        m_webSocketClient.Proxy.PlayMainEquipSkill(req);
    }

    // 닉네임 셋팅
    void OnUserCrate(UserCreateNotify notify)
    {
        // Only a successful reply stores the nickname, so a failed create leaves AccountManager's
        // nickname unchanged.
        if (notify.ErrorCode == 0)
        {
            AccountManager.Instance.SetNickName(notify.Nick);
        }
    }

    // 플랫폼 셋팅 (자동 로그인시 사용)
    void OnPlatformLogin(PlatformLoginNotify notify)
    {
        if (notify.ErrorCode == 0)
        {
            // The returned LoginID is saved as the guest id only when the local IsGuest flag is
            // set, which keeps guest auto-login working.
            if (MonoSingleton<LocalData>.Instance.LoadBool(LocalData.DataType.IsGuest))
            {
                MonoSingleton<LocalData>.Instance.SaveString(LocalData.DataType.Guest, notify.LoginID);
            }
        }
    }

    // 로그인 처리(다음 씬 진입) : Lobby
    void OnLogIn(LoginNotify notify)
    {
        if (notify.ErrorCode == 0)
        {
            // Account data is stored before eventTitleNext fires, so the listener that moves on to
            // the next scene already sees the logged-in account.
            AccountManager.Instance.LogIn(notify);

            Utility.SafeInvoke(eventTitleNext);
        }
        else
        {

        }
    }

    // 강제 로그인
    void OnLogInEx(LoginExNotify notify)
    {
        if (notify.ErrorCode == 0)
        {
            AccountManager.Instance.LogIn(notify);

            Utility.SafeInvoke(eventTitleNext);
        }
    }

    // 빠른 방 들어가기
    void OnRoomQuick(RoomQuickNotify notify)
    {
        // On a failed quick-join nothing is stored and no event is raised.
        if (notify.ErrorCode == 0)
        {
            // The user's side is found by matching their UID against the red player. Example: if
            // the UID equals RedPlay.UID, the user is ACT_RED and BluePlay is stored as the
            // opponent; otherwise the user is ACT_BLUE and RedPlay is the opponent.
            if (AccountManager.Instance.UID.Equals(notify.Room.RedPlay.UID))
            {
                AccountManager.Instance.SetRoom(AlphaCommon.ePlayTeamType.ACT_RED, notify.Room.BluePlay);
            }
            else
            {
                AccountManager.Instance.SetRoom(AlphaCommon.ePlayTeamType.ACT_BLUE, notify.Room.RedPlay);
            }
        }
    }

    // 방 떠나기
    void OnRoomLeave(RoomLeaveNotify notify)
    {
        if (notify.ErrorCode == 0)
        {
        }
    }

    // 메인 턴 종료
    void OnMainTurnOver(PlayMainTurnOverNotify notify)
    {
        if (notify.ErrorCode == 0)
        {
        }
    }

    // 어택 턴 종료
    void OnAttackTurnOnver(PlayAttackTurnOverNotify notify)
    {
        if (notify.ErrorCode == 0)
        {

        }
    }

    // 디펜스 턴 종료
    void OnDefendTurnOver(PlayDefendTurnOverNotify notify)
    {
        if (notify.ErrorCode == 0)
        {
        }
    }

    /// <summary>
    /// Removes the cards the server confirms as discarded from the player's hand, one by one.
    /// </summary>
    void OnRecoveryTurnOver(PlayRecoveryTurnOverNotify notify)
    {
        if (notify.ErrorCode == 0)
        {
            // A null or empty ThrowCards list, as after an automatic empty turn-over, leaves the
            // hand untouched.
            if (notify.ThrowCards != null)
            {
                if (notify.ThrowCards.Count > 0)
                {
                    for (int i = 0; i < notify.ThrowCards.Count; i++)
                    {
                        AccountCardInfoManager.Instance.RemoveHandCardGameCard(AccountCardInfoManager.PlayerType.Player, notify.ThrowCards[i]);

                    }
                }
            }
        }
    }

    // 어택 예약
    void OnAttackCreature(PlayAttackCreatureNotify notify)
    {
        if (notify.ErrorCode == 0)
        {
            // Marks the player's slot as attacking. The index comes straight from the notify and
            // must lie inside listSlotPlayer.
            InGameManager.Instance.listSlotPlayer[notify.CreatureNumber].SetSlotEquipState(DragCardDropSlot.EquipslotState.Attack);
        }
        else
        {
        }
    }

    // 어택 취소
    void OnAttackCreatureCancel(PlayAttackCreatureCancelNotify notify)
    {
        if (notify.ErrorCode == 0)
        {
            // Cancelling an attack puts the slot back in the Active state.
            InGameManager.Instance.listSlotPlayer[notify.CreatureNumber].SetSlotEquipState(DragCardDropSlot.EquipslotState.Active);
        }
        else
        {
        }
    }

    // 디펜스 예약
    void OnDefenceCreature(PlayDefendCreatureNotify notify)
    {
        // Moves the defending creature into the player slot opposite the attacker by swapping two
        // player slots. Example: DefendNumber 3 and AttackNumber 1 put slot 3's card in slot 1 and
        // slot 1's old contents in slot 3, then mark player slot 1 as Defence and rival slot 1 as
        // BattleReserve.
        if (notify.ErrorCode == 0)
        {
            DragCardDropSlot targetOldData = InGameManager.Instance.listSlotPlayer[notify.DefendNumber];
            // An empty defend slot is recorded as card number -1.
            int oldCardNumber = (targetOldData.GetCardInfo != null) ? targetOldData.GetCardInfo.CardNumber : -1;
            int oldSlotState = (int)targetOldData.CurrentSlotState;
            int oldSlotSubState = (int)targetOldData.CurrentSlotSubState;
            // For an empty slot the state and sub-state are zeroed, so the slot that receives it
            // comes out blank instead of inheriting stale state.
            if (oldCardNumber < 0)
            {
                oldSlotState = 0;
                oldSlotSubState = 0;
            }

            // The defend slot has to take the attack-lane slot's data before that slot is
            // overwritten with the saved values. Reversing these two steps would lose one of the
            // two cards.
            InGameManager.Instance.listSlotPlayer[notify.DefendNumber].RefreshSetData(InGameManager.Instance.listSlotPlayer[notify.AttackNumber]);
            InGameManager.Instance.listSlotPlayer[notify.DefendNumber].SetSlotEquipSubState(InGameManager.Instance.listSlotPlayer[notify.AttackNumber].CurrentSlotSubState);

            // The saved card goes in as a Player-owned card, together with its saved state and, on
            // the next line, its sub-state.
            InGameManager.Instance.listSlotPlayer[notify.AttackNumber].RefreshSetData(oldCardNumber, oldSlotState, CommonDefine.PlayerType.Player);
            InGameManager.Instance.listSlotPlayer[notify.AttackNumber].SetSlotEquipSubState((DragCardDropSlot.EquipSlotSubState)oldSlotSubState);

            // The state is set after the swap, so it applies to the slot that now holds the
            // defender.
            InGameManager.Instance.listSlotPlayer[notify.AttackNumber].SetSlotEquipState(DragCardDropSlot.EquipslotState.Defence);
            InGameManager.Instance.listSlotRival[notify.AttackNumber].SetSlotEquipState(DragCardDropSlot.EquipslotState.BattleReserve);
        }
        else
        {
        }
    }

    // 디펜스 취소
    void OnDefenceCreatureCancel(PlayDefendCreatureCancelNotify notify)
    {
        if (notify.ErrorCode == 0)
        {
            // The same index is used on both boards because, after OnDefenceCreature's swap, the
            // defender sits opposite its attacker. The player's slot becomes Active again and the
            // rival's returns to Attack.
            InGameManager.Instance.listSlotPlayer[notify.CreatureNumber].SetSlotEquipState(DragCardDropSlot.EquipslotState.Active);
            InGameManager.Instance.listSlotRival[notify.CreatureNumber].SetSlotEquipState(DragCardDropSlot.EquipslotState.Attack);
        }
        else
        {
        }
    }

    // 트리거 처리
    void OnTriggerChoice(PlayMainTriggerChoiceNotify notify)
    {
        if (notify.ErrorCode == 0)
        {
            if (notify.TriggerGroups != null)
            {
                // Queues only when the server returned trigger groups; a null list means nothing
                // is pending.
                InGamePlayData.Instance.SetAddTrigger(notify.TriggerGroups);
            }
        }
        else
        {
        }
    }


    void OnPlayMainEquip(PlayMainEquipNotify notify)
    {
        if (notify.ErrorCode == 0)
        {
            // The equip event is queued before the play events and triggers that follow, so any
            // playback reading InGamePlayData sees it first.
            EquipEvent eventInfo = new EquipEvent(notify.Equip, notify.Target, notify.Effects, notify.IsShield);
            InGamePlayData.Instance.SetEquipEvent(eventInfo);

            if (notify.Events != null)
            {
                InGamePlayData.Instance.SetAddPlayEvent(notify.Events);
            }

            if (notify.TriggerGroups != null)
            {
                InGamePlayData.Instance.SetAddTrigger(notify.TriggerGroups);
            }
        }
        else
        {
        }
    }


    void OnPlayFocus(PlayMainFocusNotify notify)
    {
        if (notify.ErrorCode == 0)
        {
            // The focus-magic mode is switched off before the results are queued.
            InGameManager.Instance.SetFocusMagic(false);

            // Choice is queued without a null check, unlike the one-way focus handler.
            InGamePlayData.Instance.SetAddChoice(notify.Choice);

            // Effects are queued only when the list has at least one entry.
            if (notify.Effects.Count > 0)
            {
                InGamePlayData.Instance.SetAddEffects(notify.Effects);
            }

            if (notify.TriggerGroups != null)
            {
                InGamePlayData.Instance.SetAddTrigger(notify.TriggerGroups);
            }



        }
        else
        {
            // Listeners on eventFaillMessage handle the rejected play.
            Utility.SafeInvoke(eventFaillMessage);
        }
    }

    void OnMainChoice(PlayMainChoiceNotify notify)
    {
        if (notify.ErrorCode == 0)
        {
            if (notify.Effects.Count > 0)
            {
                InGamePlayData.Instance.SetAddEffects(notify.Effects);
            }

            if (notify.TriggerGroups != null)
            {
                InGamePlayData.Instance.SetAddTrigger(notify.TriggerGroups);
            }
        }
        else
        {
        }
    }

    void OnAttackChoice(PlayAttackChoiceNotify notify)
    {
        if (notify.ErrorCode == 0)
        {
            if (notify.Effects != null)
            {
                InGamePlayData.Instance.SetAddEffects(notify.Effects);
            }

            if (notify.TriggerGroups != null)
            {
                InGamePlayData.Instance.SetAddTrigger(notify.TriggerGroups);
            }
        }
        else
        {
        }
    }

    void OnAttackInstant(PlayAttackInstantNotify notify)
    {
        if (notify.ErrorCode == 0)
        {
            // The instant, leader, creature and equip skill notifies follow the same pattern:
            // queue Choice, then Effects and TriggerGroups when non-null. On failure they raise
            // eventFaillMessage.
            InGamePlayData.Instance.SetAddChoice(notify.Choice);

            if (notify.Effects != null)
            {
                InGamePlayData.Instance.SetAddEffects(notify.Effects);
            }

            if (notify.TriggerGroups != null)
            {
                InGamePlayData.Instance.SetAddTrigger(notify.TriggerGroups);
            }
        }
        else
        {
            Utility.SafeInvoke(eventFaillMessage);
        }
    }

    void OnDefenceChoice(PlayDefendChoiceNotify notify)
    {
        if (notify.ErrorCode == 0)
        {
            if (notify.Effects != null)
            {
                InGamePlayData.Instance.SetAddEffects(notify.Effects);
            }

            if (notify.TriggerGroups != null)
            {
                InGamePlayData.Instance.SetAddTrigger(notify.TriggerGroups);
            }
        }
        else
        {
        }
    }

    void OnDefenceInstant(PlayDefendInstantNotify notify)
    {
        if (notify.ErrorCode == 0)
        {
            InGamePlayData.Instance.SetAddChoice(notify.Choice);

            if (notify.Effects != null)
            {
                InGamePlayData.Instance.SetAddEffects(notify.Effects);
            }

            if (notify.TriggerGroups != null)
            {
                InGamePlayData.Instance.SetAddTrigger(notify.TriggerGroups);
            }
        }
        else
        {
            Utility.SafeInvoke(eventFaillMessage);
        }
    }

    void OnLeaderSkill(PlayMainLeaderSkillNotify notify)
    {
        if (notify.ErrorCode == 0)
        {
            InGamePlayData.Instance.SetAddChoice(notify.Choice);

            if (notify.Effects != null)
            {
                InGamePlayData.Instance.SetAddEffects(notify.Effects);
            }

            if (notify.TriggerGroups != null)
            {
                InGamePlayData.Instance.SetAddTrigger(notify.TriggerGroups);
            }
        }
        else
        {
            Utility.SafeInvoke(eventFaillMessage);
        }
    }

    void OnCreatureSkill(PlayCreatureSkillNotify notify)
    {
        if (notify.ErrorCode == 0)
        {
            InGamePlayData.Instance.SetAddChoice(notify.Choice);

            if (notify.Effects != null)
            {
                InGamePlayData.Instance.SetAddEffects(notify.Effects);
            }

            if (notify.TriggerGroups != null)
            {
                InGamePlayData.Instance.SetAddTrigger(notify.TriggerGroups);
            }
        }
        else
        {
            Utility.SafeInvoke(eventFaillMessage);
        }
    }

    void OnPlayEquipSkill(PlayMainEquipSkillNotify notify)
    {
        if (notify.ErrorCode == 0)
        {
            InGamePlayData.Instance.SetAddChoice(notify.Choice);

            if (notify.Effects != null)
            {
                InGamePlayData.Instance.SetAddEffects(notify.Effects);
            }

            if (notify.TriggerGroups != null)
            {
                InGamePlayData.Instance.SetAddTrigger(notify.TriggerGroups);
            }
        }
        else
        {
            Utility.SafeInvoke(eventFaillMessage);
        }
    }


    // 멀리건 처리
    void OnMulligan(PlayMulliganNotify notify)
    {
        if (notify.ErrorCode == 0)
        {
            // A declined mulligan keeps the hand already loaded by OnStartMulliganMessage.
            if (notify.IsMulligan)
            {
                // The old mulligan hand is cleared first, so the redrawn HandCards replace it
                // instead of being added to it.
                AccountCardInfoManager.Instance.MulliganPlayerClear();

                int handCount = notify.HandCards.Count;
                for (int i = 0; i < handCount; i++)
                {
                    AccountCardInfoManager.Instance.SetHandCard(AccountCardInfoManager.PlayerType.Player, notify.HandCards[i].CardNumber);
                }
            }
        }
        else
        {

        }
    }

    // 크리쳐 메인 소환
    void OnMainCreature(PlayMainCreatureNotify notify)
    {
        // A successful summon queues its events and triggers and then raises eventPlayEventMessage
        // so the queue is played. A failure raises eventFaillMessage.
        if (notify.ErrorCode == 0)
        {
            if (notify.Events != null)
            {
                InGamePlayData.Instance.SetAddPlayEvent(notify.Events);
            }

            if (notify.TriggerGroups != null)
            {
                InGamePlayData.Instance.SetAddTrigger(notify.TriggerGroups);
            }

            Utility.SafeInvoke(eventPlayEventMessage);
        }
        else
        {
            Utility.SafeInvoke(eventFaillMessage);
        }
    }

    void OneRoomEnterMessage(RoomEnterOneWayMessage message)
    {

        // Stores the entering player's info, passing the user's own team cast to ePlayTeamType.
        AccountManager.Instance.SetRoom((AlphaCommon.ePlayTeamType)AccountManager.Instance.UserTeam, message.PlayInfo);

        Utility.SafeInvoke(eventRoomEnterMessage);
    }


    void OneRoomLeaveMessage(RoomLeaveOneWayMessage message)
    {
        Utility.SafeInvoke(eventRoomLeaveMessage);
    }

    /// <summary>
    /// Sets which team plays first before listeners on evnetCoinSelectMessage run.
    /// </summary>
    void OnCoin(StartPlayCoinOneWayMessage message)
    {
        //선을 잡을 때 여기 들어옴
        AccountManager.Instance.SetFirstSelect(message.StartTeam);

        Utility.SafeInvoke(evnetCoinSelectMessage);
    }

    void OnStartMulliganMessage(StartPlayMulliganOneWayMessage message)
    {
        //멀리건은 여기서
        int count = message.HandCards.Count;
        // Each dealt hand card number is added to the player's hand; no opponent cards are
        // recorded here.
        for (int i = 0; i < count; i++)
        {
            AccountCardInfoManager.Instance.SetHandCard(AccountCardInfoManager.PlayerType.Player, message.HandCards[i].CardNumber);
        }
    }

    // OnEndMulligan은 멀리건 종료후 0코스트 시작까지 끝난 후 리턴됨
    void OnEndMulliganMessage(EndPlayMulliganOneWayMessage message)
    {
        // Leader power is mapped by the user's side. Example: on Red, RedLeaderPower becomes the
        // user's HP through RefreshHp and BlueLeaderPower is written to the opponent's
        // GuestUserData.HP.
        if (AccountManager.Instance.UserTeam == RoomTeamType.Red)
        {
            AccountManager.Instance.RefreshHp(message.RedLeaderPower);
            AccountManager.Instance.GuestUserData.HP = message.BlueLeaderPower;
        }
        else
        {
            AccountManager.Instance.RefreshHp(message.BlueLeaderPower);
            AccountManager.Instance.GuestUserData.HP = message.RedLeaderPower;
        }
    }

    void OnStartPlaySoulMessage(StartPlaySoulOneWayMessage message)
    {
        if (message.Events != null)
        {
            InGamePlayData.Instance.SetAddPlayEvent(message.Events);
        }

        Utility.SafeInvoke(eventPlayEventMessage); // 0 코스트 이벤트 플레이
    }

    /// <summary>
    /// The end of the soul phase only raises eventPlayEventMessage so that anything still queued
    /// gets played.
    /// </summary>
    void OnEndPlaySoulMessage(EndPlaySoulOneWayMessage message)
    {
        Utility.SafeInvoke(eventPlayEventMessage);
    }

    void OnStartMainMessage(StartPlayMainOneWayMessage message)
    {
        //여기서 정상적으로 유저 선택으로 변경
        if ((CommonDefine.RoomTeamType)message.Team == AccountManager.Instance.UserTeam)
        {
            InGameManager.Instance.InGameState(CommonDefine.InGameStateType.PlayMain);
        }
        else
        {
            InGameManager.Instance.InGameState(CommonDefine.InGameStateType.GuestMain);
        }
    }

    void OnPlayMainCreatureMessage(PlayMainCreatureOneWayMessage message)
    {
        if (message.Events != null)
        {
            InGamePlayData.Instance.SetAddPlayEvent(message.Events);
        }

        if (message.TriggerGroups != null)
        {
            InGamePlayData.Instance.SetAddTrigger(message.TriggerGroups);
        }

        Utility.SafeInvoke(eventPlayEventMessage);
    }

    /// <summary>
    /// No client-side work happens when the main phase ends; the next start message sets the state.
    /// </summary>
    void OnEndPlayMainMessage(EndPlayMainOneWayMessage message)
    {

    }

    void OnStartPlayAttackMessage(StartPlayAttackOneWayMessage message)
    {
        // The state is switched before the events are queued, so playback triggered by
        // eventPlayEventMessage runs under the attack state.
        if ((CommonDefine.RoomTeamType)message.Team == AccountManager.Instance.UserTeam)
        {
            InGameManager.Instance.InGameState(CommonDefine.InGameStateType.PlayAttack);
        }
        else
        {
            InGameManager.Instance.InGameState(CommonDefine.InGameStateType.GuestAttack);
        }

        //어택 크리쳐 이펙트 처리(노티 서버에서 받은 이벤트 처리한다)
        if (message.Events != null)
        {
            InGamePlayData.Instance.SetAddPlayEvent(message.Events);
        }

        if (message.TriggerGroups != null)
        {
            InGamePlayData.Instance.SetAddTrigger(message.TriggerGroups);
        }

        Utility.SafeInvoke(eventPlayEventMessage);
    }

    /// <summary>
    /// The opponent's attack and cancel reservations are passed to InGamePlayData by slot number.
    /// </summary>
    void OnAttackCreatureMessage(PlayAttackCreatureOneWayMessage message)
    {
        InGamePlayData.Instance.SetAttackEvent(message.CreatureNumber);
    }
    void OnAttackCancelMessage(PlayAttackCreatureCancelOneWayMessage message)
    {
        InGamePlayData.Instance.SetAttackCancelEvent(message.CreatureNumber);
    }

    /// <summary>
    /// Opponent defence reservations are not applied here but forwarded to eventDefenceMessage
    /// listeners.
    /// </summary>
    void OnDefenceCreatureMessage(PlayDefendCreatureOneWayMessage message)
    {
        Utility.SafeInvoke(eventDefenceMessage, message.AttackNumber, message.DefendNumber);
    }


    void OnDefenceCancelCreatureMessage(PlayDefendCreatureCancelOneWayMessage message)
    {
        Utility.SafeInvoke(eventDefencCanceleMessage, message.CreatureNumber);
    }

    void OnEndPlayAttackMessage(EndPlayAttackOneWayMessage message)
    {
        //어택의 이펙트가 끝나면 들어오게 됨
        if (message.Events != null)
        {
            InGamePlayData.Instance.SetAddPlayEvent(message.Events);
        }

        if (message.TriggerGroups != null)
        {
            InGamePlayData.Instance.SetAddTrigger(message.TriggerGroups);
        }

        Utility.SafeInvoke(eventPlayEventMessage);
    }

    void OnStartPlayDefendMessage(StartPlayDefendOneWayMessage message)
    {
        if ((CommonDefine.RoomTeamType)message.Team == AccountManager.Instance.UserTeam)
        {
            InGameManager.Instance.InGameState(CommonDefine.InGameStateType.PlayDefend);
        }
        else
        {
            InGameManager.Instance.InGameState(CommonDefine.InGameStateType.GuestDefend);
        }

        if (message.Events != null)
        {
            InGamePlayData.Instance.SetAddPlayEvent(message.Events);
        }

        if (message.TriggerGroups != null)
        {
            InGamePlayData.Instance.SetAddTrigger(message.TriggerGroups);
        }

        Utility.SafeInvoke(eventPlayEventMessage);
    }

    void OnEndDefendMessage(EndPlayDefendOneWayMessage message)
    {
        if (message.Events != null)
        {
            InGamePlayData.Instance.SetAddPlayEvent(message.Events);
        }

        if (message.TriggerGroups != null)
        {
            InGamePlayData.Instance.SetAddTrigger(message.TriggerGroups);
        }

        Utility.SafeInvoke(eventPlayEventMessage);
    }

    /// <summary>
    /// Loads both decks from the user's point of view. The user's own team's play data and cards go
    /// to the player side, and the other team's go to the guest side.
    /// </summary>
    void OneStartPlayMessage(StartPlayOneWayMessage message)
    {
        if (AccountManager.Instance.UserTeam == RoomTeamType.Red)
        {
            AccountManager.Instance.SetUserGameData(message.RedPlay, message.BluePlay);

            // Deck cards are loaded only when message.RedCards is non-empty. That check is used in
            // both team branches.
            if (message.RedCards.Count > 0)
            {
                int playerCardCount = message.RedCards.Count;
                for (int i = 0; i < playerCardCount; i++)
                {
                    // Each card is stored with both its in-game CardNumber and its CardKey.
                    AccountCardInfoManager.Instance.SetPlayerDeckGameCard(message.RedCards[i].CardNumber, message.RedCards[i].CardKey);
                }

                int guestCardCount = message.BlueCards.Count;
                for (int i = 0; i < guestCardCount; i++)
                {
                    AccountCardInfoManager.Instance.SetGuestDeckGameCard(message.BlueCards[i].CardNumber, message.BlueCards[i].CardKey);
                }
            }
        }
        else
        {
            AccountManager.Instance.SetUserGameData(message.BluePlay, message.RedPlay);

            if (message.RedCards.Count > 0)
            {
                int playerCardCount = message.BlueCards.Count;
                for (int i = 0; i < playerCardCount; i++)
                {
                    AccountCardInfoManager.Instance.SetPlayerDeckGameCard(message.BlueCards[i].CardNumber, message.BlueCards[i].CardKey);
                }

                int guestCardCount = message.RedCards.Count;
                for (int i = 0; i < guestCardCount; i++)
                {
                    AccountCardInfoManager.Instance.SetGuestDeckGameCard(message.RedCards[i].CardNumber, message.RedCards[i].CardKey);
                }
            }
        }

        // Raised after both sides' data and decks are stored, so listeners can build the board
        // from them.
        Utility.SafeInvoke(eventRoomStartMessage);
    }

    void OnEndPlayRecoveryMessage(EndPlayRecoveryOneWayMessage message)
    {
        // The wait popup is closed before the message is forwarded to eventEndRecovery.
        PanelPopupWait pnaelWait = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupWait>("PanelPopupWait");
        pnaelWait.Out();

        Utility.SafeInvoke<EndPlayRecoveryOneWayMessage>(eventEndRecovery, message);
    }

    /// <summary>
    /// At the start of a recovery phase the state is set and events are queued. Discard is then
    /// handled when the team's hand holds more than 6 cards.
    /// </summary>
    void OnStartPlayRecoveryMessage(StartPlayRecoveryOneWayMessage message)
    {
        if ((CommonDefine.RoomTeamType)message.Team == AccountManager.Instance.UserTeam)
        {
            InGameManager.Instance.InGameState(CommonDefine.InGameStateType.PlayRecovery);


            if (message.Events != null)
            {
                InGamePlayData.Instance.SetAddPlayEvent(message.Events);
            }

            // Only the recovering team's count matters. Example: RedHandCardCount 7 on the user's
            // Red turn raises PlayerHandCardGrave so the player picks discards, while a count of 6
            // ends the turn at once with an empty throw list.
            switch (message.Team)
            {
                case ePlayTeamType.ACT_NONE:
                    break;
                case ePlayTeamType.ACT_RED:
                    if (message.RedHandCardCount > 6)
                    {
                        // 패 버리기
                        InGameManager.Instance.InGameEventSet(InGameManager.GameUpdateEvent.PlayerHandCardGrave);
                    }
                    else
                    {
                        List<int> emptyList = new List<int>();
                        // Sent through the singleton instance, which ends recovery without waiting
                        // for input.
                        MonoSingleton<TWebSocketClientManager>.Instance.Req_RecoveryTurnOver(emptyList);
                    }
                    break;
                case ePlayTeamType.ACT_BLUE:
                    if (message.BlueHandCardCount > 6)
                    {
                        // 패 버리기
                        InGameManager.Instance.InGameEventSet(InGameManager.GameUpdateEvent.PlayerHandCardGrave);
                    }
                    else
                    {
                        List<int> emptyList = new List<int>();
                        MonoSingleton<TWebSocketClientManager>.Instance.Req_RecoveryTurnOver(emptyList);
                    }
                    break;
            }
        }
        else
        {
            // When it is the opponent's recovery, no turn-over is sent; only the state, the events
            // and the over-6 hand event are applied.
            InGameManager.Instance.InGameState(CommonDefine.InGameStateType.GuestRecovery);
            if (message.Events != null)
            {
                InGamePlayData.Instance.SetAddPlayEvent(message.Events);
            }

            switch (message.Team)
            {
                case ePlayTeamType.ACT_NONE:
                    break;
                case ePlayTeamType.ACT_RED:
                    if (message.RedHandCardCount > 6)
                    {
                        // 패 버리기
                        InGameManager.Instance.InGameEventSet(InGameManager.GameUpdateEvent.PlayerHandCardGrave);
                    }
                    break;
                case ePlayTeamType.ACT_BLUE:
                    if (message.BlueHandCardCount > 6)
                    {
                        // 패 버리기
                        InGameManager.Instance.InGameEventSet(InGameManager.GameUpdateEvent.PlayerHandCardGrave);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// 방에서 사용되는 채팅
    /// </summary>
    /// <param name="message"></param>

    void OneChatMessage(ChatOneWayMessage message)
    {

        // The same name and text go to both the full chat listener and the short chat listener.
        Utility.SafeInvoke(eventChatMessage, message.Name, message.Message);
        Utility.SafeInvoke(eventChatShotMessage, message.Name, message.Message);
    }

    void OnChat(ChatNotify notify)
    {
        if (notify.ErrorCode == 0)
        {
        }
        else
        {

        }
    }

    void OnChatChange(ChatChannelChangeNotify notify)
    {
        if (notify.ErrorCode == 0)
        {
            // The channel number is stored first, then listeners get the channel name and number.
            AccountManager.Instance.RefreshchatNumber(notify.Channel.Number);
            Utility.SafeInvoke(eventChatChangeMessage, notify.Channel.Name, notify.Channel.Number);
        }
        else
        {

        }
    }

    void OneEndPlayMessage(EndPlayOneWayMessage message)
    {

    }

    /// <summary>
    /// Finishes a match: applies the user's new score and tells InGameManager who won and whether
    /// the tier class changed.
    /// </summary>
    void OneStartEndMessage(StartEndOneWayMessage message)
    {
        // The old tier class is read before NextScore changes the score, so it reflects the score
        // the match started with.
        Common.BaseClass tempOldClass = MonoSingleton<XtsDataManager>.Instance.GetTierScore(AccountManager.Instance.GetScore);
        Common.ClassType oldClassType = tempOldClass.Class;
        // The user's new score is taken from the record data of the user's own team.
        if (AccountManager.Instance.UserTeam == RoomTeamType.Red)
            AccountManager.Instance.NextScore(message.RedRecordData.Score);
        else
            AccountManager.Instance.NextScore(message.BlueRecordData.Score);

        Common.BaseClass tempNewClass = MonoSingleton<XtsDataManager>.Instance.GetTierScore(AccountManager.Instance.GetScore);

        bool isClassUp = false;
        // Any difference between the old and new class sets isClassUp, whether the score rose or
        // fell. Example: if the old score maps to one class and the new score to another, EndGame
        // receives true.
        if (!tempNewClass.Class.Equals(oldClassType))
        {
            isClassUp = true;
            // WinTeam is passed as its integer value.
            MonoSingleton<InGameManager>.Instance.EndGame((int)message.WinTeam, isClassUp);
        }
        else
        {
            isClassUp = false;
            MonoSingleton<InGameManager>.Instance.EndGame((int)message.WinTeam, isClassUp);
        }
    }

    void OneEndEndMessage(EndEndOneWayMessage message)
    {

    }

    void OnStartBattleMessage(StartPlayBattleOneWayMessage message)
    {
        if ((CommonDefine.RoomTeamType)message.Team == AccountManager.Instance.UserTeam)
        {
            InGameManager.Instance.InGameState(CommonDefine.InGameStateType.PlayBattle);
        }
        else
        {
            InGameManager.Instance.InGameState(CommonDefine.InGameStateType.GuestBattle);
        }

        // Battle info is set only when Battles is non-empty.
        if (message.Battles.Count > 0)
        {
            InGamePlayData.Instance.SetBattleEventInfo(message.Battles);
        }

        if (message.TriggerGroups != null)
        {
            InGamePlayData.Instance.SetAddTrigger(message.TriggerGroups);
            // Arranges are queued only inside the TriggerGroups branch, so a message without
            // trigger groups drops its arrange events.
            if (message.Arranges.Count > 0)
            {
                InGamePlayData.Instance.SetAddPlayEvent(message.Arranges);
            }
        }

        // Cost draw events are queued last, after battle info, triggers and arranges, before
        // playback is signalled.
        if (message.CostDrawEvents != null)
        {
            InGamePlayData.Instance.SetAddPlayEvent(message.CostDrawEvents);
        }

        Utility.SafeInvoke(eventPlayEventMessage);
    }

    void OnEndBattleMessage(EndPlayBattleOneWayMessage message)
    {

        // The end of the battle phase only notifies eventBattleEnd listeners.
        Utility.SafeInvoke(eventBattleEnd);
    }

    void OnChoiceTriggerMessage(PlayTriggerChoiceOneWayMessage message)
    {
        if (message.TriggerGroups != null)
        {
            InGamePlayData.Instance.SetAddTrigger(message.TriggerGroups);
        }
    }

    void OnFocusMessage(PlayMainFocusOneWayMessage message)
    {
        if (message.Choice != null)
        {
            InGamePlayData.Instance.SetAddChoice(message.Choice);
        }

        if (message.Effects != null)
        {
            InGamePlayData.Instance.SetAddEffects(message.Effects);
        }

        if (message.TriggerGroups != null)
        {
            InGamePlayData.Instance.SetAddTrigger(message.TriggerGroups);
        }
    }

    void OnChoiceMessage(PlayMainChoiceOneWayMessage message)
    {

        // Closes the trigger-choice popup before the choice results are applied.
        PanelPopupTriggerChoice choice = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupTriggerChoice>("PanelPopupTriggerChoice");
        choice.Out();

        // Only while it is the player's own main, attack or defend phase is the player's timer
        // restarted with the remaining time held in AccountManager.
        switch (MonoSingleton<InGameManager>.Instance.CurrentInGameState)
        {
            case InGameStateType.PlayMain:
            case InGameStateType.PlayAttack:
            case InGameStateType.PlayDefend:
                // 이어서 내 타이머 돌아야함
                Req_TimeCheckStart(AccountManager.Instance.GetRemainTime, AccountManager.Instance.UserTeam);
                break;
        }

        if (message.Effects != null)
        {
            InGamePlayData.Instance.SetAddEffects(message.Effects);
        }

        if (message.TriggerGroups != null)
        {
            InGamePlayData.Instance.SetAddTrigger(message.TriggerGroups);
        }
    }

    void OnAttackChoiceMessage(PlayAttackChoiceOneWayMessage message)
    {
        // The attack and defence choice messages also close the trigger-choice popup, but unlike
        // OnChoiceMessage they do not restart the timer.
        PanelPopupTriggerChoice choice = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupTriggerChoice>("PanelPopupTriggerChoice");
        choice.Out();

        if (message.Effects != null)
        {
            InGamePlayData.Instance.SetAddEffects(message.Effects);
        }

        if (message.TriggerGroups != null)
        {
            InGamePlayData.Instance.SetAddTrigger(message.TriggerGroups);
        }
    }

    void OnAttackInstantMessage(PlayAttackInstantOneWayMessage message)
    {
        if (message.Choice != null)
        {
            InGamePlayData.Instance.SetAddChoice(message.Choice);
        }

        if (message.Effects != null)
        {
            InGamePlayData.Instance.SetAddEffects(message.Effects);
        }

        if (message.TriggerGroups != null)
        {
            InGamePlayData.Instance.SetAddTrigger(message.TriggerGroups);
        }
    }

    void OnDefenceChoiceMessage(PlayDefendChoiceOneWayMessage message)
    {
        PanelPopupTriggerChoice choice = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupTriggerChoice>("PanelPopupTriggerChoice");
        choice.Out();

        if (message.Effects != null)
        {
            InGamePlayData.Instance.SetAddEffects(message.Effects);
        }

        if (message.TriggerGroups != null)
        {
            InGamePlayData.Instance.SetAddTrigger(message.TriggerGroups);
        }
    }

    void OnDefenceInstantMessage(PlayDefendInstantOneWayMessage message)
    {
        if (message.Choice != null)
        {
            InGamePlayData.Instance.SetAddChoice(message.Choice);
        }

        if (message.Effects != null)
        {
            InGamePlayData.Instance.SetAddEffects(message.Effects);
        }

        if (message.TriggerGroups != null)
        {
            InGamePlayData.Instance.SetAddTrigger(message.TriggerGroups);
        }
    }

    // 장비 사용 
    void OnMainEquipMessage(PlayMainEquipOneWayMessage message)
    {
        // Same order as the equip notify: the equip event first, then play events, then triggers.
        EquipEvent eventInfo = new EquipEvent(message.Equip, message.Target, message.Effects, message.IsShield);
        InGamePlayData.Instance.SetEquipEvent(eventInfo);

        if (message.Events != null)
        {
            InGamePlayData.Instance.SetAddPlayEvent(message.Events);
        }

        if (message.TriggerGroups != null)
        {
            InGamePlayData.Instance.SetAddTrigger(message.TriggerGroups);
        }
    }

    void OnMainLeaderSkill(PlayMainLeaderSkillOneWayMessage message)
    {
        if (message.Choice != null)
        {
            InGamePlayData.Instance.SetAddChoice(message.Choice);
        }

        if (message.Effects != null)
        {
            InGamePlayData.Instance.SetAddEffects(message.Effects);
        }

        if (message.TriggerGroups != null)
        {
            InGamePlayData.Instance.SetAddTrigger(message.TriggerGroups);
        }
    }

    void OnCreatureSkillMessage(PlayCreatureSkillOneWayMessage message)
    {
        if (message.Choice != null)
        {
            InGamePlayData.Instance.SetAddChoice(message.Choice);
        }

        if (message.Effects != null)
        {
            InGamePlayData.Instance.SetAddEffects(message.Effects);
        }

        if (message.TriggerGroups != null)
        {
            InGamePlayData.Instance.SetAddTrigger(message.TriggerGroups);
        }
    }

    /// <summary>
    /// The whole one-way message is forwarded so listeners can read the chat type and sender.
    /// </summary>
    void OnQuickPlayChatMessage(PlayChatOneWayMessage message)
    {
        Utility.SafeInvoke(eventQuickChatMessage, message);
    }
    void OnChatMessage(ChatOneWayMessage message)
    {

    }

    void OnPlayChat(PlayChatNotify notify)
    {
        if (notify.ErrorCode == 0)
        {

        }
        else
        {
        }
    }

    void OnNFCCardAdd(NFCCardAddNotify notify)
    {
        // The touch block from the request is lifted before the error check, so a failed reply
        // also restores input.
        MonoSingleton<PopupUI>.Instance.StopTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
        if (notify.ErrorCode == 0)
        {
            // Adds the card with the key pair returned by the server.
            AccountManager.Instance.SetAddCard(notify.RefreshCard.CardKey, notify.RefreshCard.CodeKey);

            // 카드 추가 작업 완료됨

        }
    }

    void OnNFCCardRemove(NFCCardRemoveNotify notify)
    {
        MonoSingleton<PopupUI>.Instance.StopTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
        if (notify.ErrorCode == 0)
        {
            // Removal goes through the leader-card removal path using the returned code key.
            AccountManager.Instance.AccountRemoveLeaderCardCode(notify.CodeKey);

            // 삭제 작업 완료됨
        }
    }

    void OnNFCDeckCardAdd(NFCDeckCardAddNotify notify)
    {
        MonoSingleton<PopupUI>.Instance.StopTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
        if (notify.ErrorCode == 0)
        {
            if (notify.RefreshCard != null)
            {
                // The card is added to the account only if its code key is not already owned,
                // which avoids storing the same card twice.
                if (AccountManager.Instance.AcccountUserCardCheck(notify.RefreshCard.CodeKey) == false)
                {
                    AccountManager.Instance.SetAddCard(notify.RefreshCard.CardKey, notify.RefreshCard.CodeKey);
                }
            }

            // The deck at the returned slot is replaced by a new AccountUserDeck built from the
            // refreshed card list, name and clan.
            AccountManager.Instance.SetRefreshCardDeck(notify.RefreshDeck.Deck,
                new AccountUserDeck(notify.RefreshDeck.Cards, notify.RefreshDeck.DeckName, notify.RefreshDeck.ClanType, notify.RefreshDeck.Deck));
        }
    }

    void OnTimeCheckStart(TimeCheckStartNotify notify)
    {
        if (notify.ErrorCode == 0)
        {
        }
        else
        {
            // Timer errors are only logged; nothing else changes.
            Debug.LogWarning(notify.ErrorMessage);
        }
    }

    void OnTimeCheckEnd(TimeCheckEndNotify notify)
    {
        if (notify.ErrorCode == 0)
        {
        }
        else
        {
            Debug.LogWarning(notify.ErrorMessage);
        }
    }

    void OnNFCDeckCardRemove(NFCDeckCardRemoveNotify notify)
    {
        MonoSingleton<PopupUI>.Instance.StopTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
        if (notify.ErrorCode == 0)
        {

            // The deck is refreshed first, and then the removed card's code key is dropped from
            // the account.
            AccountManager.Instance.SetRefreshCardDeck(notify.RefreshDeck.Deck,
                new AccountUserDeck(notify.RefreshDeck.Cards, notify.RefreshDeck.DeckName, notify.RefreshDeck.ClanType, notify.RefreshDeck.Deck));


            AccountManager.Instance.AccountRemoveCardCode(notify.RemoveCodeKey);

            // 작업 완료됨
        }
    }

    void OnNFCDeckAdd(NFCDeckAddNotify notify)
    {
        MonoSingleton<PopupUI>.Instance.StopTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
        if (notify.ErrorCode == 0)
        {
            // The deck is refreshed only when DeckCodeKey has entries. The returned RefreshCards
            // are still added to the account either way.
            if (notify.DeckCodeKey.Count > 0)
            {
                AccountManager.Instance.SetRefreshCardDeck(notify.RefreshDeck.Deck,
                    new AccountUserDeck(notify.RefreshDeck.Cards, notify.RefreshDeck.DeckName, notify.RefreshDeck.ClanType, notify.RefreshDeck.Deck));
            }

            if (notify.RefreshCards.Count > 0)
            {
                for (int i = 0; i < notify.RefreshCards.Count; i++)
                {
                    AccountManager.Instance.SetAddCard(notify.RefreshCards[i].CardKey, notify.RefreshCards[i].CodeKey);
                }
            }
        }
    }

    void OnDeckRemove(NFCDeckRemoveNotify notify)
    {
        MonoSingleton<PopupUI>.Instance.StopTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
        if (notify.ErrorCode == 0)
        {
            // The deck slot is cleared before the card codes it held are removed from the account
            // one by one.
            AccountManager.Instance.SetRemoveDeck(notify.DeckSlot, notify.RemoveCodeKeys);

            if (notify.RemoveCodeKeys.Count > 0)
            {
                for (int i = 0; i < notify.RemoveCodeKeys.Count; i++)
                {
                    AccountManager.Instance.AccountRemoveCardCode(notify.RemoveCodeKeys[i]);
                }
            }
        }
    }

    void OnMainEquipSkillMessage(PlayMainEquipSkillOneWayMessage message)
    {
        if (message.Choice != null)
        {
            InGamePlayData.Instance.SetAddChoice(message.Choice);
        }

        if (message.Effects != null)
        {
            InGamePlayData.Instance.SetAddEffects(message.Effects);
        }

        if (message.TriggerGroups != null)
        {
            InGamePlayData.Instance.SetAddTrigger(message.TriggerGroups);
        }
    }

    /// <summary>
    /// Returns a new action handler bound to the current client, separate from m_actionHandler.
    /// Callbacks added to it are not the ones registered in WebSocketInit.
    /// </summary>
    public AlphaServer_ActionHandler GetSubActionHandler()
    {
        // Without a client it requests the Title scene, logs an error and returns null, so callers
        // must check the result for null.
        if (IsWebSocketPossible == false)
        {
            SceneManagers.Instance.ChangeScene(SceneManagers.Scene.Title);
            Debug.LogError("m_actionHandler not created!!!!!!");
            return null;
        }

        return new AlphaServer_ActionHandler(m_webSocketClient);
    }

  
    #endregion



    /// <summary>
    /// Reports only whether a client object exists, not whether it is connected;
    /// WaitConnectAndEvent checks IsConnected for that.
    /// </summary>
    bool IsWebSocketPossible
    {
        get { return (m_webSocketClient != null); }
    }
}

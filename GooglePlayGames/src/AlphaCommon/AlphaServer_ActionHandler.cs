/*
 * Registers typed callbacks for named server messages on top of the ActionHandler base class. Each
 * public method builds an ActionData from a fixed string key and the caller's delegate, then
 * passes it to the base AddEvent with the message type as the generic argument. That key, that
 * type and the delegate's parameter type always appear together in one method, so each method is
 * the one place that links a key to its payload type. The class holds no state of its own; every
 * registration goes into the base class, reached through the client given to the constructor. The
 * first group of methods uses keys ending in "Message" with OneWayMessage payloads, and the second
 * uses shorter keys with Notify payloads.
 */
using System;
using SelleRia.Client;

namespace AlphaCommon
{
    /// <summary>
    /// Adds no fields and overrides nothing visible here. It only adds typed AddEvent_ methods, so
    /// callers can register handlers without writing key strings or generic arguments themselves.
    /// </summary>
    public class AlphaServer_ActionHandler : ActionHandler
    {
        /// <summary>
        /// The client goes straight to the base constructor and is not kept here. Registrations
        /// made later through this class rely on whatever the base built from it.
        /// </summary>
        public AlphaServer_ActionHandler(ISmurfWebClient _client) : base(_client){}

        /// <summary>
        /// The key "ChatMessage" and the type ChatOneWayMessage must match in the ActionData and in
        /// the generic argument. If one is changed without the other, the callback is stored under
        /// a key whose payload type no longer matches the delegate. The handler is passed on as
        /// given, with no null check in this method.
        /// </summary>
        public void AddEvent_ChatMessage(Action<AlphaCommon.ChatOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("ChatMessage", eventHandler);
            AddEvent<AlphaCommon.ChatOneWayMessage>(data);
        }

        /// <summary>
        /// Uses the same payload type, ChatOneWayMessage, as AddEvent_ChatMessage. Only the key,
        /// "SystemChatMessage" here and "ChatMessage" there, tells the two registrations apart.
        /// </summary>
        public void AddEvent_SystemChatMessage(Action<AlphaCommon.ChatOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("SystemChatMessage", eventHandler);
            AddEvent<AlphaCommon.ChatOneWayMessage>(data);
        }
        
        /// <summary>
        /// Begins the Start/End pairs that run down to AddEvent_EndEndMessage. Each pair has its
        /// own key and its own payload type, for example StartPlayMessage with
        /// StartPlayOneWayMessage and EndPlayMessage with EndPlayOneWayMessage. A caller that wants
        /// both edges of a phase must register both methods, because neither one registers the
        /// other.
        /// </summary>
        public void AddEvent_StartPlayMessage(Action<AlphaCommon.StartPlayOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("StartPlayMessage", eventHandler);
            AddEvent<AlphaCommon.StartPlayOneWayMessage>(data);
        }

        /// <summary>
        /// Closes the pair opened by AddEvent_StartPlayMessage. The key "EndPlayMessage" is a
        /// separate entry and does not share a handler with the start key.
        /// </summary>
        public void AddEvent_EndPlayMessage(Action<AlphaCommon.EndPlayOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("EndPlayMessage", eventHandler);
            AddEvent<AlphaCommon.EndPlayOneWayMessage>(data);
        }
        
        /// <summary>
        /// Coin pair. The key "StartPlayCoinMessage" pairs with StartPlayCoinOneWayMessage, and
        /// AddEvent_EndPlayCoinMessage below follows the same pattern with its own End type.
        /// </summary>
        public void AddEvent_StartPlayCoinMessage(Action<AlphaCommon.StartPlayCoinOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("StartPlayCoinMessage", eventHandler);
            AddEvent<AlphaCommon.StartPlayCoinOneWayMessage>(data);
        }

        public void AddEvent_EndPlayCoinMessage(Action<AlphaCommon.EndPlayCoinOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("EndPlayCoinMessage", eventHandler);
            AddEvent<AlphaCommon.EndPlayCoinOneWayMessage>(data);
        }
        
        /// <summary>
        /// Mulligan pair. This is a separate key from the Notify-style "PlayMulligan" registered by
        /// AddEvent_PlayMulligan near the end of the class, and it has a different payload type.
        /// </summary>
        public void AddEvent_StartPlayMulliganMessage(Action<AlphaCommon.StartPlayMulliganOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("StartPlayMulliganMessage", eventHandler);
            AddEvent<AlphaCommon.StartPlayMulliganOneWayMessage>(data);
        }

        public void AddEvent_EndPlayMulliganMessage(Action<AlphaCommon.EndPlayMulliganOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("EndPlayMulliganMessage", eventHandler);
            AddEvent<AlphaCommon.EndPlayMulliganOneWayMessage>(data);
        }
        
        /// <summary>
        /// Soul pair. Same shape as the other Start/End registrations, with key
        /// "StartPlaySoulMessage" and its own OneWayMessage type.
        /// </summary>
        public void AddEvent_StartPlaySoulMessage(Action<AlphaCommon.StartPlaySoulOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("StartPlaySoulMessage", eventHandler);
            AddEvent<AlphaCommon.StartPlaySoulOneWayMessage>(data);
        }

        public void AddEvent_EndPlaySoulMessage(Action<AlphaCommon.EndPlaySoulOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("EndPlaySoulMessage", eventHandler);
            AddEvent<AlphaCommon.EndPlaySoulOneWayMessage>(data);
        }
        
        /// <summary>
        /// Main pair. The key "StartPlayMainMessage" differs from every "PlayMain..." key below, so
        /// registering a phase-start handler does not cover the individual main-phase actions.
        /// </summary>
        public void AddEvent_StartPlayMainMessage(Action<AlphaCommon.StartPlayMainOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("StartPlayMainMessage", eventHandler);
            AddEvent<AlphaCommon.StartPlayMainOneWayMessage>(data);
        }

        public void AddEvent_EndPlayMainMessage(Action<AlphaCommon.EndPlayMainOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("EndPlayMainMessage", eventHandler);
            AddEvent<AlphaCommon.EndPlayMainOneWayMessage>(data);
        }
        
        /// <summary>
        /// Attack pair. The key "StartPlayAttackMessage" is kept apart from the attack action keys
        /// such as "PlayAttackCreatureMessage" further down.
        /// </summary>
        public void AddEvent_StartPlayAttackMessage(Action<AlphaCommon.StartPlayAttackOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("StartPlayAttackMessage", eventHandler);
            AddEvent<AlphaCommon.StartPlayAttackOneWayMessage>(data);
        }

        public void AddEvent_EndPlayAttackMessage(Action<AlphaCommon.EndPlayAttackOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("EndPlayAttackMessage", eventHandler);
            AddEvent<AlphaCommon.EndPlayAttackOneWayMessage>(data);
        }
        
        /// <summary>
        /// Defend pair. Same shape as the attack pair, with key "StartPlayDefendMessage" and
        /// StartPlayDefendOneWayMessage.
        /// </summary>
        public void AddEvent_StartPlayDefendMessage(Action<AlphaCommon.StartPlayDefendOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("StartPlayDefendMessage", eventHandler);
            AddEvent<AlphaCommon.StartPlayDefendOneWayMessage>(data);
        }

        public void AddEvent_EndPlayDefendMessage(Action<AlphaCommon.EndPlayDefendOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("EndPlayDefendMessage", eventHandler);
            AddEvent<AlphaCommon.EndPlayDefendOneWayMessage>(data);
        }
        
        /// <summary>
        /// Battle pair. No battle action keys appear elsewhere in this class, so only these two
        /// registrations carry "Battle" in their key.
        /// </summary>
        public void AddEvent_StartPlayBattleMessage(Action<AlphaCommon.StartPlayBattleOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("StartPlayBattleMessage", eventHandler);
            AddEvent<AlphaCommon.StartPlayBattleOneWayMessage>(data);
        }

        public void AddEvent_EndPlayBattleMessage(Action<AlphaCommon.EndPlayBattleOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("EndPlayBattleMessage", eventHandler);
            AddEvent<AlphaCommon.EndPlayBattleOneWayMessage>(data);
        }
        
        /// <summary>
        /// Recovery pair. The key "StartPlayRecoveryMessage" is distinct from the Notify key
        /// "PlayRecoveryTurnOver" registered by AddEvent_PlayRecoveryTurnOver.
        /// </summary>
        public void AddEvent_StartPlayRecoveryMessage(Action<AlphaCommon.StartPlayRecoveryOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("StartPlayRecoveryMessage", eventHandler);
            AddEvent<AlphaCommon.StartPlayRecoveryOneWayMessage>(data);
        }

        public void AddEvent_EndPlayRecoveryMessage(Action<AlphaCommon.EndPlayRecoveryOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("EndPlayRecoveryMessage", eventHandler);
            AddEvent<AlphaCommon.EndPlayRecoveryOneWayMessage>(data);
        }
        
        /// <summary>
        /// The last Start/End pair, with keys "StartEndMessage" and "EndEndMessage". The key keeps
        /// the literal word End twice in the second method, so any code that matches on these
        /// strings must use them exactly as written.
        /// </summary>
        public void AddEvent_StartEndMessage(Action<AlphaCommon.StartEndOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("StartEndMessage", eventHandler);
            AddEvent<AlphaCommon.StartEndOneWayMessage>(data);
        }

        public void AddEvent_EndEndMessage(Action<AlphaCommon.EndEndOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("EndEndMessage", eventHandler);
            AddEvent<AlphaCommon.EndEndOneWayMessage>(data);
        }
        
        /// <summary>
        /// Begins the action registrations for the one-way group: main, trigger, attack, defend and
        /// skill actions. Each has a key ending in "Message" and a matching OneWayMessage type, and
        /// each has a Notify counterpart in the second group under the key without that suffix.
        /// </summary>
        public void AddEvent_PlayMainCreatureMessage(Action<AlphaCommon.PlayMainCreatureOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("PlayMainCreatureMessage", eventHandler);
            AddEvent<AlphaCommon.PlayMainCreatureOneWayMessage>(data);
        }
        
        /// <summary>
        /// Key "PlayMainFocusMessage". Its Notify counterpart, AddEvent_PlayMainFocus, uses key
        /// "PlayMainFocus" and PlayMainFocusNotify, and is registered separately.
        /// </summary>
        public void AddEvent_PlayMainFocusMessage(Action<AlphaCommon.PlayMainFocusOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("PlayMainFocusMessage", eventHandler);
            AddEvent<AlphaCommon.PlayMainFocusOneWayMessage>(data);
        }
        
        /// <summary>
        /// Key "PlayMainEquipMessage". This is different from "PlayMainEquipSkillMessage" further
        /// down, so equipping and using an equipment skill are separate registrations.
        /// </summary>
        public void AddEvent_PlayMainEquipMessage(Action<AlphaCommon.PlayMainEquipOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("PlayMainEquipMessage", eventHandler);
            AddEvent<AlphaCommon.PlayMainEquipOneWayMessage>(data);
        }
        
        /// <summary>
        /// The key here is "PlayTriggerChoiceMessage", without "Main". The Notify registration
        /// AddEvent_PlayMainTriggerChoice uses "PlayMainTriggerChoice", so the two groups do not
        /// simply differ by the "Message" suffix for this action.
        /// </summary>
        public void AddEvent_PlayTriggerChoiceMessage(Action<AlphaCommon.PlayTriggerChoiceOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("PlayTriggerChoiceMessage", eventHandler);
            AddEvent<AlphaCommon.PlayTriggerChoiceOneWayMessage>(data);
        }
        
        /// <summary>
        /// Key "PlayMainChoiceMessage", paired with PlayMainChoiceOneWayMessage. Attack and defend
        /// have their own choice keys below.
        /// </summary>
        public void AddEvent_PlayMainChoiceMessage(Action<AlphaCommon.PlayMainChoiceOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("PlayMainChoiceMessage", eventHandler);
            AddEvent<AlphaCommon.PlayMainChoiceOneWayMessage>(data);
        }
        
        /// <summary>
        /// Attack actions come in creature, cancel, instant and choice forms. Each form has its own
        /// key and payload type, so a caller interested in all of them registers four handlers.
        /// </summary>
        public void AddEvent_PlayAttackCreatureMessage(Action<AlphaCommon.PlayAttackCreatureOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("PlayAttackCreatureMessage", eventHandler);
            AddEvent<AlphaCommon.PlayAttackCreatureOneWayMessage>(data);
        }
        
        /// <summary>
        /// The cancel form has its own key, "PlayAttackCreatureCancelMessage". A handler registered
        /// for "PlayAttackCreatureMessage" is stored under a different key from this one.
        /// </summary>
        public void AddEvent_PlayAttackCreatureCancelMessage(Action<AlphaCommon.PlayAttackCreatureCancelOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("PlayAttackCreatureCancelMessage", eventHandler);
            AddEvent<AlphaCommon.PlayAttackCreatureCancelOneWayMessage>(data);
        }
        
        /// <summary>
        /// Key "PlayAttackInstantMessage", paired with PlayAttackInstantOneWayMessage. It has the
        /// same shape as the defend instant registration below.
        /// </summary>
        public void AddEvent_PlayAttackInstantMessage(Action<AlphaCommon.PlayAttackInstantOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("PlayAttackInstantMessage", eventHandler);
            AddEvent<AlphaCommon.PlayAttackInstantOneWayMessage>(data);
        }
        
        /// <summary>
        /// Key "PlayAttackChoiceMessage". This is the attack-side counterpart of
        /// "PlayDefendChoiceMessage".
        /// </summary>
        public void AddEvent_PlayAttackChoiceMessage(Action<AlphaCommon.PlayAttackChoiceOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("PlayAttackChoiceMessage", eventHandler);
            AddEvent<AlphaCommon.PlayAttackChoiceOneWayMessage>(data);
        }
        
        /// <summary>
        /// Defend actions mirror the four attack forms: creature, cancel, instant and choice. Each
        /// has its own key here and its own Notify counterpart in the second group.
        /// </summary>
        public void AddEvent_PlayDefendCreatureMessage(Action<AlphaCommon.PlayDefendCreatureOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("PlayDefendCreatureMessage", eventHandler);
            AddEvent<AlphaCommon.PlayDefendCreatureOneWayMessage>(data);
        }
        
        /// <summary>
        /// Key "PlayDefendCreatureCancelMessage", separate from "PlayDefendCreatureMessage" in the
        /// method above.
        /// </summary>
        public void AddEvent_PlayDefendCreatureCancelMessage(Action<AlphaCommon.PlayDefendCreatureCancelOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("PlayDefendCreatureCancelMessage", eventHandler);
            AddEvent<AlphaCommon.PlayDefendCreatureCancelOneWayMessage>(data);
        }
        
        /// <summary>
        /// Key "PlayDefendInstantMessage", paired with PlayDefendInstantOneWayMessage.
        /// </summary>
        public void AddEvent_PlayDefendInstantMessage(Action<AlphaCommon.PlayDefendInstantOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("PlayDefendInstantMessage", eventHandler);
            AddEvent<AlphaCommon.PlayDefendInstantOneWayMessage>(data);
        }
        
        /// <summary>
        /// Key "PlayDefendChoiceMessage". The last defend form in the one-way group.
        /// </summary>
        public void AddEvent_PlayDefendChoiceMessage(Action<AlphaCommon.PlayDefendChoiceOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("PlayDefendChoiceMessage", eventHandler);
            AddEvent<AlphaCommon.PlayDefendChoiceOneWayMessage>(data);
        }
        
        /// <summary>
        /// Skill registrations. The leader, equipment and creature skill keys each carry their own
        /// payload type.
        /// </summary>
        public void AddEvent_PlayMainLeaderSkillMessage(Action<AlphaCommon.PlayMainLeaderSkillOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("PlayMainLeaderSkillMessage", eventHandler);
            AddEvent<AlphaCommon.PlayMainLeaderSkillOneWayMessage>(data);
        }
        
        /// <summary>
        /// Key "PlayMainEquipSkillMessage". It differs from "PlayMainEquipMessage" only by "Skill",
        /// so the full string must be copied exactly when it is reused.
        /// </summary>
        public void AddEvent_PlayMainEquipSkillMessage(Action<AlphaCommon.PlayMainEquipSkillOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("PlayMainEquipSkillMessage", eventHandler);
            AddEvent<AlphaCommon.PlayMainEquipSkillOneWayMessage>(data);
        }
        
        /// <summary>
        /// Key "PlayCreatureSkillMessage". It has no "Main" in it, unlike the leader and equipment
        /// skill keys above.
        /// </summary>
        public void AddEvent_PlayCreatureSkillMessage(Action<AlphaCommon.PlayCreatureSkillOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("PlayCreatureSkillMessage", eventHandler);
            AddEvent<AlphaCommon.PlayCreatureSkillOneWayMessage>(data);
        }
        
        /// <summary>
        /// "PlayChatMessage" with PlayChatOneWayMessage. This is a different key and type from
        /// "PlayChat" with PlayChatNotify, which is registered by AddEvent_PlayChat.
        /// </summary>
        public void AddEvent_PlayChatMessage(Action<AlphaCommon.PlayChatOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("PlayChatMessage", eventHandler);
            AddEvent<AlphaCommon.PlayChatOneWayMessage>(data);
        }
        
        /// <summary>
        /// "TimeCheckStartMessage" is distinct from the Notify key "TimeCheckStart" registered by
        /// AddEvent_TimeCheckStart. The two methods are not interchangeable, because each stores
        /// its handler under a different key with a different payload type.
        /// </summary>
        public void AddEvent_TimeCheckStartMessage(Action<AlphaCommon.TimeCheckStartOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("TimeCheckStartMessage", eventHandler);
            AddEvent<AlphaCommon.TimeCheckStartOneWayMessage>(data);
        }

        /// <summary>
        /// Closes the time-check pair of the one-way group, using key "TimeCheckEndMessage".
        /// </summary>
        public void AddEvent_TimeCheckEndMessage(Action<AlphaCommon.TimeCheckEndOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("TimeCheckEndMessage", eventHandler);
            AddEvent<AlphaCommon.TimeCheckEndOneWayMessage>(data);
        }
        
        /// <summary>
        /// Room registrations in the one-way group: enter, leave and chat. Only leave and chat have
        /// Notify counterparts ("RoomLeave" and "RoomChat"); "RoomEnterMessage" has none in this
        /// class.
        /// </summary>
        public void AddEvent_RoomEnterMessage(Action<AlphaCommon.RoomEnterOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("RoomEnterMessage", eventHandler);
            AddEvent<AlphaCommon.RoomEnterOneWayMessage>(data);
        }

        /// <summary>
        /// Key "RoomLeaveMessage". Its Notify counterpart is AddEvent_RoomLeave, under key
        /// "RoomLeave".
        /// </summary>
        public void AddEvent_RoomLeaveMessage(Action<AlphaCommon.RoomLeaveOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("RoomLeaveMessage", eventHandler);
            AddEvent<AlphaCommon.RoomLeaveOneWayMessage>(data);
        }
        
        /// <summary>
        /// Key "RoomChatMessage". This is the last registration that uses the "Message" suffix and
        /// a OneWayMessage type.
        /// </summary>
        public void AddEvent_RoomChatMessage(Action<AlphaCommon.RoomChatOneWayMessage> eventHandler)
        {
            ActionData data = new ActionData("RoomChatMessage", eventHandler);
            AddEvent<AlphaCommon.RoomChatOneWayMessage>(data);
        }
        


        /// <summary>
        /// Begins the Notify group. Keys here have no "Message" suffix and payloads are Notify
        /// types, but each method is still one ActionData plus one AddEvent call. The two groups
        /// are not ordered the same way, so finding a counterpart means searching by key.
        /// </summary>
        public void AddEvent_ChatChannelChange(Action<AlphaCommon.ChatChannelChangeNotify> eventHandler)
        {
            ActionData data = new ActionData("ChatChannelChange", eventHandler);
            AddEvent<AlphaCommon.ChatChannelChangeNotify>(data);
        }

        /// <summary>
        /// "TimeCheckEnd" with TimeCheckEndNotify is separate from "TimeCheckEndMessage" above.
        /// Handling both kinds of delivery takes two registrations.
        /// </summary>
        public void AddEvent_TimeCheckEnd(Action<AlphaCommon.TimeCheckEndNotify> eventHandler)
        {
            ActionData data = new ActionData("TimeCheckEnd", eventHandler);
            AddEvent<AlphaCommon.TimeCheckEndNotify>(data);
        }

        /// <summary>
        /// Key "TimeCheckStart", the Notify counterpart of "TimeCheckStartMessage".
        /// </summary>
        public void AddEvent_TimeCheckStart(Action<AlphaCommon.TimeCheckStartNotify> eventHandler)
        {
            ActionData data = new ActionData("TimeCheckStart", eventHandler);
            AddEvent<AlphaCommon.TimeCheckStartNotify>(data);
        }

        /// <summary>
        /// "LoginEx" is its own key with LoginExNotify and is not linked to "Login". Registering a
        /// handler for one does not register it for the other.
        /// </summary>
        public void AddEvent_LoginEx(Action<AlphaCommon.LoginExNotify> eventHandler)
        {
            ActionData data = new ActionData("LoginEx", eventHandler);
            AddEvent<AlphaCommon.LoginExNotify>(data);
        }

        /// <summary>
        /// NFC registrations for decks and single cards, each with add and remove keys. Deck-level
        /// and card-level events come through separate keys, so a caller tracking both registers
        /// each one.
        /// </summary>
        public void AddEvent_NFCDeckRemove(Action<AlphaCommon.NFCDeckRemoveNotify> eventHandler)
        {
            ActionData data = new ActionData("NFCDeckRemove", eventHandler);
            AddEvent<AlphaCommon.NFCDeckRemoveNotify>(data);
        }

        /// <summary>
        /// Key "NFCDeckCardRemove", separate from "NFCCardRemove" further down, which has no deck
        /// in its name.
        /// </summary>
        public void AddEvent_NFCDeckCardRemove(Action<AlphaCommon.NFCDeckCardRemoveNotify> eventHandler)
        {
            ActionData data = new ActionData("NFCDeckCardRemove", eventHandler);
            AddEvent<AlphaCommon.NFCDeckCardRemoveNotify>(data);
        }

        /// <summary>
        /// Key "NFCDeckCardAdd", the add counterpart of "NFCDeckCardRemove".
        /// </summary>
        public void AddEvent_NFCDeckCardAdd(Action<AlphaCommon.NFCDeckCardAddNotify> eventHandler)
        {
            ActionData data = new ActionData("NFCDeckCardAdd", eventHandler);
            AddEvent<AlphaCommon.NFCDeckCardAddNotify>(data);
        }

        /// <summary>
        /// Key "NFCDeckAdd", the add counterpart of "NFCDeckRemove".
        /// </summary>
        public void AddEvent_NFCDeckAdd(Action<AlphaCommon.NFCDeckAddNotify> eventHandler)
        {
            ActionData data = new ActionData("NFCDeckAdd", eventHandler);
            AddEvent<AlphaCommon.NFCDeckAddNotify>(data);
        }

        /// <summary>
        /// Key "NFCCardRemove", with NFCCardRemoveNotify as its payload.
        /// </summary>
        public void AddEvent_NFCCardRemove(Action<AlphaCommon.NFCCardRemoveNotify> eventHandler)
        {
            ActionData data = new ActionData("NFCCardRemove", eventHandler);
            AddEvent<AlphaCommon.NFCCardRemoveNotify>(data);
        }

        /// <summary>
        /// Key "NFCCardAdd", the last of the NFC registrations.
        /// </summary>
        public void AddEvent_NFCCardAdd(Action<AlphaCommon.NFCCardAddNotify> eventHandler)
        {
            ActionData data = new ActionData("NFCCardAdd", eventHandler);
            AddEvent<AlphaCommon.NFCCardAddNotify>(data);
        }

        /// <summary>
        /// Key "PlatformLogin", with PlatformLoginNotify. It is separate from both "Login" and
        /// "LoginEx".
        /// </summary>
        public void AddEvent_PlatformLogin(Action<AlphaCommon.PlatformLoginNotify> eventHandler)
        {
            ActionData data = new ActionData("PlatformLogin", eventHandler);
            AddEvent<AlphaCommon.PlatformLoginNotify>(data);
        }

        /// <summary>
        /// The Notify counterpart of "PlayChatMessage", registered under the shorter key
        /// "PlayChat".
        /// </summary>
        public void AddEvent_PlayChat(Action<AlphaCommon.PlayChatNotify> eventHandler)
        {
            ActionData data = new ActionData("PlayChat", eventHandler);
            AddEvent<AlphaCommon.PlayChatNotify>(data);
        }

        /// <summary>
        /// From here the Notify action keys come in a different order from the one-way group, for
        /// example defend choice before attack instant. The order of registration calls in this
        /// class carries no meaning.
        /// </summary>
        public void AddEvent_PlayDefendChoice(Action<AlphaCommon.PlayDefendChoiceNotify> eventHandler)
        {
            ActionData data = new ActionData("PlayDefendChoice", eventHandler);
            AddEvent<AlphaCommon.PlayDefendChoiceNotify>(data);
        }

        /// <summary>
        /// Key "PlayAttackInstant", the Notify counterpart of "PlayAttackInstantMessage".
        /// </summary>
        public void AddEvent_PlayAttackInstant(Action<AlphaCommon.PlayAttackInstantNotify> eventHandler)
        {
            ActionData data = new ActionData("PlayAttackInstant", eventHandler);
            AddEvent<AlphaCommon.PlayAttackInstantNotify>(data);
        }

        /// <summary>
        /// "Chat" with ChatNotify is distinct from both "ChatMessage" and "SystemChatMessage",
        /// which use ChatOneWayMessage.
        /// </summary>
        public void AddEvent_Chat(Action<AlphaCommon.ChatNotify> eventHandler)
        {
            ActionData data = new ActionData("Chat", eventHandler);
            AddEvent<AlphaCommon.ChatNotify>(data);
        }

        /// <summary>
        /// Key "PlayDefendInstant", the Notify counterpart of "PlayDefendInstantMessage".
        /// </summary>
        public void AddEvent_PlayDefendInstant(Action<AlphaCommon.PlayDefendInstantNotify> eventHandler)
        {
            ActionData data = new ActionData("PlayDefendInstant", eventHandler);
            AddEvent<AlphaCommon.PlayDefendInstantNotify>(data);
        }

        /// <summary>
        /// Key "PlayDefendCreatureCancel", the Notify counterpart of
        /// "PlayDefendCreatureCancelMessage".
        /// </summary>
        public void AddEvent_PlayDefendCreatureCancel(Action<AlphaCommon.PlayDefendCreatureCancelNotify> eventHandler)
        {
            ActionData data = new ActionData("PlayDefendCreatureCancel", eventHandler);
            AddEvent<AlphaCommon.PlayDefendCreatureCancelNotify>(data);
        }

        /// <summary>
        /// Key "PlayDefendCreature", the Notify counterpart of "PlayDefendCreatureMessage".
        /// </summary>
        public void AddEvent_PlayDefendCreature(Action<AlphaCommon.PlayDefendCreatureNotify> eventHandler)
        {
            ActionData data = new ActionData("PlayDefendCreature", eventHandler);
            AddEvent<AlphaCommon.PlayDefendCreatureNotify>(data);
        }

        /// <summary>
        /// Key "PlayAttackCreatureCancel", the Notify counterpart of
        /// "PlayAttackCreatureCancelMessage".
        /// </summary>
        public void AddEvent_PlayAttackCreatureCancel(Action<AlphaCommon.PlayAttackCreatureCancelNotify> eventHandler)
        {
            ActionData data = new ActionData("PlayAttackCreatureCancel", eventHandler);
            AddEvent<AlphaCommon.PlayAttackCreatureCancelNotify>(data);
        }

        /// <summary>
        /// Key "PlayAttackCreature", the Notify counterpart of "PlayAttackCreatureMessage".
        /// </summary>
        public void AddEvent_PlayAttackCreature(Action<AlphaCommon.PlayAttackCreatureNotify> eventHandler)
        {
            ActionData data = new ActionData("PlayAttackCreature", eventHandler);
            AddEvent<AlphaCommon.PlayAttackCreatureNotify>(data);
        }

        /// <summary>
        /// Key "PlayAttackChoice", the Notify counterpart of "PlayAttackChoiceMessage".
        /// </summary>
        public void AddEvent_PlayAttackChoice(Action<AlphaCommon.PlayAttackChoiceNotify> eventHandler)
        {
            ActionData data = new ActionData("PlayAttackChoice", eventHandler);
            AddEvent<AlphaCommon.PlayAttackChoiceNotify>(data);
        }

        /// <summary>
        /// Key "PlayMainChoice", the Notify counterpart of "PlayMainChoiceMessage".
        /// </summary>
        public void AddEvent_PlayMainChoice(Action<AlphaCommon.PlayMainChoiceNotify> eventHandler)
        {
            ActionData data = new ActionData("PlayMainChoice", eventHandler);
            AddEvent<AlphaCommon.PlayMainChoiceNotify>(data);
        }

        /// <summary>
        /// Key "PlayCreatureSkill", the Notify counterpart of "PlayCreatureSkillMessage".
        /// </summary>
        public void AddEvent_PlayCreatureSkill(Action<AlphaCommon.PlayCreatureSkillNotify> eventHandler)
        {
            ActionData data = new ActionData("PlayCreatureSkill", eventHandler);
            AddEvent<AlphaCommon.PlayCreatureSkillNotify>(data);
        }

        /// <summary>
        /// "PlayMainTriggerChoice" includes "Main", while the one-way key
        /// "PlayTriggerChoiceMessage" does not. The method name follows the key, so the two names
        /// differ in more than the "Message" suffix.
        /// </summary>
        public void AddEvent_PlayMainTriggerChoice(Action<AlphaCommon.PlayMainTriggerChoiceNotify> eventHandler)
        {
            ActionData data = new ActionData("PlayMainTriggerChoice", eventHandler);
            AddEvent<AlphaCommon.PlayMainTriggerChoiceNotify>(data);
        }

        /// <summary>
        /// Key "PlayMainFocus", the Notify counterpart of "PlayMainFocusMessage".
        /// </summary>
        public void AddEvent_PlayMainFocus(Action<AlphaCommon.PlayMainFocusNotify> eventHandler)
        {
            ActionData data = new ActionData("PlayMainFocus", eventHandler);
            AddEvent<AlphaCommon.PlayMainFocusNotify>(data);
        }

        /// <summary>
        /// Key "PlayMainCreature", the Notify counterpart of "PlayMainCreatureMessage".
        /// </summary>
        public void AddEvent_PlayMainCreature(Action<AlphaCommon.PlayMainCreatureNotify> eventHandler)
        {
            ActionData data = new ActionData("PlayMainCreature", eventHandler);
            AddEvent<AlphaCommon.PlayMainCreatureNotify>(data);
        }

        /// <summary>
        /// Key "PlayMainEquip", the Notify counterpart of "PlayMainEquipMessage".
        /// </summary>
        public void AddEvent_PlayMainEquip(Action<AlphaCommon.PlayMainEquipNotify> eventHandler)
        {
            ActionData data = new ActionData("PlayMainEquip", eventHandler);
            AddEvent<AlphaCommon.PlayMainEquipNotify>(data);
        }

        /// <summary>
        /// Key "PlayMainLeaderSkill", the Notify counterpart of "PlayMainLeaderSkillMessage".
        /// </summary>
        public void AddEvent_PlayMainLeaderSkill(Action<AlphaCommon.PlayMainLeaderSkillNotify> eventHandler)
        {
            ActionData data = new ActionData("PlayMainLeaderSkill", eventHandler);
            AddEvent<AlphaCommon.PlayMainLeaderSkillNotify>(data);
        }

        /// <summary>
        /// TurnOver keys exist only in the Notify group. There are four of them, for recovery,
        /// defend, attack and main, each with its own Notify type, and none has a "Message"
        /// counterpart.
        /// </summary>
        public void AddEvent_PlayRecoveryTurnOver(Action<AlphaCommon.PlayRecoveryTurnOverNotify> eventHandler)
        {
            ActionData data = new ActionData("PlayRecoveryTurnOver", eventHandler);
            AddEvent<AlphaCommon.PlayRecoveryTurnOverNotify>(data);
        }

        /// <summary>
        /// Key "PlayDefendTurnOver", with PlayDefendTurnOverNotify.
        /// </summary>
        public void AddEvent_PlayDefendTurnOver(Action<AlphaCommon.PlayDefendTurnOverNotify> eventHandler)
        {
            ActionData data = new ActionData("PlayDefendTurnOver", eventHandler);
            AddEvent<AlphaCommon.PlayDefendTurnOverNotify>(data);
        }

        /// <summary>
        /// Key "PlayAttackTurnOver", with PlayAttackTurnOverNotify.
        /// </summary>
        public void AddEvent_PlayAttackTurnOver(Action<AlphaCommon.PlayAttackTurnOverNotify> eventHandler)
        {
            ActionData data = new ActionData("PlayAttackTurnOver", eventHandler);
            AddEvent<AlphaCommon.PlayAttackTurnOverNotify>(data);
        }

        /// <summary>
        /// Key "PlayMainEquipSkill", the Notify counterpart of "PlayMainEquipSkillMessage".
        /// </summary>
        public void AddEvent_PlayMainEquipSkill(Action<AlphaCommon.PlayMainEquipSkillNotify> eventHandler)
        {
            ActionData data = new ActionData("PlayMainEquipSkill", eventHandler);
            AddEvent<AlphaCommon.PlayMainEquipSkillNotify>(data);
        }

        /// <summary>
        /// The Notify counterpart of "RoomChatMessage", registered under "RoomChat" with
        /// RoomChatNotify.
        /// </summary>
        public void AddEvent_RoomChat(Action<AlphaCommon.RoomChatNotify> eventHandler)
        {
            ActionData data = new ActionData("RoomChat", eventHandler);
            AddEvent<AlphaCommon.RoomChatNotify>(data);
        }

        /// <summary>
        /// Key "PlayMainTurnOver", the last of the four TurnOver registrations. It sits apart from
        /// the other three in the source order.
        /// </summary>
        public void AddEvent_PlayMainTurnOver(Action<AlphaCommon.PlayMainTurnOverNotify> eventHandler)
        {
            ActionData data = new ActionData("PlayMainTurnOver", eventHandler);
            AddEvent<AlphaCommon.PlayMainTurnOverNotify>(data);
        }

        /// <summary>
        /// "DeckEdit" has no counterpart in the one-way group. DeckEditNotify is the only payload
        /// type registered under this key.
        /// </summary>
        public void AddEvent_DeckEdit(Action<AlphaCommon.DeckEditNotify> eventHandler)
        {
            ActionData data = new ActionData("DeckEdit", eventHandler);
            AddEvent<AlphaCommon.DeckEditNotify>(data);
        }

        /// <summary>
        /// Key "RoomLeave", the Notify counterpart of "RoomLeaveMessage".
        /// </summary>
        public void AddEvent_RoomLeave(Action<AlphaCommon.RoomLeaveNotify> eventHandler)
        {
            ActionData data = new ActionData("RoomLeave", eventHandler);
            AddEvent<AlphaCommon.RoomLeaveNotify>(data);
        }

        /// <summary>
        /// "Login" is separate from "LoginEx" and "PlatformLogin". Each of the three login-related
        /// keys needs its own registration.
        /// </summary>
        public void AddEvent_Login(Action<AlphaCommon.LoginNotify> eventHandler)
        {
            ActionData data = new ActionData("Login", eventHandler);
            AddEvent<AlphaCommon.LoginNotify>(data);
        }

        /// <summary>
        /// Key "RoomQuick", with RoomQuickNotify. Like "DeckEdit", it has no one-way counterpart in
        /// this class.
        /// </summary>
        public void AddEvent_RoomQuick(Action<AlphaCommon.RoomQuickNotify> eventHandler)
        {
            ActionData data = new ActionData("RoomQuick", eventHandler);
            AddEvent<AlphaCommon.RoomQuickNotify>(data);
        }

        /// <summary>
        /// "PlayMulligan" with PlayMulliganNotify is separate from the Start/End mulligan keys
        /// registered above.
        /// </summary>
        public void AddEvent_PlayMulligan(Action<AlphaCommon.PlayMulliganNotify> eventHandler)
        {
            ActionData data = new ActionData("PlayMulligan", eventHandler);
            AddEvent<AlphaCommon.PlayMulliganNotify>(data);
        }

        /// <summary>
        /// "UserCreate" with UserCreateNotify is the last registration in the class. A new message
        /// kind would be added as another method of this same shape, with its key and its type kept
        /// in step.
        /// </summary>
        public void AddEvent_UserCreate(Action<AlphaCommon.UserCreateNotify> eventHandler)
        {
            ActionData data = new ActionData("UserCreate", eventHandler);
            AddEvent<AlphaCommon.UserCreateNotify>(data);
        }
    }
}

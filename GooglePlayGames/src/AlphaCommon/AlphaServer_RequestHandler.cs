/*
 * Builds and sends the client's server requests. Each public method hands one typed request object
 * to the inherited WebClient under a fixed command name, and SerializeObject turns request objects
 * into JSON text. Serialization first asks the base handler. Only when that returns null does it
 * pick a MiniJsonConvert filler by the object's runtime class name, fill a string-keyed dictionary
 * and render it with MiniJSON. Adding a request kind takes a sender method here, a matching case
 * in the switch and a same-named filler; a class without a case falls through to null. The senders
 * keep no state of their own, so they can be called in any order and each call is one independent
 * Send.
 */
using System;
using System.Collections.Generic;
using SelleRia.Common;
using SelleRia.Client;

namespace AlphaCommon
{
    /// <summary>
    /// Both halves sit on BaseRequestHandler: the senders reach the connection through
    /// base.WebClient, and SerializeObject overrides the base serializer while still calling it
    /// first.
    /// </summary>
    public class AlphaServer_RequestHandler : BaseRequestHandler
    {
        static Dictionary<string, int> rk = null;
#region [Method]

		/// <summary>
		/// Every sender below has this shape: the command string is the request class name minus
		/// its Request suffix. The request is passed on unchecked, so a caller's null reaches
		/// WebClient.Send as it is.
		/// </summary>
		public void ChatChannelChange(ChatChannelChangeRequest request)
		{
			base.WebClient.Send("ChatChannelChange", request);
		}

		public void TimeCheckEnd(TimeCheckEndRequest request)
		{
			base.WebClient.Send("TimeCheckEnd", request);
		}

		public void TimeCheckStart(TimeCheckStartRequest request)
		{
			base.WebClient.Send("TimeCheckStart", request);
		}

		/// <summary>
		/// LoginEx, Login and PlatformLogin are three separate commands, each with its own request
		/// class and its own serializer case, so one cannot stand in for another.
		/// </summary>
		public void LoginEx(LoginExRequest request)
		{
			base.WebClient.Send("LoginEx", request);
		}

		public void NFCDeckRemove(NFCDeckRemoveRequest request)
		{
			base.WebClient.Send("NFCDeckRemove", request);
		}

		public void NFCDeckCardRemove(NFCDeckCardRemoveRequest request)
		{
			base.WebClient.Send("NFCDeckCardRemove", request);
		}

		public void NFCDeckCardAdd(NFCDeckCardAddRequest request)
		{
			base.WebClient.Send("NFCDeckCardAdd", request);
		}

		public void NFCDeckAdd(NFCDeckAddRequest request)
		{
			base.WebClient.Send("NFCDeckAdd", request);
		}

		public void NFCCardRemove(NFCCardRemoveRequest request)
		{
			base.WebClient.Send("NFCCardRemove", request);
		}

		public void NFCCardAdd(NFCCardAddRequest request)
		{
			base.WebClient.Send("NFCCardAdd", request);
		}

		public void PlatformLogin(PlatformLoginRequest request)
		{
			base.WebClient.Send("PlatformLogin", request);
		}

		public void PlayChat(PlayChatRequest request)
		{
			base.WebClient.Send("PlayChat", request);
		}

		public void PlayDefendChoice(PlayDefendChoiceRequest request)
		{
			base.WebClient.Send("PlayDefendChoice", request);
		}

		public void PlayAttackInstant(PlayAttackInstantRequest request)
		{
			base.WebClient.Send("PlayAttackInstant", request);
		}

		public void Chat(ChatRequest request)
		{
			base.WebClient.Send("Chat", request);
		}

		public void PlayDefendInstant(PlayDefendInstantRequest request)
		{
			base.WebClient.Send("PlayDefendInstant", request);
		}

		/// <summary>
		/// The two Cancel commands are separate from PlayDefendCreature and PlayAttackCreature;
		/// nothing here ties a cancel to the request it follows.
		/// </summary>
		public void PlayDefendCreatureCancel(PlayDefendCreatureCancelRequest request)
		{
			base.WebClient.Send("PlayDefendCreatureCancel", request);
		}

		public void PlayDefendCreature(PlayDefendCreatureRequest request)
		{
			base.WebClient.Send("PlayDefendCreature", request);
		}

		public void PlayAttackCreatureCancel(PlayAttackCreatureCancelRequest request)
		{
			base.WebClient.Send("PlayAttackCreatureCancel", request);
		}

		public void PlayAttackCreature(PlayAttackCreatureRequest request)
		{
			base.WebClient.Send("PlayAttackCreature", request);
		}

		public void PlayAttackChoice(PlayAttackChoiceRequest request)
		{
			base.WebClient.Send("PlayAttackChoice", request);
		}

		public void PlayMainChoice(PlayMainChoiceRequest request)
		{
			base.WebClient.Send("PlayMainChoice", request);
		}

		public void PlayCreatureSkill(PlayCreatureSkillRequest request)
		{
			base.WebClient.Send("PlayCreatureSkill", request);
		}

		public void PlayMainTriggerChoice(PlayMainTriggerChoiceRequest request)
		{
			base.WebClient.Send("PlayMainTriggerChoice", request);
		}

		public void PlayMainFocus(PlayMainFocusRequest request)
		{
			base.WebClient.Send("PlayMainFocus", request);
		}

		public void PlayMainCreature(PlayMainCreatureRequest request)
		{
			base.WebClient.Send("PlayMainCreature", request);
		}

		public void PlayMainEquip(PlayMainEquipRequest request)
		{
			base.WebClient.Send("PlayMainEquip", request);
		}

		public void PlayMainLeaderSkill(PlayMainLeaderSkillRequest request)
		{
			base.WebClient.Send("PlayMainLeaderSkill", request);
		}

		/// <summary>
		/// Recovery, Defend, Attack and Main each have their own TurnOver command and request
		/// class. They are not interchangeable, because each maps to a distinct command string and
		/// serializer case.
		/// </summary>
		public void PlayRecoveryTurnOver(PlayRecoveryTurnOverRequest request)
		{
			base.WebClient.Send("PlayRecoveryTurnOver", request);
		}

		public void PlayDefendTurnOver(PlayDefendTurnOverRequest request)
		{
			base.WebClient.Send("PlayDefendTurnOver", request);
		}

		public void PlayAttackTurnOver(PlayAttackTurnOverRequest request)
		{
			base.WebClient.Send("PlayAttackTurnOver", request);
		}

		public void PlayMainEquipSkill(PlayMainEquipSkillRequest request)
		{
			base.WebClient.Send("PlayMainEquipSkill", request);
		}

		public void RoomChat(RoomChatRequest request)
		{
			base.WebClient.Send("RoomChat", request);
		}

		public void PlayMainTurnOver(PlayMainTurnOverRequest request)
		{
			base.WebClient.Send("PlayMainTurnOver", request);
		}

		public void DeckEdit(DeckEditRequest request)
		{
			base.WebClient.Send("DeckEdit", request);
		}

		public void RoomLeave(RoomLeaveRequest request)
		{
			base.WebClient.Send("RoomLeave", request);
		}

		public void Login(LoginRequest request)
		{
			base.WebClient.Send("Login", request);
		}

		public void RoomQuick(RoomQuickRequest request)
		{
			base.WebClient.Send("RoomQuick", request);
		}

		public void PlayMulligan(PlayMulliganRequest request)
		{
			base.WebClient.Send("PlayMulligan", request);
		}

		public void UserCreate(UserCreateRequest request)
		{
			base.WebClient.Send("UserCreate", request);
		}
#endregion
#region [Serializer]
        /// <summary>
        /// Returns JSON text for a request object, or null when neither the base handler nor any
        /// case here knows the object's class.
        /// </summary>
        public override string SerializeObject(Object target)
        {
            // A non-null base result always wins, so a type the base already serializes never
            // reaches the MiniJSON cases below, even if a case exists for it.
            string json = base.SerializeObject(target);
            if (json != null)
            {
                return json;
            }
            // A fresh dictionary is made on each call and passed by ref, so a filler may add keys
            // or replace it outright; whatever dict holds afterwards is what gets serialized.
            var dict = new Dictionary<string, object>();
            // Matching uses the simple class name without its namespace, and GetType gives the
            // runtime class. A subclass of a listed request therefore has a different name and
            // falls through to null. A null target that the base also returns null for throws
            // NullReferenceException here.
            switch (target.GetType().Name)
            {
				// Each case casts with as to the class in its label, fills dict and returns at
				// once, so no case runs on into the next.
				case "ChatChannelChangeRequest":
					MiniJsonConvert.Serialize_ChatChannelChangeRequest(target as ChatChannelChangeRequest,ref dict);
					return MiniJSON.Json.Serialize(dict);
				case "TimeCheckEndRequest":
					MiniJsonConvert.Serialize_TimeCheckEndRequest(target as TimeCheckEndRequest,ref dict);
					return MiniJSON.Json.Serialize(dict);
				case "TimeCheckStartRequest":
					MiniJsonConvert.Serialize_TimeCheckStartRequest(target as TimeCheckStartRequest,ref dict);
					return MiniJSON.Json.Serialize(dict);
				case "LoginExRequest":
					MiniJsonConvert.Serialize_LoginExRequest(target as LoginExRequest,ref dict);
					return MiniJSON.Json.Serialize(dict);
				case "NFCDeckRemoveRequest":
					MiniJsonConvert.Serialize_NFCDeckRemoveRequest(target as NFCDeckRemoveRequest,ref dict);
					return MiniJSON.Json.Serialize(dict);
				case "NFCDeckCardRemoveRequest":
					MiniJsonConvert.Serialize_NFCDeckCardRemoveRequest(target as NFCDeckCardRemoveRequest,ref dict);
					return MiniJSON.Json.Serialize(dict);
				case "NFCDeckCardAddRequest":
					MiniJsonConvert.Serialize_NFCDeckCardAddRequest(target as NFCDeckCardAddRequest,ref dict);
					return MiniJSON.Json.Serialize(dict);
				case "NFCDeckAddRequest":
					MiniJsonConvert.Serialize_NFCDeckAddRequest(target as NFCDeckAddRequest,ref dict);
					return MiniJSON.Json.Serialize(dict);
				case "NFCCardRemoveRequest":
					MiniJsonConvert.Serialize_NFCCardRemoveRequest(target as NFCCardRemoveRequest,ref dict);
					return MiniJSON.Json.Serialize(dict);
				case "NFCCardAddRequest":
					MiniJsonConvert.Serialize_NFCCardAddRequest(target as NFCCardAddRequest,ref dict);
					return MiniJSON.Json.Serialize(dict);
				case "PlatformLoginRequest":
					MiniJsonConvert.Serialize_PlatformLoginRequest(target as PlatformLoginRequest,ref dict);
					return MiniJSON.Json.Serialize(dict);
				case "PlayChatRequest":
					MiniJsonConvert.Serialize_PlayChatRequest(target as PlayChatRequest,ref dict);
					return MiniJSON.Json.Serialize(dict);
				case "PlayDefendChoiceRequest":
					MiniJsonConvert.Serialize_PlayDefendChoiceRequest(target as PlayDefendChoiceRequest,ref dict);
					return MiniJSON.Json.Serialize(dict);
				case "PlayAttackInstantRequest":
					MiniJsonConvert.Serialize_PlayAttackInstantRequest(target as PlayAttackInstantRequest,ref dict);
					return MiniJSON.Json.Serialize(dict);
				// Worked trace: for a ChatRequest the base returns null, Name is "ChatRequest",
				// Serialize_ChatRequest fills dict, and MiniJSON.Json.Serialize turns that
				// dictionary into the returned string.
				case "ChatRequest":
					MiniJsonConvert.Serialize_ChatRequest(target as ChatRequest,ref dict);
					return MiniJSON.Json.Serialize(dict);
				case "PlayDefendInstantRequest":
					MiniJsonConvert.Serialize_PlayDefendInstantRequest(target as PlayDefendInstantRequest,ref dict);
					return MiniJSON.Json.Serialize(dict);
				case "PlayDefendCreatureCancelRequest":
					MiniJsonConvert.Serialize_PlayDefendCreatureCancelRequest(target as PlayDefendCreatureCancelRequest,ref dict);
					return MiniJSON.Json.Serialize(dict);
				case "PlayDefendCreatureRequest":
					MiniJsonConvert.Serialize_PlayDefendCreatureRequest(target as PlayDefendCreatureRequest,ref dict);
					return MiniJSON.Json.Serialize(dict);
				case "PlayAttackCreatureCancelRequest":
					MiniJsonConvert.Serialize_PlayAttackCreatureCancelRequest(target as PlayAttackCreatureCancelRequest,ref dict);
					return MiniJSON.Json.Serialize(dict);
				case "PlayAttackCreatureRequest":
					MiniJsonConvert.Serialize_PlayAttackCreatureRequest(target as PlayAttackCreatureRequest,ref dict);
					return MiniJSON.Json.Serialize(dict);
				case "PlayAttackChoiceRequest":
					MiniJsonConvert.Serialize_PlayAttackChoiceRequest(target as PlayAttackChoiceRequest,ref dict);
					return MiniJSON.Json.Serialize(dict);
				case "PlayMainChoiceRequest":
					MiniJsonConvert.Serialize_PlayMainChoiceRequest(target as PlayMainChoiceRequest,ref dict);
					return MiniJSON.Json.Serialize(dict);
				case "PlayCreatureSkillRequest":
					MiniJsonConvert.Serialize_PlayCreatureSkillRequest(target as PlayCreatureSkillRequest,ref dict);
					return MiniJSON.Json.Serialize(dict);
				case "PlayMainTriggerChoiceRequest":
					MiniJsonConvert.Serialize_PlayMainTriggerChoiceRequest(target as PlayMainTriggerChoiceRequest,ref dict);
					return MiniJSON.Json.Serialize(dict);
				case "PlayMainFocusRequest":
					MiniJsonConvert.Serialize_PlayMainFocusRequest(target as PlayMainFocusRequest,ref dict);
					return MiniJSON.Json.Serialize(dict);
				case "PlayMainCreatureRequest":
					MiniJsonConvert.Serialize_PlayMainCreatureRequest(target as PlayMainCreatureRequest,ref dict);
					return MiniJSON.Json.Serialize(dict);
				case "PlayMainEquipRequest":
					MiniJsonConvert.Serialize_PlayMainEquipRequest(target as PlayMainEquipRequest,ref dict);
					return MiniJSON.Json.Serialize(dict);
				case "PlayMainLeaderSkillRequest":
					MiniJsonConvert.Serialize_PlayMainLeaderSkillRequest(target as PlayMainLeaderSkillRequest,ref dict);
					return MiniJSON.Json.Serialize(dict);
				case "PlayRecoveryTurnOverRequest":
					MiniJsonConvert.Serialize_PlayRecoveryTurnOverRequest(target as PlayRecoveryTurnOverRequest,ref dict);
					return MiniJSON.Json.Serialize(dict);
				case "PlayDefendTurnOverRequest":
					MiniJsonConvert.Serialize_PlayDefendTurnOverRequest(target as PlayDefendTurnOverRequest,ref dict);
					return MiniJSON.Json.Serialize(dict);
				case "PlayAttackTurnOverRequest":
					MiniJsonConvert.Serialize_PlayAttackTurnOverRequest(target as PlayAttackTurnOverRequest,ref dict);
					return MiniJSON.Json.Serialize(dict);
				case "PlayMainEquipSkillRequest":
					MiniJsonConvert.Serialize_PlayMainEquipSkillRequest(target as PlayMainEquipSkillRequest,ref dict);
					return MiniJSON.Json.Serialize(dict);
				case "RoomChatRequest":
					MiniJsonConvert.Serialize_RoomChatRequest(target as RoomChatRequest,ref dict);
					return MiniJSON.Json.Serialize(dict);
				case "PlayMainTurnOverRequest":
					MiniJsonConvert.Serialize_PlayMainTurnOverRequest(target as PlayMainTurnOverRequest,ref dict);
					return MiniJSON.Json.Serialize(dict);
				case "DeckEditRequest":
					MiniJsonConvert.Serialize_DeckEditRequest(target as DeckEditRequest,ref dict);
					return MiniJSON.Json.Serialize(dict);
				case "RoomLeaveRequest":
					MiniJsonConvert.Serialize_RoomLeaveRequest(target as RoomLeaveRequest,ref dict);
					return MiniJSON.Json.Serialize(dict);
				case "LoginRequest":
					MiniJsonConvert.Serialize_LoginRequest(target as LoginRequest,ref dict);
					return MiniJSON.Json.Serialize(dict);
				case "RoomQuickRequest":
					MiniJsonConvert.Serialize_RoomQuickRequest(target as RoomQuickRequest,ref dict);
					return MiniJSON.Json.Serialize(dict);
				case "PlayMulliganRequest":
					MiniJsonConvert.Serialize_PlayMulliganRequest(target as PlayMulliganRequest,ref dict);
					return MiniJSON.Json.Serialize(dict);
				case "UserCreateRequest":
					MiniJsonConvert.Serialize_UserCreateRequest(target as UserCreateRequest,ref dict);
					return MiniJSON.Json.Serialize(dict);
            }
            // Reached only for classes not listed above. It returns null rather than throwing,
            // which leaves the caller to decide what an unserializable request means.
            return null;
        }
#endregion
    }
}

/*
 * Routes server push messages from a JSON WebSocket to game-side handlers, with one public Action
 * field per message name. OnSessionSetting binds each wire name to a private _ method typed with
 * that message's payload class. Each _ method passes the payload to WebClient.AddExecutor,
 * together with the current value of its field and the same name. AddEvent and RemoveEvent attach
 * and detach handlers by that name string, so the Action fields are the state shared between
 * subscribing and delivery. DeserializeObject builds a payload object of a requested type from
 * JSON text: it tries the base class first, then a switch on the type's short name.
 */
using System;
using System.Collections.Generic;
using MiniJSON;
using SelleRia.Client;
using UnityEngine;

namespace AlphaCommon {
	/// <summary>
	/// Server側から通知系のMessageを受け取りました処理
	/// </summary>
	public class AlphaServer_NotifyHandler : BaseNotifyHandler {

				// チャット送信OneWayメッセージを受け取った
			public System.Action<ChatOneWayMessage> OnChatMessage;
			
				// システムチャット送信OneWayメッセージを受け取った
			public System.Action<ChatOneWayMessage> OnSystemChatMessage;
			
				// ゲーム開始awayメッセージを受け取った
			public System.Action<StartPlayOneWayMessage> OnStartPlayMessage;
			
				// ゲーム終了Messageを受け取った
			public System.Action<EndPlayOneWayMessage> OnEndPlayMessage;
			
				// ゲームコイントス時開始Messageを受け取った
			public System.Action<StartPlayCoinOneWayMessage> OnStartPlayCoinMessage;
			
				// ゲームコイントス時終了Messageを受け取った
			public System.Action<EndPlayCoinOneWayMessage> OnEndPlayCoinMessage;
			
				// マリガン時開始Messageを受け取った
			public System.Action<StartPlayMulliganOneWayMessage> OnStartPlayMulliganMessage;
			
				// マリガン時終了Messageを受け取った
			public System.Action<EndPlayMulliganOneWayMessage> OnEndPlayMulliganMessage;
			
				// ソウル時開始Messageを受け取った
			public System.Action<StartPlaySoulOneWayMessage> OnStartPlaySoulMessage;
			
				// ソウル時終了Messageを受け取った
			public System.Action<EndPlaySoulOneWayMessage> OnEndPlaySoulMessage;
			
				// メイン時開始Messageを受け取った
			public System.Action<StartPlayMainOneWayMessage> OnStartPlayMainMessage;
			
				// メイン時終了Messageを受け取った
			public System.Action<EndPlayMainOneWayMessage> OnEndPlayMainMessage;
			
				// アタック時開始Messageを受け取った
			public System.Action<StartPlayAttackOneWayMessage> OnStartPlayAttackMessage;
			
				// アタック時終了Messageを受け取った
			public System.Action<EndPlayAttackOneWayMessage> OnEndPlayAttackMessage;
			
				// ディフェンス時開始Messageを受け取った
			public System.Action<StartPlayDefendOneWayMessage> OnStartPlayDefendMessage;
			
				// ディフェンス時終了Messageを受け取った
			public System.Action<EndPlayDefendOneWayMessage> OnEndPlayDefendMessage;
			
				// バトル時開始Messageを受け取った
			public System.Action<StartPlayBattleOneWayMessage> OnStartPlayBattleMessage;
			
				// バトル時終了Messageを受け取った
			public System.Action<EndPlayBattleOneWayMessage> OnEndPlayBattleMessage;
			
				// リカバリー時開始Messageを受け取った
			public System.Action<StartPlayRecoveryOneWayMessage> OnStartPlayRecoveryMessage;
			
				// リカバリー時終了Messageを受け取った
			public System.Action<EndPlayRecoveryOneWayMessage> OnEndPlayRecoveryMessage;
			
				// ゲーム開始前演出OneWayメッセージを受け取った
			public System.Action<StartEndOneWayMessage> OnStartEndMessage;
			
				// ゲーム終了演出OneWayメッセージを受け取った
			public System.Action<EndEndOneWayMessage> OnEndEndMessage;
			
				// メイン：クリーチャー設置通知OneWayメッセージを受け取った
			public System.Action<PlayMainCreatureOneWayMessage> OnPlayMainCreatureMessage;
			
				// メイン：フォーカス設置通知OneWayメッセージを受け取った
			public System.Action<PlayMainFocusOneWayMessage> OnPlayMainFocusMessage;
			
				// メイン：装備設置通知OneWayメッセージを受け取った
			public System.Action<PlayMainEquipOneWayMessage> OnPlayMainEquipMessage;
			
				// メイン：トリガー選択通知OneWayメッセージを受け取った
			public System.Action<PlayTriggerChoiceOneWayMessage> OnPlayTriggerChoiceMessage;
			
				// メイン：効果選択通知OneWayメッセージを受け取った
			public System.Action<PlayMainChoiceOneWayMessage> OnPlayMainChoiceMessage;
			
				// メイン：アタック対象の選択を受け取った
			public System.Action<PlayAttackCreatureOneWayMessage> OnPlayAttackCreatureMessage;
			
				// メイン：アタック対象選択のキャンセルを受け取った
			public System.Action<PlayAttackCreatureCancelOneWayMessage> OnPlayAttackCreatureCancelMessage;
			
				// 瞬発スキル発動通知OneWayメッセージを受け取った
			public System.Action<PlayAttackInstantOneWayMessage> OnPlayAttackInstantMessage;
			
				// アタック:効果選択の結果を受け取った
			public System.Action<PlayAttackChoiceOneWayMessage> OnPlayAttackChoiceMessage;
			
				// メイン：アタック対象の選択を受け取った
			public System.Action<PlayDefendCreatureOneWayMessage> OnPlayDefendCreatureMessage;
			
				// メイン：アタック対象選択のキャンセルを受け取った
			public System.Action<PlayDefendCreatureCancelOneWayMessage> OnPlayDefendCreatureCancelMessage;
			
				// スキル発動通知OneWayメッセージを受け取った
			public System.Action<PlayDefendInstantOneWayMessage> OnPlayDefendInstantMessage;
			
				// ディフェンス：効果選択の結果を受け取った
			public System.Action<PlayDefendChoiceOneWayMessage> OnPlayDefendChoiceMessage;
			
				// メイン：リーダースキルの発動を受け取った
			public System.Action<PlayMainLeaderSkillOneWayMessage> OnPlayMainLeaderSkillMessage;
			
				// メイン：装備スキルの発動を受け取った
			public System.Action<PlayMainEquipSkillOneWayMessage> OnPlayMainEquipSkillMessage;
			
				// メイン：フィールドスキル発動通知OneWayメッセージを受け取った
			public System.Action<PlayCreatureSkillOneWayMessage> OnPlayCreatureSkillMessage;
			
				// チャット送信通知OneWayメッセージを受け取った
			public System.Action<PlayChatOneWayMessage> OnPlayChatMessage;
			
				// タイムチャック起動中通知OneWayメッセージを受け取った
			public System.Action<TimeCheckStartOneWayMessage> OnTimeCheckStartMessage;
			
				// タイムチャック終了通知OneWayメッセージを受け取った
			public System.Action<TimeCheckEndOneWayMessage> OnTimeCheckEndMessage;
			
				// ルーム入室通知OneWayメッセージを受け取った
			public System.Action<RoomEnterOneWayMessage> OnRoomEnterMessage;
			
				// ルーム退室通知OneWayメッセージを受け取った
			public System.Action<RoomLeaveOneWayMessage> OnRoomLeaveMessage;
			
				// ルーム対戦チャット送信OneWayメッセージを受け取った
			public System.Action<RoomChatOneWayMessage> OnRoomChatMessage;
			
				// チャットチャンネル切り替え通知を受け取った	
			public System.Action<ChatChannelChangeNotify> OnChatChannelChange;
			
				// タイムチャック終了通知を受け取った	
			public System.Action<TimeCheckEndNotify> OnTimeCheckEnd;
			
				// タイムチャック起動中通知を受け取った	
			public System.Action<TimeCheckStartNotify> OnTimeCheckStart;
			
				// ユーザログイン2通知を受け取った	
			public System.Action<LoginExNotify> OnLoginEx;
			
				// NFCデッキ削除を受け取った	
			public System.Action<NFCDeckRemoveNotify> OnNFCDeckRemove;
			
				// NFCデッキカード削除を受け取った	
			public System.Action<NFCDeckCardRemoveNotify> OnNFCDeckCardRemove;
			
				// NFCデッキカード追加通知を受け取った	
			public System.Action<NFCDeckCardAddNotify> OnNFCDeckCardAdd;
			
				// NFCデッキ追加を受け取った	
			public System.Action<NFCDeckAddNotify> OnNFCDeckAdd;
			
				// NFCカード削除通知を受け取った	
			public System.Action<NFCCardRemoveNotify> OnNFCCardRemove;
			
				// 通知:NFCカード追加通知を受け取った	
			public System.Action<NFCCardAddNotify> OnNFCCardAdd;
			
				// プラットフォームログインを受け取った	
			public System.Action<PlatformLoginNotify> OnPlatformLogin;
			
				// プレイヤーのチャット送信通知を受け取った	
			public System.Action<PlayChatNotify> OnPlayChat;
			
				// ディフェンス：効果選択の結果通知を受け取った	
			public System.Action<PlayDefendChoiceNotify> OnPlayDefendChoice;
			
				// 瞬発スキル発動通知を受け取った	
			public System.Action<PlayAttackInstantNotify> OnPlayAttackInstant;
			
				// ゲーム中チャット送信通知を受け取った	
			public System.Action<ChatNotify> OnChat;
			
				// スキル発動通知を受け取った	
			public System.Action<PlayDefendInstantNotify> OnPlayDefendInstant;
			
				// アタック対象選択キャンセル通知を受け取った	
			public System.Action<PlayDefendCreatureCancelNotify> OnPlayDefendCreatureCancel;
			
				// アタック対象選択通知を受け取った	
			public System.Action<PlayDefendCreatureNotify> OnPlayDefendCreature;
			
				// アタック対象選択キャンセル通知を受け取った	
			public System.Action<PlayAttackCreatureCancelNotify> OnPlayAttackCreatureCancel;
			
				// アタック対象選択通知を受け取った	
			public System.Action<PlayAttackCreatureNotify> OnPlayAttackCreature;
			
				// アタック：効果選択の結果通知を受け取った	
			public System.Action<PlayAttackChoiceNotify> OnPlayAttackChoice;
			
				// マリガン：効果選択の結果通知を受け取った	
			public System.Action<PlayMainChoiceNotify> OnPlayMainChoice;
			
				// フィールドスキル発動通知を受け取った	
			public System.Action<PlayCreatureSkillNotify> OnPlayCreatureSkill;
			
				// トリガー選択通知を受け取った	
			public System.Action<PlayMainTriggerChoiceNotify> OnPlayMainTriggerChoice;
			
				// マリガン：フォーカス設置通知を受け取った	
			public System.Action<PlayMainFocusNotify> OnPlayMainFocus;
			
				// メイン：クリーチャー設置通知を受け取った	
			public System.Action<PlayMainCreatureNotify> OnPlayMainCreature;
			
				// マリガン：装備設置通知を受け取った	
			public System.Action<PlayMainEquipNotify> OnPlayMainEquip;
			
				// メイン:リーダースキルを発動通知を受け取った	
			public System.Action<PlayMainLeaderSkillNotify> OnPlayMainLeaderSkill;
			
				// プレイヤーPASS リカバリーターンを呼ぶ通知を受け取った	
			public System.Action<PlayRecoveryTurnOverNotify> OnPlayRecoveryTurnOver;
			
				// プレイヤーPASS ディフェンスターンを呼ぶ通知を受け取った	
			public System.Action<PlayDefendTurnOverNotify> OnPlayDefendTurnOver;
			
				// プレイヤーPASS アタックターンを呼ぶ通知を受け取った	
			public System.Action<PlayAttackTurnOverNotify> OnPlayAttackTurnOver;
			
				// 装備スキル発動通知を受け取った	
			public System.Action<PlayMainEquipSkillNotify> OnPlayMainEquipSkill;
			
				// ゲーム中チャット送信OneWayメッセージを受け取った	
			public System.Action<RoomChatNotify> OnRoomChat;
			
				// プレイヤーPASS メインターンを呼ぶ通知を受け取った	
			public System.Action<PlayMainTurnOverNotify> OnPlayMainTurnOver;
			
				// NFCデッキ編集を受け取った	
			public System.Action<DeckEditNotify> OnDeckEdit;
			
				// ルーム退室通知を受け取った	
			public System.Action<RoomLeaveNotify> OnRoomLeave;
			
				// エイリアンログインを受け取った	
			public System.Action<LoginNotify> OnLogin;
			
				// エイリアンログイン2通知を受け取った	
			public System.Action<RoomQuickNotify> OnRoomQuick;
			
				// マリガン：準備完了通知を受け取った	
			public System.Action<PlayMulliganNotify> OnPlayMulligan;
			
				// エイリアンログイン3通知を受け取った	
			public System.Action<UserCreateNotify> OnUserCreate;
			
		#region private void _〜 (Notify弐引数) Notifyクラスを引数にしてDispatcherに登録

		// 弐引数のNotifyを
		// 送るParamを含んだActionとして、
		// Dispatcherにキューイングします。

				/// <summary>
		/// チャット送信OneWayメッセージを受け取った
				/// </summary>
		private void _ChatMessage(ChatOneWayMessage notify)
		{
			// The current value of OnChatMessage is passed when the notification is queued, not
			// when it runs. A subscriber added or removed after this point does not change which
			// handlers get this notification. Every _ method below follows the same pattern.
			WebClient.AddExecutor("ChatMessage", OnChatMessage, notify);
		}
		
				/// <summary>
		/// システムチャット送信OneWayメッセージを受け取った
				/// </summary>
		private void _SystemChatMessage(ChatOneWayMessage notify)
		{
			// This uses ChatOneWayMessage, the same payload type as ChatMessage. Only the message
			// name tells the two apart, so keep the names distinct when editing either
			// registration.
			WebClient.AddExecutor("SystemChatMessage", OnSystemChatMessage, notify);
		}
		
				/// <summary>
		/// ゲーム開始awayメッセージを受け取った
				/// </summary>
		private void _StartPlayMessage(StartPlayOneWayMessage notify)
		{
			// The start of play and its end come in under two names, StartPlayMessage here and
			// EndPlayMessage below, each with its own field, so a handler that needs both must be
			// attached under each name.
			WebClient.AddExecutor("StartPlayMessage", OnStartPlayMessage, notify);
		}
		
				/// <summary>
		/// ゲーム終了Messageを受け取った
				/// </summary>
		private void _EndPlayMessage(EndPlayOneWayMessage notify)
		{
			// The string "EndPlayMessage" has to match, letter for letter, the name bound in
			// OnSessionSetting and the case labels in AddEvent and RemoveEvent; renaming it in one
			// place only separates subscribers from deliveries.
			WebClient.AddExecutor("EndPlayMessage", OnEndPlayMessage, notify);
		}
		
				/// <summary>
		/// ゲームコイントス時開始Messageを受け取った
				/// </summary>
		private void _StartPlayCoinMessage(StartPlayCoinOneWayMessage notify)
		{
			// Trace: a "StartPlayCoinMessage" frame reaches this method through the binding in
			// OnSessionSetting, and here it is queued with whatever handlers
			// AddEvent<StartPlayCoinOneWayMessage>("StartPlayCoinMessage", h) has placed on
			// OnStartPlayCoinMessage.
			WebClient.AddExecutor("StartPlayCoinMessage", OnStartPlayCoinMessage, notify);
		}
		
				/// <summary>
		/// ゲームコイントス時終了Messageを受け取った
				/// </summary>
		private void _EndPlayCoinMessage(EndPlayCoinOneWayMessage notify)
		{
			// notify goes on without a null check and without being read here; any access to the
			// payload's contents happens only inside the subscribed handlers.
			WebClient.AddExecutor("EndPlayCoinMessage", OnEndPlayCoinMessage, notify);
		}
		
				/// <summary>
		/// マリガン時開始Messageを受け取った
				/// </summary>
		private void _StartPlayMulliganMessage(StartPlayMulliganOneWayMessage notify)
		{
			// Mulligan start has its own field. The Notify-style name PlayMulligan, handled by
			// _PlayMulligan with PlayMulliganNotify, is a separate subscription, and a handler on
			// one list is not called for the other name.
			WebClient.AddExecutor("StartPlayMulliganMessage", OnStartPlayMulliganMessage, notify);
		}
		
				/// <summary>
		/// マリガン時終了Messageを受け取った
				/// </summary>
		private void _EndPlayMulliganMessage(EndPlayMulliganOneWayMessage notify)
		{
			// Until some caller runs AddEvent for "EndPlayMulliganMessage",
			// OnEndPlayMulliganMessage holds its default null, and that null is what is handed to
			// AddExecutor for a notification arriving that early.
			WebClient.AddExecutor("EndPlayMulliganMessage", OnEndPlayMulliganMessage, notify);
		}
		
				/// <summary>
		/// ソウル時開始Messageを受け取った
				/// </summary>
		private void _StartPlaySoulMessage(StartPlaySoulOneWayMessage notify)
		{
			// Soul start and soul end are separate names whose fields hold different delegate
			// types, Action<StartPlaySoulOneWayMessage> and Action<EndPlaySoulOneWayMessage>, so a
			// handler typed for StartPlaySoulOneWayMessage lands on its field only under this
			// name.
			WebClient.AddExecutor("StartPlaySoulMessage", OnStartPlaySoulMessage, notify);
		}
		
				/// <summary>
		/// ソウル時終了Messageを受け取った
				/// </summary>
		private void _EndPlaySoulMessage(EndPlaySoulOneWayMessage notify)
		{
			// If several handlers are on OnEndPlaySoulMessage, invoking the queued multicast
			// delegate runs them in the order they were added, and an exception thrown by one
			// stops the ones after it.
			WebClient.AddExecutor("EndPlaySoulMessage", OnEndPlaySoulMessage, notify);
		}
		
				/// <summary>
		/// メイン時開始Messageを受け取った
				/// </summary>
		private void _StartPlayMainMessage(StartPlayMainOneWayMessage notify)
		{
			// Main phase start is distinct from PlayMainTurnOver, a Notify-style message with its
			// own field; neither name delivers to the other's subscribers.
			WebClient.AddExecutor("StartPlayMainMessage", OnStartPlayMainMessage, notify);
		}
		
				/// <summary>
		/// メイン時終了Messageを受け取った
				/// </summary>
		private void _EndPlayMainMessage(EndPlayMainOneWayMessage notify)
		{
			// Nothing here calls a subscriber directly; whatever delay or thread hand-off happens
			// before the handlers run is left to AddExecutor.
			WebClient.AddExecutor("EndPlayMainMessage", OnEndPlayMainMessage, notify);
		}
		
				/// <summary>
		/// アタック時開始Messageを受け取った
				/// </summary>
		private void _StartPlayAttackMessage(StartPlayAttackOneWayMessage notify)
		{
			// Attack start uses StartPlayAttackOneWayMessage; the attack turn-over message,
			// PlayAttackTurnOver, has its own field and payload type.
			WebClient.AddExecutor("StartPlayAttackMessage", OnStartPlayAttackMessage, notify);
		}
		
				/// <summary>
		/// アタック時終了Messageを受け取った
				/// </summary>
		private void _EndPlayAttackMessage(EndPlayAttackOneWayMessage notify)
		{
			// Once RemoveEvent has taken off the last handler, OnEndPlayAttackMessage is null
			// again, and from then on a null delegate is what gets queued here.
			WebClient.AddExecutor("EndPlayAttackMessage", OnEndPlayAttackMessage, notify);
		}
		
				/// <summary>
		/// ディフェンス時開始Messageを受け取った
				/// </summary>
		private void _StartPlayDefendMessage(StartPlayDefendOneWayMessage notify)
		{
			// Defend start has no link in this class to PlayDefendTurnOver or to the PlayDefend
			// choice and target names; each arrives through its own _ method and field.
			WebClient.AddExecutor("StartPlayDefendMessage", OnStartPlayDefendMessage, notify);
		}
		
				/// <summary>
		/// ディフェンス時終了Messageを受け取った
				/// </summary>
		private void _EndPlayDefendMessage(EndPlayDefendOneWayMessage notify)
		{
			// Message names are plain string literals, with no constant shared by the binding,
			// this call and the AddEvent switch, so a misspelling still compiles and shows up only
			// as handlers that never run.
			WebClient.AddExecutor("EndPlayDefendMessage", OnEndPlayDefendMessage, notify);
		}
		
				/// <summary>
		/// バトル時開始Messageを受け取った
				/// </summary>
		private void _StartPlayBattleMessage(StartPlayBattleOneWayMessage notify)
		{
			// Battle has only the Start and End names in this class, with no target, choice or
			// turn-over message like the ones the attack and defend phases have.
			WebClient.AddExecutor("StartPlayBattleMessage", OnStartPlayBattleMessage, notify);
		}
		
				/// <summary>
		/// バトル時終了Messageを受け取った
				/// </summary>
		private void _EndPlayBattleMessage(EndPlayBattleOneWayMessage notify)
		{
			// Trace for a subscriber: AddEvent<EndPlayBattleOneWayMessage>("EndPlayBattleMessage",
			// h) appends h to OnEndPlayBattleMessage, and the next EndPlayBattleMessage frame
			// queues a delegate whose list ends with h.
			WebClient.AddExecutor("EndPlayBattleMessage", OnEndPlayBattleMessage, notify);
		}
		
				/// <summary>
		/// リカバリー時開始Messageを受け取った
				/// </summary>
		private void _StartPlayRecoveryMessage(StartPlayRecoveryOneWayMessage notify)
		{
			// Recovery start is separate from PlayRecoveryTurnOver, which arrives as a
			// PlayRecoveryTurnOverNotify under its own name and field.
			WebClient.AddExecutor("StartPlayRecoveryMessage", OnStartPlayRecoveryMessage, notify);
		}
		
				/// <summary>
		/// リカバリー時終了Messageを受け取った
				/// </summary>
		private void _EndPlayRecoveryMessage(EndPlayRecoveryOneWayMessage notify)
		{
			// The parameter type here must agree with the type argument of the
			// On<EndPlayRecoveryOneWayMessage> binding in OnSessionSetting; if the two differ,
			// that method group conversion fails to compile.
			WebClient.AddExecutor("EndPlayRecoveryMessage", OnEndPlayRecoveryMessage, notify);
		}
		
				/// <summary>
		/// ゲーム開始前演出OneWayメッセージを受け取った
				/// </summary>
		private void _StartEndMessage(StartEndOneWayMessage notify)
		{
			// StartEndMessage pairs with EndEndMessage below. Despite the shared stem they are two
			// fields with two payload types, and a handler for one is not called for the other.
			WebClient.AddExecutor("StartEndMessage", OnStartEndMessage, notify);
		}
		
				/// <summary>
		/// ゲーム終了演出OneWayメッセージを受け取った
				/// </summary>
		private void _EndEndMessage(EndEndOneWayMessage notify)
		{
			// The key is "EndEndMessage", with the doubled word; AddEvent compares it exactly, so
			// "EndMessage" or "endEndMessage" falls to the default case and returns false.
			WebClient.AddExecutor("EndEndMessage", OnEndEndMessage, notify);
		}
		
				/// <summary>
		/// メイン：クリーチャー設置通知OneWayメッセージを受け取った
				/// </summary>
		private void _PlayMainCreatureMessage(PlayMainCreatureOneWayMessage notify)
		{
			// This is the OneWay form. The Notify form, PlayMainCreature, goes through
			// _PlayMainCreature and OnPlayMainCreature, so code that needs both must be subscribed
			// under both names.
			WebClient.AddExecutor("PlayMainCreatureMessage", OnPlayMainCreatureMessage, notify);
		}
		
				/// <summary>
		/// メイン：フォーカス設置通知OneWayメッセージを受け取った
				/// </summary>
		private void _PlayMainFocusMessage(PlayMainFocusOneWayMessage notify)
		{
			// Both "PlayMainFocusMessage" and "PlayMainFocus" exist. Only the suffix tells them
			// apart, and AddEvent matches the whole string, so the suffix decides which field a
			// handler joins.
			WebClient.AddExecutor("PlayMainFocusMessage", OnPlayMainFocusMessage, notify);
		}
		
				/// <summary>
		/// メイン：装備設置通知OneWayメッセージを受け取った
				/// </summary>
		private void _PlayMainEquipMessage(PlayMainEquipOneWayMessage notify)
		{
			// Equip placement and equip skill are separate names here, PlayMainEquipMessage and
			// PlayMainEquipSkillMessage, with separate fields and payload types.
			WebClient.AddExecutor("PlayMainEquipMessage", OnPlayMainEquipMessage, notify);
		}
		
				/// <summary>
		/// メイン：トリガー選択通知OneWayメッセージを受け取った
				/// </summary>
		private void _PlayTriggerChoiceMessage(PlayTriggerChoiceOneWayMessage notify)
		{
			// Queued with a PlayTriggerChoiceOneWayMessage payload, which DeserializeObject
			// decodes in the case of the same type name.
			WebClient.AddExecutor("PlayTriggerChoiceMessage", OnPlayTriggerChoiceMessage, notify);
		}
		
				/// <summary>
		/// メイン：効果選択通知OneWayメッセージを受け取った
				/// </summary>
		private void _PlayMainChoiceMessage(PlayMainChoiceOneWayMessage notify)
		{
			// Worked example: AddEvent<PlayMainChoiceOneWayMessage>("PlayMainChoiceMessage", h)
			// puts h on this field, while AddEvent<PlayMainChoiceNotify>("PlayMainChoice", h2)
			// puts h2 on OnPlayMainChoice; each frame name queues only its own list.
			WebClient.AddExecutor("PlayMainChoiceMessage", OnPlayMainChoiceMessage, notify);
		}
		
				/// <summary>
		/// メイン：アタック対象の選択を受け取った
				/// </summary>
		private void _PlayAttackCreatureMessage(PlayAttackCreatureOneWayMessage notify)
		{
			// The target selection and its cancel arrive under separate names; a handler that must
			// see both has to be added under this name and under PlayAttackCreatureCancelMessage.
			WebClient.AddExecutor("PlayAttackCreatureMessage", OnPlayAttackCreatureMessage, notify);
		}
		
				/// <summary>
		/// メイン：アタック対象選択のキャンセルを受け取った
				/// </summary>
		private void _PlayAttackCreatureCancelMessage(PlayAttackCreatureCancelOneWayMessage notify)
		{
			// Nothing here orders this cancel after a matching selection; each call queues
			// independently when its own frame arrives.
			WebClient.AddExecutor("PlayAttackCreatureCancelMessage", OnPlayAttackCreatureCancelMessage, notify);
		}
		
				/// <summary>
		/// 瞬発スキル発動通知OneWayメッセージを受け取った
				/// </summary>
		private void _PlayAttackInstantMessage(PlayAttackInstantOneWayMessage notify)
		{
			// The instant skill during attack has both this OneWay name and the Notify name
			// PlayAttackInstant, carrying PlayAttackInstantOneWayMessage and
			// PlayAttackInstantNotify respectively.
			WebClient.AddExecutor("PlayAttackInstantMessage", OnPlayAttackInstantMessage, notify);
		}
		
				/// <summary>
		/// アタック:効果選択の結果を受け取った
				/// </summary>
		private void _PlayAttackChoiceMessage(PlayAttackChoiceOneWayMessage notify)
		{
			// The attack-side choice result; the defend-side result is PlayDefendChoiceMessage.
			// Both follow the same queue path but keep separate subscriber lists.
			WebClient.AddExecutor("PlayAttackChoiceMessage", OnPlayAttackChoiceMessage, notify);
		}
		
				/// <summary>
		/// メイン：アタック対象の選択を受け取った
				/// </summary>
		private void _PlayDefendCreatureMessage(PlayDefendCreatureOneWayMessage notify)
		{
			// The defend-side target selection mirrors PlayAttackCreatureMessage name for name,
			// with Defend in place of Attack; moving a subscription from one to the other needs
			// both the key and the payload type changed.
			WebClient.AddExecutor("PlayDefendCreatureMessage", OnPlayDefendCreatureMessage, notify);
		}
		
				/// <summary>
		/// メイン：アタック対象選択のキャンセルを受け取った
				/// </summary>
		private void _PlayDefendCreatureCancelMessage(PlayDefendCreatureCancelOneWayMessage notify)
		{
			// OneWay cancel of a defend target selection; it is queued on its own, and nothing
			// here pairs it with an earlier PlayDefendCreatureMessage.
			WebClient.AddExecutor("PlayDefendCreatureCancelMessage", OnPlayDefendCreatureCancelMessage, notify);
		}
		
				/// <summary>
		/// スキル発動通知OneWayメッセージを受け取った
				/// </summary>
		private void _PlayDefendInstantMessage(PlayDefendInstantOneWayMessage notify)
		{
			// Uses PlayDefendInstantOneWayMessage; the Notify name PlayDefendInstant routes
			// PlayDefendInstantNotify through _PlayDefendInstant instead.
			WebClient.AddExecutor("PlayDefendInstantMessage", OnPlayDefendInstantMessage, notify);
		}
		
				/// <summary>
		/// ディフェンス：効果選択の結果を受け取った
				/// </summary>
		private void _PlayDefendChoiceMessage(PlayDefendChoiceOneWayMessage notify)
		{
			// Delivering this message does not touch OnPlayDefendChoice, the Notify field with the
			// similar name; only OnPlayDefendChoiceMessage is read.
			WebClient.AddExecutor("PlayDefendChoiceMessage", OnPlayDefendChoiceMessage, notify);
		}
		
				/// <summary>
		/// メイン：リーダースキルの発動を受け取った
				/// </summary>
		private void _PlayMainLeaderSkillMessage(PlayMainLeaderSkillOneWayMessage notify)
		{
			// Leader skill: the OneWay key PlayMainLeaderSkillMessage is here and the Notify key
			// PlayMainLeaderSkill further down; AddEvent treats them as unrelated strings.
			WebClient.AddExecutor("PlayMainLeaderSkillMessage", OnPlayMainLeaderSkillMessage, notify);
		}
		
				/// <summary>
		/// メイン：装備スキルの発動を受け取った
				/// </summary>
		private void _PlayMainEquipSkillMessage(PlayMainEquipSkillOneWayMessage notify)
		{
			// Queued with OnPlayMainEquipSkillMessage only; the equip placement message
			// PlayMainEquipMessage is a different key with a different field.
			WebClient.AddExecutor("PlayMainEquipSkillMessage", OnPlayMainEquipSkillMessage, notify);
		}
		
				/// <summary>
		/// メイン：フィールドスキル発動通知OneWayメッセージを受け取った
				/// </summary>
		private void _PlayCreatureSkillMessage(PlayCreatureSkillOneWayMessage notify)
		{
			// This key has no Main in it, unlike the other main-phase skill keys, so AddEvent must
			// be called with exactly "PlayCreatureSkillMessage".
			WebClient.AddExecutor("PlayCreatureSkillMessage", OnPlayCreatureSkillMessage, notify);
		}
		
				/// <summary>
		/// チャット送信通知OneWayメッセージを受け取った
				/// </summary>
		private void _PlayChatMessage(PlayChatOneWayMessage notify)
		{
			// Four chat OneWay names exist here, ChatMessage, SystemChatMessage, PlayChatMessage
			// and RoomChatMessage, plus the Notify names Chat, PlayChat and RoomChat; each has its
			// own field.
			WebClient.AddExecutor("PlayChatMessage", OnPlayChatMessage, notify);
		}
		
				/// <summary>
		/// タイムチャック起動中通知OneWayメッセージを受け取った
				/// </summary>
		private void _TimeCheckStartMessage(TimeCheckStartOneWayMessage notify)
		{
			// TimeCheckStartMessage and TimeCheckStart are both bound. A frame under either name
			// reaches only the field for that name, so code that reacts to both must subscribe to
			// both.
			WebClient.AddExecutor("TimeCheckStartMessage", OnTimeCheckStartMessage, notify);
		}
		
				/// <summary>
		/// タイムチャック終了通知OneWayメッセージを受け取った
				/// </summary>
		private void _TimeCheckEndMessage(TimeCheckEndOneWayMessage notify)
		{
			// The OneWay end-of-check name; the Notify name TimeCheckEnd is bound separately and
			// queues OnTimeCheckEnd, not this field.
			WebClient.AddExecutor("TimeCheckEndMessage", OnTimeCheckEndMessage, notify);
		}
		
				/// <summary>
		/// ルーム入室通知OneWayメッセージを受け取った
				/// </summary>
		private void _RoomEnterMessage(RoomEnterOneWayMessage notify)
		{
			// Room entry has only this OneWay name; there is no RoomEnter Notify name in this
			// class, unlike room leave and room chat.
			WebClient.AddExecutor("RoomEnterMessage", OnRoomEnterMessage, notify);
		}
		
				/// <summary>
		/// ルーム退室通知OneWayメッセージを受け取った
				/// </summary>
		private void _RoomLeaveMessage(RoomLeaveOneWayMessage notify)
		{
			// RoomLeaveMessage carries RoomLeaveOneWayMessage while RoomLeave carries
			// RoomLeaveNotify, so a handler must be typed for the payload of the key it is added
			// under.
			WebClient.AddExecutor("RoomLeaveMessage", OnRoomLeaveMessage, notify);
		}
		
				/// <summary>
		/// ルーム対戦チャット送信OneWayメッセージを受け取った
				/// </summary>
		private void _RoomChatMessage(RoomChatOneWayMessage notify)
		{
			// Queued under "RoomChatMessage" with RoomChatOneWayMessage; the key "RoomChat" is
			// bound separately with its own payload type.
			WebClient.AddExecutor("RoomChatMessage", OnRoomChatMessage, notify);
		}
		
				/// <summary>
		/// チャットチャンネル切り替え通知を受け取った	
				/// </summary>
		private void _ChatChannelChange(ChatChannelChangeNotify notify)
		{
			// First of the Notify-style names, which carry no Message suffix; the field names drop
			// the suffix as well, as OnChatChannelChange shows.
			WebClient.AddExecutor("ChatChannelChange", OnChatChannelChange, notify);
		}
		
				/// <summary>
		/// タイムチャック終了通知を受け取った	
				/// </summary>
		private void _TimeCheckEnd(TimeCheckEndNotify notify)
		{
			// Same stem as TimeCheckEndMessage but a different payload, TimeCheckEndNotify, so
			// each name needs a handler written for its own payload type.
			WebClient.AddExecutor("TimeCheckEnd", OnTimeCheckEnd, notify);
		}
		
				/// <summary>
		/// タイムチャック起動中通知を受け取った	
				/// </summary>
		private void _TimeCheckStart(TimeCheckStartNotify notify)
		{
			// Keys are compared as whole, case-sensitive strings, so "TimeCheckStart" and
			// "TimeCheckStartMessage" never reach each other's case in AddEvent.
			WebClient.AddExecutor("TimeCheckStart", OnTimeCheckStart, notify);
		}
		
				/// <summary>
		/// ユーザログイン2通知を受け取った	
				/// </summary>
		private void _LoginEx(LoginExNotify notify)
		{
			// LoginEx, Login and PlatformLogin are three separate keys, each bound to its own
			// field and payload type.
			WebClient.AddExecutor("LoginEx", OnLoginEx, notify);
		}
		
				/// <summary>
		/// NFCデッキ削除を受け取った	
				/// </summary>
		private void _NFCDeckRemove(NFCDeckRemoveNotify notify)
		{
			// Six NFC keys cover deck and card changes, and DeckEdit is a seventh key without the
			// prefix; each is a separate subscription.
			WebClient.AddExecutor("NFCDeckRemove", OnNFCDeckRemove, notify);
		}
		
				/// <summary>
		/// NFCデッキカード削除を受け取った	
				/// </summary>
		private void _NFCDeckCardRemove(NFCDeckCardRemoveNotify notify)
		{
			// Removal of a card from a deck; this is not the NFCCardRemove key, and the two differ
			// only by the word Deck.
			WebClient.AddExecutor("NFCDeckCardRemove", OnNFCDeckCardRemove, notify);
		}
		
				/// <summary>
		/// NFCデッキカード追加通知を受け取った	
				/// </summary>
		private void _NFCDeckCardAdd(NFCDeckCardAddNotify notify)
		{
			// Pairs with NFCDeckCardRemove above; additions and removals are separate fields, so
			// code that follows both kinds of change needs both subscribed.
			WebClient.AddExecutor("NFCDeckCardAdd", OnNFCDeckCardAdd, notify);
		}
		
				/// <summary>
		/// NFCデッキ追加を受け取った	
				/// </summary>
		private void _NFCDeckAdd(NFCDeckAddNotify notify)
		{
			// NFCDeckAdd differs from NFCDeckCardAdd only by the word Card, and has a separate
			// field and payload type.
			WebClient.AddExecutor("NFCDeckAdd", OnNFCDeckAdd, notify);
		}
		
				/// <summary>
		/// NFCカード削除通知を受け取った	
				/// </summary>
		private void _NFCCardRemove(NFCCardRemoveNotify notify)
		{
			// Card removal with no Deck in its key; only OnNFCCardRemove is read.
			WebClient.AddExecutor("NFCCardRemove", OnNFCCardRemove, notify);
		}
		
				/// <summary>
		/// 通知:NFCカード追加通知を受け取った	
				/// </summary>
		private void _NFCCardAdd(NFCCardAddNotify notify)
		{
			// The NFCCardAddNotify payload is decoded by DeserializeObject through
			// MiniJsonConvert.Deserialize_NFCCardAddNotify whenever the base class returns null
			// for that type.
			WebClient.AddExecutor("NFCCardAdd", OnNFCCardAdd, notify);
		}
		
				/// <summary>
		/// プラットフォームログインを受け取った	
				/// </summary>
		private void _PlatformLogin(PlatformLoginNotify notify)
		{
			// Queues OnPlatformLogin with a PlatformLoginNotify payload; in code it has no
			// connection to Login or LoginEx despite the shared word.
			WebClient.AddExecutor("PlatformLogin", OnPlatformLogin, notify);
		}
		
				/// <summary>
		/// プレイヤーのチャット送信通知を受け取った	
				/// </summary>
		private void _PlayChat(PlayChatNotify notify)
		{
			// PlayChat, carrying PlayChatNotify, and PlayChatMessage, carrying
			// PlayChatOneWayMessage, are separate names; this one queues OnPlayChat.
			WebClient.AddExecutor("PlayChat", OnPlayChat, notify);
		}
		
				/// <summary>
		/// ディフェンス：効果選択の結果通知を受け取った	
				/// </summary>
		private void _PlayDefendChoice(PlayDefendChoiceNotify notify)
		{
			// The Notify form of the defend choice result; its payload PlayDefendChoiceNotify is
			// decoded by its own case in DeserializeObject.
			WebClient.AddExecutor("PlayDefendChoice", OnPlayDefendChoice, notify);
		}
		
				/// <summary>
		/// 瞬発スキル発動通知を受け取った	
				/// </summary>
		private void _PlayAttackInstant(PlayAttackInstantNotify notify)
		{
			// The Notify form of the attack instant skill; PlayAttackInstantNotify and
			// PlayAttackInstantOneWayMessage each have their own DeserializeObject case.
			WebClient.AddExecutor("PlayAttackInstant", OnPlayAttackInstant, notify);
		}
		
				/// <summary>
		/// ゲーム中チャット送信通知を受け取った	
				/// </summary>
		private void _Chat(ChatNotify notify)
		{
			// The key is the single word "Chat". Because matching is exact, "Chat", "ChatMessage"
			// and "ChatChannelChange" reach three different fields even though the first is a
			// prefix of the other two.
			WebClient.AddExecutor("Chat", OnChat, notify);
		}
		
				/// <summary>
		/// スキル発動通知を受け取った	
				/// </summary>
		private void _PlayDefendInstant(PlayDefendInstantNotify notify)
		{
			// Queues OnPlayDefendInstant; a handler added under "PlayDefendInstantMessage" sits on
			// a different field and is not part of this delegate.
			WebClient.AddExecutor("PlayDefendInstant", OnPlayDefendInstant, notify);
		}
		
				/// <summary>
		/// アタック対象選択キャンセル通知を受け取った	
				/// </summary>
		private void _PlayDefendCreatureCancel(PlayDefendCreatureCancelNotify notify)
		{
			// Cancel and selection of the defend target are two Notify keys, this one and
			// PlayDefendCreature next; each is queued on its own, one call per arriving frame.
			WebClient.AddExecutor("PlayDefendCreatureCancel", OnPlayDefendCreatureCancel, notify);
		}
		
				/// <summary>
		/// アタック対象選択通知を受け取った	
				/// </summary>
		private void _PlayDefendCreature(PlayDefendCreatureNotify notify)
		{
			// Queued under "PlayDefendCreature"; the OneWay key with the same stem adds the
			// Message suffix and reads OnPlayDefendCreatureMessage instead.
			WebClient.AddExecutor("PlayDefendCreature", OnPlayDefendCreature, notify);
		}
		
				/// <summary>
		/// アタック対象選択キャンセル通知を受け取った	
				/// </summary>
		private void _PlayAttackCreatureCancel(PlayAttackCreatureCancelNotify notify)
		{
			// Mirrors PlayDefendCreatureCancel with Attack in place of Defend; a subscription
			// moved between them needs the key, the field and the payload type changed together.
			WebClient.AddExecutor("PlayAttackCreatureCancel", OnPlayAttackCreatureCancel, notify);
		}
		
				/// <summary>
		/// アタック対象選択通知を受け取った	
				/// </summary>
		private void _PlayAttackCreature(PlayAttackCreatureNotify notify)
		{
			// Only OnPlayAttackCreature is read here, so a handler on OnPlayAttackCreatureMessage
			// does not run for this frame even though the two names share their stem.
			WebClient.AddExecutor("PlayAttackCreature", OnPlayAttackCreature, notify);
		}
		
				/// <summary>
		/// アタック：効果選択の結果通知を受け取った	
				/// </summary>
		private void _PlayAttackChoice(PlayAttackChoiceNotify notify)
		{
			// The payload is PlayAttackChoiceNotify; DeserializeObject builds it in its own switch
			// only when the base class returns null for that type.
			WebClient.AddExecutor("PlayAttackChoice", OnPlayAttackChoice, notify);
		}
		
				/// <summary>
		/// マリガン：効果選択の結果通知を受け取った	
				/// </summary>
		private void _PlayMainChoice(PlayMainChoiceNotify notify)
		{
			// Key "PlayMainChoice" with field OnPlayMainChoice; the OneWay key
			// "PlayMainChoiceMessage" keeps its own list, as the worked example at
			// _PlayMainChoiceMessage traces.
			WebClient.AddExecutor("PlayMainChoice", OnPlayMainChoice, notify);
		}
		
				/// <summary>
		/// フィールドスキル発動通知を受け取った	
				/// </summary>
		private void _PlayCreatureSkill(PlayCreatureSkillNotify notify)
		{
			// Like its OneWay form, this key has no Main in it, unlike the other main-phase skill
			// keys such as PlayMainLeaderSkill and PlayMainEquipSkill.
			WebClient.AddExecutor("PlayCreatureSkill", OnPlayCreatureSkill, notify);
		}
		
				/// <summary>
		/// トリガー選択通知を受け取った	
				/// </summary>
		private void _PlayMainTriggerChoice(PlayMainTriggerChoiceNotify notify)
		{
			// This Notify key includes Main, while its OneWay counterpart PlayTriggerChoiceMessage
			// does not, so neither key can be derived from the other by adding or dropping a
			// suffix.
			WebClient.AddExecutor("PlayMainTriggerChoice", OnPlayMainTriggerChoice, notify);
		}
		
				/// <summary>
		/// マリガン：フォーカス設置通知を受け取った	
				/// </summary>
		private void _PlayMainFocus(PlayMainFocusNotify notify)
		{
			// The Notify form of focus placement; AddEvent<PlayMainFocusNotify>("PlayMainFocus",
			// h) is the call that puts h on the field read here.
			WebClient.AddExecutor("PlayMainFocus", OnPlayMainFocus, notify);
		}
		
				/// <summary>
		/// メイン：クリーチャー設置通知を受け取った	
				/// </summary>
		private void _PlayMainCreature(PlayMainCreatureNotify notify)
		{
			// Queues OnPlayMainCreature; if no caller has added a handler under
			// "PlayMainCreature", the value passed on is null.
			WebClient.AddExecutor("PlayMainCreature", OnPlayMainCreature, notify);
		}
		
				/// <summary>
		/// マリガン：装備設置通知を受け取った	
				/// </summary>
		private void _PlayMainEquip(PlayMainEquipNotify notify)
		{
			// Equip placement in Notify form; PlayMainEquipSkill further down is the equip skill
			// key, with a separate field.
			WebClient.AddExecutor("PlayMainEquip", OnPlayMainEquip, notify);
		}
		
				/// <summary>
		/// メイン:リーダースキルを発動通知を受け取った	
				/// </summary>
		private void _PlayMainLeaderSkill(PlayMainLeaderSkillNotify notify)
		{
			// Notify form of the leader skill; subscribers under "PlayMainLeaderSkillMessage" are
			// not on this delegate.
			WebClient.AddExecutor("PlayMainLeaderSkill", OnPlayMainLeaderSkill, notify);
		}
		
				/// <summary>
		/// プレイヤーPASS リカバリーターンを呼ぶ通知を受け取った	
				/// </summary>
		private void _PlayRecoveryTurnOver(PlayRecoveryTurnOverNotify notify)
		{
			// The four turn-over keys, for recovery, defend, attack and main, each have their own
			// field, so a handler for every turn change must be added four times, once per key and
			// payload type.
			WebClient.AddExecutor("PlayRecoveryTurnOver", OnPlayRecoveryTurnOver, notify);
		}
		
				/// <summary>
		/// プレイヤーPASS ディフェンスターンを呼ぶ通知を受け取った	
				/// </summary>
		private void _PlayDefendTurnOver(PlayDefendTurnOverNotify notify)
		{
			// Queued under "PlayDefendTurnOver" with PlayDefendTurnOverNotify; separate from
			// StartPlayDefendMessage and EndPlayDefendMessage, which have their own fields.
			WebClient.AddExecutor("PlayDefendTurnOver", OnPlayDefendTurnOver, notify);
		}
		
				/// <summary>
		/// プレイヤーPASS アタックターンを呼ぶ通知を受け取った	
				/// </summary>
		private void _PlayAttackTurnOver(PlayAttackTurnOverNotify notify)
		{
			// The PlayAttackTurnOverNotify payload is not inspected here; all turn-over handling
			// lives in the handlers on OnPlayAttackTurnOver.
			WebClient.AddExecutor("PlayAttackTurnOver", OnPlayAttackTurnOver, notify);
		}
		
				/// <summary>
		/// 装備スキル発動通知を受け取った	
				/// </summary>
		private void _PlayMainEquipSkill(PlayMainEquipSkillNotify notify)
		{
			// Notify form of the equip skill; its OneWay counterpart PlayMainEquipSkillMessage is
			// queued through _PlayMainEquipSkillMessage.
			WebClient.AddExecutor("PlayMainEquipSkill", OnPlayMainEquipSkill, notify);
		}
		
				/// <summary>
		/// ゲーム中チャット送信OneWayメッセージを受け取った	
				/// </summary>
		private void _RoomChat(RoomChatNotify notify)
		{
			// Queues OnRoomChat with RoomChatNotify; the OneWay key RoomChatMessage is handled by
			// _RoomChatMessage with a different payload type.
			WebClient.AddExecutor("RoomChat", OnRoomChat, notify);
		}
		
				/// <summary>
		/// プレイヤーPASS メインターンを呼ぶ通知を受け取った	
				/// </summary>
		private void _PlayMainTurnOver(PlayMainTurnOverNotify notify)
		{
			// Last of the turn-over keys; like the others it hands over the field's value and the
			// payload and does no other work.
			WebClient.AddExecutor("PlayMainTurnOver", OnPlayMainTurnOver, notify);
		}
		
				/// <summary>
		/// NFCデッキ編集を受け取った	
				/// </summary>
		private void _DeckEdit(DeckEditNotify notify)
		{
			// DeckEdit has no NFC prefix in its key, unlike the six NFC keys, so a search for NFC
			// names will miss it.
			WebClient.AddExecutor("DeckEdit", OnDeckEdit, notify);
		}
		
				/// <summary>
		/// ルーム退室通知を受け取った	
				/// </summary>
		private void _RoomLeave(RoomLeaveNotify notify)
		{
			// Queued with RoomLeaveNotify under "RoomLeave"; DeserializeObject decodes this
			// payload through Deserialize_RoomLeaveNotify.
			WebClient.AddExecutor("RoomLeave", OnRoomLeave, notify);
		}
		
				/// <summary>
		/// エイリアンログインを受け取った	
				/// </summary>
		private void _Login(LoginNotify notify)
		{
			// The key is the plain word "Login"; LoginEx and PlatformLogin are different exact
			// strings and reach different fields.
			WebClient.AddExecutor("Login", OnLogin, notify);
		}
		
				/// <summary>
		/// エイリアンログイン2通知を受け取った	
				/// </summary>
		private void _RoomQuick(RoomQuickNotify notify)
		{
			// Queues OnRoomQuick with a RoomQuickNotify payload under the key "RoomQuick".
			WebClient.AddExecutor("RoomQuick", OnRoomQuick, notify);
		}
		
				/// <summary>
		/// マリガン：準備完了通知を受け取った	
				/// </summary>
		private void _PlayMulligan(PlayMulliganNotify notify)
		{
			// Notify key for the mulligan; StartPlayMulliganMessage and EndPlayMulliganMessage are
			// OneWay keys for the same phase, each with its own field.
			WebClient.AddExecutor("PlayMulligan", OnPlayMulligan, notify);
		}
		
				/// <summary>
		/// エイリアンログイン3通知を受け取った	
				/// </summary>
		private void _UserCreate(UserCreateNotify notify)
		{
			// Queues OnUserCreate; AddEvent and RemoveEvent accept "UserCreate" with an
			// Action<UserCreateNotify>.
			WebClient.AddExecutor("UserCreate", OnUserCreate, notify);
		}
		
		
		#endregion

		#region Notifyの登録
		/// <summary>
		/// Notifyの登録
		/// </summary>
		/// <param name="webSocket"></param>
		public override void OnSessionSetting(JsonWebSocket webSocket) {

						// チャット送信OneWayメッセージを受け取った
			webSocket.On<ChatOneWayMessage>("ChatMessage", this._ChatMessage);
			
						// システムチャット送信OneWayメッセージを受け取った
			webSocket.On<ChatOneWayMessage>("SystemChatMessage", this._SystemChatMessage);
			
						// ゲーム開始awayメッセージを受け取った
			webSocket.On<StartPlayOneWayMessage>("StartPlayMessage", this._StartPlayMessage);
			
						// ゲーム終了Messageを受け取った
			webSocket.On<EndPlayOneWayMessage>("EndPlayMessage", this._EndPlayMessage);
			
						// ゲームコイントス時開始Messageを受け取った
			webSocket.On<StartPlayCoinOneWayMessage>("StartPlayCoinMessage", this._StartPlayCoinMessage);
			
						// ゲームコイントス時終了Messageを受け取った
			webSocket.On<EndPlayCoinOneWayMessage>("EndPlayCoinMessage", this._EndPlayCoinMessage);
			
						// マリガン時開始Messageを受け取った
			webSocket.On<StartPlayMulliganOneWayMessage>("StartPlayMulliganMessage", this._StartPlayMulliganMessage);
			
						// マリガン時終了Messageを受け取った
			webSocket.On<EndPlayMulliganOneWayMessage>("EndPlayMulliganMessage", this._EndPlayMulliganMessage);
			
						// ソウル時開始Messageを受け取った
			webSocket.On<StartPlaySoulOneWayMessage>("StartPlaySoulMessage", this._StartPlaySoulMessage);
			
						// ソウル時終了Messageを受け取った
			webSocket.On<EndPlaySoulOneWayMessage>("EndPlaySoulMessage", this._EndPlaySoulMessage);
			
						// メイン時開始Messageを受け取った
			webSocket.On<StartPlayMainOneWayMessage>("StartPlayMainMessage", this._StartPlayMainMessage);
			
						// メイン時終了Messageを受け取った
			webSocket.On<EndPlayMainOneWayMessage>("EndPlayMainMessage", this._EndPlayMainMessage);
			
						// アタック時開始Messageを受け取った
			webSocket.On<StartPlayAttackOneWayMessage>("StartPlayAttackMessage", this._StartPlayAttackMessage);
			
						// アタック時終了Messageを受け取った
			webSocket.On<EndPlayAttackOneWayMessage>("EndPlayAttackMessage", this._EndPlayAttackMessage);
			
						// ディフェンス時開始Messageを受け取った
			webSocket.On<StartPlayDefendOneWayMessage>("StartPlayDefendMessage", this._StartPlayDefendMessage);
			
						// ディフェンス時終了Messageを受け取った
			webSocket.On<EndPlayDefendOneWayMessage>("EndPlayDefendMessage", this._EndPlayDefendMessage);
			
						// バトル時開始Messageを受け取った
			webSocket.On<StartPlayBattleOneWayMessage>("StartPlayBattleMessage", this._StartPlayBattleMessage);
			
						// バトル時終了Messageを受け取った
			webSocket.On<EndPlayBattleOneWayMessage>("EndPlayBattleMessage", this._EndPlayBattleMessage);
			
						// リカバリー時開始Messageを受け取った
			webSocket.On<StartPlayRecoveryOneWayMessage>("StartPlayRecoveryMessage", this._StartPlayRecoveryMessage);
			
						// リカバリー時終了Messageを受け取った
			webSocket.On<EndPlayRecoveryOneWayMessage>("EndPlayRecoveryMessage", this._EndPlayRecoveryMessage);
			
						// ゲーム開始前演出OneWayメッセージを受け取った
			webSocket.On<StartEndOneWayMessage>("StartEndMessage", this._StartEndMessage);
			
						// ゲーム終了演出OneWayメッセージを受け取った
			webSocket.On<EndEndOneWayMessage>("EndEndMessage", this._EndEndMessage);
			
						// メイン：クリーチャー設置通知OneWayメッセージを受け取った
			webSocket.On<PlayMainCreatureOneWayMessage>("PlayMainCreatureMessage", this._PlayMainCreatureMessage);
			
						// メイン：フォーカス設置通知OneWayメッセージを受け取った
			webSocket.On<PlayMainFocusOneWayMessage>("PlayMainFocusMessage", this._PlayMainFocusMessage);
			
						// メイン：装備設置通知OneWayメッセージを受け取った
			webSocket.On<PlayMainEquipOneWayMessage>("PlayMainEquipMessage", this._PlayMainEquipMessage);
			
						// メイン：トリガー選択通知OneWayメッセージを受け取った
			webSocket.On<PlayTriggerChoiceOneWayMessage>("PlayTriggerChoiceMessage", this._PlayTriggerChoiceMessage);
			
						// メイン：効果選択通知OneWayメッセージを受け取った
			webSocket.On<PlayMainChoiceOneWayMessage>("PlayMainChoiceMessage", this._PlayMainChoiceMessage);
			
						// メイン：アタック対象の選択を受け取った
			webSocket.On<PlayAttackCreatureOneWayMessage>("PlayAttackCreatureMessage", this._PlayAttackCreatureMessage);
			
						// メイン：アタック対象選択のキャンセルを受け取った
			webSocket.On<PlayAttackCreatureCancelOneWayMessage>("PlayAttackCreatureCancelMessage", this._PlayAttackCreatureCancelMessage);
			
						// 瞬発スキル発動通知OneWayメッセージを受け取った
			webSocket.On<PlayAttackInstantOneWayMessage>("PlayAttackInstantMessage", this._PlayAttackInstantMessage);
			
						// アタック:効果選択の結果を受け取った
			webSocket.On<PlayAttackChoiceOneWayMessage>("PlayAttackChoiceMessage", this._PlayAttackChoiceMessage);
			
						// メイン：アタック対象の選択を受け取った
			webSocket.On<PlayDefendCreatureOneWayMessage>("PlayDefendCreatureMessage", this._PlayDefendCreatureMessage);
			
						// メイン：アタック対象選択のキャンセルを受け取った
			webSocket.On<PlayDefendCreatureCancelOneWayMessage>("PlayDefendCreatureCancelMessage", this._PlayDefendCreatureCancelMessage);
			
						// スキル発動通知OneWayメッセージを受け取った
			webSocket.On<PlayDefendInstantOneWayMessage>("PlayDefendInstantMessage", this._PlayDefendInstantMessage);
			
						// ディフェンス：効果選択の結果を受け取った
			webSocket.On<PlayDefendChoiceOneWayMessage>("PlayDefendChoiceMessage", this._PlayDefendChoiceMessage);
			
						// メイン：リーダースキルの発動を受け取った
			webSocket.On<PlayMainLeaderSkillOneWayMessage>("PlayMainLeaderSkillMessage", this._PlayMainLeaderSkillMessage);
			
						// メイン：装備スキルの発動を受け取った
			webSocket.On<PlayMainEquipSkillOneWayMessage>("PlayMainEquipSkillMessage", this._PlayMainEquipSkillMessage);
			
						// メイン：フィールドスキル発動通知OneWayメッセージを受け取った
			webSocket.On<PlayCreatureSkillOneWayMessage>("PlayCreatureSkillMessage", this._PlayCreatureSkillMessage);
			
						// チャット送信通知OneWayメッセージを受け取った
			webSocket.On<PlayChatOneWayMessage>("PlayChatMessage", this._PlayChatMessage);
			
						// タイムチャック起動中通知OneWayメッセージを受け取った
			webSocket.On<TimeCheckStartOneWayMessage>("TimeCheckStartMessage", this._TimeCheckStartMessage);
			
						// タイムチャック終了通知OneWayメッセージを受け取った
			webSocket.On<TimeCheckEndOneWayMessage>("TimeCheckEndMessage", this._TimeCheckEndMessage);
			
						// ルーム入室通知OneWayメッセージを受け取った
			webSocket.On<RoomEnterOneWayMessage>("RoomEnterMessage", this._RoomEnterMessage);
			
						// ルーム退室通知OneWayメッセージを受け取った
			webSocket.On<RoomLeaveOneWayMessage>("RoomLeaveMessage", this._RoomLeaveMessage);
			
						// ルーム対戦チャット送信OneWayメッセージを受け取った
			webSocket.On<RoomChatOneWayMessage>("RoomChatMessage", this._RoomChatMessage);
			
						// チャットチャンネル切り替え通知を受け取った		
			webSocket.On<ChatChannelChangeNotify>("ChatChannelChange", this._ChatChannelChange);
			
						// タイムチャック終了通知を受け取った		
			webSocket.On<TimeCheckEndNotify>("TimeCheckEnd", this._TimeCheckEnd);
			
						// タイムチャック起動中通知を受け取った		
			webSocket.On<TimeCheckStartNotify>("TimeCheckStart", this._TimeCheckStart);
			
						// ユーザログイン2通知を受け取った		
			webSocket.On<LoginExNotify>("LoginEx", this._LoginEx);
			
						// NFCデッキ削除を受け取った		
			webSocket.On<NFCDeckRemoveNotify>("NFCDeckRemove", this._NFCDeckRemove);
			
						// NFCデッキカード削除を受け取った		
			webSocket.On<NFCDeckCardRemoveNotify>("NFCDeckCardRemove", this._NFCDeckCardRemove);
			
						// NFCデッキカード追加通知を受け取った		
			webSocket.On<NFCDeckCardAddNotify>("NFCDeckCardAdd", this._NFCDeckCardAdd);
			
						// NFCデッキ追加を受け取った		
			webSocket.On<NFCDeckAddNotify>("NFCDeckAdd", this._NFCDeckAdd);
			
						// NFCカード削除通知を受け取った		
			webSocket.On<NFCCardRemoveNotify>("NFCCardRemove", this._NFCCardRemove);
			
						// 通知:NFCカード追加通知を受け取った		
			webSocket.On<NFCCardAddNotify>("NFCCardAdd", this._NFCCardAdd);
			
						// プラットフォームログインを受け取った		
			webSocket.On<PlatformLoginNotify>("PlatformLogin", this._PlatformLogin);
			
						// プレイヤーのチャット送信通知を受け取った		
			webSocket.On<PlayChatNotify>("PlayChat", this._PlayChat);
			
						// ディフェンス：効果選択の結果通知を受け取った		
			webSocket.On<PlayDefendChoiceNotify>("PlayDefendChoice", this._PlayDefendChoice);
			
						// 瞬発スキル発動通知を受け取った		
			webSocket.On<PlayAttackInstantNotify>("PlayAttackInstant", this._PlayAttackInstant);
			
						// ゲーム中チャット送信通知を受け取った		
			webSocket.On<ChatNotify>("Chat", this._Chat);
			
						// スキル発動通知を受け取った		
			webSocket.On<PlayDefendInstantNotify>("PlayDefendInstant", this._PlayDefendInstant);
			
						// アタック対象選択キャンセル通知を受け取った		
			webSocket.On<PlayDefendCreatureCancelNotify>("PlayDefendCreatureCancel", this._PlayDefendCreatureCancel);
			
						// アタック対象選択通知を受け取った		
			webSocket.On<PlayDefendCreatureNotify>("PlayDefendCreature", this._PlayDefendCreature);
			
						// アタック対象選択キャンセル通知を受け取った		
			webSocket.On<PlayAttackCreatureCancelNotify>("PlayAttackCreatureCancel", this._PlayAttackCreatureCancel);
			
						// アタック対象選択通知を受け取った		
			webSocket.On<PlayAttackCreatureNotify>("PlayAttackCreature", this._PlayAttackCreature);
			
						// アタック：効果選択の結果通知を受け取った		
			webSocket.On<PlayAttackChoiceNotify>("PlayAttackChoice", this._PlayAttackChoice);
			
						// マリガン：効果選択の結果通知を受け取った		
			webSocket.On<PlayMainChoiceNotify>("PlayMainChoice", this._PlayMainChoice);
			
						// フィールドスキル発動通知を受け取った		
			webSocket.On<PlayCreatureSkillNotify>("PlayCreatureSkill", this._PlayCreatureSkill);
			
						// トリガー選択通知を受け取った		
			webSocket.On<PlayMainTriggerChoiceNotify>("PlayMainTriggerChoice", this._PlayMainTriggerChoice);
			
						// マリガン：フォーカス設置通知を受け取った		
			webSocket.On<PlayMainFocusNotify>("PlayMainFocus", this._PlayMainFocus);
			
						// メイン：クリーチャー設置通知を受け取った		
			webSocket.On<PlayMainCreatureNotify>("PlayMainCreature", this._PlayMainCreature);
			
						// マリガン：装備設置通知を受け取った		
			webSocket.On<PlayMainEquipNotify>("PlayMainEquip", this._PlayMainEquip);
			
						// メイン:リーダースキルを発動通知を受け取った		
			webSocket.On<PlayMainLeaderSkillNotify>("PlayMainLeaderSkill", this._PlayMainLeaderSkill);
			
						// プレイヤーPASS リカバリーターンを呼ぶ通知を受け取った		
			webSocket.On<PlayRecoveryTurnOverNotify>("PlayRecoveryTurnOver", this._PlayRecoveryTurnOver);
			
						// プレイヤーPASS ディフェンスターンを呼ぶ通知を受け取った		
			webSocket.On<PlayDefendTurnOverNotify>("PlayDefendTurnOver", this._PlayDefendTurnOver);
			
						// プレイヤーPASS アタックターンを呼ぶ通知を受け取った		
			webSocket.On<PlayAttackTurnOverNotify>("PlayAttackTurnOver", this._PlayAttackTurnOver);
			
						// 装備スキル発動通知を受け取った		
			webSocket.On<PlayMainEquipSkillNotify>("PlayMainEquipSkill", this._PlayMainEquipSkill);
			
						// ゲーム中チャット送信OneWayメッセージを受け取った		
			webSocket.On<RoomChatNotify>("RoomChat", this._RoomChat);
			
						// プレイヤーPASS メインターンを呼ぶ通知を受け取った		
			webSocket.On<PlayMainTurnOverNotify>("PlayMainTurnOver", this._PlayMainTurnOver);
			
						// NFCデッキ編集を受け取った		
			webSocket.On<DeckEditNotify>("DeckEdit", this._DeckEdit);
			
						// ルーム退室通知を受け取った		
			webSocket.On<RoomLeaveNotify>("RoomLeave", this._RoomLeave);
			
						// エイリアンログインを受け取った		
			webSocket.On<LoginNotify>("Login", this._Login);
			
						// エイリアンログイン2通知を受け取った		
			webSocket.On<RoomQuickNotify>("RoomQuick", this._RoomQuick);
			
						// マリガン：準備完了通知を受け取った		
			webSocket.On<PlayMulliganNotify>("PlayMulligan", this._PlayMulligan);
			
						// エイリアンログイン3通知を受け取った		
			webSocket.On<UserCreateNotify>("UserCreate", this._UserCreate);
			
		}

		#endregion

		#region Delegate管理
		/// <summary>
		/// Delegateの追加
		/// </summary>
		/// <returns></returns>
		public override bool AddEvent<T>(string name, System.Action<T> addEvent)
		{
			// Subscription is keyed only by name. T must be exactly the payload type of the
			// matching field. Otherwise the "as" cast yields null, "+= null" leaves the field
			// unchanged, and the method still returns true.
			switch (name)
			{

				// チャット送信OneWayメッセージを受け取った
				case "ChatMessage":
				// Adding the same delegate twice subscribes it twice, so it will be invoked twice
				// for each notification.
				OnChatMessage += addEvent as System.Action<ChatOneWayMessage>;
				// Each case returns right after its one assignment, so a single AddEvent call
				// changes at most one field, even for names that share a payload type.
				return true;

				// システムチャット送信OneWayメッセージを受け取った
				case "SystemChatMessage":
				// Both chat names accept Action<ChatOneWayMessage>, so one handler can be attached
				// to either or to both.
				OnSystemChatMessage += addEvent as System.Action<ChatOneWayMessage>;
				return true;

				// ゲーム開始awayメッセージを受け取った
				case "StartPlayMessage":
				// T is inferred from a lambda with a typed parameter, as in
				// AddEvent("StartPlayMessage", (StartPlayOneWayMessage m) => ...); passing a
				// method group needs the type argument written out,
				// AddEvent<StartPlayOneWayMessage>(...).
				OnStartPlayMessage += addEvent as System.Action<StartPlayOneWayMessage>;
				return true;

				// ゲーム終了Messageを受け取った
				case "EndPlayMessage":
				// A null addEvent is accepted: "as" on null gives null, += null changes nothing,
				// and true is still returned.
				OnEndPlayMessage += addEvent as System.Action<EndPlayOneWayMessage>;
				return true;

				// ゲームコイントス時開始Messageを受け取った
				case "StartPlayCoinMessage":
				// If OnStartPlayCoinMessage is still null, += stores the cast value itself, so the
				// field then holds exactly that one delegate.
				OnStartPlayCoinMessage += addEvent as System.Action<StartPlayCoinOneWayMessage>;
				return true;

				// ゲームコイントス時終了Messageを受け取った
				case "EndPlayCoinMessage":
				// The fields are public, so code can also assign OnEndPlayCoinMessage directly;
				// such an assignment replaces every handler, while this case only ever appends.
				OnEndPlayCoinMessage += addEvent as System.Action<EndPlayCoinOneWayMessage>;
				return true;

				// マリガン時開始Messageを受け取った
				case "StartPlayMulliganMessage":
				// Appending puts the new handler last in the invocation list, so it runs after
				// handlers added earlier under the same name.
				OnStartPlayMulliganMessage += addEvent as System.Action<StartPlayMulliganOneWayMessage>;
				return true;

				// マリガン時終了Messageを受け取った
				case "EndPlayMulliganMessage":
				// Adding under "EndPlayMulliganMessage" leaves OnStartPlayMulliganMessage
				// untouched; the two halves of the phase are subscribed separately.
				OnEndPlayMulliganMessage += addEvent as System.Action<EndPlayMulliganOneWayMessage>;
				return true;

				// ソウル時開始Messageを受け取った
				case "StartPlaySoulMessage":
				// Soul start; a call with "StartPlaySoul", without the Message suffix, matches no
				// case and returns false.
				OnStartPlaySoulMessage += addEvent as System.Action<StartPlaySoulOneWayMessage>;
				return true;

				// ソウル時終了Messageを受け取った
				case "EndPlaySoulMessage":
				OnEndPlaySoulMessage += addEvent as System.Action<EndPlaySoulOneWayMessage>;
				return true;

				// メイン時開始Messageを受け取った
				case "StartPlayMainMessage":
				// Main phase start; compare "PlayMainTurnOver", a Notify key in the second half of
				// this switch with its own field.
				OnStartPlayMainMessage += addEvent as System.Action<StartPlayMainOneWayMessage>;
				return true;

				// メイン時終了Messageを受け取った
				case "EndPlayMainMessage":
				OnEndPlayMainMessage += addEvent as System.Action<EndPlayMainOneWayMessage>;
				return true;

				// アタック時開始Messageを受け取った
				case "StartPlayAttackMessage":
				// The string switch compares case labels ordinally and with case sensitivity, so
				// "startPlayAttackMessage" returns false.
				OnStartPlayAttackMessage += addEvent as System.Action<StartPlayAttackOneWayMessage>;
				return true;

				// アタック時終了Messageを受け取った
				case "EndPlayAttackMessage":
				OnEndPlayAttackMessage += addEvent as System.Action<EndPlayAttackOneWayMessage>;
				return true;

				// ディフェンス時開始Messageを受け取った
				case "StartPlayDefendMessage":
				OnStartPlayDefendMessage += addEvent as System.Action<StartPlayDefendOneWayMessage>;
				return true;

				// ディフェンス時終了Messageを受け取った
				case "EndPlayDefendMessage":
				OnEndPlayDefendMessage += addEvent as System.Action<EndPlayDefendOneWayMessage>;
				return true;

				// バトル時開始Messageを受け取った
				case "StartPlayBattleMessage":
				// Battle start; the key, the field and the cast type all carry the StartPlayBattle
				// stem, and a new phase name needs all three kept in step.
				OnStartPlayBattleMessage += addEvent as System.Action<StartPlayBattleOneWayMessage>;
				return true;

				// バトル時終了Messageを受け取った
				case "EndPlayBattleMessage":
				OnEndPlayBattleMessage += addEvent as System.Action<EndPlayBattleOneWayMessage>;
				return true;

				// リカバリー時開始Messageを受け取った
				case "StartPlayRecoveryMessage":
				OnStartPlayRecoveryMessage += addEvent as System.Action<StartPlayRecoveryOneWayMessage>;
				return true;

				// リカバリー時終了Messageを受け取った
				case "EndPlayRecoveryMessage":
				OnEndPlayRecoveryMessage += addEvent as System.Action<EndPlayRecoveryOneWayMessage>;
				return true;

				// ゲーム開始前演出OneWayメッセージを受け取った
				case "StartEndMessage":
				// StartEndMessage takes Action<StartEndOneWayMessage>; its partner EndEndMessage
				// takes Action<EndEndOneWayMessage> in the next case.
				OnStartEndMessage += addEvent as System.Action<StartEndOneWayMessage>;
				return true;

				// ゲーム終了演出OneWayメッセージを受け取った
				case "EndEndMessage":
				OnEndEndMessage += addEvent as System.Action<EndEndOneWayMessage>;
				return true;

				// メイン：クリーチャー設置通知OneWayメッセージを受け取った
				case "PlayMainCreatureMessage":
				// First of the in-play OneWay keys. Every one of them except
				// PlayTriggerChoiceMessage has a twin without the Message suffix further down, and
				// the suffix decides which field is changed.
				OnPlayMainCreatureMessage += addEvent as System.Action<PlayMainCreatureOneWayMessage>;
				return true;

				// メイン：フォーカス設置通知OneWayメッセージを受け取った
				case "PlayMainFocusMessage":
				OnPlayMainFocusMessage += addEvent as System.Action<PlayMainFocusOneWayMessage>;
				return true;

				// メイン：装備設置通知OneWayメッセージを受け取った
				case "PlayMainEquipMessage":
				OnPlayMainEquipMessage += addEvent as System.Action<PlayMainEquipOneWayMessage>;
				return true;

				// メイン：トリガー選択通知OneWayメッセージを受け取った
				case "PlayTriggerChoiceMessage":
				// PlayTriggerChoiceMessage is the exception: its Notify counterpart is
				// "PlayMainTriggerChoice", with Main added.
				OnPlayTriggerChoiceMessage += addEvent as System.Action<PlayTriggerChoiceOneWayMessage>;
				return true;

				// メイン：効果選択通知OneWayメッセージを受け取った
				case "PlayMainChoiceMessage":
				OnPlayMainChoiceMessage += addEvent as System.Action<PlayMainChoiceOneWayMessage>;
				return true;

				// メイン：アタック対象の選択を受け取った
				case "PlayAttackCreatureMessage":
				OnPlayAttackCreatureMessage += addEvent as System.Action<PlayAttackCreatureOneWayMessage>;
				return true;

				// メイン：アタック対象選択のキャンセルを受け取った
				case "PlayAttackCreatureCancelMessage":
				OnPlayAttackCreatureCancelMessage += addEvent as System.Action<PlayAttackCreatureCancelOneWayMessage>;
				return true;

				// 瞬発スキル発動通知OneWayメッセージを受け取った
				case "PlayAttackInstantMessage":
				OnPlayAttackInstantMessage += addEvent as System.Action<PlayAttackInstantOneWayMessage>;
				return true;

				// アタック:効果選択の結果を受け取った
				case "PlayAttackChoiceMessage":
				OnPlayAttackChoiceMessage += addEvent as System.Action<PlayAttackChoiceOneWayMessage>;
				return true;

				// メイン：アタック対象の選択を受け取った
				case "PlayDefendCreatureMessage":
				// The Defend keys mirror the Attack keys above case for case; an AddEvent for one
				// side never reaches the other side's field.
				OnPlayDefendCreatureMessage += addEvent as System.Action<PlayDefendCreatureOneWayMessage>;
				return true;

				// メイン：アタック対象選択のキャンセルを受け取った
				case "PlayDefendCreatureCancelMessage":
				OnPlayDefendCreatureCancelMessage += addEvent as System.Action<PlayDefendCreatureCancelOneWayMessage>;
				return true;

				// スキル発動通知OneWayメッセージを受け取った
				case "PlayDefendInstantMessage":
				OnPlayDefendInstantMessage += addEvent as System.Action<PlayDefendInstantOneWayMessage>;
				return true;

				// ディフェンス：効果選択の結果を受け取った
				case "PlayDefendChoiceMessage":
				OnPlayDefendChoiceMessage += addEvent as System.Action<PlayDefendChoiceOneWayMessage>;
				return true;

				// メイン：リーダースキルの発動を受け取った
				case "PlayMainLeaderSkillMessage":
				OnPlayMainLeaderSkillMessage += addEvent as System.Action<PlayMainLeaderSkillOneWayMessage>;
				return true;

				// メイン：装備スキルの発動を受け取った
				case "PlayMainEquipSkillMessage":
				OnPlayMainEquipSkillMessage += addEvent as System.Action<PlayMainEquipSkillOneWayMessage>;
				return true;

				// メイン：フィールドスキル発動通知OneWayメッセージを受け取った
				case "PlayCreatureSkillMessage":
				OnPlayCreatureSkillMessage += addEvent as System.Action<PlayCreatureSkillOneWayMessage>;
				return true;

				// チャット送信通知OneWayメッセージを受け取った
				case "PlayChatMessage":
				// PlayChatMessage needs Action<PlayChatOneWayMessage>; the key "PlayChat" further
				// down needs Action<PlayChatNotify>.
				OnPlayChatMessage += addEvent as System.Action<PlayChatOneWayMessage>;
				return true;

				// タイムチャック起動中通知OneWayメッセージを受け取った
				case "TimeCheckStartMessage":
				OnTimeCheckStartMessage += addEvent as System.Action<TimeCheckStartOneWayMessage>;
				return true;

				// タイムチャック終了通知OneWayメッセージを受け取った
				case "TimeCheckEndMessage":
				OnTimeCheckEndMessage += addEvent as System.Action<TimeCheckEndOneWayMessage>;
				return true;

				// ルーム入室通知OneWayメッセージを受け取った
				case "RoomEnterMessage":
				// RoomEnterMessage has no Notify twin in this switch, unlike RoomLeaveMessage and
				// RoomChatMessage.
				OnRoomEnterMessage += addEvent as System.Action<RoomEnterOneWayMessage>;
				return true;

				// ルーム退室通知OneWayメッセージを受け取った
				case "RoomLeaveMessage":
				OnRoomLeaveMessage += addEvent as System.Action<RoomLeaveOneWayMessage>;
				return true;

				// ルーム対戦チャット送信OneWayメッセージを受け取った
				case "RoomChatMessage":
				OnRoomChatMessage += addEvent as System.Action<RoomChatOneWayMessage>;
				return true;

				// チャットチャンネル切り替え通知を受け取った	
				case "ChatChannelChange":
				// From here on the keys drop the Message suffix and the casts target the ...Notify
				// payload types.
				OnChatChannelChange += addEvent as System.Action<ChatChannelChangeNotify>;
				return true;

				// タイムチャック終了通知を受け取った	
				case "TimeCheckEnd":
				OnTimeCheckEnd += addEvent as System.Action<TimeCheckEndNotify>;
				return true;

				// タイムチャック起動中通知を受け取った	
				case "TimeCheckStart":
				OnTimeCheckStart += addEvent as System.Action<TimeCheckStartNotify>;
				return true;

				// ユーザログイン2通知を受け取った	
				case "LoginEx":
				// LoginEx is matched exactly; "Login" and "PlatformLogin" have their own cases
				// further down.
				OnLoginEx += addEvent as System.Action<LoginExNotify>;
				return true;

				// NFCデッキ削除を受け取った	
				case "NFCDeckRemove":
				// The six NFC keys start here; each takes its own ...Notify payload type, so a
				// handler for all of them must be added six times.
				OnNFCDeckRemove += addEvent as System.Action<NFCDeckRemoveNotify>;
				return true;

				// NFCデッキカード削除を受け取った	
				case "NFCDeckCardRemove":
				OnNFCDeckCardRemove += addEvent as System.Action<NFCDeckCardRemoveNotify>;
				return true;

				// NFCデッキカード追加通知を受け取った	
				case "NFCDeckCardAdd":
				OnNFCDeckCardAdd += addEvent as System.Action<NFCDeckCardAddNotify>;
				return true;

				// NFCデッキ追加を受け取った	
				case "NFCDeckAdd":
				OnNFCDeckAdd += addEvent as System.Action<NFCDeckAddNotify>;
				return true;

				// NFCカード削除通知を受け取った	
				case "NFCCardRemove":
				OnNFCCardRemove += addEvent as System.Action<NFCCardRemoveNotify>;
				return true;

				// 通知:NFCカード追加通知を受け取った	
				case "NFCCardAdd":
				OnNFCCardAdd += addEvent as System.Action<NFCCardAddNotify>;
				return true;

				// プラットフォームログインを受け取った	
				case "PlatformLogin":
				OnPlatformLogin += addEvent as System.Action<PlatformLoginNotify>;
				return true;

				// プレイヤーのチャット送信通知を受け取った	
				case "PlayChat":
				OnPlayChat += addEvent as System.Action<PlayChatNotify>;
				return true;

				// ディフェンス：効果選択の結果通知を受け取った	
				case "PlayDefendChoice":
				OnPlayDefendChoice += addEvent as System.Action<PlayDefendChoiceNotify>;
				return true;

				// 瞬発スキル発動通知を受け取った	
				case "PlayAttackInstant":
				OnPlayAttackInstant += addEvent as System.Action<PlayAttackInstantNotify>;
				return true;

				// ゲーム中チャット送信通知を受け取った	
				case "Chat":
				// "Chat" is matched exactly, so AddEvent("Chat", h) never lands on OnChatMessage
				// or OnChatChannelChange.
				OnChat += addEvent as System.Action<ChatNotify>;
				return true;

				// スキル発動通知を受け取った	
				case "PlayDefendInstant":
				OnPlayDefendInstant += addEvent as System.Action<PlayDefendInstantNotify>;
				return true;

				// アタック対象選択キャンセル通知を受け取った	
				case "PlayDefendCreatureCancel":
				OnPlayDefendCreatureCancel += addEvent as System.Action<PlayDefendCreatureCancelNotify>;
				return true;

				// アタック対象選択通知を受け取った	
				case "PlayDefendCreature":
				OnPlayDefendCreature += addEvent as System.Action<PlayDefendCreatureNotify>;
				return true;

				// アタック対象選択キャンセル通知を受け取った	
				case "PlayAttackCreatureCancel":
				OnPlayAttackCreatureCancel += addEvent as System.Action<PlayAttackCreatureCancelNotify>;
				return true;

				// アタック対象選択通知を受け取った	
				case "PlayAttackCreature":
				OnPlayAttackCreature += addEvent as System.Action<PlayAttackCreatureNotify>;
				return true;

				// アタック：効果選択の結果通知を受け取った	
				case "PlayAttackChoice":
				OnPlayAttackChoice += addEvent as System.Action<PlayAttackChoiceNotify>;
				return true;

				// マリガン：効果選択の結果通知を受け取った	
				case "PlayMainChoice":
				OnPlayMainChoice += addEvent as System.Action<PlayMainChoiceNotify>;
				return true;

				// フィールドスキル発動通知を受け取った	
				case "PlayCreatureSkill":
				OnPlayCreatureSkill += addEvent as System.Action<PlayCreatureSkillNotify>;
				return true;

				// トリガー選択通知を受け取った	
				case "PlayMainTriggerChoice":
				// "PlayMainTriggerChoice" takes PlayMainTriggerChoiceNotify; the OneWay case for
				// the same choice is "PlayTriggerChoiceMessage".
				OnPlayMainTriggerChoice += addEvent as System.Action<PlayMainTriggerChoiceNotify>;
				return true;

				// マリガン：フォーカス設置通知を受け取った	
				case "PlayMainFocus":
				OnPlayMainFocus += addEvent as System.Action<PlayMainFocusNotify>;
				return true;

				// メイン：クリーチャー設置通知を受け取った	
				case "PlayMainCreature":
				OnPlayMainCreature += addEvent as System.Action<PlayMainCreatureNotify>;
				return true;

				// マリガン：装備設置通知を受け取った	
				case "PlayMainEquip":
				OnPlayMainEquip += addEvent as System.Action<PlayMainEquipNotify>;
				return true;

				// メイン:リーダースキルを発動通知を受け取った	
				case "PlayMainLeaderSkill":
				OnPlayMainLeaderSkill += addEvent as System.Action<PlayMainLeaderSkillNotify>;
				return true;

				// プレイヤーPASS リカバリーターンを呼ぶ通知を受け取った	
				case "PlayRecoveryTurnOver":
				// First of the four turn-over cases; each is keyed by its own phase word and adds
				// to its own field.
				OnPlayRecoveryTurnOver += addEvent as System.Action<PlayRecoveryTurnOverNotify>;
				return true;

				// プレイヤーPASS ディフェンスターンを呼ぶ通知を受け取った	
				case "PlayDefendTurnOver":
				OnPlayDefendTurnOver += addEvent as System.Action<PlayDefendTurnOverNotify>;
				return true;

				// プレイヤーPASS アタックターンを呼ぶ通知を受け取った	
				case "PlayAttackTurnOver":
				OnPlayAttackTurnOver += addEvent as System.Action<PlayAttackTurnOverNotify>;
				return true;

				// 装備スキル発動通知を受け取った	
				case "PlayMainEquipSkill":
				OnPlayMainEquipSkill += addEvent as System.Action<PlayMainEquipSkillNotify>;
				return true;

				// ゲーム中チャット送信OneWayメッセージを受け取った	
				case "RoomChat":
				OnRoomChat += addEvent as System.Action<RoomChatNotify>;
				return true;

				// プレイヤーPASS メインターンを呼ぶ通知を受け取った	
				case "PlayMainTurnOver":
				OnPlayMainTurnOver += addEvent as System.Action<PlayMainTurnOverNotify>;
				return true;

				// NFCデッキ編集を受け取った	
				case "DeckEdit":
				// DeckEdit sits apart from the NFC keys in this switch but is a deck change key
				// all the same, with its own field.
				OnDeckEdit += addEvent as System.Action<DeckEditNotify>;
				return true;

				// ルーム退室通知を受け取った	
				case "RoomLeave":
				OnRoomLeave += addEvent as System.Action<RoomLeaveNotify>;
				return true;

				// エイリアンログインを受け取った	
				case "Login":
				OnLogin += addEvent as System.Action<LoginNotify>;
				return true;

				// エイリアンログイン2通知を受け取った	
				case "RoomQuick":
				OnRoomQuick += addEvent as System.Action<RoomQuickNotify>;
				return true;

				// マリガン：準備完了通知を受け取った	
				case "PlayMulligan":
				OnPlayMulligan += addEvent as System.Action<PlayMulliganNotify>;
				return true;

				// エイリアンログイン3通知を受け取った	
				case "UserCreate":
				// Last case; a key bound in OnSessionSetting without a case here makes AddEvent
				// for that key return false.
				OnUserCreate += addEvent as System.Action<UserCreateNotify>;
				return true;

				// An unknown name returns false and subscribes nothing. That result is the only
				// signal that a name is missing from this switch.
				default:
				return false;
			}
		}

		/// <summary>
		/// Delegateの削除
		/// </summary>
		/// <returns></returns>
		public override bool RemoveEvent(string name, object removeEvent)
		{
			// Removal takes an object, so no compile-time type check is made. A delegate of the
			// wrong type is cast to null, nothing is removed, and true is still returned.
			switch (name)
			{

				// チャット送信OneWayメッセージを受け取った
				case "ChatMessage":
				// Removal matches by delegate equality: the same target and method as the one
				// added. A fresh lambda with the same body does not match and leaves the original
				// subscribed. Removing a handler that was never added leaves the field unchanged.
				OnChatMessage -= removeEvent as System.Action<ChatOneWayMessage>;
				return true;

				// システムチャット送信OneWayメッセージを受け取った
				case "SystemChatMessage":
				// SystemChatMessage shares ChatOneWayMessage with ChatMessage; removing a handler
				// here leaves it on OnChatMessage if it was also added there.
				OnSystemChatMessage -= removeEvent as System.Action<ChatOneWayMessage>;
				return true;

				// ゲーム開始awayメッセージを受け取った
				case "StartPlayMessage":
				// -= takes off the last occurrence of the delegate, so a handler added twice under
				// StartPlayMessage needs two RemoveEvent calls before it stops running.
				OnStartPlayMessage -= removeEvent as System.Action<StartPlayOneWayMessage>;
				return true;

				// ゲーム終了Messageを受け取った
				case "EndPlayMessage":
				// Removing the only handler leaves OnEndPlayMessage null, the same state as before
				// any AddEvent.
				OnEndPlayMessage -= removeEvent as System.Action<EndPlayOneWayMessage>;
				return true;

				// ゲームコイントス時開始Messageを受け取った
				case "StartPlayCoinMessage":
				// A null removeEvent casts to null, and -= null leaves the field as it is.
				OnStartPlayCoinMessage -= removeEvent as System.Action<StartPlayCoinOneWayMessage>;
				return true;

				// ゲームコイントス時終了Messageを受け取った
				case "EndPlayCoinMessage":
				// If removeEvent is itself a combined delegate of several handlers, it is removed
				// only when that exact sequence appears in the field's list; otherwise nothing
				// changes.
				OnEndPlayCoinMessage -= removeEvent as System.Action<EndPlayCoinOneWayMessage>;
				return true;

				// マリガン時開始Messageを受け取った
				case "StartPlayMulliganMessage":
				// Worked example: add h1 then h2 under "StartPlayMulliganMessage", then remove h1;
				// the field keeps h2 alone.
				OnStartPlayMulliganMessage -= removeEvent as System.Action<StartPlayMulliganOneWayMessage>;
				return true;

				// マリガン時終了Messageを受け取った
				case "EndPlayMulliganMessage":
				// Because the fields are public, a direct assignment elsewhere can replace the
				// list, and a later RemoveEvent then finds nothing to take off.
				OnEndPlayMulliganMessage -= removeEvent as System.Action<EndPlayMulliganOneWayMessage>;
				return true;

				// ソウル時開始Messageを受け取った
				case "StartPlaySoulMessage":
				// Removing under "StartPlaySoulMessage" does not touch OnEndPlaySoulMessage; each
				// half of the phase is detached on its own.
				OnStartPlaySoulMessage -= removeEvent as System.Action<StartPlaySoulOneWayMessage>;
				return true;

				// ソウル時終了Messageを受け取った
				case "EndPlaySoulMessage":
				OnEndPlaySoulMessage -= removeEvent as System.Action<EndPlaySoulOneWayMessage>;
				return true;

				// メイン時開始Messageを受け取った
				case "StartPlayMainMessage":
				// Removing under "StartPlayMainMessage" does not touch handlers added under
				// "PlayMainTurnOver" or any other main-phase key.
				OnStartPlayMainMessage -= removeEvent as System.Action<StartPlayMainOneWayMessage>;
				return true;

				// メイン時終了Messageを受け取った
				case "EndPlayMainMessage":
				OnEndPlayMainMessage -= removeEvent as System.Action<EndPlayMainOneWayMessage>;
				return true;

				// アタック時開始Messageを受け取った
				case "StartPlayAttackMessage":
				OnStartPlayAttackMessage -= removeEvent as System.Action<StartPlayAttackOneWayMessage>;
				return true;

				// アタック時終了Messageを受け取った
				case "EndPlayAttackMessage":
				OnEndPlayAttackMessage -= removeEvent as System.Action<EndPlayAttackOneWayMessage>;
				return true;

				// ディフェンス時開始Messageを受け取った
				case "StartPlayDefendMessage":
				// A delegate removed from OnStartPlayDefendMessage still runs in an invocation
				// that is already in progress, because that invocation uses the list it started
				// with.
				OnStartPlayDefendMessage -= removeEvent as System.Action<StartPlayDefendOneWayMessage>;
				return true;

				// ディフェンス時終了Messageを受け取った
				case "EndPlayDefendMessage":
				OnEndPlayDefendMessage -= removeEvent as System.Action<EndPlayDefendOneWayMessage>;
				return true;

				// バトル時開始Messageを受け取った
				case "StartPlayBattleMessage":
				OnStartPlayBattleMessage -= removeEvent as System.Action<StartPlayBattleOneWayMessage>;
				return true;

				// バトル時終了Messageを受け取った
				case "EndPlayBattleMessage":
				OnEndPlayBattleMessage -= removeEvent as System.Action<EndPlayBattleOneWayMessage>;
				return true;

				// リカバリー時開始Messageを受け取った
				case "StartPlayRecoveryMessage":
				OnStartPlayRecoveryMessage -= removeEvent as System.Action<StartPlayRecoveryOneWayMessage>;
				return true;

				// リカバリー時終了Messageを受け取った
				case "EndPlayRecoveryMessage":
				OnEndPlayRecoveryMessage -= removeEvent as System.Action<EndPlayRecoveryOneWayMessage>;
				return true;

				// ゲーム開始前演出OneWayメッセージを受け取った
				case "StartEndMessage":
				// StartEndMessage removal needs an Action<StartEndOneWayMessage>; the same handler
				// object is what must be passed back.
				OnStartEndMessage -= removeEvent as System.Action<StartEndOneWayMessage>;
				return true;

				// ゲーム終了演出OneWayメッセージを受け取った
				case "EndEndMessage":
				OnEndEndMessage -= removeEvent as System.Action<EndEndOneWayMessage>;
				return true;

				// メイン：クリーチャー設置通知OneWayメッセージを受け取った
				case "PlayMainCreatureMessage":
				// First in-play OneWay removal; a handler added under the twin key without the
				// suffix stays subscribed there.
				OnPlayMainCreatureMessage -= removeEvent as System.Action<PlayMainCreatureOneWayMessage>;
				return true;

				// メイン：フォーカス設置通知OneWayメッセージを受け取った
				case "PlayMainFocusMessage":
				OnPlayMainFocusMessage -= removeEvent as System.Action<PlayMainFocusOneWayMessage>;
				return true;

				// メイン：装備設置通知OneWayメッセージを受け取った
				case "PlayMainEquipMessage":
				OnPlayMainEquipMessage -= removeEvent as System.Action<PlayMainEquipOneWayMessage>;
				return true;

				// メイン：トリガー選択通知OneWayメッセージを受け取った
				case "PlayTriggerChoiceMessage":
				OnPlayTriggerChoiceMessage -= removeEvent as System.Action<PlayTriggerChoiceOneWayMessage>;
				return true;

				// メイン：効果選択通知OneWayメッセージを受け取った
				case "PlayMainChoiceMessage":
				OnPlayMainChoiceMessage -= removeEvent as System.Action<PlayMainChoiceOneWayMessage>;
				return true;

				// メイン：アタック対象の選択を受け取った
				case "PlayAttackCreatureMessage":
				OnPlayAttackCreatureMessage -= removeEvent as System.Action<PlayAttackCreatureOneWayMessage>;
				return true;

				// メイン：アタック対象選択のキャンセルを受け取った
				case "PlayAttackCreatureCancelMessage":
				OnPlayAttackCreatureCancelMessage -= removeEvent as System.Action<PlayAttackCreatureCancelOneWayMessage>;
				return true;

				// 瞬発スキル発動通知OneWayメッセージを受け取った
				case "PlayAttackInstantMessage":
				OnPlayAttackInstantMessage -= removeEvent as System.Action<PlayAttackInstantOneWayMessage>;
				return true;

				// アタック:効果選択の結果を受け取った
				case "PlayAttackChoiceMessage":
				OnPlayAttackChoiceMessage -= removeEvent as System.Action<PlayAttackChoiceOneWayMessage>;
				return true;

				// メイン：アタック対象の選択を受け取った
				case "PlayDefendCreatureMessage":
				OnPlayDefendCreatureMessage -= removeEvent as System.Action<PlayDefendCreatureOneWayMessage>;
				return true;

				// メイン：アタック対象選択のキャンセルを受け取った
				case "PlayDefendCreatureCancelMessage":
				OnPlayDefendCreatureCancelMessage -= removeEvent as System.Action<PlayDefendCreatureCancelOneWayMessage>;
				return true;

				// スキル発動通知OneWayメッセージを受け取った
				case "PlayDefendInstantMessage":
				OnPlayDefendInstantMessage -= removeEvent as System.Action<PlayDefendInstantOneWayMessage>;
				return true;

				// ディフェンス：効果選択の結果を受け取った
				case "PlayDefendChoiceMessage":
				OnPlayDefendChoiceMessage -= removeEvent as System.Action<PlayDefendChoiceOneWayMessage>;
				return true;

				// メイン：リーダースキルの発動を受け取った
				case "PlayMainLeaderSkillMessage":
				OnPlayMainLeaderSkillMessage -= removeEvent as System.Action<PlayMainLeaderSkillOneWayMessage>;
				return true;

				// メイン：装備スキルの発動を受け取った
				case "PlayMainEquipSkillMessage":
				OnPlayMainEquipSkillMessage -= removeEvent as System.Action<PlayMainEquipSkillOneWayMessage>;
				return true;

				// メイン：フィールドスキル発動通知OneWayメッセージを受け取った
				case "PlayCreatureSkillMessage":
				OnPlayCreatureSkillMessage -= removeEvent as System.Action<PlayCreatureSkillOneWayMessage>;
				return true;

				// チャット送信通知OneWayメッセージを受け取った
				case "PlayChatMessage":
				// Removing under "PlayChatMessage" leaves any handler on OnPlayChat in place.
				OnPlayChatMessage -= removeEvent as System.Action<PlayChatOneWayMessage>;
				return true;

				// タイムチャック起動中通知OneWayメッセージを受け取った
				case "TimeCheckStartMessage":
				OnTimeCheckStartMessage -= removeEvent as System.Action<TimeCheckStartOneWayMessage>;
				return true;

				// タイムチャック終了通知OneWayメッセージを受け取った
				case "TimeCheckEndMessage":
				OnTimeCheckEndMessage -= removeEvent as System.Action<TimeCheckEndOneWayMessage>;
				return true;

				// ルーム入室通知OneWayメッセージを受け取った
				case "RoomEnterMessage":
				// RoomEnterMessage has no Notify twin, so this is the only place to detach a
				// room-entry handler.
				OnRoomEnterMessage -= removeEvent as System.Action<RoomEnterOneWayMessage>;
				return true;

				// ルーム退室通知OneWayメッセージを受け取った
				case "RoomLeaveMessage":
				OnRoomLeaveMessage -= removeEvent as System.Action<RoomLeaveOneWayMessage>;
				return true;

				// ルーム対戦チャット送信OneWayメッセージを受け取った
				case "RoomChatMessage":
				OnRoomChatMessage -= removeEvent as System.Action<RoomChatOneWayMessage>;
				return true;

				// チャットチャンネル切り替え通知を受け取った	
				case "ChatChannelChange":
				// First Notify-style removal; from here the casts target ...Notify payload types.
				OnChatChannelChange -= removeEvent as System.Action<ChatChannelChangeNotify>;
				return true;

				// タイムチャック終了通知を受け取った	
				case "TimeCheckEnd":
				OnTimeCheckEnd -= removeEvent as System.Action<TimeCheckEndNotify>;
				return true;

				// タイムチャック起動中通知を受け取った	
				case "TimeCheckStart":
				OnTimeCheckStart -= removeEvent as System.Action<TimeCheckStartNotify>;
				return true;

				// ユーザログイン2通知を受け取った	
				case "LoginEx":
				OnLoginEx -= removeEvent as System.Action<LoginExNotify>;
				return true;

				// NFCデッキ削除を受け取った	
				case "NFCDeckRemove":
				OnNFCDeckRemove -= removeEvent as System.Action<NFCDeckRemoveNotify>;
				return true;

				// NFCデッキカード削除を受け取った	
				case "NFCDeckCardRemove":
				OnNFCDeckCardRemove -= removeEvent as System.Action<NFCDeckCardRemoveNotify>;
				return true;

				// NFCデッキカード追加通知を受け取った	
				case "NFCDeckCardAdd":
				OnNFCDeckCardAdd -= removeEvent as System.Action<NFCDeckCardAddNotify>;
				return true;

				// NFCデッキ追加を受け取った	
				case "NFCDeckAdd":
				OnNFCDeckAdd -= removeEvent as System.Action<NFCDeckAddNotify>;
				return true;

				// NFCカード削除通知を受け取った	
				case "NFCCardRemove":
				OnNFCCardRemove -= removeEvent as System.Action<NFCCardRemoveNotify>;
				return true;

				// 通知:NFCカード追加通知を受け取った	
				case "NFCCardAdd":
				OnNFCCardAdd -= removeEvent as System.Action<NFCCardAddNotify>;
				return true;

				// プラットフォームログインを受け取った	
				case "PlatformLogin":
				OnPlatformLogin -= removeEvent as System.Action<PlatformLoginNotify>;
				return true;

				// プレイヤーのチャット送信通知を受け取った	
				case "PlayChat":
				OnPlayChat -= removeEvent as System.Action<PlayChatNotify>;
				return true;

				// ディフェンス：効果選択の結果通知を受け取った	
				case "PlayDefendChoice":
				OnPlayDefendChoice -= removeEvent as System.Action<PlayDefendChoiceNotify>;
				return true;

				// 瞬発スキル発動通知を受け取った	
				case "PlayAttackInstant":
				OnPlayAttackInstant -= removeEvent as System.Action<PlayAttackInstantNotify>;
				return true;

				// ゲーム中チャット送信通知を受け取った	
				case "Chat":
				// "Chat" is removed only from OnChat; the exact match keeps OnChatMessage and
				// OnChatChannelChange untouched.
				OnChat -= removeEvent as System.Action<ChatNotify>;
				return true;

				// スキル発動通知を受け取った	
				case "PlayDefendInstant":
				OnPlayDefendInstant -= removeEvent as System.Action<PlayDefendInstantNotify>;
				return true;

				// アタック対象選択キャンセル通知を受け取った	
				case "PlayDefendCreatureCancel":
				OnPlayDefendCreatureCancel -= removeEvent as System.Action<PlayDefendCreatureCancelNotify>;
				return true;

				// アタック対象選択通知を受け取った	
				case "PlayDefendCreature":
				OnPlayDefendCreature -= removeEvent as System.Action<PlayDefendCreatureNotify>;
				return true;

				// アタック対象選択キャンセル通知を受け取った	
				case "PlayAttackCreatureCancel":
				OnPlayAttackCreatureCancel -= removeEvent as System.Action<PlayAttackCreatureCancelNotify>;
				return true;

				// アタック対象選択通知を受け取った	
				case "PlayAttackCreature":
				OnPlayAttackCreature -= removeEvent as System.Action<PlayAttackCreatureNotify>;
				return true;

				// アタック：効果選択の結果通知を受け取った	
				case "PlayAttackChoice":
				OnPlayAttackChoice -= removeEvent as System.Action<PlayAttackChoiceNotify>;
				return true;

				// マリガン：効果選択の結果通知を受け取った	
				case "PlayMainChoice":
				OnPlayMainChoice -= removeEvent as System.Action<PlayMainChoiceNotify>;
				return true;

				// フィールドスキル発動通知を受け取った	
				case "PlayCreatureSkill":
				OnPlayCreatureSkill -= removeEvent as System.Action<PlayCreatureSkillNotify>;
				return true;

				// トリガー選択通知を受け取った	
				case "PlayMainTriggerChoice":
				// "PlayMainTriggerChoice" removal leaves a handler on OnPlayTriggerChoiceMessage
				// in place.
				OnPlayMainTriggerChoice -= removeEvent as System.Action<PlayMainTriggerChoiceNotify>;
				return true;

				// マリガン：フォーカス設置通知を受け取った	
				case "PlayMainFocus":
				OnPlayMainFocus -= removeEvent as System.Action<PlayMainFocusNotify>;
				return true;

				// メイン：クリーチャー設置通知を受け取った	
				case "PlayMainCreature":
				OnPlayMainCreature -= removeEvent as System.Action<PlayMainCreatureNotify>;
				return true;

				// マリガン：装備設置通知を受け取った	
				case "PlayMainEquip":
				OnPlayMainEquip -= removeEvent as System.Action<PlayMainEquipNotify>;
				return true;

				// メイン:リーダースキルを発動通知を受け取った	
				case "PlayMainLeaderSkill":
				OnPlayMainLeaderSkill -= removeEvent as System.Action<PlayMainLeaderSkillNotify>;
				return true;

				// プレイヤーPASS リカバリーターンを呼ぶ通知を受け取った	
				case "PlayRecoveryTurnOver":
				// Each turn-over key is removed separately; detaching from "PlayRecoveryTurnOver"
				// leaves the defend, attack and main turn-over fields as they were.
				OnPlayRecoveryTurnOver -= removeEvent as System.Action<PlayRecoveryTurnOverNotify>;
				return true;

				// プレイヤーPASS ディフェンスターンを呼ぶ通知を受け取った	
				case "PlayDefendTurnOver":
				OnPlayDefendTurnOver -= removeEvent as System.Action<PlayDefendTurnOverNotify>;
				return true;

				// プレイヤーPASS アタックターンを呼ぶ通知を受け取った	
				case "PlayAttackTurnOver":
				OnPlayAttackTurnOver -= removeEvent as System.Action<PlayAttackTurnOverNotify>;
				return true;

				// 装備スキル発動通知を受け取った	
				case "PlayMainEquipSkill":
				OnPlayMainEquipSkill -= removeEvent as System.Action<PlayMainEquipSkillNotify>;
				return true;

				// ゲーム中チャット送信OneWayメッセージを受け取った	
				case "RoomChat":
				OnRoomChat -= removeEvent as System.Action<RoomChatNotify>;
				return true;

				// プレイヤーPASS メインターンを呼ぶ通知を受け取った	
				case "PlayMainTurnOver":
				OnPlayMainTurnOver -= removeEvent as System.Action<PlayMainTurnOverNotify>;
				return true;

				// NFCデッキ編集を受け取った	
				case "DeckEdit":
				OnDeckEdit -= removeEvent as System.Action<DeckEditNotify>;
				return true;

				// ルーム退室通知を受け取った	
				case "RoomLeave":
				OnRoomLeave -= removeEvent as System.Action<RoomLeaveNotify>;
				return true;

				// エイリアンログインを受け取った	
				case "Login":
				OnLogin -= removeEvent as System.Action<LoginNotify>;
				return true;

				// エイリアンログイン2通知を受け取った	
				case "RoomQuick":
				OnRoomQuick -= removeEvent as System.Action<RoomQuickNotify>;
				return true;

				// マリガン：準備完了通知を受け取った	
				case "PlayMulligan":
				OnPlayMulligan -= removeEvent as System.Action<PlayMulliganNotify>;
				return true;

				// エイリアンログイン3通知を受け取った	
				case "UserCreate":
				// Last removal case; a key with a case in AddEvent but none here could be attached
				// and never detached, so the two switches must list the same names.
				OnUserCreate -= removeEvent as System.Action<UserCreateNotify>;
				return true;

				// An unknown name returns false and leaves every field untouched.
				default:
				return false;
			}
		}
		#endregion

		#region MiniJson変換

		/// <summary>
		/// NotifyのMiniJson変換
		/// </summary>
		/// <returns></returns>
		public override object DeserializeObject(string json, System.Type type) {
			// 継承クラスから実施
			object o = base.DeserializeObject(json, type);

			// A null result from the base means the base did not handle this type, and the
			// type-specific decoding below takes over.
			if (o != null) {
				// Worked case: if base.DeserializeObject already returns an object for
				// StartPlayOneWayMessage, that object is returned here and the
				// StartPlayOneWayMessage case below is never reached.
				return o;
			}

			//このクラス独自のパラメーター解析
			Dictionary<string, object> dic = (Dictionary<string, object>)Json.Deserialize(json);

			// The match uses Type.Name, which has no namespace. Two payload types with the same
			// short name in different namespaces would take the same case.
			switch ( type.Name ) {

						// Each case builds a fresh instance and lets the matching MiniJsonConvert
						// method fill it from the dictionary. A new payload type needs a case here
						// as well as entries in the three tables above.
						case "ChatOneWayMessage":
				{
				// Reaching this case means the parse result above passed the cast to
				// Dictionary<string, object>; a JSON text whose top level is an array, string or
				// number would have thrown InvalidCastException there instead.
				ChatOneWayMessage val = new ChatOneWayMessage ();
				// ref lets the converter replace val as well as fill it; the return below gives
				// whatever val holds after the call.
				MiniJsonConvert.Deserialize_ChatOneWayMessage(ref val, dic);
				// This one case serves both ChatMessage and SystemChatMessage, because both are
				// bound with ChatOneWayMessage and the switch sees only the type name.
				return val;
				}
						// Type.Name is the class name, so the wire key "StartPlayMessage" never
						// appears here; this case matches the payload class StartPlayOneWayMessage
						// instead.
						case "StartPlayOneWayMessage":
				{
				// Each case body sits in its own braces, so every case can declare a local named
				// val without clashing with the others.
				StartPlayOneWayMessage val = new StartPlayOneWayMessage ();
				MiniJsonConvert.Deserialize_StartPlayOneWayMessage(ref val, dic);
				return val;
				}
						// Every case ends in return, which C# requires in place of a fall-through,
						// so exactly one converter runs per call.
						case "EndPlayOneWayMessage":
				{
				EndPlayOneWayMessage val = new EndPlayOneWayMessage ();
				MiniJsonConvert.Deserialize_EndPlayOneWayMessage(ref val, dic);
				return val;
				}
						// The JSON is parsed before the switch, so the dictionary is built even
						// for a type that ends up in no case and returns null.
						case "StartPlayCoinOneWayMessage":
				{
				StartPlayCoinOneWayMessage val = new StartPlayCoinOneWayMessage ();
				MiniJsonConvert.Deserialize_StartPlayCoinOneWayMessage(ref val, dic);
				return val;
				}
						// Coin end decodes through its own converter; the Start and End payloads
						// for the coin toss share no case.
						case "EndPlayCoinOneWayMessage":
				{
				EndPlayCoinOneWayMessage val = new EndPlayCoinOneWayMessage ();
				MiniJsonConvert.Deserialize_EndPlayCoinOneWayMessage(ref val, dic);
				return val;
				}
						// Mulligan start is decoded by type name StartPlayMulliganOneWayMessage;
						// the Notify payload PlayMulliganNotify has its own case further down.
						case "StartPlayMulliganOneWayMessage":
				{
				StartPlayMulliganOneWayMessage val = new StartPlayMulliganOneWayMessage ();
				MiniJsonConvert.Deserialize_StartPlayMulliganOneWayMessage(ref val, dic);
				return val;
				}
						case "EndPlayMulliganOneWayMessage":
				{
				EndPlayMulliganOneWayMessage val = new EndPlayMulliganOneWayMessage ();
				MiniJsonConvert.Deserialize_EndPlayMulliganOneWayMessage(ref val, dic);
				return val;
				}
						// Soul start; a payload class renamed without changing this label is no
						// longer matched and DeserializeObject returns null for it.
						case "StartPlaySoulOneWayMessage":
				{
				StartPlaySoulOneWayMessage val = new StartPlaySoulOneWayMessage ();
				MiniJsonConvert.Deserialize_StartPlaySoulOneWayMessage(ref val, dic);
				return val;
				}
						case "EndPlaySoulOneWayMessage":
				{
				EndPlaySoulOneWayMessage val = new EndPlaySoulOneWayMessage ();
				MiniJsonConvert.Deserialize_EndPlaySoulOneWayMessage(ref val, dic);
				return val;
				}
						// The Main phase start payload; its wire key is "StartPlayMainMessage",
						// but the match here is on the class name.
						case "StartPlayMainOneWayMessage":
				{
				StartPlayMainOneWayMessage val = new StartPlayMainOneWayMessage ();
				MiniJsonConvert.Deserialize_StartPlayMainOneWayMessage(ref val, dic);
				return val;
				}
						case "EndPlayMainOneWayMessage":
				{
				EndPlayMainOneWayMessage val = new EndPlayMainOneWayMessage ();
				MiniJsonConvert.Deserialize_EndPlayMainOneWayMessage(ref val, dic);
				return val;
				}
						// Attack start; the dictionary handed over is the one parsed from this
						// call's JSON and is not shared with any other call.
						case "StartPlayAttackOneWayMessage":
				{
				StartPlayAttackOneWayMessage val = new StartPlayAttackOneWayMessage ();
				MiniJsonConvert.Deserialize_StartPlayAttackOneWayMessage(ref val, dic);
				return val;
				}
						case "EndPlayAttackOneWayMessage":
				{
				EndPlayAttackOneWayMessage val = new EndPlayAttackOneWayMessage ();
				MiniJsonConvert.Deserialize_EndPlayAttackOneWayMessage(ref val, dic);
				return val;
				}
						// Defend start; each converter receives the whole top-level dictionary,
						// not a sub-object.
						case "StartPlayDefendOneWayMessage":
				{
				StartPlayDefendOneWayMessage val = new StartPlayDefendOneWayMessage ();
				MiniJsonConvert.Deserialize_StartPlayDefendOneWayMessage(ref val, dic);
				return val;
				}
						case "EndPlayDefendOneWayMessage":
				{
				EndPlayDefendOneWayMessage val = new EndPlayDefendOneWayMessage ();
				MiniJsonConvert.Deserialize_EndPlayDefendOneWayMessage(ref val, dic);
				return val;
				}
						// Battle start; the instance is new for every call, so nothing from an
						// earlier decode carries over into val.
						case "StartPlayBattleOneWayMessage":
				{
				StartPlayBattleOneWayMessage val = new StartPlayBattleOneWayMessage ();
				MiniJsonConvert.Deserialize_StartPlayBattleOneWayMessage(ref val, dic);
				return val;
				}
						case "EndPlayBattleOneWayMessage":
				{
				EndPlayBattleOneWayMessage val = new EndPlayBattleOneWayMessage ();
				MiniJsonConvert.Deserialize_EndPlayBattleOneWayMessage(ref val, dic);
				return val;
				}
						// Recovery start; the label must equal the class name exactly, including
						// case.
						case "StartPlayRecoveryOneWayMessage":
				{
				StartPlayRecoveryOneWayMessage val = new StartPlayRecoveryOneWayMessage ();
				MiniJsonConvert.Deserialize_StartPlayRecoveryOneWayMessage(ref val, dic);
				return val;
				}
						case "EndPlayRecoveryOneWayMessage":
				{
				EndPlayRecoveryOneWayMessage val = new EndPlayRecoveryOneWayMessage ();
				MiniJsonConvert.Deserialize_EndPlayRecoveryOneWayMessage(ref val, dic);
				return val;
				}
						// StartEndOneWayMessage is decoded here; its wire key "StartEndMessage"
						// only appears in the binding and the subscription switches.
						case "StartEndOneWayMessage":
				{
				StartEndOneWayMessage val = new StartEndOneWayMessage ();
				MiniJsonConvert.Deserialize_StartEndOneWayMessage(ref val, dic);
				return val;
				}
						// EndEndOneWayMessage decodes through Deserialize_EndEndOneWayMessage; the
						// doubled word is part of the class name as well as the key.
						case "EndEndOneWayMessage":
				{
				EndEndOneWayMessage val = new EndEndOneWayMessage ();
				MiniJsonConvert.Deserialize_EndEndOneWayMessage(ref val, dic);
				return val;
				}
						// First in-play OneWay payload; the Notify payload with the same stem,
						// PlayMainCreatureNotify, has its own case further down.
						case "PlayMainCreatureOneWayMessage":
				{
				PlayMainCreatureOneWayMessage val = new PlayMainCreatureOneWayMessage ();
				MiniJsonConvert.Deserialize_PlayMainCreatureOneWayMessage(ref val, dic);
				return val;
				}
						case "PlayMainFocusOneWayMessage":
				{
				PlayMainFocusOneWayMessage val = new PlayMainFocusOneWayMessage ();
				MiniJsonConvert.Deserialize_PlayMainFocusOneWayMessage(ref val, dic);
				return val;
				}
						case "PlayMainEquipOneWayMessage":
				{
				PlayMainEquipOneWayMessage val = new PlayMainEquipOneWayMessage ();
				MiniJsonConvert.Deserialize_PlayMainEquipOneWayMessage(ref val, dic);
				return val;
				}
						// The trigger choice payload class has no Main in its name; the Notify
						// class PlayMainTriggerChoiceNotify does.
						case "PlayTriggerChoiceOneWayMessage":
				{
				PlayTriggerChoiceOneWayMessage val = new PlayTriggerChoiceOneWayMessage ();
				MiniJsonConvert.Deserialize_PlayTriggerChoiceOneWayMessage(ref val, dic);
				return val;
				}
						case "PlayMainChoiceOneWayMessage":
				{
				PlayMainChoiceOneWayMessage val = new PlayMainChoiceOneWayMessage ();
				MiniJsonConvert.Deserialize_PlayMainChoiceOneWayMessage(ref val, dic);
				return val;
				}
						// Attack target selection; the cancel payload
						// PlayAttackCreatureCancelOneWayMessage is matched by the next case, not
						// this one.
						case "PlayAttackCreatureOneWayMessage":
				{
				PlayAttackCreatureOneWayMessage val = new PlayAttackCreatureOneWayMessage ();
				MiniJsonConvert.Deserialize_PlayAttackCreatureOneWayMessage(ref val, dic);
				return val;
				}
						case "PlayAttackCreatureCancelOneWayMessage":
				{
				PlayAttackCreatureCancelOneWayMessage val = new PlayAttackCreatureCancelOneWayMessage ();
				MiniJsonConvert.Deserialize_PlayAttackCreatureCancelOneWayMessage(ref val, dic);
				return val;
				}
						case "PlayAttackInstantOneWayMessage":
				{
				PlayAttackInstantOneWayMessage val = new PlayAttackInstantOneWayMessage ();
				MiniJsonConvert.Deserialize_PlayAttackInstantOneWayMessage(ref val, dic);
				return val;
				}
						case "PlayAttackChoiceOneWayMessage":
				{
				PlayAttackChoiceOneWayMessage val = new PlayAttackChoiceOneWayMessage ();
				MiniJsonConvert.Deserialize_PlayAttackChoiceOneWayMessage(ref val, dic);
				return val;
				}
						// Defend target selection payload; the Defend cases mirror the Attack
						// cases above one for one.
						case "PlayDefendCreatureOneWayMessage":
				{
				PlayDefendCreatureOneWayMessage val = new PlayDefendCreatureOneWayMessage ();
				MiniJsonConvert.Deserialize_PlayDefendCreatureOneWayMessage(ref val, dic);
				return val;
				}
						case "PlayDefendCreatureCancelOneWayMessage":
				{
				PlayDefendCreatureCancelOneWayMessage val = new PlayDefendCreatureCancelOneWayMessage ();
				MiniJsonConvert.Deserialize_PlayDefendCreatureCancelOneWayMessage(ref val, dic);
				return val;
				}
						case "PlayDefendInstantOneWayMessage":
				{
				PlayDefendInstantOneWayMessage val = new PlayDefendInstantOneWayMessage ();
				MiniJsonConvert.Deserialize_PlayDefendInstantOneWayMessage(ref val, dic);
				return val;
				}
						case "PlayDefendChoiceOneWayMessage":
				{
				PlayDefendChoiceOneWayMessage val = new PlayDefendChoiceOneWayMessage ();
				MiniJsonConvert.Deserialize_PlayDefendChoiceOneWayMessage(ref val, dic);
				return val;
				}
						case "PlayMainLeaderSkillOneWayMessage":
				{
				PlayMainLeaderSkillOneWayMessage val = new PlayMainLeaderSkillOneWayMessage ();
				MiniJsonConvert.Deserialize_PlayMainLeaderSkillOneWayMessage(ref val, dic);
				return val;
				}
						case "PlayMainEquipSkillOneWayMessage":
				{
				PlayMainEquipSkillOneWayMessage val = new PlayMainEquipSkillOneWayMessage ();
				MiniJsonConvert.Deserialize_PlayMainEquipSkillOneWayMessage(ref val, dic);
				return val;
				}
						// The creature skill payload class has no Main in its name, matching its
						// key.
						case "PlayCreatureSkillOneWayMessage":
				{
				PlayCreatureSkillOneWayMessage val = new PlayCreatureSkillOneWayMessage ();
				MiniJsonConvert.Deserialize_PlayCreatureSkillOneWayMessage(ref val, dic);
				return val;
				}
						// PlayChatOneWayMessage is decoded here; PlayChatNotify has a separate
						// case and converter.
						case "PlayChatOneWayMessage":
				{
				PlayChatOneWayMessage val = new PlayChatOneWayMessage ();
				MiniJsonConvert.Deserialize_PlayChatOneWayMessage(ref val, dic);
				return val;
				}
						case "TimeCheckStartOneWayMessage":
				{
				TimeCheckStartOneWayMessage val = new TimeCheckStartOneWayMessage ();
				MiniJsonConvert.Deserialize_TimeCheckStartOneWayMessage(ref val, dic);
				return val;
				}
						case "TimeCheckEndOneWayMessage":
				{
				TimeCheckEndOneWayMessage val = new TimeCheckEndOneWayMessage ();
				MiniJsonConvert.Deserialize_TimeCheckEndOneWayMessage(ref val, dic);
				return val;
				}
						// RoomEnterOneWayMessage is the only room-entry payload decoded in this
						// switch.
						case "RoomEnterOneWayMessage":
				{
				RoomEnterOneWayMessage val = new RoomEnterOneWayMessage ();
				MiniJsonConvert.Deserialize_RoomEnterOneWayMessage(ref val, dic);
				return val;
				}
						case "RoomLeaveOneWayMessage":
				{
				RoomLeaveOneWayMessage val = new RoomLeaveOneWayMessage ();
				MiniJsonConvert.Deserialize_RoomLeaveOneWayMessage(ref val, dic);
				return val;
				}
						// Room chat in OneWay form; RoomChatNotify is matched further down.
						case "RoomChatOneWayMessage":
				{
				RoomChatOneWayMessage val = new RoomChatOneWayMessage ();
				MiniJsonConvert.Deserialize_RoomChatOneWayMessage(ref val, dic);
				return val;
				}
						// First Notify payload; from here the labels end in Notify rather than
						// OneWayMessage.
						case "ChatChannelChangeNotify":
				{
				ChatChannelChangeNotify val = new ChatChannelChangeNotify ();
				MiniJsonConvert.Deserialize_ChatChannelChangeNotify(ref val, dic);
				return val;
				}
						// TimeCheckEndNotify and TimeCheckEndOneWayMessage are different classes
						// with different converters, even though their keys share a stem.
						case "TimeCheckEndNotify":
				{
				TimeCheckEndNotify val = new TimeCheckEndNotify ();
				MiniJsonConvert.Deserialize_TimeCheckEndNotify(ref val, dic);
				return val;
				}
						case "TimeCheckStartNotify":
				{
				TimeCheckStartNotify val = new TimeCheckStartNotify ();
				MiniJsonConvert.Deserialize_TimeCheckStartNotify(ref val, dic);
				return val;
				}
						// LoginExNotify; LoginNotify and PlatformLoginNotify have their own cases.
						case "LoginExNotify":
				{
				LoginExNotify val = new LoginExNotify ();
				MiniJsonConvert.Deserialize_LoginExNotify(ref val, dic);
				return val;
				}
						// First of the six NFC payloads, each with its own converter.
						case "NFCDeckRemoveNotify":
				{
				NFCDeckRemoveNotify val = new NFCDeckRemoveNotify ();
				MiniJsonConvert.Deserialize_NFCDeckRemoveNotify(ref val, dic);
				return val;
				}
						case "NFCDeckCardRemoveNotify":
				{
				NFCDeckCardRemoveNotify val = new NFCDeckCardRemoveNotify ();
				MiniJsonConvert.Deserialize_NFCDeckCardRemoveNotify(ref val, dic);
				return val;
				}
						case "NFCDeckCardAddNotify":
				{
				NFCDeckCardAddNotify val = new NFCDeckCardAddNotify ();
				MiniJsonConvert.Deserialize_NFCDeckCardAddNotify(ref val, dic);
				return val;
				}
						case "NFCDeckAddNotify":
				{
				NFCDeckAddNotify val = new NFCDeckAddNotify ();
				MiniJsonConvert.Deserialize_NFCDeckAddNotify(ref val, dic);
				return val;
				}
						case "NFCCardRemoveNotify":
				{
				NFCCardRemoveNotify val = new NFCCardRemoveNotify ();
				MiniJsonConvert.Deserialize_NFCCardRemoveNotify(ref val, dic);
				return val;
				}
						case "NFCCardAddNotify":
				{
				NFCCardAddNotify val = new NFCCardAddNotify ();
				MiniJsonConvert.Deserialize_NFCCardAddNotify(ref val, dic);
				return val;
				}
						case "PlatformLoginNotify":
				{
				PlatformLoginNotify val = new PlatformLoginNotify ();
				MiniJsonConvert.Deserialize_PlatformLoginNotify(ref val, dic);
				return val;
				}
						case "PlayChatNotify":
				{
				PlayChatNotify val = new PlayChatNotify ();
				MiniJsonConvert.Deserialize_PlayChatNotify(ref val, dic);
				return val;
				}
						case "PlayDefendChoiceNotify":
				{
				PlayDefendChoiceNotify val = new PlayDefendChoiceNotify ();
				MiniJsonConvert.Deserialize_PlayDefendChoiceNotify(ref val, dic);
				return val;
				}
						case "PlayAttackInstantNotify":
				{
				PlayAttackInstantNotify val = new PlayAttackInstantNotify ();
				MiniJsonConvert.Deserialize_PlayAttackInstantNotify(ref val, dic);
				return val;
				}
						// ChatNotify, the payload for the key "Chat"; ChatOneWayMessage, used by
						// two keys, is the first case of this switch.
						case "ChatNotify":
				{
				ChatNotify val = new ChatNotify ();
				MiniJsonConvert.Deserialize_ChatNotify(ref val, dic);
				return val;
				}
						case "PlayDefendInstantNotify":
				{
				PlayDefendInstantNotify val = new PlayDefendInstantNotify ();
				MiniJsonConvert.Deserialize_PlayDefendInstantNotify(ref val, dic);
				return val;
				}
						case "PlayDefendCreatureCancelNotify":
				{
				PlayDefendCreatureCancelNotify val = new PlayDefendCreatureCancelNotify ();
				MiniJsonConvert.Deserialize_PlayDefendCreatureCancelNotify(ref val, dic);
				return val;
				}
						case "PlayDefendCreatureNotify":
				{
				PlayDefendCreatureNotify val = new PlayDefendCreatureNotify ();
				MiniJsonConvert.Deserialize_PlayDefendCreatureNotify(ref val, dic);
				return val;
				}
						case "PlayAttackCreatureCancelNotify":
				{
				PlayAttackCreatureCancelNotify val = new PlayAttackCreatureCancelNotify ();
				MiniJsonConvert.Deserialize_PlayAttackCreatureCancelNotify(ref val, dic);
				return val;
				}
						case "PlayAttackCreatureNotify":
				{
				PlayAttackCreatureNotify val = new PlayAttackCreatureNotify ();
				MiniJsonConvert.Deserialize_PlayAttackCreatureNotify(ref val, dic);
				return val;
				}
						case "PlayAttackChoiceNotify":
				{
				PlayAttackChoiceNotify val = new PlayAttackChoiceNotify ();
				MiniJsonConvert.Deserialize_PlayAttackChoiceNotify(ref val, dic);
				return val;
				}
						case "PlayMainChoiceNotify":
				{
				PlayMainChoiceNotify val = new PlayMainChoiceNotify ();
				MiniJsonConvert.Deserialize_PlayMainChoiceNotify(ref val, dic);
				return val;
				}
						case "PlayCreatureSkillNotify":
				{
				PlayCreatureSkillNotify val = new PlayCreatureSkillNotify ();
				MiniJsonConvert.Deserialize_PlayCreatureSkillNotify(ref val, dic);
				return val;
				}
						// The trigger choice payload in Notify form includes Main in its class
						// name.
						case "PlayMainTriggerChoiceNotify":
				{
				PlayMainTriggerChoiceNotify val = new PlayMainTriggerChoiceNotify ();
				MiniJsonConvert.Deserialize_PlayMainTriggerChoiceNotify(ref val, dic);
				return val;
				}
						case "PlayMainFocusNotify":
				{
				PlayMainFocusNotify val = new PlayMainFocusNotify ();
				MiniJsonConvert.Deserialize_PlayMainFocusNotify(ref val, dic);
				return val;
				}
						case "PlayMainCreatureNotify":
				{
				PlayMainCreatureNotify val = new PlayMainCreatureNotify ();
				MiniJsonConvert.Deserialize_PlayMainCreatureNotify(ref val, dic);
				return val;
				}
						case "PlayMainEquipNotify":
				{
				PlayMainEquipNotify val = new PlayMainEquipNotify ();
				MiniJsonConvert.Deserialize_PlayMainEquipNotify(ref val, dic);
				return val;
				}
						case "PlayMainLeaderSkillNotify":
				{
				PlayMainLeaderSkillNotify val = new PlayMainLeaderSkillNotify ();
				MiniJsonConvert.Deserialize_PlayMainLeaderSkillNotify(ref val, dic);
				return val;
				}
						// First of the four turn-over payloads; each phase word has its own class
						// and converter.
						case "PlayRecoveryTurnOverNotify":
				{
				PlayRecoveryTurnOverNotify val = new PlayRecoveryTurnOverNotify ();
				MiniJsonConvert.Deserialize_PlayRecoveryTurnOverNotify(ref val, dic);
				return val;
				}
						case "PlayDefendTurnOverNotify":
				{
				PlayDefendTurnOverNotify val = new PlayDefendTurnOverNotify ();
				MiniJsonConvert.Deserialize_PlayDefendTurnOverNotify(ref val, dic);
				return val;
				}
						case "PlayAttackTurnOverNotify":
				{
				PlayAttackTurnOverNotify val = new PlayAttackTurnOverNotify ();
				MiniJsonConvert.Deserialize_PlayAttackTurnOverNotify(ref val, dic);
				return val;
				}
						case "PlayMainEquipSkillNotify":
				{
				PlayMainEquipSkillNotify val = new PlayMainEquipSkillNotify ();
				MiniJsonConvert.Deserialize_PlayMainEquipSkillNotify(ref val, dic);
				return val;
				}
						case "RoomChatNotify":
				{
				RoomChatNotify val = new RoomChatNotify ();
				MiniJsonConvert.Deserialize_RoomChatNotify(ref val, dic);
				return val;
				}
						case "PlayMainTurnOverNotify":
				{
				PlayMainTurnOverNotify val = new PlayMainTurnOverNotify ();
				MiniJsonConvert.Deserialize_PlayMainTurnOverNotify(ref val, dic);
				return val;
				}
						// DeckEditNotify has no NFC prefix, unlike the six NFC payload classes
						// above.
						case "DeckEditNotify":
				{
				DeckEditNotify val = new DeckEditNotify ();
				MiniJsonConvert.Deserialize_DeckEditNotify(ref val, dic);
				return val;
				}
						case "RoomLeaveNotify":
				{
				RoomLeaveNotify val = new RoomLeaveNotify ();
				MiniJsonConvert.Deserialize_RoomLeaveNotify(ref val, dic);
				return val;
				}
						// LoginNotify, the payload for the plain key "Login".
						case "LoginNotify":
				{
				LoginNotify val = new LoginNotify ();
				MiniJsonConvert.Deserialize_LoginNotify(ref val, dic);
				return val;
				}
						case "RoomQuickNotify":
				{
				RoomQuickNotify val = new RoomQuickNotify ();
				MiniJsonConvert.Deserialize_RoomQuickNotify(ref val, dic);
				return val;
				}
						// PlayMulliganNotify is decoded here; the mulligan Start and End OneWay
						// payloads have their own cases near the top.
						case "PlayMulliganNotify":
				{
				PlayMulliganNotify val = new PlayMulliganNotify ();
				MiniJsonConvert.Deserialize_PlayMulliganNotify(ref val, dic);
				return val;
				}
						// Last case; a UserCreateNotify built here goes to subscribers of the key
						// "UserCreate".
						case "UserCreateNotify":
				{
				UserCreateNotify val = new UserCreateNotify ();
				MiniJsonConvert.Deserialize_UserCreateNotify(ref val, dic);
				// Like every case, this returns the instance as an object; callers cast it back to
				// the type they passed in.
				return val;
				}
			}

			// A type that neither the base nor this switch knows comes back as null.
			return null;
		}
		#endregion
	}
}

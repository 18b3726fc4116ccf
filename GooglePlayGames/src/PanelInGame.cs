/*
 * Drives the in-game board of a two-player card match, turning server data queued in
 * InGamePlayData into slot, hand, deck, leader and popup updates. StartGame binds InGameManager
 * and TWebSocketClientManager callbacks and opens the mulligan popup; closing that popup runs
 * Init, which builds slots, leader panels and cards, then plays the slot intro. Each queued-event
 * handler dequeues one item, sets m_isUpdateGame to true, reports it through
 * InGameManager.SetUpdateEvent and starts a coroutine that animates and applies the change. The
 * handler ends through UpdateNextEvent, nextGameDelay or NextGame, which set the flag back to
 * false. UpdateEvent is the shared dispatcher for PlayEvent records, and IsRivalCheck picks the
 * side by comparing a team with the user's team. Turn countdowns tick once per second through
 * InvokeRepeating.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AlphaCommon;
using Common;
using System;


/// <summary>
/// Scene component whose public fields are assigned in the Unity inspector. Only this panel reacts
/// to the server callbacks that StartGame binds; the board's data lives in InGameManager,
/// AccountManager, AccountCardInfoManager and InGamePlayData.
/// </summary>
public class PanelInGame : MonoBehaviour
{
	/// <summary>
	/// labelDebug is hidden by StartGame and is written only by OnFaillEventMessage;
	/// labelTopMessage is not touched by the code shown here.
	/// </summary>
	public UILabel labelTopMessage;
	public UILabel labelDebug;
	/// <summary>
	/// objHand, objAnchorInGame and ObjAllSlot are shown and hidden together: hidden at StartGame
	/// and on leave, shown by Init and StartSlotPlay once the mulligan is done.
	/// </summary>
	public GameObject objHand;
	public GameObject objAnchorInGame;
	public GameObject ObjAllSlot;
	/// <summary>
	/// These four buttons all route to OnClickFunction, which tells them apart by comparing the
	/// clicked GameObject with each field.
	/// </summary>
	public GameObject btnTurn;
	public GameObject btnOption;
	public GameObject btnHandCard;
	public GameObject btnHandCardChange;
	/// <summary>
	/// objSlot holds the intro slot graphics and is turned off when the intro animation ends;
	/// objActiveSlot is the playable board it is replaced with.
	/// </summary>
	public GameObject objSlot;
	public GameObject objActiveSlot;
	/// <summary>
	/// anislot plays the intro, and its clip length sets how long StartSlotPlay waits before
	/// showing the live board.
	/// </summary>
	public Animation anislot;
	public PanelInGameCard CreateInGameCard;
	/// <summary>
	/// handCardDraw shows draw and use animations, and its aniTime sets m_nextGameDelayTime.
	/// handCardChange supplies the hand page count and page label used for hand paging.
	/// </summary>
	public PanelInGameCardDraw handCardDraw;
	public PanelInGameCardChange handCardChange;
	/// <summary>
	/// PlayerUserInfo always shows the local user and RivalUserInfo the other side. Nearly every
	/// handler picks one of them through IsRivalCheck.
	/// </summary>
	public PanelInGameInfo PlayerUserInfo;
	public PanelInGameInfo RivalUserInfo;
	/// <summary>
	/// Optional sound for leader power gains. It is played only when assigned, so a null clip
	/// leaves the event silent.
	/// </summary>
	public AudioClip audioleaderClip;
	
	
	
	/// <summary>
	/// Set when a repeating countdown is started for that side, so a second OnTimerStart for the
	/// same side cannot start a second InvokeRepeating that would subtract two seconds per second.
	/// OnTimerEnd and StartSlotPlay clear the flags.
	/// </summary>
	private bool m_isRemainPlayer = false;
	private bool m_isRemainRival = false;
	/// <summary>
	/// Both are set to CommonDefine.DefaultInGameCardDeck in SlotTeamSetting and only seed the deck
	/// labels. DeckToDraw, DeckToGrave and DeckRefresh events later overwrite the labels with
	/// server counts.
	/// </summary>
	private int m_DefaultplayerDeck = 0;
	private int m_DefaultRivalDeck = 0;
	/// <summary>
	/// Animation on the parent of the player-side battle slot. FirstAttack and NormalAttack
	/// overwrite it on every battle, so it is only meaningful inside the battle that set it.
	/// </summary>
	private Animation battleAni;
	/// <summary>
	/// Seconds that nextGameDelay waits before NextGame. Only an own DeckToDraw sets it, to the
	/// draw animation length, so the UpdateNextEvent that follows a draw lets the animation finish.
	/// NextGame resets it to 0.
	/// </summary>
	private float m_nextGameDelayTime = 0;
	/// <summary>
	/// Zero-based hand page. Cards are shown from index m_currentDeckPage * 6, so page 2 starts at
	/// the thirteenth card (index 12).
	/// </summary>
	private int m_currentDeckPage = 0;

	//액션페이즈 관련 데이터 / 트리거 효과
	private List<AlphaCommon.PlayEvent> m_listTriggerPlayerEvent = new List<AlphaCommon.PlayEvent>();   
	/// <summary>
	/// OnTrigger fills these three queues from one TriggerGroupData, and TriggerAction drains them
	/// in order: trigger activations, then shields, then results.
	/// </summary>
	private Queue<AlphaCommon.TriggerData> m_queueTrigger = new Queue<AlphaCommon.TriggerData> ();
	private Queue<AlphaCommon.ResultTriggerData> m_queueTriggerResult = new Queue<AlphaCommon.ResultTriggerData> ();
	private Queue<AlphaCommon.TriggerShieldData> m_queueTriggerShild = new Queue<AlphaCommon.TriggerShieldData>();
	/// <summary>
	/// The trigger group being played. After the queues are empty, TriggerAction still reads its
	/// ChoiceTargets, ChoiceTeam, ChoiceTriggerNumber and Triggers to decide whether a choice popup
	/// is needed.
	/// </summary>
	private AlphaCommon.TriggerGroupData m_triggerGroupData = new AlphaCommon.TriggerGroupData();
	/// <summary>
	/// Battle events that ActionBattle holds back while trigger groups are pending. TriggerAction
	/// applies them after the first trigger result's 0.2 s pause, so a battle's outcome appears
	/// after its triggered effects.
	/// </summary>
	private Queue<AlphaCommon.PlayEvent> m_queuebattleEvent = new Queue<AlphaCommon.PlayEvent> ();
	/// <summary>
	/// Busy flag that always mirrors the last value passed to InGameManager.SetUpdateEvent. It is
	/// true from the moment a handler takes an item until NextGame runs.
	/// </summary>
	private bool m_isUpdateGame = true;
 
 
	/// <summary>
	/// The null checks let the panel work in a scene where one of the buttons is not assigned; that
	/// button then simply has no click handler.
	/// </summary>
	private void Awake ()
	{
		if(btnTurn != null)
		UIEventListener.Get (btnTurn).onClick = OnClickFunction;

		if(btnHandCard != null)
		UIEventListener.Get (btnHandCard).onClick = OnClickFunction;

		if(btnOption != null)
		UIEventListener.Get (btnOption).onClick = OnClickFunction;

		if (btnHandCardChange != null)
		UIEventListener.Get (btnHandCardChange).onClick = OnClickFunction;
	}

	
	/// <summary>
	/// Called to enter a match. The board stays hidden until the mulligan closes. Callbacks are set
	/// by plain assignment, so each call replaces whatever handler was set before rather than
	/// adding another.
	/// </summary>
	public void StartGame ()
	{
		gameObject.SetActive (true);
		objHand.SetActive (false);
		objAnchorInGame.SetActive (false);
		ObjAllSlot.SetActive (false);

		if (labelDebug != null)
		{
			labelDebug.gameObject.SetActive (false);
		}	
		// From here on InGameManager calls back into this panel for leader damage, phase changes,
		// queued messages, battles, triggers, choices, effects and equips. Most of these handlers
		// read the matching queue in InGamePlayData.
		MonoSingleton<InGameManager>.Instance.eventLeaderDamage = OnLeaderDamage;		//리더 데미지
		MonoSingleton<InGameManager>.Instance.eventPhase = OnPhase;					//턴
		MonoSingleton<InGameManager>.Instance.eventPlayInitGame = UpdateNextGame;		//게임시작 설정
		MonoSingleton<InGameManager>.Instance.eventHandCardGrave = OnHandCardGrave;
		MonoSingleton<InGameManager>.Instance.eventAttackEvent = OnAttackMessage;		//공격선언
		MonoSingleton<InGameManager>.Instance.eventAttackCancelEvent = OnAttackCancelMessage;  //공격 캔슬
		MonoSingleton<InGameManager>.Instance.eventEndGame = OnResult;					//승패 결정
		MonoSingleton<InGameManager>.Instance.eventBattle = OnBattleStart;				//전투시작
		MonoSingleton<InGameManager>.Instance.eventTrigger = OnTrigger;
		MonoSingleton<InGameManager>.Instance.eventChoice = OnChoice;
		MonoSingleton<InGameManager>.Instance.eventEffects = OnEffects;
		MonoSingleton<InGameManager>.Instance.eventEquip = OnEquip;

		//quick chat 처리
		MonoSingleton<TWebSocketClientManager>.Instance.eventQuickChatMessage = OnQuickChatMessage;
		//Room나감처리
		MonoSingleton<TWebSocketClientManager>.Instance.eventRoomLeaveMessage = OnLeaveMessage;
		// Socket-level callbacks: recovery end, the opponent's defence moves and turn timer start
		// and end all come straight from the socket manager rather than through InGameManager.
		MonoSingleton<TWebSocketClientManager>.Instance.eventEndRecovery = EndRecovery;
		MonoSingleton<TWebSocketClientManager>.Instance.eventDefenceMessage = OnDefenceMessage;
		MonoSingleton<TWebSocketClientManager>.Instance.eventDefencCanceleMessage = OnDefenceCancelMessage;

		MonoSingleton<TWebSocketClientManager>.Instance.eventTimerStart = OnTimerStart;
		MonoSingleton<TWebSocketClientManager>.Instance.eventTimerEnd = OnTimerEnd;
		
		// Runs last, after every handler is bound, so any event that arrives while the mulligan is
		// open already has somewhere to go.
		OpenMulligan ();
	}

	/// <summary>
	/// Resets the created in-game cards and the hand page index. It does not unbind the callbacks
	/// set in StartGame.
	/// </summary>
	public void Clear ()
	{
		CreateInGameCard.Clear ();
        m_currentDeckPage = 0;

    }
	/// <summary>
	/// Starts the coroutine by its string name, which is also the name StopCoroutine would need to
	/// cancel it.
	/// </summary>
	private void OpenMulligan ()
	{
        
        StartCoroutine("PlayMulligan");
            

   }

    /// <summary>
    /// Waits one second, then shows the mulligan popup. Init is attached to the popup's eventOut,
    /// so board setup runs only when the popup closes, not when it opens.
    /// </summary>
    private IEnumerator PlayMulligan()
    {
        yield return new WaitForSeconds(1f);

        var _panelMulligan = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupMulligan>("PanelPopupMulligan");
        UIPopupPanelManager.PlayPopup(_panelMulligan);
        _panelMulligan.eventOut = Init;
    }
	/// <summary>
	/// Order matters: SlotTeamSetting gives every slot its team and index, and sets up both leader
	/// panels, before the board objects are shown and cards are created.
	/// </summary>
	private void Init ()
	{
		SlotTeamSetting ();
		objActiveSlot.SetActive (false);
		objHand.SetActive (false);
		objAnchorInGame.SetActive (true);
		ObjAllSlot.SetActive (true);

		
		//인게임 카드 생성
		List<CardInfo> listCard = AccountCardInfoManager.Instance.GetlistUserCard;
		// Calls SetData once for each card in the user card list, in list order, so the in-game
		// card set matches that list.
		int max = listCard.Count;
		for (int i = 0; i < max; i++)
			CreateInGameCard.SetData (listCard [i].CardNumber);
		
		// The intro runs as a coroutine so the slot animation and the HP refresh can be timed
		// against the clip.
		StartCoroutine("StartSlotPlay");
	}
	
	/// <summary>
	/// Timeline: the intro animation starts at 0 s, the HP values show at 0.5 s, and the board
	/// switches to playable when the clip ends. With a 2.0 s clip the coroutine waits 0.5 s and
	/// then 1.5 s. The busy flag stays true for the whole intro.
	/// </summary>
	private IEnumerator StartSlotPlay ()
	{  
		ActiveAnimation.Play (anislot, AnimationOrTween.Direction.Forward);
		m_isUpdateGame = true;
		// Marks the game busy through InGameManager while the intro plays; the flag is cleared
		// again at the end of this coroutine.
		MonoSingleton<InGameManager>.Instance.SetUpdateEvent(m_isUpdateGame);
		float delayTime = anislot.clip.length;

		yield return new WaitForSeconds (0.5f);
		
		// Both HP values come from AccountManager: the user's own and the guest data of the
		// opponent.
		PlayerUserInfo.RecoveryHp (AccountManager.Instance.GetHP);
		RivalUserInfo.RecoveryHp (AccountManager.Instance.GuestUserData.HP);

		yield return new WaitForSeconds (delayTime - 0.5f);
		objSlot.SetActive (false);
		objActiveSlot.SetActive (true);
		objHand.SetActive (true);

		// The hand grid is repositioned before the hand is shown, so cards appear in their
		// laid-out places.
		MonoSingleton<InGameManager>.Instance.customGrid.Reposition ();
		MonoSingleton<InGameManager>.Instance.ShowHandCard (true);
		
		// Remaining time is stored as seconds and converted to TimeSpan for the label of each
		// side.
		PlayerUserInfo.RefreshTurnTime( TimeSpan.FromSeconds( AccountManager.Instance.GetRemainTime));
		RivalUserInfo.RefreshTurnTime(TimeSpan.FromSeconds( AccountManager.Instance.GuestUserData.RemainTime));

		// Any countdown left running is stopped and the guard flags are reset. Counting then
		// starts only when the server sends a timer start through OnTimerStart.
		CancelInvoke("RemainTimerRival");
		CancelInvoke("RemainTimerPlayer");
		m_isRemainPlayer = false;
		m_isRemainRival = false;
		// Clearing the flag here is what releases the board for play once the intro is over.
		m_isUpdateGame = false;
		MonoSingleton<InGameManager>.Instance.SetUpdateEvent(m_isUpdateGame);

		PlayerUserInfo.RefreshNickName(AccountManager.Instance.NickName);
	}

	/// <summary>
	/// Runs every second while the user's turn timer is active. It lowers the stored remaining time
	/// by one and redraws the label. With 3 s left the ticks show 2, then 1, then 0; at 0 it shows
	/// zero, reports the time and team to the server through Req_TimeCheckStart, and stops both
	/// countdowns.
	/// </summary>
	void RemainTimerPlayer()
	{
		AccountManager.Instance.RefreshRemainTime(AccountManager.Instance.GetRemainTime - 1);
	

		if (AccountManager.Instance.GetRemainTime <= 0)
		{
			PlayerUserInfo.RefreshTurnTime( TimeSpan.FromSeconds( 0));
			MonoSingleton<TWebSocketClientManager>.Instance.Req_TimeCheckStart(AccountManager.Instance.GetRemainTime, AccountManager.Instance.UserTeam);
			// The guard flags are not cleared here, so another OnTimerStart for this side does
			// nothing until OnTimerEnd resets the flag.
			CancelInvoke("RemainTimerPlayer");
			CancelInvoke("RemainTimerRival");
		}
		else
		{
			PlayerUserInfo.RefreshTurnTime( TimeSpan.FromSeconds( AccountManager.Instance.GetRemainTime));
		}
	}

	/// <summary>
	/// The opponent's version of RemainTimerPlayer. It counts down the guest's stored time in the
	/// same way, but sends nothing to the server when the count reaches zero; it only shows zero
	/// and stops both countdowns.
	/// </summary>
	void RemainTimerRival()
	{
		AccountManager.Instance.GuestUserData.RefreshRemainTime(AccountManager.Instance.GuestUserData.RemainTime - 1);

		if (AccountManager.Instance.GuestUserData.RemainTime <= 0)
		{
			RivalUserInfo.RefreshTurnTime( TimeSpan.FromSeconds( 0));
			CancelInvoke("RemainTimerRival");
			CancelInvoke("RemainTimerPlayer");
		}
		else
		{
			RivalUserInfo.RefreshTurnTime( TimeSpan.FromSeconds(AccountManager.Instance.GuestUserData.RemainTime));
		}
	}

	/// <summary>
	/// The team value is cast to RoomTeamType and tested with IsRivalCheck. The first tick comes
	/// one second after the call and then repeats every second, unless that side is already
	/// counting.
	/// </summary>
	void OnTimerStart(AlphaCommon.ePlayTeamType team)
	{
		if (IsRivalCheck((CommonDefine.RoomTeamType)team))
		{
			if (!m_isRemainRival)
			{
				m_isRemainRival = true;
				InvokeRepeating("RemainTimerRival", 1, 1);
			}
		}
		else
		{
			if (!m_isRemainPlayer)
			{
				m_isRemainPlayer = true;
				InvokeRepeating("RemainTimerPlayer", 1, 1);
			}
		}
	}

	/// <summary>
	/// Stops only the side named by the message. It then redraws both labels from the stored
	/// remaining times, so the label that kept running shows its current value as well.
	/// </summary>
	void OnTimerEnd(AlphaCommon.ePlayTeamType team)
	{
		if (IsRivalCheck((CommonDefine.RoomTeamType)team))
		{
			CancelInvoke("RemainTimerRival");
			m_isRemainRival = false;
		}
		else
		{
			CancelInvoke("RemainTimerPlayer");
			m_isRemainPlayer = false;
		}

		PlayerUserInfo.RefreshTurnTime(TimeSpan.FromSeconds(AccountManager.Instance.GetRemainTime));
		RivalUserInfo.RefreshTurnTime(TimeSpan.FromSeconds(AccountManager.Instance.GuestUserData.RemainTime));
	}
	
	/// <summary>
	/// Both panels get the same state; the boolean tells each whether it is the rival, so each can
	/// show the phase from its own side.
	/// </summary>
	private void OnPhase (CommonDefine.InGameStateType currentState)
	{
		PlayerUserInfo.RefreshPhase (currentState, false);
		RivalUserInfo.RefreshPhase (currentState, true);
	}
	
	
	/// <summary>
	/// Clears running effects before the result popup opens. Closing the popup calls
	/// OnLeaveMessage, which returns to the main menu.
	/// </summary>
	void OnResult ()
	{
		MonoSingleton<EffectManager>.Instance.Clear();

		var _panelOneTouchOver = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupResult>("PanelPopupResult");
		_panelOneTouchOver.eventStopPanel = OnLeaveMessage;
		UIPopupPanelManager.PlayPopup(_panelOneTouchOver);
	}
	
	
	
	/// <summary>
	/// Called when a discard is needed, and reacts only to the two recovery states. When the guest
	/// is recovering, the user sees a wait popup with localized text. When the user is recovering,
	/// a discard popup opens. Any other state does nothing.
	/// </summary>
	void OnHandCardGrave ()
	{
		switch (MonoSingleton<InGameManager>.Instance.CurrentInGameState)
		{
            case CommonDefine.InGameStateType.GuestRecovery:
			{
				var _panelWait = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupWait>("PanelPopupWait");
			        _panelWait.SetData(Localization.Get("CardGrave"));
			        UIPopupPanelManager.PlayPopup(_panelWait);
       
			}
				break;
            case CommonDefine.InGameStateType.PlayRecovery:
			{
				var _panelCardGrave = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupCardGrave>("PanelPopupCardGrave");
				// Number of cards to discard: the count of the user card list minus six. With 8
				// cards listed, the popup asks for 2.
				int graveCount = AccountCardInfoManager.Instance.GetlistUserCard.Count - 6;

				_panelCardGrave.SetData (graveCount, PanelPopupCardGrave.GraveType.RecoveryGrave, null);
				UIPopupPanelManager.PlayPopup (_panelCardGrave);
				// NextGame on confirm clears the busy flag immediately, with no draw delay.
				_panelCardGrave.eventCardGraveOk = NextGame;
			}
				break;
		}
	}

	/// <summary>
	/// Quick-chat text comes from the table for the sender's master key. The entry whose Number
	/// equals the message's ChatType supplies the key that is turned into text, and the bubble
	/// shows on the sender's panel.
	/// </summary>
	void OnQuickChatMessage (AlphaCommon.PlayChatOneWayMessage message)
	{
		if (IsRivalCheck((CommonDefine.RoomTeamType)message.Team))
		{
			List<BaseQuickChat> listqc = MonoSingleton<XtsDataManager>.Instance.GetQuickChetKey(AccountManager.Instance.GuestUserData.MasterKey);
			
			var quickChat = listqc.Find(r => r.Number.Equals(message.ChatType));
			string text = MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(quickChat.Text);
			RivalUserInfo.QuickChat(text);
		}
		else {
			List<BaseQuickChat> listqc = MonoSingleton<XtsDataManager>.Instance.GetQuickChetKey(AccountManager.Instance.GetMasterKey);
			var quickChat = listqc.Find(r => r.Number.Equals(message.ChatType));
			string text = MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(quickChat.Text);
			PlayerUserInfo.QuickChat(text);
		}	
	}

	/// <summary>
	/// Hides the panel and its board objects, then hands off to OpenQuickRoom. This method is used
	/// both for a room leave message and for closing the result popup.
	/// </summary>
	void OnLeaveMessage ()
	{
		gameObject.SetActive (false);
		objHand.SetActive (false);
		ObjAllSlot.SetActive (false);
		objAnchorInGame.SetActive (false);

		OpenQuickRoom ();
	}

	//인게임 슬롯 정비
	void SlotTeamSetting ()
	{
		// Both loops use the player list's count for the rival list too, so both lists must have
		// at least as many slots.
		int max = MonoSingleton<InGameManager>.Instance.listSlotPlayer.Count;
		
		// The rival's slots get the opposite colour to the user's team, and slot index i is passed
		// to each slot. With RoomTeamType.None neither list is initialised.
		switch (AccountManager.Instance.UserTeam)
		{
			case CommonDefine.RoomTeamType.None:
				
				break;
			
			//블루 먼저 
			case CommonDefine.RoomTeamType.Red:
				for (int i = 0; i < max; i++)
				{
					MonoSingleton<InGameManager>.Instance.listSlotRival[i].InitSlotSet (CommonDefine.RoomTeamType.Blue, i);
					MonoSingleton<InGameManager>.Instance.listSlotPlayer[i].InitSlotSet (AccountManager.Instance.UserTeam, i);
				}
				break;
			
			case CommonDefine.RoomTeamType.Blue:
				for (int i = 0; i < max; i++)
				{
					MonoSingleton<InGameManager>.Instance.listSlotRival[i].InitSlotSet (CommonDefine.RoomTeamType.Red,i);
					MonoSingleton<InGameManager>.Instance.listSlotPlayer[i].InitSlotSet (AccountManager.Instance.UserTeam, i);
				}
				break;
		}


		// Each leader is shown from the base card looked up by that side's master key, wrapped in
		// a CardInfo, along with HP and nickname.
		Common.BaseCard bd;

		CardInfo card;
		m_DefaultplayerDeck = CommonDefine.DefaultInGameCardDeck;
		m_DefaultRivalDeck = CommonDefine.DefaultInGameCardDeck;
	
		
		bd = MonoSingleton<XtsDataManager>.Instance.GetBaseCardKey (AccountManager.Instance.GetMasterKey);
		card = new CardInfo (bd);
		
		PlayerUserInfo.SetUserInfo (card, true, AccountManager.Instance.GetHP, AccountManager.Instance.NickName);
		PlayerUserInfo.RefreshDeck (m_DefaultplayerDeck);
		
		bd = MonoSingleton<XtsDataManager>.Instance.GetBaseCardKey (AccountManager.Instance.GuestUserData.MasterKey);
		
		card = new CardInfo (bd);
		
		RivalUserInfo.SetUserInfo (card, false, AccountManager.Instance.GuestUserData.HP, AccountManager.Instance.GuestUserData.NickName);
		RivalUserInfo.RefreshDeck (m_DefaultRivalDeck);
	}


	/// <summary>
	/// Shared completion path for choice popups, effect and equip coroutines, trigger groups and
	/// queued messages. The busy flag clears after m_nextGameDelayTime seconds.
	/// </summary>
	void UpdateNextEvent()
	{     
		StartCoroutine("nextGameDelay");
	}

	/// <summary>
	/// Takes the next slot index from InGamePlayData's attack queue and marks that rival slot as
	/// attacking. Only rival slots are changed here.
	/// </summary>
	void OnAttackMessage ()
	{
		int attackCardNumber = InGamePlayData.Instance.GetAttackEvent.Dequeue ();
		MonoSingleton<InGameManager>.Instance.listSlotRival [attackCardNumber].SetSlotEquipState (DragCardDropSlot.EquipslotState.Attack);
		
	}


	/// <summary>
	/// Reads from the same attack queue as OnAttackMessage and returns the named rival slot to
	/// Active.
	/// </summary>
	void OnAttackCancelMessage()
	{
		int cancelnum = InGamePlayData.Instance.GetAttackEvent.Dequeue();
		MonoSingleton<InGameManager>.Instance.listSlotRival[cancelnum].SetSlotEquipState(DragCardDropSlot.EquipslotState.Active);
	}

	/// <summary>
	/// Plays one trigger group per call. If no group is queued, the busy flag is cleared and
	/// nothing else happens.
	/// </summary>
	void OnTrigger()
	{
        if (InGamePlayData.Instance.GetTriggerGroup.Count == 0 || InGamePlayData.Instance.GetTriggerGroup == null )
        {
            m_isUpdateGame = false;
            MonoSingleton<InGameManager>.Instance.SetUpdateEvent (m_isUpdateGame);
            return;
        }

		m_isUpdateGame = true;
		MonoSingleton<InGameManager>.Instance.SetUpdateEvent (m_isUpdateGame);
		// The dequeued group stays in m_triggerGroupData because TriggerAction reads its choice
		// fields after the queues are empty.
		m_triggerGroupData = InGamePlayData.Instance.GetTriggerGroup.Dequeue();

		List<AlphaCommon.TriggerData> listtrigger = m_triggerGroupData.Triggers;
		List<AlphaCommon.TriggerShieldData> listShield = m_triggerGroupData.Shields;
		List<AlphaCommon.ResultTriggerData> listResult = m_triggerGroupData.Results;

		// Each queue is cleared before it is filled, so items left over from an earlier group are
		// dropped.
		m_queueTrigger.Clear();
		for (int i = 0; i < listtrigger.Count; i++)
			m_queueTrigger.Enqueue(listtrigger[i]);

		m_queueTriggerShild.Clear();
		for (int i = 0; i < listShield.Count; i++)
			m_queueTriggerShild.Enqueue(listShield[i]);

		m_queueTriggerResult.Clear();
		for (int i = 0; i < listResult.Count; i++)
			m_queueTriggerResult.Enqueue(listResult[i]);

		// The three queues and the group data are shared with TriggerAction, so the coroutine must
		// start after they are filled.
		StartCoroutine("TriggerAction");
	}

	/// <summary>
	/// Plays a trigger group in three phases: mark each trigger's source and target, resolve
	/// shields, then apply results with their events. It ends either with a choice popup or by
	/// restarting the turn timer. Slots are looked up by card number on the side given by each
	/// card's team; a card with no slot is skipped.
	/// </summary>
	IEnumerator TriggerAction()
	{
		while (m_queueTrigger.Count > 0)
		{
			AlphaCommon.TriggerData trigger = m_queueTrigger.Dequeue();
			// The trigger source gets the trigger-active effect and a leader-style battle
			// animation on its slot's parent. The animation clip name depends on which side owns
			// the card.
			if (IsRivalCheck((CommonDefine.RoomTeamType)trigger.TriggerCard.Team))
			{
				DragCardDropSlot target = null;
				MonoSingleton<InGameManager>.Instance.GetFindDragCardSlot(trigger.TriggerCard.Number, out target, CommonDefine.PlayerType.Guest);
				if (target != null)
				{
					MonoSingleton<EffectManager>.Instance.PlaySeteffect(Common.CardType.Equip, target, EffectManager.effectType.TriggerActive);
					Animation ani = target.transform.parent.GetComponent<Animation> ();
					if (ani != null)
						ActiveAnimation.Play (ani, "BattleLeaderRival", AnimationOrTween.Direction.Forward);
				}
			}
			else {
				
				DragCardDropSlot target = null;
				MonoSingleton<InGameManager>.Instance.GetFindDragCardSlot(trigger.TriggerCard.Number, out target, CommonDefine.PlayerType.Player);
				if (target != null)
				{
					MonoSingleton<EffectManager>.Instance.PlaySeteffect(Common.CardType.Equip, target, EffectManager.effectType.TriggerActive);
					Animation ani = target.transform.parent.GetComponent<Animation> ();
					if (ani != null)
						ActiveAnimation.Play (ani, "BattleLeaderPlayer", AnimationOrTween.Direction.Forward);
				}
			}
			// A 0.1 s gap between each source lighting up and its target getting the trigger icon.
			// The icon is removed later in the shield or result phase.
			yield return new WaitForSeconds(0.1f);  // 트리거 카드 액티브

			if (IsRivalCheck((CommonDefine.RoomTeamType)trigger.TargetCard.Team))
			{
				DragCardDropSlot target = null;
				MonoSingleton<InGameManager>.Instance.GetFindDragCardSlot(trigger.TargetCard.Number, out target, CommonDefine.PlayerType.Guest);
				if (target != null)
				{
					target.SetTriggerIcon();

				}
			}
			else {
				DragCardDropSlot target = null;
				MonoSingleton<InGameManager>.Instance.GetFindDragCardSlot(trigger.TargetCard.Number, out target, CommonDefine.PlayerType.Player);
				if (target != null)
				{
					target.SetTriggerIcon();
				}
			}
		}
		// A half-second pause separates the activation phase from resolution.
		yield return new WaitForSeconds(0.5f);

		
		// Shielded targets show the shield use and drop the trigger icon. The shield's own events
		// are applied at once, with no pause between shields.
		while (m_queueTriggerShild.Count > 0)
		{
			AlphaCommon.TriggerShieldData shildData = m_queueTriggerShild.Dequeue();

			if (IsRivalCheck((CommonDefine.RoomTeamType)shildData.TargetCard.Team))
			{
				DragCardDropSlot target = null;
				MonoSingleton<InGameManager>.Instance.GetFindDragCardSlot(shildData.TargetCard.Number, out target, CommonDefine.PlayerType.Guest);
				if (target != null)
				{
					target.UseProperty((int)ePropertyType.Shield);
					target.TriggerIconClear();
				}
			}
			else {
				DragCardDropSlot target = null;
				MonoSingleton<InGameManager>.Instance.GetFindDragCardSlot(shildData.TargetCard.Number, out target, CommonDefine.PlayerType.Player);
				if (target != null)
				{
					target.UseProperty((int)ePropertyType.Shield);
					target.TriggerIconClear();
				}
			}
            for (int i = 0; i < shildData.ShieldEvents.Count; i++)
                UpdateEvent(shildData.ShieldEvents[i]);
		}


		// Each result clears the target's icon, applies every result effect through
		// UpdateTriggerEffect, then pauses 0.2 s before its events.
		while (m_queueTriggerResult.Count > 0)
		{
			AlphaCommon.ResultTriggerData result = m_queueTriggerResult.Dequeue();
			if (IsRivalCheck((CommonDefine.RoomTeamType)result.TargetCard.Team))
			{
				DragCardDropSlot target = null;
				MonoSingleton<InGameManager>.Instance.GetFindDragCardSlot(result.TargetCard.Number, out target, CommonDefine.PlayerType.Guest);
				if (target != null)
				{

					target.TriggerIconClear();
					for (int i = 0; i < result.ResultTriggers.Count; i++)
						UpdateTriggerEffect(result.ResultTriggers[i], target);
				}
			}
			else {
				DragCardDropSlot target = null;
				MonoSingleton<InGameManager>.Instance.GetFindDragCardSlot(result.TargetCard.Number, out target, CommonDefine.PlayerType.Player);
				if (target != null)
				{
					target.TriggerIconClear();
					for (int i = 0; i < result.ResultTriggers.Count; i++)
						UpdateTriggerEffect(result.ResultTriggers[i], target);
				}
			}
			yield return new WaitForSeconds(0.2f);

			// The count is taken first so the loop dequeues only what is queued now. After the
			// first result the queue is empty, so held-back battle events come out once, after the
			// first result's pause.
			if (m_queuebattleEvent.Count > 0)
			{
				int battleEventCount = m_queuebattleEvent.Count;
				for (int i = 0; i < battleEventCount; i++)
					UpdateEvent(m_queuebattleEvent.Dequeue());
			}

			for (int i = 0; i < result.TriggerEvents.Count; i++)
			{
				UpdateEvent(result.TriggerEvents[i]);

				// After an own DeckToGrave the loop waits 1 s so handCardDraw can show the milled
				// card; the rival's mill causes no wait.
				if (result.TriggerEvents[i].Category == AlphaCommon.PlayEventType.DeckToGrave && IsRivalCheck((CommonDefine.RoomTeamType)result.TargetCard.Team) == false)
					yield return new WaitForSeconds(1.0f);
			}
		}
        //트리거 선택
		if (m_triggerGroupData.ChoiceTargets.Count > 0)
        {
			
            // The user makes the choice. The turn timer is restarted and the hand hidden, and the
            // popup is picked by the first effect of the chosen trigger. ChoiceTriggerNumber
            // counts from one, so a value of 2 reads Triggers[1].
            if ((int)m_triggerGroupData.ChoiceTeam == (int)AccountManager.Instance.UserTeam)
			{

         		MonoSingleton<TWebSocketClientManager>.Instance.Req_TimeCheckStart(AccountManager.Instance.GetRemainTime, AccountManager.Instance.UserTeam);
				
				MonoSingleton<InGameManager>.Instance.ShowHandCard (false);
	            switch (m_triggerGroupData.Triggers[(m_triggerGroupData.ChoiceTriggerNumber - 1)].Effects[0].Type)
	            {
	                // OptionChoice asks the user to discard one card through the grave popup with
	                // the trigger grave type.
	                case eEffectType.OptionChoice:
				        var _panelCardGrave = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupCardGrave>("PanelPopupCardGrave");
			            _panelCardGrave.SetData(1, PanelPopupCardGrave.GraveType.TriggerGrave, null);

			            _panelCardGrave.eventTriggerCardGraveOk = UpdateNextEvent;
			            UIPopupPanelManager.PlayPopup(_panelCardGrave);
			            break;
	                // Hand and Destroy share the unequip form of the choice popup; every other
	                // effect type uses the standard form.
	                case eEffectType.Hand:
	                case eEffectType.Destroy:
                        var _panelTriggerChoiceUnEquip = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupTriggerChoice>("PanelPopupTriggerChoice");
                        _panelTriggerChoiceUnEquip.SetDataUnEquip (m_triggerGroupData.ChoiceTargets, PanelPopupTriggerChoice.choiceType.Trigger, PanelPopupTriggerChoice.choiceState.Choice);
			            _panelTriggerChoiceUnEquip.eventResult = UpdateNextEvent;
			            UIPopupPanelManager.PlayPopup (_panelTriggerChoiceUnEquip);
			            break;
		            default:
				        var _panelTriggerChoice = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupTriggerChoice>("PanelPopupTriggerChoice");
				        _panelTriggerChoice.SetData (m_triggerGroupData.ChoiceTargets, PanelPopupTriggerChoice.choiceType.Trigger, PanelPopupTriggerChoice.choiceState.Choice);
				        _panelTriggerChoice.eventResult = UpdateNextEvent;
				        UIPopupPanelManager.PlayPopup (_panelTriggerChoice);
				        break;
	            }
            }
            else
            {
                // The opponent chooses. The user sees a wait-state popup, and UpdateNextEvent runs
                // at once, so the busy flag clears while the popup stays open.
                var _panelTriggerChoice = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupTriggerChoice>("PanelPopupTriggerChoice");
                _panelTriggerChoice.SetData(m_triggerGroupData.ChoiceTargets, PanelPopupTriggerChoice.choiceType.Trigger, PanelPopupTriggerChoice.choiceState.ChoiceWait);
                UIPopupPanelManager.PlayPopup(_panelTriggerChoice);
                UpdateNextEvent();
            }
        }
        else
        {
			// No choice needed. In the user's own main, attack or defend phase the turn timer
			// restarts. The choice popup is closed in case a wait popup from an earlier choice is
			// still open.
			switch (MonoSingleton<InGameManager>.Instance.CurrentInGameState) {
			case CommonDefine.InGameStateType.PlayMain:
			case CommonDefine.InGameStateType.PlayAttack:
			case CommonDefine.InGameStateType.PlayDefend:
				MonoSingleton<TWebSocketClientManager>.Instance.Req_TimeCheckStart(AccountManager.Instance.GetRemainTime, AccountManager.Instance.UserTeam);
				break;
			}

			var _panelTriggerChoice = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupTriggerChoice>("PanelPopupTriggerChoice");
			_panelTriggerChoice.Out();
			UpdateNextEvent();
		}
	}


	/// <summary>
	/// Plays one queued choice. An empty queue clears the busy flag. A choice with team None ends
	/// at once. Otherwise the hand is hidden and the user sees either an active choice or a wait
	/// popup, depending on which team chooses.
	/// </summary>
	void OnChoice()
	{
        if ( InGamePlayData.Instance.GetChoiceData.Count == 0)
        {
            m_isUpdateGame = false;
            MonoSingleton<InGameManager>.Instance.SetUpdateEvent(m_isUpdateGame);
            return;
        }

        AlphaCommon.ChoiceData choiceCard = InGamePlayData.Instance.GetChoiceData.Dequeue();
		

		m_isUpdateGame = true;
		MonoSingleton<InGameManager>.Instance.SetUpdateEvent(m_isUpdateGame);

		if (choiceCard.ChoiceTeam == ePlayTeamType.None)
		{
			UpdateNextEvent();
		}
		else {
			
			MonoSingleton<InGameManager>.Instance.ShowHandCard (false);
			// A choice card number of 0 means a leader choice and uses the LeaderChoice popup
			// type; any other number takes the popup type from that card.
			if (choiceCard.ChoiceCard.Number.Equals (0))
			{
				if ((int)choiceCard.ChoiceTeam == (int)AccountManager.Instance.UserTeam)
				{
					
					var _panelTriggerChoice = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupTriggerChoice> ("PanelPopupTriggerChoice");
					_panelTriggerChoice.SetData(choiceCard.ChoiceTargets, PanelPopupTriggerChoice.choiceType.LeaderChoice, PanelPopupTriggerChoice.choiceState.Choice);
					_panelTriggerChoice.eventResult = UpdateNextEvent;
					UIPopupPanelManager.PlayPopup(_panelTriggerChoice);
				}
				else {

					var _panelTriggerChoice = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupTriggerChoice>("PanelPopupTriggerChoice");
					_panelTriggerChoice.SetData(choiceCard.ChoiceTargets, PanelPopupTriggerChoice.choiceType.LeaderChoice, PanelPopupTriggerChoice.choiceState.ChoiceWait);				
					UIPopupPanelManager.PlayPopup(_panelTriggerChoice);
					UpdateNextEvent();
				}
			}
			else {
				if ((int)choiceCard.ChoiceTeam == (int)AccountManager.Instance.UserTeam)
				{
					var _panelTriggerChoice = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupTriggerChoice>("PanelPopupTriggerChoice");

					CardInfo cardInfo;

					// The card's own team decides whether it is looked up in the user's card list
					// or the guest's. Its CardType is then cast straight to the popup's
					// choiceType, so the two enums must share numbering.
					if ((int)choiceCard.ChoiceCard.Team == (int)AccountManager.Instance.UserTeam)
						cardInfo = AccountCardInfoManager.Instance.GetUserCardInfoNumber(choiceCard.ChoiceCard.Number);
					else
						cardInfo = AccountCardInfoManager.Instance.GetGuestCardInfoNumber(choiceCard.ChoiceCard.Number);

					_panelTriggerChoice.SetData(choiceCard.ChoiceTargets, (PanelPopupTriggerChoice.choiceType)cardInfo.CardType, PanelPopupTriggerChoice.choiceState.Choice);
					_panelTriggerChoice.eventResult = UpdateNextEvent;
					UIPopupPanelManager.PlayPopup(_panelTriggerChoice);
				}
				else {

					// Waiting side: the popup shows the opponent's choice, and UpdateNextEvent is
					// called at once without waiting for a result.
					var _panelTriggerChoice = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupTriggerChoice>("PanelPopupTriggerChoice");
					CardInfo cardInfo;

					if ((int)choiceCard.ChoiceCard.Team == (int)AccountManager.Instance.UserTeam)
						cardInfo = AccountCardInfoManager.Instance.GetUserCardInfoNumber(choiceCard.ChoiceCard.Number);
					else
						cardInfo = AccountCardInfoManager.Instance.GetGuestCardInfoNumber(choiceCard.ChoiceCard.Number);

					_panelTriggerChoice.SetData(choiceCard.ChoiceTargets, (PanelPopupTriggerChoice.choiceType)cardInfo.CardType, PanelPopupTriggerChoice.choiceState.ChoiceWait);
					UIPopupPanelManager.PlayPopup(_panelTriggerChoice);
					UpdateNextEvent();
				}

			}
		}
	}


	/// <summary>
	/// Starts EffectEquipAction for the next equip in InGamePlayData, or clears the busy flag when
	/// the equip queue is empty.
	/// </summary>
	void OnEquip()
	{
        if (InGamePlayData.Instance.GetEquipData.Count == 0)
        {
            m_isUpdateGame = false;
            MonoSingleton<InGameManager>.Instance.SetUpdateEvent (m_isUpdateGame);
            return;
        }

		m_isUpdateGame = true;
		MonoSingleton<InGameManager>.Instance.SetUpdateEvent(m_isUpdateGame);

		StartCoroutine("EffectEquipAction");
	}

	/// <summary>
	/// Same pattern as OnEquip for the effects queue: an empty queue clears the flag, otherwise
	/// EffectAction plays one list.
	/// </summary>
	void OnEffects()
	{
        if (InGamePlayData.Instance.GetEffectsData.Count == 0)
        {
            m_isUpdateGame = false;
            MonoSingleton<InGameManager>.Instance.SetUpdateEvent (m_isUpdateGame);
            return;
        }

		m_isUpdateGame = true;
		MonoSingleton<InGameManager>.Instance.SetUpdateEvent(m_isUpdateGame);
		StartCoroutine("EffectAction");
	}

	/// <summary>
	/// Plays one dequeued list of card effects, with a 0.2 s pause after each. A target number of 0
	/// is skipped with no slot lookup. A shield entry only shows shield use; otherwise every effect
	/// goes through UpdateEffect and the slot refreshes. The events of all effects run only after
	/// every effect is shown.
	/// </summary>
	IEnumerator EffectAction()
	{
		List<AlphaCommon.PlayCardEffect> listffect = InGamePlayData.Instance.GetEffectsData.Dequeue();
		Queue<AlphaCommon.PlayCardEffect> queueEffect = new Queue<AlphaCommon.PlayCardEffect>();
		Queue<AlphaCommon.PlayEvent> queueEvent = new Queue<AlphaCommon.PlayEvent>();

		for (int i = 0; i < listffect.Count; i++)
			queueEffect.Enqueue(listffect[i]);
		
		// One variable is reused for each lookup; GetFindDragCardSlot assigns it through its out
		// parameter on every call.
		DragCardDropSlot target = null;
		
		
		while (queueEffect.Count > 0)
		{
			AlphaCommon.PlayCardEffect data = queueEffect.Dequeue();
			// Teams from AlphaCommon are compared with the user's RoomTeamType by casting both to
			// int, so the two enums must share values.
			if ((int)data.Target.Team == (int)AccountManager.Instance.UserTeam)
			{
				if (!data.Target.Number.Equals(0))
				{
					MonoSingleton<InGameManager>.Instance.GetFindDragCardSlot(data.Target.Number, out target, CommonDefine.PlayerType.Player);
				
					if (data.IsShield)
					{
						//보호막
						if (target != null)
						{
							target.UseProperty((int)ePropertyType.Shield);
						}
					}
					else {
						
                        
						if (target != null)
						{
							for (int i = 0; i < data.Effects.Count; i++)
							{
								UpdateEffect(data.Effects[i], target);
							}
							target.RefreshSlot();
						}
                      
					}
				}
			}
			else {
				if (!data.Target.Number.Equals(0))
				{
					MonoSingleton<InGameManager>.Instance.GetFindDragCardSlot(data.Target.Number, out target, CommonDefine.PlayerType.Guest);
					if (data.IsShield)
					{
						//보호막
						if (target != null)
						{
							target.UseProperty((int)ePropertyType.Shield);
						}
					}
					else {
                        
					    if (target != null)
						{
							for (int i = 0; i < data.Effects.Count; i++)
							{
								UpdateEffect(data.Effects[i], target);
							}
							target.RefreshSlot();
						}
                    }
				}
			}	
			yield return new WaitForSeconds(0.2f);
		}

		// Events are applied in list order, effect by effect, with no pauses between them.
		for(int i = 0; i < listffect.Count; i++)
        {
		    for (int j = 0; j < listffect[i].Events.Count; j++)
			{
				UpdateEvent(listffect[i].Events[j]);
			}
        }

		// Ends through UpdateNextEvent, so a DeckToDraw among these events makes the flag wait for
		// the draw animation.
		UpdateNextEvent();
	}

	/// <summary>
	/// Applies one equip. The equip's team and the target's team choose the slot side and
	/// isReverse. Own equip on own creature uses the Player side with false; own equip on a rival
	/// creature uses the Guest side with true. Rival equip on its own creature uses Guest with
	/// false; rival equip on a user creature uses Player with true. Shields only show shield use;
	/// otherwise SetEquipBuff runs.
	/// </summary>
	IEnumerator EffectEquipAction()
	{
		EquipEvent equipEvent = InGamePlayData.Instance.GetEquipData.Dequeue();
		DragCardDropSlot target = null;
		bool isReverse = false;

		
		
		if ((int)equipEvent.equipTarget.Team == (int)AccountManager.Instance.UserTeam)
		{
			if ((int)equipEvent.target.Team == (int)AccountManager.Instance.UserTeam)
			{
				MonoSingleton<InGameManager>.Instance.GetFindDragCardSlot(equipEvent.target.Number, out target, CommonDefine.PlayerType.Player);
				
				if (equipEvent.IsShield)
				{
					target.UseProperty((int)ePropertyType.Shield);
				}
				else {
					target.SetEquipBuff(equipEvent.target.Number, isReverse);
				}
			}
			else {
				MonoSingleton<InGameManager>.Instance.GetFindDragCardSlot(equipEvent.target.Number, out target, CommonDefine.PlayerType.Guest);
				
				if (equipEvent.IsShield)
				{
					target.UseProperty((int)ePropertyType.Shield);
				}
				else {
					
					isReverse = true;
					target.SetEquipBuff(equipEvent.target.Number, isReverse);
				}
			}	
		}
		else {
			if (equipEvent.equipTarget.Team == equipEvent.target.Team)
			{
				MonoSingleton<InGameManager>.Instance.GetFindDragCardSlot(equipEvent.target.Number, out target, CommonDefine.PlayerType.Guest);
				
				if (equipEvent.IsShield)
				{
					target.UseProperty((int)ePropertyType.Shield);
				}
				else {
					target.SetEquipBuff(equipEvent.target.Number, isReverse);
				}
			}
			else {
				MonoSingleton<InGameManager>.Instance.GetFindDragCardSlot(equipEvent.target.Number, out target, CommonDefine.PlayerType.Player);
				
				if (equipEvent.IsShield)
				{
					target.UseProperty((int)ePropertyType.Shield);
				}
				else {
					isReverse = true;
					target.SetEquipBuff(equipEvent.target.Number, isReverse);
				}
				
			}
			
			
		}
		// Effect data is applied to the looked-up slot after the buff, then the slot refreshes
		// once, and 0.1 s passes before the handler ends.
		for (int i = 0; i < equipEvent.listEffectdata.Count; i++)
		{
			UpdateEffect(equipEvent.listEffectdata[i], target);
		}
		target.RefreshSlot ();
		yield return new WaitForSeconds(0.1f);
		UpdateNextEvent();
	}








	/// <summary>
	/// Maps one trigger result effect onto a slot and always refreshes the slot at the end. PowerUp
	/// and AttackPowerUp add Value as power; PowerDown and AttackPowerDown pass Value to SetDamage.
	/// Target-prefixed types only play the visual. Property types add or remove the property
	/// numbered by Value. Tap and UnTap set the sub-state. Every other type leaves the slot
	/// unchanged.
	/// </summary>
	void UpdateTriggerEffect (AlphaCommon.ResultTriggerEffectData triggerdata, DragCardDropSlot slot)
	{
		
		int value = triggerdata.ResultEffect.Value;
		switch (triggerdata.ResultEffect.Type)
		{
			
			case AlphaCommon.eEffectType.None:
				
				break;
			
			// A PowerUp with Value 2 plays the power-up effect and passes 2 to SetAddPower.
			case AlphaCommon.eEffectType.PowerUp:
			{		
				MonoSingleton<EffectManager>.Instance.PlaySeteffect(Common.CardType.Equip, slot, EffectManager.effectType.PowerUp);
				slot.SetAddPower(value);
			}
				break;
			
			
			// A drop in power goes through SetDamage with the same Value, not through a negative
			// SetAddPower.
			case AlphaCommon.eEffectType.PowerDown:
			{
				MonoSingleton<EffectManager>.Instance.PlaySeteffect(Common.CardType.Equip, slot, EffectManager.effectType.PowerDown);

				slot.SetDamage(value);
			}
				break;
			
			// Target-prefixed types change no numbers here; only the up or down visual plays on
			// the slot.
			case AlphaCommon.eEffectType.TargetEquipPowerUp:
			{
				MonoSingleton<EffectManager>.Instance.PlaySeteffect(Common.CardType.Equip, slot, EffectManager.effectType.PowerUp);
			}
				break;
			
			case AlphaCommon.eEffectType.TargetEquipPowerDown:
			{
				MonoSingleton<EffectManager>.Instance.PlaySeteffect(Common.CardType.Equip, slot, EffectManager.effectType.PowerDown);
			}
				break;
			
			case AlphaCommon.eEffectType.TargetAttackPowerUp:
			{
				MonoSingleton<EffectManager>.Instance.PlaySeteffect(Common.CardType.Equip, slot, EffectManager.effectType.PowerUp);
			}
				break;
			
			case AlphaCommon.eEffectType.TargetAttackPowerDown:
			{
				MonoSingleton<EffectManager>.Instance.PlaySeteffect(Common.CardType.Equip, slot, EffectManager.effectType.PowerDown);
			}
				break;
			
			
			case AlphaCommon.eEffectType.AttackPowerUp:
			{		
				MonoSingleton<EffectManager>.Instance.PlaySeteffect(Common.CardType.Equip, slot, EffectManager.effectType.PowerUp);
				slot.SetAddPower(value);
			}
				break;
			
			
			case AlphaCommon.eEffectType.AttackPowerDown:
			{
				MonoSingleton<EffectManager>.Instance.PlaySeteffect(Common.CardType.Equip, slot, EffectManager.effectType.PowerDown);
				
				slot.SetDamage(value);
			}
				break;
			
			// Value is read as a property id here: the buff variants call EquipProperty on the
			// slot.
			case AlphaCommon.eEffectType.PropertyBuff:
			{
				slot.EquipProperty(value);
			}
			break;
			
			// The remove variants call the card info directly, so the change shows only after the
			// final RefreshSlot.
			case AlphaCommon.eEffectType.PropertyRemove:
			{
				slot.GetCardInfo.UpdateRemoveProperty(value);
			}
				break;
			
			case AlphaCommon.eEffectType.AttackPropertyBuff:
			{
				slot.EquipProperty(value);
			}
				break;
			
			case AlphaCommon.eEffectType.AttackPropertyRemove:
			{
				slot.GetCardInfo.UpdateRemoveProperty(value);
			}
				break;
			
			case AlphaCommon.eEffectType.Increment:
			{
				
			}
				break;
			
			// Tap and UnTap change only the sub-state; the main equip state is left as it is.
			case AlphaCommon.eEffectType.Tap:
			{
				
				slot.SetSlotEquipSubState(DragCardDropSlot.EquipSlotSubState.Tap);
			}
				break;
			
			
			case AlphaCommon.eEffectType.UnTap:
			{
				
				slot.SetSlotEquipSubState(DragCardDropSlot.EquipSlotSubState.UnTap);
			}
				break;
			//옵션
			case AlphaCommon.eEffectType.TargetPowerSub:
			{
				
			}
				break;
			
			case AlphaCommon.eEffectType.LeaderTap:
			{
				
			}
				break;
			
			case AlphaCommon.eEffectType.LeaderUnTap:
			{
				
			}
				break;
				
			case AlphaCommon.eEffectType.OptionChoice:
			{
				
			}
				break;
			
			case AlphaCommon.eEffectType.GrowPowerUp:
			{
				
			}
				break;
			
			case AlphaCommon.eEffectType.PreferentPowerUp:
			{
				
			}
				break;
			
			case AlphaCommon.eEffectType.TargetDestroy:
			{
				
			}
				break;
			
			case AlphaCommon.eEffectType.Hand:
			{
				
			}
				
				break;
		}

		// Refresh runs for every effect type, including the ones that change nothing.
		slot.RefreshSlot();
	}
	
	//AlphaCommon.Effect Data ==> CardInfo Equip , Slot
	void UpdateEffect (AlphaCommon.EffectData effectdata, DragCardDropSlot slot)
	{
		// Same type-to-action mapping as UpdateTriggerEffect, but for plain EffectData and without
		// the final RefreshSlot. EffectAction and EffectEquipAction refresh once after applying
		// every effect.
		int value = effectdata.Value;
		switch (effectdata.Type)
		{
			
			case AlphaCommon.eEffectType.None:
				
				break;
			
			// With Value 3 the slot gains 3 power through SetAddPower, shown with the power-up
			// effect.
			case AlphaCommon.eEffectType.PowerUp:
			{		
				MonoSingleton<EffectManager>.Instance.PlaySeteffect(Common.CardType.Equip, slot, EffectManager.effectType.PowerUp);
				slot.SetAddPower(value);
			}
				break;
			
			
			// A drop goes through SetDamage with Value, as in the trigger version.
			case AlphaCommon.eEffectType.PowerDown:
			{
				MonoSingleton<EffectManager>.Instance.PlaySeteffect(Common.CardType.Equip, slot, EffectManager.effectType.PowerDown);
				
				slot.SetDamage(value);
			}
				break;
			
			case AlphaCommon.eEffectType.TargetEquipPowerUp:
			{
				MonoSingleton<EffectManager>.Instance.PlaySeteffect(Common.CardType.Equip, slot, EffectManager.effectType.PowerUp);
			}
				break;
			
			case AlphaCommon.eEffectType.TargetEquipPowerDown:
			{
				MonoSingleton<EffectManager>.Instance.PlaySeteffect(Common.CardType.Equip, slot, EffectManager.effectType.PowerDown);
			}
				break;
			
			case AlphaCommon.eEffectType.TargetAttackPowerUp:
			{
				MonoSingleton<EffectManager>.Instance.PlaySeteffect(Common.CardType.Equip, slot, EffectManager.effectType.PowerUp);
			}
				break;
			
			case AlphaCommon.eEffectType.TargetAttackPowerDown:
			{
				MonoSingleton<EffectManager>.Instance.PlaySeteffect(Common.CardType.Equip, slot, EffectManager.effectType.PowerDown);
			}
				break;
			
			
			case AlphaCommon.eEffectType.AttackPowerUp:
			{		
				MonoSingleton<EffectManager>.Instance.PlaySeteffect(Common.CardType.Equip, slot, EffectManager.effectType.PowerUp);
				slot.SetAddPower(value);
			}
				break;
			
			
			case AlphaCommon.eEffectType.AttackPowerDown:
			{
				MonoSingleton<EffectManager>.Instance.PlaySeteffect(Common.CardType.Equip, slot, EffectManager.effectType.PowerDown);
				
				slot.SetDamage(value);
			}
				break;
			
			// Value is a property id for the buff and remove cases, not an amount.
			case AlphaCommon.eEffectType.PropertyBuff:
			{
				slot.EquipProperty(value);
			}
				break;
			
			case AlphaCommon.eEffectType.PropertyRemove:
			{
				slot.GetCardInfo.UpdateRemoveProperty(value);
			}
				break;
			
			case AlphaCommon.eEffectType.AttackPropertyBuff:
			{
				slot.EquipProperty(value);
			}
				break;
			
			case AlphaCommon.eEffectType.AttackPropertyRemove:
			{
				slot.GetCardInfo.UpdateRemoveProperty(value);
			}
				break;
			
			case AlphaCommon.eEffectType.Increment:
			{
				
			}
				break;
			
			// Sub-state only; the main equip state is not changed.
			case AlphaCommon.eEffectType.Tap:
			{
				
				slot.SetSlotEquipSubState(DragCardDropSlot.EquipSlotSubState.Tap);
			}
				break;
			
			
			case AlphaCommon.eEffectType.UnTap:
			{
				
				slot.SetSlotEquipSubState(DragCardDropSlot.EquipSlotSubState.UnTap);
			}
				break;
			//옵션
			case AlphaCommon.eEffectType.TargetPowerSub:
			{
				
			}
				break;
			
			case AlphaCommon.eEffectType.LeaderTap:
			{
				
			}
				break;
			
			case AlphaCommon.eEffectType.LeaderUnTap:
			{
				
			}
				break;
				
			case AlphaCommon.eEffectType.OptionChoice:
			{
				
			}
				break;
			
			case AlphaCommon.eEffectType.GrowPowerUp:
			{
				
			}
				break;
			
			case AlphaCommon.eEffectType.PreferentPowerUp:
			{
				
			}
				break;
			
			case AlphaCommon.eEffectType.TargetDestroy:
			{
				
			}
				break;
			
			case AlphaCommon.eEffectType.Hand:
			{
				
			}
				
				break;
		}
	}









	/// <summary>
	/// The message's team chooses which panel shows the new grave count once recovery has ended.
	/// </summary>
	void EndRecovery(AlphaCommon.EndPlayRecoveryOneWayMessage message)
	{
		if (IsRivalCheck((CommonDefine.RoomTeamType)message.Team))
		{
			RivalUserInfo.RefreshGrave(message.GraveCount);
		}
		else
			PlayerUserInfo.RefreshGrave(message.GraveCount);
    }


    /// <summary>
    /// Rearranges rival slots when the opponent declares a block. The card at attackNumber and the
    /// card at defenceNumber swap slots, and the moved blocker is marked Defence. With attack 1 and
    /// defence 3, the card in slot 1 moves to slot 3 and whatever was in 3 moves to 1. The player's
    /// slot 3 is then set to BattleReserve.
    /// </summary>
    void OnDefenceMessage (int defenceNumber, int attackNumber)
	{
		DragCardDropSlot temp = MonoSingleton<InGameManager>.Instance.listSlotRival [attackNumber];
		// The attacking slot's card number, state and sub-state are saved first, because the next
		// RefreshSetData overwrites them. An empty slot is saved as card -1 with state and
		// sub-state 0.
		int temp_CardNumber = temp.GetCardInfo != null ? temp.GetCardInfo.CardNumber : -1;
		int temp_slotState = (int)temp.CurrentSlotState;
		int temp_slotSubState =	(int)temp.CurrentSlotSubState;

		if (temp_CardNumber < 0) { 
			temp_slotState = 0;
			temp_slotSubState = 0;
		}

		MonoSingleton<InGameManager>.Instance.listSlotRival [attackNumber].RefreshSetData (MonoSingleton<InGameManager>.Instance.listSlotRival [defenceNumber]);
		MonoSingleton<InGameManager>.Instance.listSlotRival [attackNumber].SetSlotEquipSubState (MonoSingleton<InGameManager>.Instance.listSlotRival [defenceNumber].CurrentSlotSubState);
		
		
		MonoSingleton<InGameManager>.Instance.listSlotRival [defenceNumber].RefreshSetData (temp_CardNumber, temp_slotState, CommonDefine.PlayerType.Guest);
		MonoSingleton<InGameManager>.Instance.listSlotRival[defenceNumber].SetSlotEquipSubState ((DragCardDropSlot.EquipSlotSubState)temp_slotSubState);
		MonoSingleton<InGameManager>.Instance.listSlotRival [defenceNumber].SetSlotEquipState (DragCardDropSlot.EquipslotState.Defence);
		// The player's slot with the defence index is the one being blocked, so it waits in
		// BattleReserve.
		MonoSingleton<InGameManager>.Instance.listSlotPlayer [defenceNumber].SetSlotEquipState (DragCardDropSlot.EquipslotState.BattleReserve);
	}

	/// <summary>
	/// Undoes a block: the rival slot at that index returns to Active and the player slot at the
	/// same index returns to Attack.
	/// </summary>
	void OnDefenceCancelMessage (int defenceCancel)
	{
		MonoSingleton<InGameManager>.Instance.listSlotRival [defenceCancel].SetSlotEquipState (DragCardDropSlot.EquipslotState.Active);
		MonoSingleton<InGameManager>.Instance.listSlotPlayer [defenceCancel].SetSlotEquipState (DragCardDropSlot.EquipslotState.Attack);
	}
	
	
	private void OnBattleEnd ()
	{
	}
	
	
	/// <summary>
	/// Only Player and Guest play a damage animation on their leader panel; any other value does
	/// nothing.
	/// </summary>
	private void OnLeaderDamage (CommonDefine.PlayerType playType)
	{
		switch (playType)
		{
			case CommonDefine.PlayerType.Player:
			{
				PlayerUserInfo.DamageAniPlay ();
			}
				break;
			
			case CommonDefine.PlayerType.Guest:
			{      
				RivalUserInfo.DamageAniPlay ();
			}
				break;
		}
	}

	/// <summary>
	/// Starts ActionBattle for the next queued battle, or clears the busy flag when the battle
	/// queue is empty.
	/// </summary>
	void OnBattleStart()
	{
        if (InGamePlayData.Instance.GetBattleEvent.Count == 0 || InGamePlayData.Instance.GetBattleEvent == null)
        {
            m_isUpdateGame = false;
            MonoSingleton<InGameManager>.Instance.SetUpdateEvent (m_isUpdateGame);
            return;
        }

		m_isUpdateGame = true;
		MonoSingleton<InGameManager>.Instance.SetUpdateEvent(m_isUpdateGame);

		StartCoroutine("ActionBattle");
	}

	/// <summary>
	/// The slot number indexes the list of the given side, so the caller must pass the index for
	/// that side.
	/// </summary>
	void BattleShowActivePlayerProperty (CommonDefine.PlayerType playerType, ePropertyType propertytype, int slotNumber)
	{
		switch (playerType)
		{
			case CommonDefine.PlayerType.Player:
			{
				MonoSingleton<InGameManager>.Instance.listSlotPlayer[slotNumber].UseProperty((int)propertytype);
			}
				break;
			
			case CommonDefine.PlayerType.Guest:
			{
				MonoSingleton<InGameManager>.Instance.listSlotRival[slotNumber].UseProperty((int)propertytype);
			}
				break;
		}
	}


	/// <summary>
	/// Shows first-strike markers and returns how many seconds ActionBattle waits before normal
	/// attacks. When only the defender strikes first in a magic battle, or only the attacker does,
	/// a magic effect plays and 1 is returned. Both striking first returns 0, as does any non-magic
	/// battle. When the rival attacks, the rival slot is the attacker and the player slot the
	/// defender.
	/// </summary>
	float FirstAttack (AlphaCommon.BattleEventInfo bt)
	{
		float time = 0.0f;
		if (IsRivalCheck ((CommonDefine.RoomTeamType)bt.AttackTeam))
		{
			DragCardDropSlot leftSlot = MonoSingleton<InGameManager>.Instance.listSlotRival [bt.AttackNumber];
			DragCardDropSlot rightSlot = MonoSingleton<InGameManager>.Instance.listSlotPlayer [bt.DefendNumber];

			if (bt.AttackIsFristAttack)
			{
				BattleShowActivePlayerProperty (CommonDefine.PlayerType.Guest, ePropertyType.FirstAttack, bt.AttackNumber);
			}
		 
			//선공 superAttackStart
			if (bt.DefendIsFristAttack)
			{
				BattleShowActivePlayerProperty (CommonDefine.PlayerType.Player, ePropertyType.FirstAttack, bt.DefendNumber);
			}
			// When both sides strike first neither gets priority, so no magic plays here;
			// BattleDamage later applies both sides' damage together.
			if (bt.DefendIsFristAttack)
			{
				if (bt.AttackIsFristAttack)
				{
					time = 0;											//방어우선 , 방어 우선
				}          
				else
				{    
					//방어 우선 매직 전투
					if (bt.BattleType == eBattleType.Magic)
					{
						MonoSingleton<EffectManager>.Instance.PlayMagic (leftSlot.gameObject, rightSlot.gameObject, true);
						time = 1;
					}
				}
			}
			else if(bt.BattleType == eBattleType.Magic && bt.AttackIsFristAttack)
			{
				//공격 우선 매직 전투
				MonoSingleton<EffectManager>.Instance.PlayMagic(rightSlot.gameObject, leftSlot.gameObject, false);
				time = 1;
			}
		}
		else {

			// When the user attacks, the slot lists swap roles: the player slot holds the attacker
			// and the rival slot the defender. battleAni is taken from the attacker's parent and
			// plays only in the defender-first magic case.
			DragCardDropSlot rightSlot = MonoSingleton<InGameManager>.Instance.listSlotPlayer[bt.AttackNumber];
			DragCardDropSlot leftSlot = MonoSingleton<InGameManager>.Instance.listSlotRival[bt.DefendNumber];
			battleAni = MonoSingleton<InGameManager>.Instance.listSlotPlayer[bt.AttackNumber].transform.parent.GetComponent<Animation>();


			if (bt.AttackIsFristAttack)
            {
                BattleShowActivePlayerProperty(CommonDefine.PlayerType.Player, ePropertyType.FirstAttack, bt.AttackNumber);
			}

			//선공 superAttackStart
			if (bt.DefendIsFristAttack)
			{
                BattleShowActivePlayerProperty(CommonDefine.PlayerType.Guest, ePropertyType.FirstAttack, bt.DefendNumber);
			}
			if (bt.DefendIsFristAttack)
			{

				if (bt.AttackIsFristAttack)
				{
					time = 0;
				}          
				else
				{
					//방어 우선 매직 전투
					if (bt.BattleType == eBattleType.Magic)
					{
						MonoSingleton<EffectManager>.Instance.PlayMagic (leftSlot.gameObject, rightSlot.gameObject, false);
						ActiveAnimation.Play (battleAni, "BattleRival", AnimationOrTween.Direction.Forward);
						time = 1;
					}
				}
			}
			else if(bt.BattleType == eBattleType.Magic && bt.AttackIsFristAttack)
			{
				//공격 우선 매직 전투
				MonoSingleton<EffectManager>.Instance.PlayMagic(leftSlot.gameObject,rightSlot.gameObject , true);
				time = 1;
			}
		}
		return time;
	}

	/// <summary>
	/// Plays the main clash and returns the wait before damage. The wait starts as the clip length
	/// of the player-side slot's parent Animation. Leader battles return 1. A creature that drops
	/// to zero power is set to DestroyReserve and returns 0. With no Animation found, nothing plays
	/// and 0 is returned.
	/// </summary>
	float NormalAttack(AlphaCommon.BattleEventInfo bt)
	{
		float time = 0.0f;

		if (IsRivalCheck ((CommonDefine.RoomTeamType)bt.AttackTeam))
		{//리더 공격 처리 
			DragCardDropSlot leftSlot = MonoSingleton<InGameManager>.Instance.listSlotRival [bt.AttackNumber];
			DragCardDropSlot rightSlot = MonoSingleton<InGameManager>.Instance.listSlotPlayer [bt.DefendNumber];
			battleAni = rightSlot.transform.parent.GetComponent<Animation>();

            if (battleAni != null)
			{
				// Default wait is the full clip; the leader and destroy branches below replace it.
				time = battleAni.clip.length;
				
				// Defender has first strike: the rival attacker takes the hit before it can act.
				if (bt.DefendIsFristAttack)
				{
					//레프트 공격

					if (bt.AttackIsFristAttack)
					{
						if (bt.BattleType == eBattleType.Leader)
						{
							ActiveAnimation.Play (battleAni, "BattleLeaderRival", AnimationOrTween.Direction.Forward);
							MonoSingleton<EffectManager>.Instance.PlayMagic (PlayerUserInfo.TargetLeader, leftSlot.gameObject, false);
							time = 1;
						}
						else {
							ActiveAnimation.Play (battleAni, "BattleRival", AnimationOrTween.Direction.Forward);
							MonoSingleton<EffectManager>.Instance.PlayBattleEffect(rightSlot.gameObject, rightSlot.GetCardInfo.effectActive);
						}					
					}          
					else 
					{
						// Defender strikes first and the attacker does not. The attacker is
						// blocked by a shield or takes AttackDamage with an explosion. It plays
						// its animation only if AttackPower is above 0; otherwise it is set to
						// DestroyReserve.
						if (bt.BattleType == eBattleType.Leader)
						{
							ActiveAnimation.Play (battleAni, "BattleLeaderRival", AnimationOrTween.Direction.Forward);
							MonoSingleton<EffectManager>.Instance.PlayMagic (PlayerUserInfo.TargetLeader, leftSlot.gameObject, false);
							time = 1;
						}
						else {

                            if(bt.AttackIsShield)
                            {
                                BattleShowActivePlayerProperty(CommonDefine.PlayerType.Guest, ePropertyType.Shield, bt.AttackNumber);
                            }
                            else
                            {
							    MonoSingleton<EffectManager>.Instance.BattleExplosionEffect(leftSlot.gameObject);
							    leftSlot.SetDamage(bt.AttackDamage);
                            }

							if (bt.AttackPower > 0)
							{
								//남은 체력만큼 캐릭터 불러옴
	                            ActiveAnimation.Play (battleAni, "BattlePlayer", AnimationOrTween.Direction.Forward);
								MonoSingleton<EffectManager>.Instance.PlayBattleEffect(rightSlot.gameObject, rightSlot.GetCardInfo.effectActive);
							}
							else {
								leftSlot.SetSlotEquipState (DragCardDropSlot.EquipslotState.DestroyReserve);
								time = 0;
		                    }
                        }
					}		
				}
				else {
					//리더 공격
					if (bt.BattleType == eBattleType.Leader)
					{

						// A leader battle plays the leader clip and a magic effect toward the
						// user's leader target, then waits 1 s.
						ActiveAnimation.Play (battleAni, "BattleLeaderRival", AnimationOrTween.Direction.Forward);
						MonoSingleton<EffectManager>.Instance.PlayMagic (PlayerUserInfo.TargetLeader, leftSlot.gameObject, false);
						time = 1;
					}
					//캐릭터 공격
					else {

                        // The attacker alone has first strike, so the user's defender takes the
                        // hit first: shield or DefendDamage. It strikes back only if DefendPower
                        // is above 0.
                        if (bt.AttackIsFristAttack)
                        {
                            //캐릭터 공격
							if (bt.DefendIsShield)
                            {
                                BattleShowActivePlayerProperty(CommonDefine.PlayerType.Player, ePropertyType.Shield, bt.DefendNumber);
                            }
                            else
                            {
							    MonoSingleton<EffectManager>.Instance.BattleExplosionEffect(rightSlot.gameObject);
							    rightSlot.SetDamage(bt.DefendDamage);
                            }

							if (bt.DefendPower > 0)
							{
                                //남은 체력만큼 캐릭터 불러옴
                                ActiveAnimation.Play (battleAni, "BattlePlayer", AnimationOrTween.Direction.Forward);
								MonoSingleton<EffectManager>.Instance.PlayBattleEffect(rightSlot.gameObject, rightSlot.GetCardInfo.effectActive);
							}
							else {
								rightSlot.SetSlotEquipState (DragCardDropSlot.EquipslotState.DestroyReserve);
								time = 0;
							}
						}
						else {
							// Neither side has priority here, so only the clash plays; the damage
							// numbers come later in BattleDamage.
							ActiveAnimation.Play (battleAni, "BattleRival", AnimationOrTween.Direction.Forward);
							MonoSingleton<EffectManager>.Instance.PlayBattleEffect(rightSlot.gameObject, rightSlot.GetCardInfo.effectActive);
						}
					}

				}
			}
		}
		else
		{//리더 방어 처리 
			//레프트 슬롯이 리더일 경우 처리 
			DragCardDropSlot rightSlot = MonoSingleton<InGameManager>.Instance.listSlotPlayer [bt.AttackNumber];
			// User attacking: rightSlot is the user's attacker and leftSlot the rival's defender,
			// mirroring the branch above with the opposite clips and panels.
			DragCardDropSlot leftSlot = MonoSingleton<InGameManager>.Instance.listSlotRival[bt.DefendNumber];
			battleAni = rightSlot.transform.parent.GetComponent<Animation>();
            if (battleAni != null)
			{
				// Same default wait as the rival branch: the clip length, replaced by 1 for leader
				// battles or 0 on destruction.
				time = battleAni.clip.length;

				if (bt.DefendIsFristAttack)
				{
					if (bt.AttackIsFristAttack)
					{
						if (bt.BattleType == eBattleType.Leader)
						{
							ActiveAnimation.Play (battleAni, "BattleLeaderPlayer", AnimationOrTween.Direction.Forward);
							MonoSingleton<EffectManager>.Instance.PlayMagic (RivalUserInfo.TargetLeader, rightSlot.gameObject, true);
							time = 1;
						}
						else {
							ActiveAnimation.Play (battleAni, "BattlePlayer", AnimationOrTween.Direction.Forward);
							MonoSingleton<EffectManager>.Instance.PlayBattleEffect(leftSlot.gameObject, leftSlot.GetCardInfo.effectActive);
						}					
					}          
					else 
					{
						if (bt.BattleType == eBattleType.Leader)
						{
							ActiveAnimation.Play (battleAni, "BattleLeaderPlayer", AnimationOrTween.Direction.Forward);
							MonoSingleton<EffectManager>.Instance.PlayMagic (RivalUserInfo.TargetLeader, rightSlot.gameObject, true);
							time = 1;
						}
						else {

							if(bt.AttackIsShield)
							{
								BattleShowActivePlayerProperty(CommonDefine.PlayerType.Player, ePropertyType.Shield, bt.AttackNumber);
							}
							else
							{
								MonoSingleton<EffectManager>.Instance.BattleExplosionEffect(rightSlot.gameObject);
								rightSlot.SetDamage(bt.AttackDamage);
							}

							if (bt.AttackPower > 0)
							{
								//남은 체력만큼 캐릭터 불러옴
								ActiveAnimation.Play (battleAni, "BattleRival", AnimationOrTween.Direction.Forward);
								MonoSingleton<EffectManager>.Instance.PlayBattleEffect(rightSlot.gameObject, rightSlot.GetCardInfo.effectActive);
							}
							else {
								rightSlot.SetSlotEquipState (DragCardDropSlot.EquipslotState.DestroyReserve);
								time = 0;
							}
						}
					}		
				}
				else {
					//리더 공격
					if (bt.BattleType == eBattleType.Leader)
					{
						
						ActiveAnimation.Play (battleAni, "BattleLeaderPlayer", AnimationOrTween.Direction.Forward);
						MonoSingleton<EffectManager>.Instance.PlayMagic (RivalUserInfo.TargetLeader, rightSlot.gameObject, true);
						time = 1;
					}
					//캐릭터 공격
					else {
						
						if (bt.AttackIsFristAttack)
						{
							//캐릭터 공격
							if (bt.DefendIsShield)
							{
								BattleShowActivePlayerProperty(CommonDefine.PlayerType.Guest, ePropertyType.Shield, bt.DefendNumber);
							}
							else
							{
								MonoSingleton<EffectManager>.Instance.BattleExplosionEffect(leftSlot.gameObject);
								leftSlot.SetDamage(bt.DefendDamage);
							}

							if (bt.DefendPower > 0)
							{
								//남은 체력만큼 캐릭터 불러옴
								
								ActiveAnimation.Play (battleAni, "BattleRival", AnimationOrTween.Direction.Forward);
								MonoSingleton<EffectManager>.Instance.PlayBattleEffect(leftSlot.gameObject, leftSlot.GetCardInfo.effectActive);
							}
							else {
								leftSlot.SetSlotEquipState (DragCardDropSlot.EquipslotState.DestroyReserve);
								time = 0;
							}
						}
						else {
							ActiveAnimation.Play (battleAni, "BattlePlayer", AnimationOrTween.Direction.Forward);
							MonoSingleton<EffectManager>.Instance.PlayBattleEffect(leftSlot.gameObject, leftSlot.GetCardInfo.effectActive);
						}
					}
					
				}
			}
		}
		return time;
	}


	/// <summary>
	/// Applies damage numbers for magic battles and updates the damaged leader, then returns a
	/// fixed 0.1 s. Non-magic creature damage is applied earlier in NormalAttack. For leaders,
	/// LeaderTeam picks the panel; the explosion plays only in a leader battle, but RefreshDamage
	/// runs for every battle.
	/// </summary>
	float BattleDamage (AlphaCommon.BattleEventInfo bt)
	{
		float time = 0.1f;
		//리프트 슬롯이 우선권이 있을 경우
		if (bt.BattleType == eBattleType.Magic)
		{
			if (IsRivalCheck ((CommonDefine.RoomTeamType)bt.AttackTeam))
			{
				// When both sides or neither side strike first, the strikes are simultaneous, so
				// each side is damaged unless its shield flag is set.
				if (bt.AttackIsFristAttack && bt.DefendIsFristAttack || !bt.AttackIsFristAttack && !bt.DefendIsFristAttack)
				{  //우선
					if (bt.AttackIsShield)
					{
						BattleShowActivePlayerProperty(CommonDefine.PlayerType.Guest, ePropertyType.Shield, bt.AttackNumber);
					}
					else
					{
						MonoSingleton<InGameManager>.Instance.listSlotRival [bt.AttackNumber].SetDamage (bt.AttackDamage);
					}

					if (bt.DefendIsShield)
					{
						BattleShowActivePlayerProperty(CommonDefine.PlayerType.Player, ePropertyType.Shield, bt.DefendNumber);
					}
					else
					{
						int power = bt.DefendDamage > 0 ? bt.DefendDamage : bt.DefendPower;
						MonoSingleton<InGameManager>.Instance.listSlotPlayer [bt.DefendNumber].SetDamage (bt.DefendDamage);
					}
              	}
				else
				{
					//라이프트 슬롯이 선공권이 있을 경우
					if (bt.AttackIsFristAttack)
					{
						// Otherwise only the side with first strike is resolved here; the shield
						// check is the same.
						if (bt.AttackIsShield)
						{
							BattleShowActivePlayerProperty(CommonDefine.PlayerType.Guest, ePropertyType.Shield, bt.AttackNumber);
						}
						else
						{
                            //라이프트 슬롯 카드 피해 적용
							int power = bt.AttackDamage > 0 ? bt.AttackDamage: bt.AttackPower;
							MonoSingleton<InGameManager>.Instance.listSlotRival [bt.AttackNumber].SetDamage (bt.AttackDamage);
						}
					}
					if (bt.DefendIsFristAttack)
					{
						if (bt.DefendIsShield)
						{
							BattleShowActivePlayerProperty(CommonDefine.PlayerType.Player, ePropertyType.Shield, bt.DefendNumber);
						}
						else
						{
                            //라이플트 슬롯 카드 피해 적용
							int power = bt.DefendDamage > 0? bt.DefendDamage : bt.DefendPower;
							MonoSingleton<InGameManager>.Instance.listSlotPlayer [bt.DefendNumber].SetDamage (bt.DefendDamage);
						}
					}
				}
			}
			else {
				if (bt.AttackIsFristAttack && bt.DefendIsFristAttack || !bt.AttackIsFristAttack && !bt.DefendIsFristAttack)
				{  //우선
					if (bt.AttackIsShield)
					{
						BattleShowActivePlayerProperty(CommonDefine.PlayerType.Player, ePropertyType.Shield, bt.AttackNumber);
					}
					else
					{
						int power = bt.AttackDamage > 0 ? bt.AttackDamage : bt.AttackPower;
						MonoSingleton<InGameManager>.Instance.listSlotPlayer [bt.AttackNumber].SetDamage (bt.AttackDamage);
					}
					
					if (bt.DefendIsShield)
					{
						BattleShowActivePlayerProperty(CommonDefine.PlayerType.Guest, ePropertyType.Shield, bt.DefendNumber);
					}
					else
					{
						int power = bt.DefendDamage > 0 ? bt.DefendDamage : bt.DefendPower;
						MonoSingleton<InGameManager>.Instance.listSlotRival [bt.DefendNumber].SetDamage (bt.DefendDamage);
					}
				}
				else
				{
					//라이프트 슬롯이 선공권이 있을 경우
					if (bt.AttackIsFristAttack)
					{
						if (bt.AttackIsShield)
						{
							BattleShowActivePlayerProperty(CommonDefine.PlayerType.Player, ePropertyType.Shield, bt.AttackNumber);
						}
						else
						{
                            //라이프트 슬롯 카드 피해 적용
							int power = bt.AttackDamage > 0 ? bt.AttackDamage : bt.AttackPower;
							MonoSingleton<InGameManager>.Instance.listSlotPlayer [bt.AttackNumber].SetDamage (bt.AttackDamage);
						}
					}
					if (bt.DefendIsFristAttack)
					{
						if (bt.DefendIsShield)
						{
							BattleShowActivePlayerProperty(CommonDefine.PlayerType.Guest, ePropertyType.Shield, bt.DefendNumber);
						}
						else
						{
                            //라이플트 슬롯 카드 피해 적용
							int power = bt.DefendDamage > 0 ? bt.DefendDamage : bt.DefendPower;
							MonoSingleton<InGameManager>.Instance.listSlotRival [bt.DefendNumber].SetDamage (bt.DefendDamage);
						}
					}
				}
			}
		}
		

        //리더 처리
        if (IsRivalCheck((CommonDefine.RoomTeamType)bt.LeaderTeam))
        {
            //리더 데미지 처리
            if (bt.BattleType == eBattleType.Leader)
            {
                MonoSingleton<EffectManager>.Instance.BattleExplosionEffect(RivalUserInfo.TargetLeader);
            }

            // LeaderDamage and LeaderPower go to the panel every time, even when the battle was
            // not a leader battle.
            RivalUserInfo.RefreshDamage(bt.LeaderDamage, bt.LeaderPower);
        }
        else
        {	//리더 데미지 처리
            if (bt.BattleType == eBattleType.Leader)
            {
                MonoSingleton<EffectManager>.Instance.BattleExplosionEffect(PlayerUserInfo.TargetLeader);
            }
            PlayerUserInfo.RefreshDamage(bt.LeaderDamage, bt.LeaderPower);
        }

        return time;
	}
	
	/// <summary>
	/// Plays one battle in a fixed order: first strikes, the clash, damage, a 0.5 s pause,
	/// abilities, another 0.5 s, magic destruction, then events. The first three waits come from
	/// the helpers' return values: with 0, a 1.2 s clip and 0.1 s, abilities show after 1.3 s plus
	/// 0.5 s, at 1.8 s.
	/// </summary>
	IEnumerator ActionBattle ()
	{
		AlphaCommon.BattleEventInfo bt = InGamePlayData.Instance.GetBattleEvent.Dequeue();
		
		//첫번째 공격
		yield return new WaitForSeconds (FirstAttack (bt));

		//일반 공격
		yield return new WaitForSeconds (NormalAttack (bt));

		//전투 이펙트
		yield return new WaitForSeconds (BattleDamage (bt));
		
		yield return new WaitForSeconds(0.5f);

		//어빌 이펙트
		if (IsRivalCheck((CommonDefine.RoomTeamType)bt.AttackTeam))
		{
			
			// Growth and Preferment each add CommonDefine.UpGradePower to the attacker, so both
			// together add it twice. Guard leaves the attacker untapped and Active; without Guard
			// the attacker ends tapped.
			if (bt.AttackIsGrow)
			{
				BattleShowActivePlayerProperty(CommonDefine.PlayerType.Guest, ePropertyType.Growth, bt.AttackNumber);

				MonoSingleton<InGameManager>.Instance.listSlotRival[(bt.AttackNumber)].SetAddPower(CommonDefine.UpGradePower);
			}
			if (bt.AttackIsPreferment)
			{
				BattleShowActivePlayerProperty(CommonDefine.PlayerType.Guest, ePropertyType.Preferment, bt.AttackNumber);
				MonoSingleton<InGameManager>.Instance.listSlotRival[(bt.AttackNumber)].SetAddPower(CommonDefine.UpGradePower);
			}
			if (bt.AttackIsGuard)
			{
				BattleShowActivePlayerProperty(CommonDefine.PlayerType.Guest, ePropertyType.Guard, bt.AttackNumber);

				MonoSingleton<InGameManager>.Instance.listSlotRival[(bt.AttackNumber)].SetSlotEquipSubState(DragCardDropSlot.EquipSlotSubState.UnTap);
				MonoSingleton<InGameManager>.Instance.listSlotRival[(bt.AttackNumber)].SetSlotEquipState(DragCardDropSlot.EquipslotState.Active);
			}
			else {
				MonoSingleton<InGameManager>.Instance.listSlotRival[(bt.AttackNumber)].SetSlotEquipSubState(DragCardDropSlot.EquipSlotSubState.Tap);
			}

			// Only the defender's Growth is checked; the other abilities are read for the attacker
			// only.
			if (bt.DefendIsGrow)
			{	
				BattleShowActivePlayerProperty(CommonDefine.PlayerType.Player, ePropertyType.Growth, bt.DefendNumber);
				MonoSingleton<InGameManager>.Instance.listSlotPlayer[(bt.DefendNumber)].SetAddPower(CommonDefine.UpGradePower);
			}
		}
		else {
			
			if (bt.AttackIsGrow)
			{
				BattleShowActivePlayerProperty(CommonDefine.PlayerType.Player, ePropertyType.Growth, bt.AttackNumber);
				MonoSingleton<InGameManager>.Instance.listSlotPlayer[(bt.AttackNumber)].SetAddPower(CommonDefine.UpGradePower);
			}
			if (bt.AttackIsPreferment)
			{
				BattleShowActivePlayerProperty(CommonDefine.PlayerType.Player, ePropertyType.Preferment, bt.AttackNumber);
				MonoSingleton<InGameManager>.Instance.listSlotPlayer[(bt.AttackNumber)].SetAddPower(CommonDefine.UpGradePower);
			}
			if (bt.AttackIsGuard)
			{
				BattleShowActivePlayerProperty(CommonDefine.PlayerType.Player, ePropertyType.Guard, bt.AttackNumber);
				
				MonoSingleton<InGameManager>.Instance.listSlotPlayer[(bt.AttackNumber)].SetSlotEquipSubState(DragCardDropSlot.EquipSlotSubState.UnTap);
				MonoSingleton<InGameManager>.Instance.listSlotPlayer[(bt.AttackNumber)].SetSlotEquipState(DragCardDropSlot.EquipslotState.Active);
			}
			else {
				MonoSingleton<InGameManager>.Instance.listSlotPlayer[(bt.AttackNumber)].SetSlotEquipSubState(DragCardDropSlot.EquipSlotSubState.Tap);
			}

			if (bt.DefendIsGrow)
			{				
				BattleShowActivePlayerProperty(CommonDefine.PlayerType.Guest, ePropertyType.Growth, bt.DefendNumber);
				MonoSingleton<InGameManager>.Instance.listSlotRival[(bt.DefendNumber)].SetAddPower(CommonDefine.UpGradePower);
			}
		}

		yield return new WaitForSeconds(0.5f);

	    //전투로 파괴
	    if (IsRivalCheck((CommonDefine.RoomTeamType)bt.AttackTeam))
	    {
		    // Magic battles mark zero-power creatures for destruction here; non-magic destruction
		    // is decided inside NormalAttack.
		    if (bt.BattleType == eBattleType.Magic)
		    {
			    if (bt.AttackPower == 0)
			    {
				    MonoSingleton<InGameManager>.Instance.listSlotRival[bt.AttackNumber].SetSlotEquipState(DragCardDropSlot.EquipslotState.DestroyReserve);
			    }

			    if (bt.DefendPower == 0)
			    {
				    MonoSingleton<InGameManager>.Instance.listSlotPlayer[bt.DefendNumber].SetSlotEquipState(DragCardDropSlot.EquipslotState.DestroyReserve);
			    }
		    }
	    }
	    else
	    {
		    if (bt.BattleType == eBattleType.Magic)
		    {
			    if (bt.AttackPower == 0)
			    {
				    MonoSingleton<InGameManager>.Instance.listSlotPlayer[bt.AttackNumber].SetSlotEquipState(DragCardDropSlot.EquipslotState.DestroyReserve);
			    }

			    if (bt.DefendPower == 0)
			    {
				    MonoSingleton<InGameManager>.Instance.listSlotRival[bt.DefendNumber].SetSlotEquipState(DragCardDropSlot.EquipslotState.DestroyReserve);
			    }
		    }
	    }

        // While trigger groups are still queued, battle events are held in m_queuebattleEvent for
        // TriggerAction; otherwise they are applied now.
        if (InGamePlayData.Instance.GetTriggerGroup.Count > 0)
        {
			if (bt.Events != null)
			{ 
	        for (int i = 0; i < bt.Events.Count; i++)
	            m_queuebattleEvent.Enqueue(bt.Events[i]);
			}
		}
	    else
	    {
			if (bt.Events != null)
			{
	        for (int i = 0; i < bt.Events.Count; i++)
                UpdateEvent(bt.Events[i]);
	        }
        }
        // The flag clears at once through NextGame, not after a draw delay.
        NextGame();
	}

	
	/// <summary>
	/// Plays one queued game message per call. The event queue count is checked first, and when it
	/// is empty nothing changes, including the busy flag.
	/// </summary>
	private void UpdateNextGame ()
	{
		if (InGamePlayData.Instance.GetEventQueueCount <= 0)    //null 상태
		{
			return;
		}

		m_isUpdateGame = true;
		MonoSingleton<InGameManager>.Instance.SetUpdateEvent (m_isUpdateGame);
		// The flag is set before the event runs, so a DeckToDraw in this event can set the delay
		// that UpdateNextEvent then waits out.
		UpdateEvent(InGamePlayData.Instance.GetInGameMessageEventState.Dequeue());
       

        UpdateNextEvent();
    }
	//Event => mono
	private void UpdateEvent (AlphaCommon.PlayEvent _playEvent)
	{
		// Central dispatcher. Each case decodes the event's Datas into its typed class through
		// BaseToCustom, picks the side with IsRivalCheck, and applies the change to slots, panels,
		// card lists or the hand. HandCardActive then runs whatever the category, including
		// Default and unknown ones.
		switch (_playEvent.Category)
		{
			case AlphaCommon.PlayEventType.Default:
				
				break;
			// Start of a side's soul gain: its leader untaps, the soul total updates, and every
			// slot of that side runs RecoveryClear. For the user it also sets the current cost and
			// turns magic focus on.
			case AlphaCommon.PlayEventType.SoulAdd:
			{
				AlphaCommon.CustomEventSoulAdd soulAdd = new AlphaCommon.CustomEventSoulAdd();
				soulAdd.BaseToCustom(_playEvent.Datas);


				if (IsRivalCheck((CommonDefine.RoomTeamType)soulAdd.EventTeam))
				{
					RivalUserInfo.SetLeaderTap(false);
					RivalUserInfo.RefreshSoulAdd(soulAdd.Soul);

					for (int i = 0, max = MonoSingleton<InGameManager>.Instance.listSlotPlayer.Count; i < max; i++)
					{
						MonoSingleton<InGameManager>.Instance.listSlotRival[i].RecoveryClear();
					}
				}
				else {			
					PlayerUserInfo.SetLeaderTap(false);
					PlayerUserInfo.RefreshSoulAdd(soulAdd.Soul);
					MonoSingleton<InGameManager>.Instance.SetCurrentCost(soulAdd.Soul);
					MonoSingleton<InGameManager>.Instance.SetFocusMagic(true);
					
					for (int i = 0, max = MonoSingleton<InGameManager>.Instance.listSlotPlayer.Count; i < max; i++)
					{
						MonoSingleton<InGameManager>.Instance.listSlotPlayer[i].RecoveryClear();
					}
				}
				
			}
				break;
					
					// Soul spend: the panel gets the amount used and the new total. For the user
					// the current cost is updated too.
					case AlphaCommon.PlayEventType.SoulSub:
					{
						AlphaCommon.CustomEventSoulSub soulSub = new AlphaCommon.CustomEventSoulSub();
						soulSub.BaseToCustom(_playEvent.Datas);
						
						if (IsRivalCheck((CommonDefine.RoomTeamType)soulSub.EventTeam))
						{
							RivalUserInfo.RefreshSoulSub(soulSub.SubSoul, soulSub.Soul);
						}
						else {
							PlayerUserInfo.RefreshSoulSub(soulSub.SubSoul, soulSub.Soul);
							MonoSingleton<InGameManager>.Instance.SetCurrentCost(soulSub.Soul);
						}
						
					}
						break;
					
					// Add and sub both pass the event's cost and cost type to SetCardCostRefresh,
					// so the event carries the value to show.
					case AlphaCommon.PlayEventType.CreatureCostAdd:
					{
						AlphaCommon.CustomEventCostAdd cost = new AlphaCommon.CustomEventCostAdd();
						cost.BaseToCustom(_playEvent.Datas);
						
						MonoSingleton<InGameManager>.Instance.SetCardCostRefresh(cost.Cost, cost.CostType);
						
					}
						break;
					
					case AlphaCommon.PlayEventType.CreatureCostSub:
					{
						AlphaCommon.CustomEventCostSub cost = new AlphaCommon.CustomEventCostSub();
						cost.BaseToCustom(_playEvent.Datas);
						
						MonoSingleton<InGameManager>.Instance.SetCardCostRefresh(cost.Cost, cost.CostType);
					}
						break;
					
					// Use of a creature property. Sequela clears the sequela flag and its effect
					// and sets the slot Active. Guard untaps the slot and sets it Active. Other
					// property types change nothing.
					case AlphaCommon.PlayEventType.CreaturePropertyUse:
					{
						AlphaCommon.CustomEventCreaturePropertyUse cp = new AlphaCommon.CustomEventCreaturePropertyUse();
						cp.BaseToCustom(_playEvent.Datas);
						
						int number = cp.CreatureNumber;
						if (IsRivalCheck((CommonDefine.RoomTeamType)cp.CreatureTeam))
						{						      
							switch (cp.PropertyType)
							{
								case ePropertyType.Sequela:
								{
									MonoSingleton<InGameManager>.Instance.listSlotRival [number].SetSequela (false);
									MonoSingleton<EffectManager>.Instance.UnSubEffect(MonoSingleton<InGameManager>.Instance.listSlotRival[number], EffectManager.effectType.Sequela);
									MonoSingleton<InGameManager>.Instance.listSlotRival [number].SetSlotEquipState (DragCardDropSlot.EquipslotState.Active);
			                    }
								break;
								
								case ePropertyType.Guard:
								{
									
									MonoSingleton<InGameManager>.Instance.listSlotRival [number].SetSlotEquipSubState (DragCardDropSlot.EquipSlotSubState.UnTap);
									MonoSingleton<InGameManager>.Instance.listSlotRival [number].SetSlotEquipState (DragCardDropSlot.EquipslotState.Active);
								}
								break;
							}
							
						}
						else {
							switch (cp.PropertyType)
							{
								case ePropertyType.Sequela:
								{
									MonoSingleton<InGameManager>.Instance.listSlotPlayer [number].SetSequela (false);
									MonoSingleton<EffectManager>.Instance.UnSubEffect(MonoSingleton<InGameManager>.Instance.listSlotPlayer[number], EffectManager.effectType.Sequela);
									MonoSingleton<InGameManager>.Instance.listSlotPlayer [number].SetSlotEquipState (DragCardDropSlot.EquipslotState.Active);
								}
								break;
								
								case ePropertyType.Guard:
								{
									MonoSingleton<InGameManager>.Instance.listSlotPlayer [number].SetSlotEquipSubState (DragCardDropSlot.EquipSlotSubState.UnTap);
									MonoSingleton<InGameManager>.Instance.listSlotPlayer [number].SetSlotEquipState (DragCardDropSlot.EquipslotState.Active);
								}
								break;
							}
						}
					}
						break;
					
					
					
					// Adds the property id to the creature's card info and refreshes. A slot with
					// no card info is skipped.
					case AlphaCommon.PlayEventType.CreaturePropertyAttach:
					{
						AlphaCommon.CustomEventCreaturePropertyAttach cp = new AlphaCommon.CustomEventCreaturePropertyAttach();
						cp.BaseToCustom(_playEvent.Datas);
						int number = cp.CreatureNumber;
						if (IsRivalCheck((CommonDefine.RoomTeamType)cp.CreatureTeam))
						{
							//다른 팀일 경우
							if (MonoSingleton<InGameManager>.Instance.listSlotRival[number].GetCardInfo != null)
							{
								MonoSingleton<InGameManager>.Instance.listSlotRival[number].GetCardInfo.UpdateEquipProperty ((int)cp.PropertyType);  //slot
								MonoSingleton<InGameManager>.Instance.listSlotRival[number].RefreshSlot ();
							}
						}
						else {
							if (MonoSingleton<InGameManager>.Instance.listSlotPlayer[number].GetCardInfo != null)
							{
								MonoSingleton<InGameManager>.Instance.listSlotPlayer[number].GetCardInfo.UpdateEquipProperty ((int)cp.PropertyType);  //slot
								MonoSingleton<InGameManager>.Instance.listSlotPlayer[number].RefreshSlot ();
							}
							
						}
					}
						break;
					
					// Mirror of the attach case: removes the property id and refreshes, skipping a
					// slot with no card info.
					case AlphaCommon.PlayEventType.CreaturePropertyRemove:
					{
						AlphaCommon.CustomEventCreaturePropertyRemove cp = new AlphaCommon.CustomEventCreaturePropertyRemove();
						cp.BaseToCustom(_playEvent.Datas);
						int number = cp.CreatureNumber;
						if (IsRivalCheck((CommonDefine.RoomTeamType)cp.CreatureTeam))
						{
							
							if (MonoSingleton<InGameManager>.Instance.listSlotRival[number].GetCardInfo != null)
							{
								MonoSingleton<InGameManager>.Instance.listSlotRival[number].GetCardInfo.UpdateRemoveProperty ((int)cp.PropertyType);  //slot
								MonoSingleton<InGameManager>.Instance.listSlotRival[number].RefreshSlot ();
							}
						}
						else {
							if (MonoSingleton<InGameManager>.Instance.listSlotPlayer[number].GetCardInfo != null)
							{
								MonoSingleton<InGameManager>.Instance.listSlotPlayer[number].GetCardInfo.UpdateRemoveProperty ((int)cp.PropertyType);  //slot
								MonoSingleton<InGameManager>.Instance.listSlotPlayer[number].RefreshSlot ();
							}
						}
						
						
					}
						break;
					
					
					// Tap changes only the sub-state; untap below also sets the slot back to
					// Active.
					case AlphaCommon.PlayEventType.CreatureTap:
					{
						AlphaCommon.CustomEventCreatureTap ct = new AlphaCommon.CustomEventCreatureTap();
						ct.BaseToCustom(_playEvent.Datas);
						int number = ct.CreatureNumber;
						
						if (IsRivalCheck((CommonDefine.RoomTeamType)ct.CreatureTeam))
						{
							
							MonoSingleton<InGameManager>.Instance.listSlotRival [number].SetSlotEquipSubState (DragCardDropSlot.EquipSlotSubState.Tap);
						}
						else {
							
							MonoSingleton<InGameManager>.Instance.listSlotPlayer [number].SetSlotEquipSubState (DragCardDropSlot.EquipSlotSubState.Tap);
						}
					}
						break;
					
					
					
					case AlphaCommon.PlayEventType.CreatureUnTap:
					{
						AlphaCommon.CustomEventCreatureUnTap ut = new AlphaCommon.CustomEventCreatureUnTap();
						ut.BaseToCustom(_playEvent.Datas);
						int number = ut.CreatureNumber;
						
						if (IsRivalCheck((CommonDefine.RoomTeamType)ut.CreatureTeam))
						{
							
							MonoSingleton<InGameManager>.Instance.listSlotRival [number].SetSlotEquipSubState (DragCardDropSlot.EquipSlotSubState.UnTap);
							MonoSingleton<InGameManager>.Instance.listSlotRival [number].SetSlotEquipState (DragCardDropSlot.EquipslotState.Active);
							
						}
						else {
							MonoSingleton<InGameManager>.Instance.listSlotPlayer [number].SetSlotEquipSubState (DragCardDropSlot.EquipSlotSubState.UnTap);
							MonoSingleton<InGameManager>.Instance.listSlotPlayer [number].SetSlotEquipState (DragCardDropSlot.EquipslotState.Active);
						}
					}
						break;
					
					case AlphaCommon.PlayEventType.CreatureRecall:
					{
						//솔져 사용안함
						AlphaCommon.CustomEventCreatureRecall cr = new AlphaCommon.CustomEventCreatureRecall();
						cr.BaseToCustom(_playEvent.Datas);
						
						if (IsRivalCheck((CommonDefine.RoomTeamType)cr.CardTeam))
						{
							//상대
						}
						else {
							//자신
						}
						
					}
						break;
					
					
					// An attack cancel returns the creature's slot to Active on its own side.
					case AlphaCommon.PlayEventType.CreatureAttackCancel:
					{
						AlphaCommon.CustomEventCreatureAttackCancel ac = new AlphaCommon.CustomEventCreatureAttackCancel();
						ac.BaseToCustom(_playEvent.Datas);
						if (IsRivalCheck((CommonDefine.RoomTeamType)ac.CreatureTeam))
						{							
							MonoSingleton<InGameManager>.Instance.listSlotRival [ac.CreatureNumber].SetSlotEquipState (DragCardDropSlot.EquipslotState.Active);
						}
						else {
							MonoSingleton<InGameManager>.Instance.listSlotPlayer [ac.CreatureNumber].SetSlotEquipState (DragCardDropSlot.EquipslotState.Active);
						}
						
					}
						break;
						
						// Defence cancel puts the attacker back to Attack and the defender back to
						// Active. Each is placed by its own team, so the two can be on different
						// sides.
						case AlphaCommon.PlayEventType.CreatureDefendCancel:
						{
						AlphaCommon.CustomEventCreatureDefendCancel dc = new AlphaCommon.CustomEventCreatureDefendCancel();
						dc.BaseToCustom(_playEvent.Datas);
						
						if (IsRivalCheck((CommonDefine.RoomTeamType)dc.AttackCreatureTeam))
						{							
						MonoSingleton<InGameManager>.Instance.listSlotRival [dc.AttackCreatureNumber].SetSlotEquipState (DragCardDropSlot.EquipslotState.Attack);
						}
						else {
						MonoSingleton<InGameManager>.Instance.listSlotPlayer [dc.AttackCreatureNumber].SetSlotEquipState (DragCardDropSlot.EquipslotState.Attack);
						}
						
						if (IsRivalCheck((CommonDefine.RoomTeamType)dc.DefendCreatureTeam))
						{							
						MonoSingleton<InGameManager>.Instance.listSlotRival [dc.DefendCreatureNumber].SetSlotEquipState (DragCardDropSlot.EquipslotState.Active);
						}
						else {
						MonoSingleton<InGameManager>.Instance.listSlotPlayer [dc.DefendCreatureNumber].SetSlotEquipState (DragCardDropSlot.EquipslotState.Active);
						}

						}
						break;
					
					// Sacrifice plays its effect, empties the slot by setting state None, and
					// removes the card from that side's active cards.
					case AlphaCommon.PlayEventType.CreatureSacrifice:
					{
						AlphaCommon.CustomEventCreatureSacrifice cs = new AlphaCommon.CustomEventCreatureSacrifice();
						cs.BaseToCustom(_playEvent.Datas);
						int number = cs.CreatureNumber;
						if (IsRivalCheck((CommonDefine.RoomTeamType)cs.CreatureTeam))
						{
							MonoSingleton<EffectManager>.Instance.PlaySeteffect(Common.CardType.Equip, MonoSingleton<InGameManager>.Instance.listSlotRival [number], EffectManager.effectType.Sacrifice);
							MonoSingleton<InGameManager>.Instance.listSlotRival [number].SetSlotEquipState (DragCardDropSlot.EquipslotState.None);
							AccountCardInfoManager.Instance.RemoveActiveCard (AccountCardInfoManager.PlayerType.Guest, cs.CardNumber);
						}
						else {
							MonoSingleton<EffectManager>.Instance.PlaySeteffect(Common.CardType.Equip, MonoSingleton<InGameManager>.Instance.listSlotPlayer [number], EffectManager.effectType.Sacrifice);
							MonoSingleton<InGameManager>.Instance.listSlotPlayer [number].SetSlotEquipState (DragCardDropSlot.EquipslotState.None);
							AccountCardInfoManager.Instance.RemoveActiveCard (AccountCardInfoManager.PlayerType.Player, cs.CardNumber);
						}				
					}
						break;
					
					// Places the summoned card as a temporary equip in the slot and plays the
					// soldier visual with the sequela effect type.
					case AlphaCommon.PlayEventType.CreatureSommon:
					{
						AlphaCommon.CustomEventCreatureSommon cs = new AlphaCommon.CustomEventCreatureSommon();
						cs.BaseToCustom(_playEvent.Datas);            
						int number = cs.CreatureNumber;
						if (IsRivalCheck((CommonDefine.RoomTeamType)cs.CreatureTeam))
						{
							MonoSingleton<InGameManager>.Instance.listSlotRival [number].SetTemporaryEquip (cs.CardNumber, cs.CreatureTeam);
							MonoSingleton<EffectManager>.Instance.PlaySeteffect(Common.CardType.Solider, MonoSingleton<InGameManager>.Instance.listSlotRival [number], EffectManager.effectType.Sequela);
						}
						else {
							MonoSingleton<InGameManager>.Instance.listSlotPlayer [number].SetTemporaryEquip (cs.CardNumber, cs.CreatureTeam);
							MonoSingleton<EffectManager>.Instance.PlaySeteffect(Common.CardType.Solider, MonoSingleton<InGameManager>.Instance.listSlotPlayer [number], EffectManager.effectType.Sequela);
						}
						
					}
						break;
					
					// Ends the summoning sequela: the effect is removed, the flag cleared and the
					// slot set Active.
					case AlphaCommon.PlayEventType.CreatureUnSommonSequela:
					{
						AlphaCommon.CustomEventCreatureUnSommonSequela cs = new AlphaCommon.CustomEventCreatureUnSommonSequela();
						cs.BaseToCustom(_playEvent.Datas);
						int number = cs.CreatureNumber;
						if (IsRivalCheck((CommonDefine.RoomTeamType)cs.CreatureTeam))
						{						      
							MonoSingleton<EffectManager>.Instance.UnSubEffect (MonoSingleton<InGameManager>.Instance.listSlotRival [number], EffectManager.effectType.Sequela);
							MonoSingleton<InGameManager>.Instance.listSlotRival [number].SetSequela (false);
							MonoSingleton<InGameManager>.Instance.listSlotRival [number].SetSlotEquipState (DragCardDropSlot.EquipslotState.Active);					
		                }
						else {
							MonoSingleton<EffectManager>.Instance.UnSubEffect (MonoSingleton<InGameManager>.Instance.listSlotPlayer [number], EffectManager.effectType.Sequela);
							MonoSingleton<InGameManager>.Instance.listSlotPlayer [number].SetSequela (false);
							MonoSingleton<InGameManager>.Instance.listSlotPlayer [number].SetSlotEquipState (DragCardDropSlot.EquipslotState.Active);
						}
						
						
					}
						break;
					
						// Same steps as sacrifice with the die effect: slot set to None and card
						// removed from the side's active cards.
						case AlphaCommon.PlayEventType.CreatureDestroy:
					{
						AlphaCommon.CustomEventCreatureDestroy cd = new AlphaCommon.CustomEventCreatureDestroy();
						cd.BaseToCustom(_playEvent.Datas);
						int number = cd.CreatureNumber;
						if (IsRivalCheck((CommonDefine.RoomTeamType)cd.CreatureTeam))
						{
							MonoSingleton<EffectManager>.Instance.PlaySeteffect (Common.CardType.Equip, MonoSingleton<InGameManager>.Instance.listSlotRival [number], EffectManager.effectType.Die);
							MonoSingleton<InGameManager>.Instance.listSlotRival [number].SetSlotEquipState (DragCardDropSlot.EquipslotState.None);
							AccountCardInfoManager.Instance.RemoveActiveCard (AccountCardInfoManager.PlayerType.Guest, cd.CardNumber);
						}
						else {
							
							MonoSingleton<EffectManager>.Instance.PlaySeteffect (Common.CardType.Equip, MonoSingleton<InGameManager>.Instance.listSlotPlayer [number], EffectManager.effectType.Die);
							MonoSingleton<InGameManager>.Instance.listSlotPlayer [number].SetSlotEquipState (DragCardDropSlot.EquipslotState.None);
							AccountCardInfoManager.Instance.RemoveActiveCard (AccountCardInfoManager.PlayerType.Player, cd.CardNumber);
						}				
					}
						break;
					
					// Sets Power to the event's value rather than adding to it, so the event
					// carries the resulting power. A slot with no card info is skipped.
					case AlphaCommon.PlayEventType.CreaturePowerAdd:
					{
						AlphaCommon.CustomEventCreaturePowerAdd cpw = new AlphaCommon.CustomEventCreaturePowerAdd();
						cpw.BaseToCustom(_playEvent.Datas);
						int number = cpw.CreatureNumber;
						if (IsRivalCheck((CommonDefine.RoomTeamType)cpw.CreatureTeam))
						{                 								
							if (MonoSingleton<InGameManager>.Instance.listSlotRival[number].GetCardInfo != null)
							{
								MonoSingleton<InGameManager>.Instance.listSlotRival[number].GetCardInfo.Power = cpw.Power;  //slot
								MonoSingleton<InGameManager>.Instance.listSlotRival[number].RefreshSlot ();
		                    }
						}
						else {
							if (MonoSingleton<InGameManager>.Instance.listSlotPlayer[number].GetCardInfo != null)
							{
								MonoSingleton<InGameManager>.Instance.listSlotPlayer[number].GetCardInfo.Power = cpw.Power;  //slot
								MonoSingleton<InGameManager>.Instance.listSlotPlayer[number].RefreshSlot ();
		                    }							
		                }
						
					}
						break;
					
					
					// Also writes the resulting power directly, the same way as the add case.
					case AlphaCommon.PlayEventType.CreaturePowerSub:
					{
						AlphaCommon.CustomEventCreaturePowerSub cps = new AlphaCommon.CustomEventCreaturePowerSub();
						cps.BaseToCustom(_playEvent.Datas);
						int number = cps.CreatureNumber;
						
						if (IsRivalCheck((CommonDefine.RoomTeamType)cps.CreatureTeam))
						{
							MonoSingleton<InGameManager>.Instance.listSlotRival [number].GetCardInfo.Power = cps.Power;  //slot						
							MonoSingleton<InGameManager>.Instance.listSlotRival [number].RefreshSlot ();
						}
						else {
							MonoSingleton<InGameManager>.Instance.listSlotPlayer [number].GetCardInfo.Power = cps.Power;  //slot							
							MonoSingleton<InGameManager>.Instance.listSlotPlayer [number].RefreshSlot ();
						}
						
					}
						break;
					
					case AlphaCommon.PlayEventType.CreatureAttack:
					{
						AlphaCommon.CustomEventCreatureAttack ca = new AlphaCommon.CustomEventCreatureAttack();
						ca.BaseToCustom(_playEvent.Datas);
						
						int number = ca.CreatureNumber;
						if (IsRivalCheck((CommonDefine.RoomTeamType)ca.CreatureTeam))
						{							
							MonoSingleton<InGameManager>.Instance.listSlotRival [number].SetSlotEquipState (DragCardDropSlot.EquipslotState.Attack);
						}
						else {
							MonoSingleton<InGameManager>.Instance.listSlotPlayer [number].SetSlotEquipState (DragCardDropSlot.EquipslotState.Attack);
						}
						
					}
						break;
					
					
					case AlphaCommon.PlayEventType.CreatureDefend:
					{
						AlphaCommon.CustomEventCreatureDefend cd = new AlphaCommon.CustomEventCreatureDefend();
						cd.BaseToCustom(_playEvent.Datas);
						int number = cd.DefendCreatureNumber;
						if (IsRivalCheck((CommonDefine.RoomTeamType)cd.DefendCreatureTeam))
						{							
							MonoSingleton<InGameManager>.Instance.listSlotRival [number].SetSlotEquipState (DragCardDropSlot.EquipslotState.Defence);					
		                }
						else {
							MonoSingleton<InGameManager>.Instance.listSlotPlayer [number].SetSlotEquipState (DragCardDropSlot.EquipslotState.Defence);
						}
						
					}
						break;
					
					
					case AlphaCommon.PlayEventType.CreatureReverse:
					{
						AlphaCommon.CustomEventCreatureReverse cr = new AlphaCommon.CustomEventCreatureReverse();
						cr.BaseToCustom(_playEvent.Datas);
						
						if (IsRivalCheck((CommonDefine.RoomTeamType)cr.CreatureTeam))
						{
                            //상대
                        }
						else {
                            //자신
                        }
						
					}
						break;
						
						// RecoveryPower receives the creature's maximum power from the event.
						case AlphaCommon.PlayEventType.CreatureRecovery:
						{
						AlphaCommon.CustomEventCreatureRecovery cre = new AlphaCommon.CustomEventCreatureRecovery();
						cre.BaseToCustom(_playEvent.Datas);
						int number = cre.CreatureNumber;
						if (IsRivalCheck((CommonDefine.RoomTeamType)cre.CreatureTeam))
						{							
						MonoSingleton<InGameManager>.Instance.listSlotRival [number].RecoveryPower (cre.PowerMax);
						}
						else {
						MonoSingleton<InGameManager>.Instance.listSlotPlayer [number].RecoveryPower (cre.PowerMax);
						}
						
						}
						break;
					
					
					
					// The rival's panel takes the value directly. For the user the same value also
					// goes into AccountManager through RefreshHp, so later reads of the stored HP
					// match the panel. The sound plays at CommonDefine.BgmVolume when a clip is
					// assigned.
					case AlphaCommon.PlayEventType.LeaderPowerAdd:
					{
						AlphaCommon.CustomEventLeaderPowerAdd lpw = new AlphaCommon.CustomEventLeaderPowerAdd();
						lpw.BaseToCustom(_playEvent.Datas);
						
						if (IsRivalCheck((CommonDefine.RoomTeamType)lpw.LeaderTeam))
						{	//명확하게 하기 팀명칭
							RivalUserInfo.RefreshHp (lpw.Power);
							
							if (audioleaderClip != null)
							{
								MonoSingleton<SoundManager>.Instance.PlaySE(audioleaderClip, CommonDefine.BgmVolume);
							}
							
						}
						else {
							
							PlayerUserInfo.RefreshHp (lpw.Power);
							AccountManager.Instance.RefreshHp (lpw.Power);
										
							if (audioleaderClip != null)
							{
								MonoSingleton<SoundManager>.Instance.PlaySE(audioleaderClip, CommonDefine.BgmVolume);
							}
						}                  
						
					}
						break;
					
					// Same updates as the add case, without the sound.
					case AlphaCommon.PlayEventType.LeaderPowerSub:
					{
						AlphaCommon.CustomEventLeaderPowerSub lpw = new AlphaCommon.CustomEventLeaderPowerSub();
						lpw.BaseToCustom(_playEvent.Datas);
						
						if (IsRivalCheck((CommonDefine.RoomTeamType)lpw.LeaderTeam))
						{
							RivalUserInfo.RefreshHp (lpw.Power);
						}
						else {                      
							PlayerUserInfo.RefreshHp (lpw.Power);
							AccountManager.Instance.RefreshHp (lpw.Power);
						}
						
					}
						break;
					
					
					case AlphaCommon.PlayEventType.LeaderTap:
					{
						AlphaCommon.CustomEventLeaderTap lt = new AlphaCommon.CustomEventLeaderTap();
						lt.BaseToCustom(_playEvent.Datas);
						
						if (IsRivalCheck((CommonDefine.RoomTeamType)lt.LeaderTeam))
						{
							RivalUserInfo.SetLeaderTap (lt.IsTap);
						}
						else {
							PlayerUserInfo.SetLeaderTap (lt.IsTap);
						}
						
					}
						break;
					
					//이큅  EquipToCreature
					case AlphaCommon.PlayEventType.EquipAttach:
					{
						AlphaCommon.CustomEventEquipAttach equipAttach = new AlphaCommon.CustomEventEquipAttach();
						equipAttach.BaseToCustom(_playEvent.Datas);
						
						if (IsRivalCheck((CommonDefine.RoomTeamType)equipAttach.EquipTeam))
						{
							if (equipAttach.TargetTeam == equipAttach.EquipTeam)
							{
								DragCardDropSlot move = null;
								MonoSingleton<InGameManager>.Instance.GetFindDragCardSlot(equipAttach.TargetNumber, out move, CommonDefine.PlayerType.Guest);
								
								if (move != null)
								{
									move.SetEquipBuff(equipAttach.EquipNumber, false);
								}
							}
							else {
								DragCardDropSlot move = null;
								MonoSingleton<InGameManager>.Instance.GetFindDragCardSlot(equipAttach.TargetNumber, out move, CommonDefine.PlayerType.Player);
								if (move != null)
								{
									move.SetEquipBuff(equipAttach.EquipNumber, true);
								}
							}
						}
						else {
							if (equipAttach.TargetTeam == equipAttach.EquipTeam)
							{
								DragCardDropSlot move = null;
								MonoSingleton<InGameManager>.Instance.GetFindDragCardSlot(equipAttach.TargetNumber, out move, CommonDefine.PlayerType.Player);
								if (move != null)
								{
									move.SetEquipBuff(equipAttach.EquipNumber, false);
								}
							}
							else {
								DragCardDropSlot move = null;
								MonoSingleton<InGameManager>.Instance.GetFindDragCardSlot(equipAttach.TargetNumber, out move, CommonDefine.PlayerType.Guest);
								if (move != null)
								{
									move.SetEquipBuff(equipAttach.EquipNumber, true);
								}
							}
							
						}
						
					}
						break;
					
					// Removes the buff using the same side rule as attach. The equip number is
					// then dropped from the active cards of the side whose slot held the target,
					// even when no slot was found.
					case AlphaCommon.PlayEventType.EquipRemove:
					{
						AlphaCommon.CustomEventEquipRemove equip = new AlphaCommon.CustomEventEquipRemove();
						equip.BaseToCustom(_playEvent.Datas);
						if (IsRivalCheck((CommonDefine.RoomTeamType)equip.EquipTeam))
						{
							if (equip.TargetTeam == equip.EquipTeam)
							{
								DragCardDropSlot move = null;
								MonoSingleton<InGameManager>.Instance.GetFindDragCardSlot(equip.TargetNumber, out move, CommonDefine.PlayerType.Guest);
								
								if (move != null)
								{
									move.SetEquipBuff(equip.EquipNumber, false);
									move.RefreshSlot();
								}
								AccountCardInfoManager.Instance.RemoveActiveCard(AccountCardInfoManager.PlayerType.Guest, equip.EquipNumber);
								
							}
							else {
								DragCardDropSlot move = null;
								MonoSingleton<InGameManager>.Instance.GetFindDragCardSlot(equip.TargetNumber, out move, CommonDefine.PlayerType.Player);
								
								if (move != null)
								{
									move.SetEquipBuff(equip.EquipNumber, true);
									move.RefreshSlot();
								}
								AccountCardInfoManager.Instance.RemoveActiveCard(AccountCardInfoManager.PlayerType.Player, equip.EquipNumber);
							}
						}
						else {
							if (equip.TargetTeam == equip.EquipTeam)
							{
								DragCardDropSlot move = null;
								MonoSingleton<InGameManager>.Instance.GetFindDragCardSlot(equip.TargetNumber, out move, CommonDefine.PlayerType.Player);
								
								if (move != null)
								{
									move.SetEquipBuff(equip.EquipNumber, false);
									move.RefreshSlot();
								}
								AccountCardInfoManager.Instance.RemoveActiveCard(AccountCardInfoManager.PlayerType.Player, equip.EquipNumber);
							}
							else {
								DragCardDropSlot move = null;
								MonoSingleton<InGameManager>.Instance.GetFindDragCardSlot(equip.TargetNumber, out move, CommonDefine.PlayerType.Guest);
								if (move != null)
								{
									move.SetEquipBuff(equip.EquipNumber, true);
									move.RefreshSlot();
								}
								AccountCardInfoManager.Instance.RemoveActiveCard(AccountCardInfoManager.PlayerType.Guest, equip.EquipNumber);
							}
							
						}
						
					}
						break;
					
					// Removes the buff with the same side rule. Only a recall of the user's own
					// equip also puts the card back into the user's hand and redraws the hand; a
					// rival recall updates the slot only.
					case AlphaCommon.PlayEventType.EquipRecall:
					{
						AlphaCommon.CustomEventEquipRecall recall = new AlphaCommon.CustomEventEquipRecall();
						recall.BaseToCustom(_playEvent.Datas);
						if (IsRivalCheck((CommonDefine.RoomTeamType)recall.EquipTeam))
						{
							if (recall.TargetTeam == recall.EquipTeam)
							{
								DragCardDropSlot move = null;
								MonoSingleton<InGameManager>.Instance.GetFindDragCardSlot(recall.TargetNumber, out move, CommonDefine.PlayerType.Guest);
								if (move != null)
								{
									move.SetEquipBuff(recall.EquipNumber, false);
									move.RefreshSlot();
								}
								
							}
							else {
								DragCardDropSlot move = null;
								MonoSingleton<InGameManager>.Instance.GetFindDragCardSlot(recall.TargetNumber, out move, CommonDefine.PlayerType.Player);
								if (move != null)
								{
									move.SetEquipBuff(recall.EquipNumber, true);
									move.RefreshSlot();
								}
							}
						}
						else {
							if (recall.TargetTeam == recall.EquipTeam)
							{
								DragCardDropSlot move = null;
								MonoSingleton<InGameManager>.Instance.GetFindDragCardSlot(recall.TargetNumber, out move, CommonDefine.PlayerType.Player);
								if (move != null)
								{
									move.SetEquipBuff(recall.EquipNumber, false);
									move.RefreshSlot();
								}
								
								// Re-adding to the hand repeats the draw steps: register as a hand
								// card, play the draw animation, add it to the grid, reposition,
								// and refresh the hand count.
								AccountCardInfoManager.Instance.SetHandCard(AccountCardInfoManager.PlayerType.Player, recall.EquipNumber);
								CardInfo card = AccountCardInfoManager.Instance.GetUserCardInfoNumber(recall.EquipNumber);
								handCardDraw.SetCard(card, true);
								MonoSingleton<InGameManager>.Instance.DrawHandCard(card);
								MonoSingleton<InGameManager>.Instance.customGrid.Reposition();
								handCardChange.RefreshHandCount();
							}
							else {
								DragCardDropSlot move = null;
								MonoSingleton<InGameManager>.Instance.GetFindDragCardSlot(recall.TargetNumber, out move, CommonDefine.PlayerType.Guest);
								if (move != null)
								{
									move.SetEquipBuff(recall.EquipNumber, true);
									move.RefreshSlot();
								}
								
								if((int)recall.EquipTeam == (int)AccountManager.Instance.UserTeam)
								{
									AccountCardInfoManager.Instance.SetHandCard(AccountCardInfoManager.PlayerType.Player, recall.EquipNumber);
									CardInfo card = AccountCardInfoManager.Instance.GetUserCardInfoNumber(recall.EquipNumber);
									handCardDraw.SetCard(card, true);
									MonoSingleton<InGameManager>.Instance.DrawHandCard(card);
									MonoSingleton<InGameManager>.Instance.customGrid.Reposition();
									handCardChange.RefreshHandCount();
								}
							}
						}
						
					}
						break;
					//end Equip
					//Deck
					case AlphaCommon.PlayEventType.DeckToDraw:   //인게임 생성
					{
						AlphaCommon.CustomEventDeckToDraw deckToDraw = new AlphaCommon.CustomEventDeckToDraw();
						deckToDraw.BaseToCustom(_playEvent.Datas);
						
						if (IsRivalCheck((CommonDefine.RoomTeamType)deckToDraw.EventTeam))
						{       
							AccountCardInfoManager.Instance.SetGuestDeckGameCard (deckToDraw.DrawCardNumber, deckToDraw.DrawCardKey);
							AccountCardInfoManager.Instance.SetHandCard (AccountCardInfoManager.PlayerType.Guest, deckToDraw.DrawCardNumber);
							RivalUserInfo.RefreshDeck (deckToDraw.DeckCount);
						}
						else {
							AccountCardInfoManager.Instance.SetPlayerDeckGameCard (deckToDraw.DrawCardNumber, deckToDraw.DrawCardKey);
							AccountCardInfoManager.Instance.SetHandCard (AccountCardInfoManager.PlayerType.Player, deckToDraw.DrawCardNumber);
							
							CardInfo card = AccountCardInfoManager.Instance.GetUserCardInfoNumber(deckToDraw.DrawCardNumber);
							handCardDraw.SetCard (card, true);
							MonoSingleton<InGameManager>.Instance.DrawHandCard(card);
							MonoSingleton<InGameManager>.Instance.customGrid.Reposition();
							PlayerUserInfo.RefreshDeck (deckToDraw.DeckCount);
							
							m_nextGameDelayTime = handCardDraw.aniTime;
						}
						handCardChange.RefreshHandCount();
					}
						break;
					
					
					
					// A milled user card is built from its card key and shown face up by
					// handCardDraw with false; for the rival only the deck count changes.
					case AlphaCommon.PlayEventType.DeckToGrave:
					{
						AlphaCommon.CustomEventDeckToGrave deckToGrave = new AlphaCommon.CustomEventDeckToGrave();
						deckToGrave.BaseToCustom(_playEvent.Datas);
						if (IsRivalCheck((CommonDefine.RoomTeamType)deckToGrave.EventTeam))
						{
							RivalUserInfo.RefreshDeck (deckToGrave.DeckCount);
						}
						else {
							
							CardInfo card = new CardInfo(MonoSingleton<XtsDataManager>.Instance.GetBaseCardKey(deckToGrave.DrawCardKey));
							handCardDraw.SetCard (card, false);
							handCardChange.RefreshHandCount();
							PlayerUserInfo.RefreshDeck (deckToGrave.DeckCount);
						}				
					}
						break;
					
					
					// A discard removes the card from that side's hand and updates the grave
					// count. For the user, the hand count refreshes and the hand moves back to its
					// first page.
					case AlphaCommon.PlayEventType.CardToGrave:
					{
						AlphaCommon.CustomEventCardToGrave cardGrave = new AlphaCommon.CustomEventCardToGrave();
						cardGrave.BaseToCustom(_playEvent.Datas);
						
						if (IsRivalCheck((CommonDefine.RoomTeamType)cardGrave.CardTeam))
						{
							AccountCardInfoManager.Instance.RemoveHandCardGameCard (AccountCardInfoManager.PlayerType.Guest, cardGrave.CardNumber);
							RivalUserInfo.RefreshGrave (cardGrave.GraveCount);
						}
						else {
							AccountCardInfoManager.Instance.RemoveHandCardGameCard (AccountCardInfoManager.PlayerType.Player, cardGrave.CardNumber);
							PlayerUserInfo.RefreshGrave (cardGrave.GraveCount);
							
							handCardChange.RefreshHandCount();
							
							// After a discard the hand shows page 1 again.
							ShowFirstHandPage();
							MonoSingleton<InGameManager>.Instance.customGrid.Reposition();
						}
					}
						break;
					
					// Deck and grave counts both come from the event, replacing whatever the panel
					// showed.
					case AlphaCommon.PlayEventType.DeckRefresh:
					{
						AlphaCommon.CustomEventDeckRefresh deckRefresh = new AlphaCommon.CustomEventDeckRefresh();
						deckRefresh.BaseToCustom(_playEvent.Datas);
						
						if (IsRivalCheck((CommonDefine.RoomTeamType)deckRefresh.RefreshTeam))
						{
							RivalUserInfo.RefreshDeck (deckRefresh.DeckCount);
							RivalUserInfo.RefreshGrave (deckRefresh.GraveCount);
						}
						else {
							PlayerUserInfo.RefreshDeck (deckRefresh.DeckCount);
							PlayerUserInfo.RefreshGrave (deckRefresh.GraveCount);
						}
					}
						
						break;
					
					// Removes the used card from the hand. A rival card that is not a Solider type
					// is shown through HandCardUser. For the user, the page index goes back to 0
					// if it is now beyond GetMaxPage; the page at that index is then shown from
					// index page*6, e.g. page 1 from card 6.
					case AlphaCommon.PlayEventType.CardUse:
					{
						AlphaCommon.CustomEventCardUse cardUse = new AlphaCommon.CustomEventCardUse();
						cardUse.BaseToCustom(_playEvent.Datas);
						
						if (IsRivalCheck((CommonDefine.RoomTeamType)cardUse.EventTeam))
						{                      
							AccountCardInfoManager.Instance.RemoveHandCardGameCard (AccountCardInfoManager.PlayerType.Guest, cardUse.CardNumber);
							
							CardInfo currentCardInfo = new CardInfo( MonoSingleton<XtsDataManager>.Instance.GetBaseCardKey(cardUse.CardKey));
							
							if (currentCardInfo.CardType != CardType.Solider)
							{
								handCardDraw.HandCardUser (currentCardInfo);
							}
							
						}
						else {                    
							AccountCardInfoManager.Instance.RemoveHandCardGameCard (AccountCardInfoManager.PlayerType.Player, cardUse.CardNumber);
							handCardChange.RefreshHandCount();
							
							if (m_currentDeckPage > handCardChange.GetMaxPage)
							{
								m_currentDeckPage = 0;
								MonoSingleton<InGameManager>.Instance.ChangeHandCard (m_currentDeckPage * 6);
							}
							else {
								MonoSingleton<InGameManager>.Instance.ChangeHandCard (m_currentDeckPage * 6);
							}
							MonoSingleton<InGameManager>.Instance.customGrid.Reposition();
						}
					}
						break;
					
				}

		 //사용이 끝난후 실행
		 MonoSingleton<InGameManager>.Instance.HandCardActive();
	}
	
	/// <summary>
	/// Any team that differs from the user's counts as the rival, including None. With the user on
	/// Red, Blue gives true and Red gives false.
	/// </summary>
	bool IsRivalCheck (CommonDefine.RoomTeamType teamType)
	{
		if (AccountManager.Instance.UserTeam != teamType)
		{
			return true;
		}
		return false;
		
	}

	
	//전투 초기화
	void NextGame ()
	{
		// Clears the draw delay as well as the busy flag, so a later UpdateNextEvent waits 0 s
		// unless another draw sets the delay again.
		m_nextGameDelayTime = 0f;
		m_isUpdateGame = false;
		MonoSingleton<InGameManager>.Instance.SetUpdateEvent (m_isUpdateGame);
	}
	
	
	/// <summary>
	/// Waits the current draw delay (0 unless an own draw set it) before clearing the flag.
	/// </summary>
	IEnumerator nextGameDelay ()
	{
		yield return new WaitForSeconds(m_nextGameDelayTime);
		NextGame();
	}

	/// <summary>
	/// Shows the hand's first page and keeps m_currentDeckPage with it, as after a discard.
	/// </summary>
	public void ShowFirstHandPage()
	{
		// Unlike HandChangeDeck, this does not update the page label or reposition the grid; the
		// CardToGrave case repositions right after calling it.
		m_currentDeckPage = 0;
		MonoSingleton<InGameManager>.Instance.ChangeHandCard(0);
	}

	/// <summary>
	/// Cycles the hand to the next page and wraps to the first after the last. With GetMaxPage 2,
	/// pages go 0, 1, 2, 0, and the label shows the index plus one. With GetMaxPage 0 it does
	/// nothing, so a single-page hand is left alone.
	/// </summary>
	void HandChangeDeck()
	{
		if(handCardChange.GetMaxPage == 0)
			return;
		
		if(m_currentDeckPage < handCardChange.GetMaxPage)
		{
			m_currentDeckPage ++;
			MonoSingleton<InGameManager>.Instance.ChangeHandCard(m_currentDeckPage * 6);
		}
		else
		{
			m_currentDeckPage = 0;
			MonoSingleton<InGameManager>.Instance.ChangeHandCard(m_currentDeckPage * 6);
		}
		handCardChange.labelCurrentPage.text = (m_currentDeckPage + 1).ToString();
		
		MonoSingleton<InGameManager>.Instance.customGrid.Reposition();
		MonoSingleton<InGameManager>.Instance.HandCardActive();
	}
	
	/// <summary>
	/// Closes every popup and clears both the play data and the card data before the loading panel
	/// is sent back to the main menu, so the next match starts with empty queues.
	/// </summary>
	void OpenQuickRoom ()
	{
		UIPopupPanelManager.CloseAll ();
		InGamePlayData.Instance.Clear ();
		AccountCardInfoManager.Instance.Clear ();
		
		var _panelSceneLoading = MonoSingleton<PopupUI>.Instance.GetPanel<PanelSceneLoading>("PanelSceneLoading");
		_panelSceneLoading.SetData (PanelSceneLoading.sceneType.Mainmenu);
		UIPopupPanelManager.Play (_panelSceneLoading);
	}

	void OnFaillEventMessage (string message)
	{
		labelDebug.text = string.Format ("ERROR-{0}", message);
		
	}

	/// <summary>
	/// Sends the room leave request to the server; it is bound as the give-up action of the options
	/// popup.
	/// </summary>
	void Req_RoomLeave ()
	{
		MonoSingleton<TWebSocketClientManager>.Instance.Req_RoomLeave ();
	}

	
	/// <summary>
	/// One handler for all four buttons. The turn button is ignored while InGameManager still has
	/// queued updates. In the user's main, attack or defend phase it hides the hand, ends the turn
	/// timer, then sends the matching turn-over request; in every other state it does nothing.
	/// </summary>
	private void OnClickFunction (GameObject go)
	{
		if (go == btnTurn)
		{
			if (MonoSingleton<InGameManager>.Instance.GetqueueUpdateGameCount > 0)
			{
				return;
			}

			switch (MonoSingleton<InGameManager>.Instance.CurrentInGameState)
			{
				case CommonDefine.InGameStateType.None:
					break;
					
				case CommonDefine.InGameStateType.PlayMain:
				{
					MonoSingleton<InGameManager>.Instance.ShowHandCard (false);
					MonoSingleton<TWebSocketClientManager>.Instance.Req_TimeCheckEnd(AccountManager.Instance.GetRemainTime, AccountManager.Instance.UserTeam);
					MonoSingleton<TWebSocketClientManager>.Instance.Req_MainTurnOver();
				}
					break;
				
				case CommonDefine.InGameStateType.PlayAttack:
				{
					MonoSingleton<InGameManager>.Instance.ShowHandCard (false);
					MonoSingleton<TWebSocketClientManager>.Instance.Req_TimeCheckEnd(AccountManager.Instance.GetRemainTime, AccountManager.Instance.UserTeam);
					MonoSingleton<TWebSocketClientManager>.Instance.Req_AttackTurnOver();
				}
					break;
				
				case CommonDefine.InGameStateType.PlayDefend:
				{
					MonoSingleton<InGameManager>.Instance.ShowHandCard (false);
					MonoSingleton<TWebSocketClientManager>.Instance.Req_TimeCheckEnd(AccountManager.Instance.GetRemainTime, AccountManager.Instance.UserTeam);
					MonoSingleton<TWebSocketClientManager>.Instance.Req_DefendTurnOver();
				}
					break;
			}
		} 
		else if (go == btnHandCard)
		{
			// The hand button hides the hand in battle and recovery states and shows it in main,
			// attack and defend states of either side; other states leave it unchanged.
			switch (MonoSingleton<InGameManager>.Instance.CurrentInGameState) {
			case CommonDefine.InGameStateType.PlayBattle:
			case CommonDefine.InGameStateType.PlayRecovery:
			case CommonDefine.InGameStateType.GuestBattle:
			case CommonDefine.InGameStateType.GuestRecovery:
				MonoSingleton<InGameManager>.Instance.ShowHandCard(false);
				break;

			case CommonDefine.InGameStateType.PlayMain:
			case CommonDefine.InGameStateType.PlayAttack:
			case CommonDefine.InGameStateType.PlayDefend:
			case CommonDefine.InGameStateType.GuestMain:
			case CommonDefine.InGameStateType.GuestAttack:
			case CommonDefine.InGameStateType.GuestDefend:
				MonoSingleton<InGameManager>.Instance.ShowHandCard(true);

				break;
			}

		}
		else if (go == btnOption)
		{
			// The options popup gets Req_RoomLeave as its give-up action before it opens.
			var _panelOption = MonoSingleton<PopupUI>.Instance.GetPanel<PanelInagmeOption>("PanelInagmeOption");
			_panelOption.eventGiveUp = Req_RoomLeave;
			UIPopupPanelManager.PlayPopup(_panelOption);
		}
		else if(go == btnHandCardChange)
		{
			HandChangeDeck();
		}
		
	}
}

/*
 * Runs the card-battle screen: server-driven game states are turned into queued events, and the
 * queue is drained one event per frame so phases and card animations play in order. InGameState
 * maps a state to a GameUpdateEvent. Update dequeues it only while IsUpdateEvent is false and
 * either runs InGamePhase or raises one of the public Action events. InGamePhase sets
 * IsUpdateEvent, so later events wait until a phase notice's callback or SetUpdateEvent clears it.
 * The same Update loop also turns touch presses on DragCard objects into vertical drags that drop
 * onto whatever collider is under the pointer on release.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using AlphaCommon;
using System;

public class InGameManager : MonoSingleton<InGameManager> {

	//get set
	#region get Set
	public AlphaCommon.eCostType CurrentCardCost { get {return m_currentCardCostUpGradeType; } }	
	public CommonDefine.InGameStateType CurrentInGameState { get { return m_InGameState; } }
	public AlphaCommon.ePlayTeamType WinTeam { get { return (AlphaCommon.ePlayTeamType)m_winloseTeam; } }
	public bool IsResultGameEnd { get { return m_isResult; } }
	public bool IsTierUp { get { return m_isTier; } }
	public bool IsFocusActiveCheck { get { return m_isFocus; } }
	
	public int GetCurrentCost { get { return m_currentCost; } }
	public int GetqueueUpdateGameCount { get { return m_queueUpdateGame.Count; } }

	public bool IsHandDragAction {  get { return m_isDragAction; } }
	public bool IsupdateEvent { get { return IsUpdateEvent; } }
	/// <summary>
	/// Resets the match for leaving the screen. It drops pending events, clears both hand-slot
	/// lists and switches to the out-game music. IsPlay stays true, so Update keeps polling the
	/// now-empty queue.
	/// </summary>
	public void Clear() {
		m_isResult = false;

		m_queueUpdateGame.Clear();
		MonoSingleton<EffectManager>.Instance.Clear();
		panelIngame.Clear();
		m_listHandCardPlayer.Clear();
		m_listHandCardRival.Clear();

		MonoSingleton<SoundManager>.Instance.PlayBGM(audioOutGame, CommonDefine.BgmVolume);
	}
	#endregion

	#region Ref
	public PanelInGame panelIngame;
	public GameObject ActiveGridCard;
	public UIObjectSubCardSlot uiobjSubSlotData;
	public UIObjectDetailSlot uiobjDetailSlotData;
	public GameObject objUserPhaseRay, objRivalPhaseRay;
	public GameObject btnMainTurn, btnAttackTurn, btnDefencTurn, btnBattleTurn, btnRecoveryTurn, btnWaitChoice;
	public Animation aniBtnTurn;

	public CustomGrid customGrid;
	#endregion

	/// <summary>
	/// Hand slots are registered here by StartAddHandCard according to the owning team.
	/// DrawHandCard, ChangeHandCard, HandCardActive and SetCardCostRefresh then work only on the
	/// player list.
	/// </summary>
	public List<UIObjectHandCardSlot> m_listHandCardPlayer = new List<UIObjectHandCardSlot>();
	public List<UIObjectHandCardSlot> m_listHandCardRival = new List<UIObjectHandCardSlot>();

	/// <summary>
	/// Play clears these pairwise by index over listSlotPlayer.Count, so listSlotRival needs at
	/// least as many entries.
	/// </summary>
	public List<DragCardDropSlot> listSlotPlayer;
	public List<DragCardDropSlot> listSlotRival;

	[Header("PressTime")]
	public float pressDelayTime = 0.5f;
	public float pressStartTime;

	#region GameEventAction
	public Action eventPlayInitGame;
	public Action eventBattle;
	public Action eventHandCardGrave;
	public Action eventAttackEvent;
	public Action eventAttackCancelEvent;
	public Action eventTrigger;
	public Action eventChoice;
	public Action eventEffects;
	public Action eventEquip;
	public Action eventEndGame;

	public Action<CommonDefine.PlayerType> eventLeaderDamage;
	public Action<CommonDefine.InGameStateType> eventPhase;
	#endregion 

#region PrivateVAR
	/// <summary>
	/// Non-null exactly while a card drag is in progress; it is set in StartDrag and cleared in
	/// EndDrag.
	/// </summary>
	DragCard CurrentequipSlot;
	DragCard pressSlot;
	/// <summary>
	/// Records that a press was seen, so the first frame without a press runs the release handling
	/// once.
	/// </summary>
	bool isCardDragAction = false;
	GameObject m_objHit;
	
	bool m_isDragAction = false;
	bool m_isResult = false;
	bool m_isTier = false;
	bool IsPlay = false;
	/// <summary>
	/// Gate for the event queue: while true, Update dequeues nothing. InGamePhase sets it, and
	/// SetUpdateEvent clears it.
	/// </summary>
	bool IsUpdateEvent = false;
	bool m_isFocus = false;
	/// <summary>
	/// Stays at -1 until SetCurrentCost is called; HandCardActive passes this value to every player
	/// hand slot.
	/// </summary>
	int m_currentCost = -1;
	/// <summary>
	/// Raw team value given to EndGame; WinTeam casts it to ePlayTeamType, so reading it before
	/// EndGame yields the cast of -1.
	/// </summary>
	int m_winloseTeam = -1;
	/// <summary>
	/// Cost override applied to hand cards whose type matches m_currentCardCostUpGradeType, both
	/// when SetCardCostRefresh runs and on later draws.
	/// </summary>
	int m_ChangeCardCost;

	AlphaCommon.eCostType m_currentCardCostUpGradeType = AlphaCommon.eCostType.None;
	Animation aniCardDeck;
	/// <summary>
	/// Last deck animation direction, so ShowHandCard plays CardDeckUp or CardDeckDown only when
	/// the direction actually changes.
	/// </summary>
	HandCardAni m_enumHandCardAni = HandCardAni.None;
	public enum GameUpdateEvent {
		None,
		MainPhase,
		AttackPhase,
		DefencePhase,
		BattlePhase,
		RecoveryPhase,
		GuestMain,
		GuestAttack,
		GuestDefence,
		GuestRecovery,
		GuestBattlePhase,
		UpdateEvent,
		Battle,
		PlayerHandCardGrave,
		AttackEvent,
		AttackCancelEvent,
		Trigger,
		Choice,
		CardEffects,
		CardEquip,
		EndGameResult,
	}

	CommonDefine.InGameStateType m_InGameState = CommonDefine.InGameStateType.None;

	/// <summary>
	/// FIFO of pending events; producers are InGameState, EndGame and any caller of InGameEventSet,
	/// and only Update consumes it.
	/// </summary>
	Queue<GameUpdateEvent> m_queueUpdateGame = new Queue<GameUpdateEvent>();

	AlphaServer_ActionHandler m_actionHandler;

	private enum HandCardAni {
		None = -1,
		Up = 0,
		Down = 1
	}
#endregion

#region SoundPath
	public AudioClip audioIngame;
	public AudioClip audioOutGame;
#endregion

	protected override void OnAwake() {
		base.OnAwake();
		m_actionHandler = MonoSingleton<TWebSocketClientManager>.Instance.GetSubActionHandler();
	}
		
	private void Start() {
		// Play sets IsPlay, without which Update returns immediately and neither the queue nor
		// input is processed.
		Play(); 
	}

	private void Update() {
		if(IsPlay == false) return;

		// At most one event is dequeued per frame, and none while IsUpdateEvent is set. Two phases
		// queued back to back therefore run in order, with the second waiting for the first's
		// notice callback.
		if (m_queueUpdateGame.Count > 0 && !IsUpdateEvent) {
			GameUpdateEvent ev = m_queueUpdateGame.Dequeue();
			switch(ev) {
				case GameUpdateEvent.MainPhase:	InGamePhase(CommonDefine.InGameStateType.PlayMain); break;
				case GameUpdateEvent.AttackPhase:	InGamePhase(CommonDefine.InGameStateType.PlayAttack); break;
				case GameUpdateEvent.DefencePhase:	InGamePhase(CommonDefine.InGameStateType.PlayDefend); break;
				case GameUpdateEvent.RecoveryPhase:	InGamePhase(CommonDefine.InGameStateType.PlayRecovery); break;
				case GameUpdateEvent.BattlePhase:	InGamePhase(CommonDefine.InGameStateType.PlayBattle); break;

				case GameUpdateEvent.GuestAttack:	InGamePhase(CommonDefine.InGameStateType.GuestAttack); break;
				case GameUpdateEvent.GuestDefence:	InGamePhase(CommonDefine.InGameStateType.GuestDefend); break;
				case GameUpdateEvent.GuestMain:	InGamePhase(CommonDefine.InGameStateType.GuestMain); break;
				case GameUpdateEvent.GuestRecovery:	InGamePhase(CommonDefine.InGameStateType.GuestRecovery); break;
				case GameUpdateEvent.GuestBattlePhase:	InGamePhase(CommonDefine.InGameStateType.GuestBattle); break;

				case GameUpdateEvent.UpdateEvent:			Utility.SafeInvoke(eventPlayInitGame);break;
				case GameUpdateEvent.Battle:					Utility.SafeInvoke(eventBattle); break;
				case GameUpdateEvent.PlayerHandCardGrave:	Utility.SafeInvoke(eventHandCardGrave); break;
				case GameUpdateEvent.AttackEvent:			Utility.SafeInvoke(eventAttackEvent); break;
				case GameUpdateEvent.AttackCancelEvent:		Utility.SafeInvoke(eventAttackCancelEvent); break;	
				case GameUpdateEvent.Trigger:					Utility.SafeInvoke(eventTrigger); break;
				case GameUpdateEvent.Choice:					Utility.SafeInvoke(eventChoice); break;
				case GameUpdateEvent.CardEffects:			Utility.SafeInvoke(eventEffects); break;
				case GameUpdateEvent.CardEquip:				Utility.SafeInvoke(eventEquip); break;
				case GameUpdateEvent.EndGameResult:			Utility.SafeInvoke(eventEndGame); break;
			}
		}
		#region EquipImg마우스조작
		// Drag handling runs every frame regardless of the queue gate.
		if (InputHelper.IsPress) {

			isCardDragAction = true;
			
			m_objHit = UICamera.lastHit.collider != null ? UICamera.lastHit.collider.gameObject : null;

			DragCard pressCurrentCardImg = null;
			if(m_objHit != null) {
				pressCurrentCardImg = m_objHit.GetComponent<DragCard>();
			}
			// If a drag is already running, pressing over another card sends it OnPress(false) and
			// keeps feeding the touch delta to the dragged card. Otherwise the pressed card
			// becomes pressSlot and StartDrag decides whether a drag begins.
			if (pressCurrentCardImg != null) {
				if (CurrentequipSlot != null ) {
					// When NGUI has no current touch, UICamera.GetTouch(1, false) is used instead;
					// the delta is read only if that also returns non-null.
					if (UICamera.currentTouch == null) {
						UICamera.currentTouch = UICamera.GetTouch(1, false);
					}
					pressCurrentCardImg.OnPress(false);
					if (UICamera.currentTouch != null) {
						Vector2 delta = UICamera.currentTouch.delta;
						CurrentequipSlot.Dragging(delta);
					}
				}
				else {
					pressSlot = pressCurrentCardImg;
					if (pressSlot != null) {
						pressSlot.OnPress(true);
						StartDrag(pressSlot);
					}
				}
			}
			else if (CurrentequipSlot != null) {
				if (UICamera.currentTouch == null) {
					UICamera.currentTouch = UICamera.GetTouch(1, false);
				}
				if (UICamera.currentTouch != null) {
					Vector2 delta = UICamera.currentTouch.delta;
					CurrentequipSlot.Dragging(delta);
				}
			}
		}
		else
		{
			// Runs once on the first frame without a press: it hides the sub-card preview
			// positioned at this manager's object, then finishes any drag.
			if(isCardDragAction == true) {
				isCardDragAction = false;
				if (gameObject != null) {
					SubCardShow(gameObject, null, false);
				}
				EndDrag();
			}			
		}
		#endregion
	}

	/// <summary>
	/// Decides from the frame's touch delta whether a press becomes a drag. Horizontal movement
	/// cancels, and upward movement of at least 4 starts it. Examples: delta (6, 2) cancels via
	/// EndDrag; (3, 5) and (4, 4) start a drag because |x| is not greater than |y| and y &gt;= 4;
	/// (1, 2) does neither. In that last case CurrentequipSlot stays null and the next pressed
	/// frame evaluates again.
	/// </summary>
	void StartDrag(DragCard _slot) {
		if (UICamera.currentTouch == null) {
			UICamera.currentTouch = UICamera.GetTouch(1, false);
		}
		if (UICamera.currentTouch != null) {
			Vector2 currentPosition = UICamera.currentTouch.delta;
			if (Mathf.Abs(currentPosition.x) > Mathf.Abs(currentPosition.y)) {
				EndDrag(); 
				return;
			}
			else if (currentPosition.y >= 4f)	{
				if (_slot != null) {
					CurrentequipSlot = _slot;
					CurrentequipSlot.Dragging(currentPosition);
				}		
			}
		}
	}

	/// <summary>
	/// Drops the dragged card onto the collider under the pointer, if there is one, and hides the
	/// preview. CurrentequipSlot is cleared in every case, so the next press starts fresh.
	/// </summary>
	void EndDrag()
	{
		if (CurrentequipSlot != null) {
			GameObject dropStart = UICamera.lastHit.collider != null ? UICamera.lastHit.collider.gameObject : null;
			if (dropStart != null) {
				CurrentequipSlot.OnDragDropRelease(dropStart);
			}
			SubCardShow(gameObject, null, false);
		}
		CurrentequipSlot = null;
	}
		
	#region Func
	/// <summary>
	/// Called from Start. It clears the board slots and hands control to panelIngame.StartGame with
	/// the queue gate open.
	/// </summary>
	public void Play() {
		MonoSingleton<SoundManager>.Instance.PlayBGM(audioIngame, CommonDefine.BgmVolume);

		IsPlay = true;
		IsUpdateEvent = false;
		UIPopupPanelManager.CloseAll();

		for (int i = 0; i < listSlotPlayer.Count; ++i) {
			listSlotPlayer[i].Clear();
			listSlotRival[i].Clear();
		}
		panelIngame.StartGame();
	}

	/// <summary>
	/// Stores the result before queuing EndGameResult, so eventEndGame handlers can read WinTeam,
	/// IsTierUp and IsResultGameEnd. The event is processed only after the events already queued
	/// ahead of it.
	/// </summary>
	public void EndGame(int winlose, bool TierUp) {
		m_isResult = true;
		m_isTier = TierUp;
		m_winloseTeam = winlose;
		InGameEventSet(GameUpdateEvent.EndGameResult);
	}

	public void InGameEventSet(GameUpdateEvent updateEvent) {
		m_queueUpdateGame.Enqueue(updateEvent);
	}

	/// <summary>
	/// Applies one phase: it raises eventPhase, hides all turn buttons, then shows the one for this
	/// phase. PlayMain, PlayAttack, PlayDefend, GuestMain, GuestAttack, GuestDefend, GuestBattle
	/// and PlayBattle leave the queue gate closed until their notify callback calls
	/// SetUpdateEvent(). Recovery and the coin/mulligan/soul states reopen it immediately.
	/// </summary>
	void InGamePhase(CommonDefine.InGameStateType ingameStatePhase) {
		IsUpdateEvent = true;
		Utility.SafeInvoke(eventPhase, ingameStatePhase);

		btnMainTurn.SetActive(false);
		btnAttackTurn.SetActive(false);
		btnDefencTurn.SetActive(false);
		btnBattleTurn.SetActive(false);
		btnRecoveryTurn.SetActive(false);
		btnWaitChoice.SetActive(false);

		switch (ingameStatePhase) {
			case CommonDefine.InGameStateType.None: break;
			case CommonDefine.InGameStateType.PlayCoin:
			case CommonDefine.InGameStateType.PlayMulligan:
			case CommonDefine.InGameStateType.PlaySoul:

			case CommonDefine.InGameStateType.ReadyCoin:
			case CommonDefine.InGameStateType.ReadyMulliganFirst:
			case CommonDefine.InGameStateType.ReadyMulliganSecond:
				IsUpdateEvent = false;
				break;
			// Only PlayMain, PlayAttack and PlayDefend set m_isDragAction; InGameState resets it
			// to false on every state change, so dragging stays enabled only during these phases.
			case CommonDefine.InGameStateType.PlayMain:
				MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(11001), ()=> {
					SetUpdateEvent();
				}, 1f);
				m_isDragAction = true;
				ActiveAnimation.Play(aniBtnTurn, "BtnTurnPlayer", AnimationOrTween.Direction.Forward);
				MonoSingleton<TWebSocketClientManager>.Instance.Req_TimeCheckStart(AccountManager.Instance.GetRemainTime, AccountManager.Instance.UserTeam);
				btnMainTurn.SetActive(true);
				objUserPhaseRay.SetActive(false);
				objRivalPhaseRay.SetActive(false);
				break;
			case CommonDefine.InGameStateType.PlayAttack:
				MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(11002), ()=> {
					SetUpdateEvent(); 
				}, 1f);
				m_isDragAction = true;
				btnAttackTurn.SetActive(true);
				MonoSingleton<TWebSocketClientManager>.Instance.Req_TimeCheckStart(AccountManager.Instance.GetRemainTime, AccountManager.Instance.UserTeam);
				break;
			case CommonDefine.InGameStateType.PlayDefend:
				MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(11004), ()=> {
					SetUpdateEvent(); 
				}, 1f);
				m_isDragAction = true;
				btnDefencTurn.SetActive(true);
				objUserPhaseRay.SetActive(true);
				objRivalPhaseRay.SetActive(false);
				MonoSingleton<TWebSocketClientManager>.Instance.Req_TimeCheckStart(AccountManager.Instance.GetRemainTime, AccountManager.Instance.UserTeam);
				break;
			case CommonDefine.InGameStateType.GuestBattle:
				MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(11006), ()=> {
					SetUpdateEvent();
				}, 1f);
				btnBattleTurn.SetActive(true);
				objUserPhaseRay.SetActive(false);
				objRivalPhaseRay.SetActive(false);
				break;
			case CommonDefine.InGameStateType.PlayBattle:
				MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(11006), ()=> {
					SetUpdateEvent();
				}, 1f);
				btnBattleTurn.SetActive(true);
				objUserPhaseRay.SetActive(false);
				objRivalPhaseRay.SetActive(false);
				break;
			case CommonDefine.InGameStateType.GuestMain:
				MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(11007), ()=> {
					SetUpdateEvent(); 
				}, 1f);
				btnWaitChoice.SetActive(true);
				objUserPhaseRay.SetActive(false);
				objRivalPhaseRay.SetActive(true);
				break;
			// GuestAttack, like PlayAttack, does not touch the phase ray objects, so they keep
			// whatever the previous phase set.
			case CommonDefine.InGameStateType.GuestAttack:
				MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(11003), ()=> {
					SetUpdateEvent();
				}, 1f);
				btnWaitChoice.SetActive(true);
				break;
			case CommonDefine.InGameStateType.GuestDefend:
				MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(11005), ()=> {
					SetUpdateEvent();
				}, 1f);
				btnWaitChoice.SetActive(true);
				objUserPhaseRay.SetActive(false);
				objRivalPhaseRay.SetActive(true);
				break;
			case CommonDefine.InGameStateType.PlayRecovery:
			case CommonDefine.InGameStateType.GuestRecovery:
				btnRecoveryTurn.SetActive(true);
				IsUpdateEvent = false;
				break;
			default: btnMainTurn.SetActive(true); IsUpdateEvent = false; break;
		}
		// Hand playability is re-checked against m_currentCost after every phase change.
		MonoSingleton<InGameManager>.Instance.HandCardActive();
	}

	/// <summary>
	/// Entry point for state changes. It records the state and disables dragging at once, then
	/// queues the matching phase event. Coin, mulligan, soul and None only record the state. Battle
	/// states also lower the hand deck before the battle phase is queued.
	/// </summary>
	public void InGameState(CommonDefine.InGameStateType stateType) {
		m_InGameState = stateType;
		m_isDragAction = false;
		switch (stateType) {
			case CommonDefine.InGameStateType.None:
				break;
			case CommonDefine.InGameStateType.PlayCoin:
				break;
			case CommonDefine.InGameStateType.ReadyCoin:
				break;
			case CommonDefine.InGameStateType.PlayMulligan:
				break;
			case CommonDefine.InGameStateType.ReadyMulliganFirst:
				break;
			case CommonDefine.InGameStateType.ReadyMulliganSecond:
				break;
			case CommonDefine.InGameStateType.PlaySoul:
				break;
			case CommonDefine.InGameStateType.PlayMain:
				InGameEventSet(GameUpdateEvent.MainPhase);
				break;
			case CommonDefine.InGameStateType.PlayAttack:
				InGameEventSet(GameUpdateEvent.AttackPhase);
				break;
			case CommonDefine.InGameStateType.PlayDefend:
				InGameEventSet(GameUpdateEvent.DefencePhase);
				break;
			case CommonDefine.InGameStateType.GuestBattle:	
				MonoSingleton<InGameManager>.Instance.ShowHandCard(false);
				InGameEventSet(GameUpdateEvent.GuestBattlePhase);
				break;
			case CommonDefine.InGameStateType.PlayBattle:
				MonoSingleton<InGameManager>.Instance.ShowHandCard(false);
				InGameEventSet(GameUpdateEvent.BattlePhase);
				break;
			case CommonDefine.InGameStateType.PlayRecovery:
				InGameEventSet(GameUpdateEvent.RecoveryPhase);
				break;
			case CommonDefine.InGameStateType.GuestMain:
				InGameEventSet(GameUpdateEvent.GuestMain);

				break;
			case CommonDefine.InGameStateType.GuestAttack:
					InGameEventSet(GameUpdateEvent.GuestAttack);
				break;
			case CommonDefine.InGameStateType.GuestDefend:
				InGameEventSet(GameUpdateEvent.GuestDefence);
				break;
		}
	}

	public void StartAddHandCard(UIObjectHandCardSlot slot, CommonDefine.RoomTeamType team) {
		if(team == AccountManager.Instance.UserTeam) {
			m_listHandCardPlayer.Add(slot);		
		} else {
			m_listHandCardRival.Add(slot);
		}
	}

	public void RemoveHandCard(UIObjectHandCardSlot slot, CommonDefine.RoomTeamType team) {
		if(team == AccountManager.Instance.UserTeam) {
			if(slot != null) {
				m_listHandCardPlayer.Remove(slot);
			}
		} else {
			if(slot != null) {
				m_listHandCardRival.Remove(slot);
			}				
		}
	}

	/// <summary>
	/// Fills the first inactive player hand slot with the card. Nothing happens if every slot is
	/// active or the list is empty. If the card's type equals the current cost-upgrade type
	/// (compared as ints), the slot also receives m_ChangeCardCost.
	/// </summary>
	public void DrawHandCard(CardInfo _cardInfo) {
		if(m_listHandCardPlayer.Count > 0) {
			UIObjectHandCardSlot slot = m_listHandCardPlayer.Find(r => !r.gameObject.activeSelf);				
			if(slot != null) {	
				if((int)m_currentCardCostUpGradeType == (int)_cardInfo.CardType) {
					slot.SetData(_cardInfo);
					slot.CostRefresh(m_ChangeCardCost);
				} else {
					slot.SetData(_cardInfo);	
				}
			}
		}
	}

	/// <summary>
	/// Shows a page of the user's card list starting at DeckPage. Each slot is hidden and then one
	/// draw is attempted per index. Example: DeckPage 5, 4 slots and 7 cards draws list indexes 5
	/// and 6. Indexes 7 and 8 are out of range, so two slots stay hidden.
	/// </summary>
	public void ChangeHandCard(int DeckPage) {
		List<CardInfo> listCard = AccountCardInfoManager.Instance.GetlistUserCard;
		int Slotcount = m_listHandCardPlayer.Count;
		for(int i = 0; i < Slotcount; ++i) {							
			m_listHandCardPlayer[i].gameObject.SetActive(false);
			if((DeckPage + i) < listCard.Count) {
				CardInfo _cardinfo = listCard[DeckPage + i];
				if(_cardinfo != null) {
					DrawHandCard(_cardinfo);
				}
			}
		}
	}

	public void SetCurrentCost(int cost) {
		m_currentCost = cost;
	}

	public void SetFocusMagic(bool isFocus) {
		m_isFocus = isFocus;
	}

	/// <summary>
	/// Passes the stored cost to every player hand slot; it runs after each phase and after cost
	/// refreshes.
	/// </summary>
	public void HandCardActive() {
		int count = m_listHandCardPlayer.Count;
		for (int i = 0; i < count; ++i) {
			m_listHandCardPlayer[i].ActiveCardCostCheck(m_currentCost);
		}
	}

	/// <summary>
	/// Looks up the Animation on ActiveGridCard on first use and caches it. Without it, no
	/// animation plays and the direction state is not updated. The detail card is hidden in every
	/// call.
	/// </summary>
	public void ShowHandCard(bool IsActive) {
		if(aniCardDeck == null && ActiveGridCard != null) {
			aniCardDeck = ActiveGridCard.GetComponent<Animation>();
		}
		if(IsActive == true) {
			if(aniCardDeck != null) {
				if(m_enumHandCardAni == HandCardAni.None || m_enumHandCardAni == HandCardAni.Down)	{
					ActiveAnimation.Play(aniCardDeck ,"CardDeckUp", AnimationOrTween.Direction.Forward);
				}
				m_enumHandCardAni = HandCardAni.Up;
			}
		} else {
			if(aniCardDeck != null) {
				if(m_enumHandCardAni == HandCardAni.None || m_enumHandCardAni == HandCardAni.Up) {
					ActiveAnimation.Play(aniCardDeck ,"CardDeckDown", AnimationOrTween.Direction.Forward);
				}
				m_enumHandCardAni = HandCardAni.Down;
			}
		}
		uiobjDetailSlotData.Show(false);
	}

	/// <summary>
	/// Moves the shared sub-card preview onto parentObj at 0.8 scale with no rotation, then shows
	/// or hides it. A null cardinfo keeps the previously set data, which is how Update and EndDrag
	/// hide it. parentObj must be non-null because its transform is read.
	/// </summary>
	public void SubCardShow(GameObject parentObj, CardInfo cardinfo, bool IsShow) {
		if(cardinfo != null) {
			uiobjSubSlotData.SetData(cardinfo);
		}

		uiobjSubSlotData.transform.position = parentObj.transform.position;
		uiobjSubSlotData.transform.localScale = Vector3.one * 0.8f;
		uiobjSubSlotData.transform.rotation = Quaternion.identity;
		uiobjSubSlotData.gameObject.SetActive(IsShow);
	}
	public void DetailCardShow(CardInfo cardinfo, bool isShow) {
		uiobjDetailSlotData.SetData(cardinfo);
		uiobjDetailSlotData.Show(isShow);
	}

	/// <summary>
	/// Lets event handlers hold (true) or release (false) the queue gate directly.
	/// </summary>
	public void SetUpdateEvent(bool active) {
		IsUpdateEvent = active;
	}

	/// <summary>
	/// Parameterless form used as the phase-notice callback; it releases the queue gate.
	/// </summary>
	public void SetUpdateEvent() {
		IsUpdateEvent = false;
	}

	/// <summary>
	/// Stores the new cost and type so later draws use them. It re-costs current hand cards of that
	/// type, then re-checks playability for the whole hand.
	/// </summary>
	public void SetCardCostRefresh(int cost, AlphaCommon.eCostType costType) {
		m_ChangeCardCost = cost;
		m_currentCardCostUpGradeType = costType;
		List<UIObjectHandCardSlot> listfindslot = m_listHandCardPlayer.FindAll(r=> (int)r.GetCardInfo.CardType == (int)m_currentCardCostUpGradeType);
		if(listfindslot.Count > 0) {
			for(int i =0; i < listfindslot.Count; ++i) {
				listfindslot[i].CostRefresh(m_ChangeCardCost);
			}
		}
		HandCardActive();
	}

	/// <summary>
	/// Returns the first slot on the given side whose card has this CardNumber, skipping empty
	/// slots. dragSlot stays null when nothing matches or for any other PlayerType.
	/// </summary>
	public void GetFindDragCardSlot(int cardNumber, out DragCardDropSlot dragSlot, CommonDefine.PlayerType player) {
		dragSlot = null;
		switch (player) {
			case CommonDefine.PlayerType.Player: 
				List<DragCardDropSlot> listFindPlayer = listSlotPlayer.FindAll(r => r.GetCardInfo != null);
				for (int i = 0, count = listFindPlayer.Count;  i < count; ++i) {
					if (listFindPlayer[i].GetCardInfo.CardNumber.Equals(cardNumber)) {
						dragSlot = listFindPlayer[i];
						break;
					}
				}
				break;
			case CommonDefine.PlayerType.Guest:
				List<DragCardDropSlot> listFindGuest = listSlotRival.FindAll(r => r.GetCardInfo != null);
				for (int i = 0, count = listFindGuest.Count; i < count; ++i) {
					if (listFindGuest[i].GetCardInfo.CardNumber.Equals(cardNumber)) {
						dragSlot = listFindGuest[i];
						break;
					}
				}
				break;
		}
	}

	/// <summary>
	/// Finds the equip target on the acting side (equipbuff matches) and the debuff target on the
	/// opposing side (equipdebuff matches). Player searches own slots then rival slots, and Guest
	/// mirrors this. Each out parameter is the first match or null.
	/// </summary>
	public void GetFindEquipCardDragCardSlot(int cardNumber, out DragCardDropSlot dragSlot, out DragCardDropSlot dragRivalSlot, CommonDefine.PlayerType player) {
		dragSlot = null;
		dragRivalSlot = null;

		switch (player) {
			case CommonDefine.PlayerType.Player:
				List<DragCardDropSlot> listFindUserSlot = listSlotPlayer.FindAll(r => r.GetCardInfo != null);
				List<DragCardDropSlot> listFindUserRVSlot = listSlotRival.FindAll(r => r.GetCardInfo != null);

				for (int i = 0, count = listFindUserSlot.Count; i < count; ++i) {
					if (listFindUserSlot[i].GetCardInfo.equipbuff.Equals(cardNumber)) {
						dragSlot = listFindUserSlot[i];
						break;
					}
				}

				for (int i = 0, count = listFindUserRVSlot.Count; i < count; ++i) {
					if (listFindUserRVSlot[i].GetCardInfo.equipdebuff.Equals(cardNumber)) {
						dragRivalSlot = listFindUserRVSlot[i];
						break;
					}
				}
				break;
			case CommonDefine.PlayerType.Guest:
				List<DragCardDropSlot> listFindRVSlot = listSlotRival.FindAll(r => r.GetCardInfo != null);
				List<DragCardDropSlot> listFindRVUserSlot = listSlotPlayer.FindAll(r => r.GetCardInfo != null);

				for (int i = 0, count = listFindRVSlot.Count; i < count; ++i) {
					if (listFindRVSlot[i].GetCardInfo.equipbuff.Equals(cardNumber)) {
						dragSlot = listFindRVSlot[i];
						break;
					}
				}

				for (int i = 0, count = listFindRVUserSlot.Count; i < count; ++i) {
					if (listFindRVUserSlot[i].GetCardInfo.equipdebuff.Equals(cardNumber)) {
						dragRivalSlot = listFindRVUserSlot[i];
						break;
					}
				}
				break;
		}
	}
	#endregion
}

/// <summary>
/// Holds a turn state and active team as raw ints; UpdateData overwrites both fields in place.
/// </summary>
public class TurnStart {
	public int turnState;
	public int ActiveTeam;

	public TurnStart(int _turnState, int _activeTeam) {
		turnState = _turnState;
		ActiveTeam = _activeTeam;
	}

	public void UpdateData(int _turnState, int _activeTeam) {
		turnState = _turnState;
		ActiveTeam = _activeTeam;
	}
}

/// <summary>
/// Groups an equip card, its target, the effects to apply and a shield flag into one object.
/// </summary>
public class EquipEvent {
	public AlphaCommon.PlayCardData equipTarget;
	public AlphaCommon.PlayCardData target;

	public List<EffectData> listEffectdata;

	public bool IsShield;

	public EquipEvent(AlphaCommon.PlayCardData _equip, AlphaCommon.PlayCardData _target, List<EffectData> _listeffectdata, bool _isShield) {
		equipTarget = _equip;
		target = _target;
		listEffectdata = _listeffectdata;
		IsShield = _isShield;
	}
}

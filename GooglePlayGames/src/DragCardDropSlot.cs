/*
 * A board slot on the in-game field: it holds one team's card and a slot state with a tap
 * sub-state, and drives icons, glow, card tilt and the creature display from them. During the
 * attack or defend phase, dragging from the slot stretches and turns a line sprite toward the
 * pointer. Releasing it over another slot sends an attack, defence or cancel request through the
 * socket client manager. Incoming game data reaches the slot through RefreshSetData,
 * SetSlotEquipState, SetTemporaryEquip and the power methods. Clicking a soldier card opens a
 * detail popup whose tap callback runs skill targeting. InitSlotSet should run first because it
 * fixes the team and slot number that later checks and requests use.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Extends DragCard, which supplies m_TransCard, m_Parent and m_IsDragging used throughout this
/// class.
/// </summary>
public class DragCardDropSlot : DragCard {
	/// <summary>
	/// Main slot state; None marks an empty slot, and both drag handlers ignore input while the
	/// slot is None.
	/// </summary>
	public enum EquipslotState {
		None,
		Active,
		Attack,
		BattleReserve,
		Defence,
		MagicEquip,
		MagicUnEquip,
		DestroyReserve,
	}

	/// <summary>
	/// Tap tilts the card and marks it inactive, UnTap restores it, and None also clears the tilt
	/// and the tap icon.
	/// </summary>
	public enum EquipSlotSubState {
		None,
		Tap,
		UnTap,
	}

	/// <summary>
	/// Sent as the slot id in attack, defence and cancel requests and in the detail popup; assigned
	/// by InitSlotSet.
	/// </summary>
	public int slotNumber;

	public UnityEngine.GameObject objTapIcon;					// 신탁표시 UI
	public UnityEngine.GameObject objAttackIcon;				// 공격표시 UI
	public UnityEngine.GameObject objDefenceIcon;				// 방어표시 UI
	public UISprite spriteDefenceLine;						// 방어 라인 UI
	
	public UISprite spriteClan;								// 클랜 표시 UI
	public UILabel labelAttackPower;							// 공격력 텍스트
	
	public List<UISprite> spritelistEquip;									// 증감표시 UI
	public UnityEngine.GameObject objProperty;								// 속성표시
	public UISprite sprProperty;								// 속성 스프라이트
	
	public UnityEngine.GameObject objAttackGlow;								// 공격 이펙트
	
	public UnityEngine.GameObject btnSlot;
	public UIGrid gridTrigger;
	public UnityEngine.GameObject objTriggerIcon;

	public GameObject objdestroy;
	public GameObject objBattle;
	// 패키지 카드 오브젝트 관련
	public UIObjectHandCardSlot uiobjectCreature;
/*########################################################################################*/
	CommonDefine.RoomTeamType m_slotTeam;
	Common.CardType m_equipMagicType;
	EquipslotState m_equipSlotState;
	EquipSlotSubState m_equipSubState;
	/// <summary>
	/// Latched true by EquipSummon or by reading IsSummon on a soldier card; only the None state
	/// clears it.
	/// </summary>
	bool m_equipSummon = false;
	bool m_isSequela;
	/// <summary>
	/// Transform of spriteDefenceLine, cached on the first drag frame and then moved on every later
	/// frame.
	/// </summary>
	Transform LineLocalpos;								// 라인 위치값...
	CardInfo m_CardInfo = null;

	/// <summary>
	/// Shown trigger icons; TriggerIconClear moves them to the inactive queue so that later calls
	/// reuse them instead of instantiating new ones.
	/// </summary>
	Queue<GameObject> m_queueActiveTriggerIcon = new Queue<GameObject>();
	Queue<GameObject> m_queueInActiveTriggerIcon = new Queue<GameObject>();

	/// <summary>
	/// Reset by DragActionInit and read nowhere else here.
	/// </summary>
	Vector3 currentVect = Vector3.zero;
	/// <summary>
	/// Equip cards attached to this slot; MagicEquip sets the effect type only when this list is
	/// non-empty.
	/// </summary>
	List<CardInfo> m_slotMagicInfo = new List<CardInfo>();

	/// <summary>
	/// The card transform's parent is read only after base.Awake has run, and the slot button's
	/// click is routed to OnClickFunction.
	/// </summary>
	protected override void Awake() {
		base.Awake();
		m_Parent = m_TransCard.parent;

		UIEventListener.Get( btnSlot ).onClick = OnClickFunction;
	}
		
	/// <summary>
	/// Left empty without calling the base, so pressing a slot runs no press handling.
	/// </summary>
	public override void OnPress (bool IsPress)
	{
		
	}

	/// <summary>
	/// Draws the aiming line only for the local user's own non-empty slot.
	/// </summary>
	public override void Dragging(Vector2 vecPos) {
		// 팀이 다름 혹은 확인중
		if(AccountManager.Instance.UserTeam != m_slotTeam || CurrentSlotState == EquipslotState.None)
			return;

		// The line is used only in the attack and defend phases; in other phases dragging does
		// nothing.
		if(
			MonoSingleton<InGameManager>.Instance.CurrentInGameState == CommonDefine.InGameStateType.PlayAttack ||
			MonoSingleton<InGameManager>.Instance.CurrentInGameState == CommonDefine.InGameStateType.PlayDefend
		  ) {
			if(spriteDefenceLine != null) {
				spriteDefenceLine.gameObject.SetActive(true);
			}

			// On the first frame the hand is hidden, the card is straightened and the line
			// transform is cached; the following frames then aim the line.
			if(!m_IsDragging) {
				// 드래그 준비
				MonoSingleton<InGameManager>.Instance.ShowHandCard(false);

				// 선택된 카드 정위치
				m_TransCard.rotation = Quaternion.identity;
				m_IsDragging = true;
				LineLocalpos = spriteDefenceLine.transform;
			}
			else {
				// Puts the last pointer world position into the card's local space so it can be
				// compared with the line's localPosition.
				Vector3 vecLocal = m_TransCard.InverseTransformPoint(UICamera.lastWorldPosition);
				
				// 거리 구하기
				float dist = Vector3.Distance(LineLocalpos.localPosition, vecLocal);
				// The line's length is the distance to the pointer; a line at (0,0) with the
				// pointer at (30,40) gets height 50.
				spriteDefenceLine.height = (int)dist;

				Vector3 dir = (vecLocal - LineLocalpos.localPosition);
				// Vector3.Angle is unsigned (0 to 180), so the sign comes from the cross product:
				// for dir (1,0) the angle is 90 and cross(up, right).z is -1, which gives -90 and
				// turns the line clockwise to point right.
				float angle = Vector3.Angle(Vector3.up, dir);
				if (Vector3.Cross(Vector3.up, dir.normalized).z < 0) angle = -angle;

				LineLocalpos.rotation = Quaternion.Euler(0, 0, angle);
			}
		}
	}

	public override void OnDragDropRelease(GameObject suface)
	{
		// Reapplies the current sub-state first, on every release, because Dragging reset the
		// card's rotation; a tapped card gets its tilt back.
		SetSlotEquipSubState(CurrentSlotSubState);
			
		// 팀이 다를경우 혹은 확인중
		if(AccountManager.Instance.UserTeam != m_slotTeam || CurrentSlotState == EquipslotState.None)
			return;
		
		
		//==========================================================================================================
		//==========================================================================================================
		
		if(
			MonoSingleton<InGameManager>.Instance.CurrentInGameState == CommonDefine.InGameStateType.PlayAttack ||
			MonoSingleton<InGameManager>.Instance.CurrentInGameState == CommonDefine.InGameStateType.PlayDefend
		  ) {
			// The release target is treated as a slot only if it carries this component; any other
			// surface just resets the line.
			DragCardDropSlot downSlot = suface.GetComponent<DragCardDropSlot>();
			

			if(downSlot != null) {
				
				// Clears the line before any request, so the line is hidden whether or not a
				// request is sent.
				DragActionInit();
				switch(MonoSingleton<InGameManager>.Instance.CurrentInGameState) {
					case CommonDefine.InGameStateType.PlayAttack:
					// Attacks and attack cancels go ahead only if the card lacks the NotAttack
					// property.
					if(IsAttackActiveCheck())
						switch(m_equipSlotState) {
							// A slot already attacking cancels only when dropped on an own-team
							// slot holding the same card number, in practice onto itself.
							case EquipslotState.Attack:	// 캔슬모드
								// 나의 슬롯이면서 카드키가 같으면 캔슬한다.
								if(downSlot.GetCardInfo != null)
									if(downSlot.GetSlotTeam.Equals(m_slotTeam)) {
										if(downSlot.GetCardInfo.CardNumber.Equals( m_CardInfo.CardNumber )) {
											MonoSingleton<TWebSocketClientManager>.Instance.Req_AttackCancel(slotNumber);
										}
									}
								break;
							// An active slot attacks only when dropped on an enemy slot and only
							// while it is not tapped.
							case EquipslotState.Active:	// 진짜 공격
								if(!downSlot.GetSlotTeam.Equals(m_slotTeam))
									if(CurrentSlotSubState != EquipSlotSubState.Tap)
										MonoSingleton<TWebSocketClientManager>.Instance.Req_Attack(slotNumber);
								break;
						}
					break;
					case CommonDefine.InGameStateType.PlayDefend:
						// Drops on an empty slot are ignored in the defend phase; the line was
						// already cleared above.
						if( downSlot.GetCardInfo == null)
							return;
						// The else belongs to the inner state check: with defence allowed, a
						// Defence slot can only cancel, and any other state can request defence;
						// if NotDefense is present nothing happens.
						if(IsDefenceActiveCheck())
							if(m_equipSlotState == EquipslotState.Defence)
						{
							if(downSlot.GetSlotTeam.Equals(m_slotTeam))
								if(downSlot.m_CardInfo.CardNumber.Equals(m_CardInfo.CardNumber))
							{
								MonoSingleton<TWebSocketClientManager>.Instance.Req_DefenceCancel(slotNumber);
							}
						}
						else
						{
							if(!downSlot.GetSlotTeam.Equals(m_slotTeam))
								if(downSlot.CurrentSlotState == EquipslotState.Attack)
								{
									// The request pairs this defender's slot number with the
									// attacking enemy slot's number.
									MonoSingleton<TWebSocketClientManager>.Instance.Req_Defence(slotNumber, downSlot.slotNumber);
								}
						}
					break;
				}
			}

			else {
				// Released over a non-slot surface: only the line is reset.
				if(spriteDefenceLine == null) // 라인이 없으면..
					return;

				DragActionInit();
			}
		}
	}

	/// <summary>
	/// Drags the action init.
	/// </summary>
	void DragActionInit() {
		// Ends the drag and collapses the line to zero length, unrotated and hidden.
		m_IsDragging = false;
		currentVect = Vector3.zero;

		spriteDefenceLine.height = 0;
		spriteDefenceLine.transform.rotation = Quaternion.identity;

		if(spriteDefenceLine != null) {
			spriteDefenceLine.gameObject.SetActive(false);
		}
	}
		
	/// <summary>
	/// Resets the slot to empty for the given team and number and returns every trigger icon to the
	/// pool.
	/// </summary>
	public void InitSlotSet(CommonDefine.RoomTeamType slotTeam, int number) {
		// 고유번호
		slotNumber = number;

		m_slotTeam = slotTeam;
		m_equipSlotState = EquipslotState.None;
		objProperty.SetActive(false);
		objBattle.SetActive(false);
		
		if(spriteDefenceLine != null) {
			spriteDefenceLine.gameObject.SetActive(false);
		}
		
		if(objTapIcon != null ) {
			objTapIcon.SetActive(false);
		}
		
		m_IsDragging = false;
		
		if(spriteDefenceLine != null ) {
			spriteDefenceLine.height = 0;
		}

		TriggerIconClear();
	}

	public void SetTriggerIcon() {
		// Reuses a hidden icon when one is pooled; otherwise it instantiates a new one, so the
		// icon count only grows.
		if(m_queueInActiveTriggerIcon.Count > 0 ) {
			GameObject objTrigger = m_queueInActiveTriggerIcon.Dequeue();
			objTrigger.SetActive(true);
			m_queueActiveTriggerIcon.Enqueue(objTrigger);
		}else {
			GameObject objTrigger = CreateTriggerIcon();
			m_queueActiveTriggerIcon.Enqueue(objTrigger);
		}

		// Lays out the grid again so the newly shown icon takes its place among the others.
		gridTrigger.Reposition();
	}

	/// <summary>
	/// Triggers the icon clear.
	/// </summary>
	public void TriggerIconClear() {
		// The count is read before the loop because each pass dequeues, which shrinks the queue.
		int queueCount = m_queueActiveTriggerIcon.Count;
		for(int i = 0 ; i < queueCount ; ++i) {
			GameObject objTrigger = m_queueActiveTriggerIcon.Dequeue();
			objTrigger.SetActive(false);
			
			m_queueInActiveTriggerIcon.Enqueue(objTrigger);
		}
	}

	GameObject CreateTriggerIcon() {
		// NGUITools.AddChild instantiates the icon prefab as a child of the grid so that
		// Reposition lays it out.
		GameObject objTrigger = NGUITools.AddChild(gridTrigger.gameObject, objTriggerIcon); 
		objTrigger.SetActive(true);
		return objTrigger;
	}

	/// <summary>
	/// Copies another slot's card and main state into this one; the sub-state is not copied, and a
	/// source with no card empties this slot.
	/// </summary>
	public void RefreshSetData(DragCardDropSlot swapSlot) {
		m_TransCard.rotation = Quaternion.identity;
		if(swapSlot.GetCardInfo != null) {
			m_CardInfo = swapSlot.GetCardInfo;

			uiobjectCreature.playAni ();

			this.RefreshSlot();
		
			// 상태
			SetSlotEquipState(swapSlot.CurrentSlotState);
		}else{
			// 빈슬롯
			SetSlotEquipState(EquipslotState.None);
		}
	}

	/// <summary>
	/// The card comes from the user or guest list by player type; any other type, or a number that
	/// is not found, leaves the slot empty.
	/// </summary>
	public void RefreshSetData(int cardNumber, int state, CommonDefine.PlayerType palyType) {
		m_TransCard.rotation = Quaternion.identity;
		CardInfo cardInfo = null;
		switch(palyType) {
			case CommonDefine.PlayerType.Player:
				cardInfo = AccountCardInfoManager.Instance.GetUserCardInfoNumber(cardNumber);
				break;
			case CommonDefine.PlayerType.Guest:
				cardInfo = AccountCardInfoManager.Instance.GetGuestCardInfoNumber(cardNumber);
				break;
		}
		
		if(cardInfo != null) {
			m_CardInfo = cardInfo;
			
			this.RefreshSlot();
			
			// 상태
			SetSlotEquipState((EquipslotState)state);
		}else{
			// 빈슬롯
			SetSlotEquipState(EquipslotState.None);
		}
	}

	/// <summary>
	/// Redraws the creature only when a card is present, but always refreshes the buff markers,
	/// which hide themselves for an empty slot.
	/// </summary>
	public void RefreshSlot() {
		if(m_CardInfo != null)
			uiobjectCreature.SetData(m_CardInfo);

		RefreshEquipBuffer();
	}

	/// <summary>
	/// 증감 표시
	/// </summary>
	private void RefreshEquipBuffer() {
		if(m_CardInfo != null) {
			// With both buff and debuff, each marker i gets CardEquipName[i+1], so two markers
			// show entries 1 and 2.
			if(m_CardInfo.equipbuff > 0 && m_CardInfo.equipdebuff > 0) {		// 합!
				for(int i = 0 ; i < spritelistEquip.Count ; ++i) {
					spritelistEquip[i].spriteName = CommonDefine.CardEquipName[i+1];
					spritelistEquip[i].gameObject.SetActive(true);
				}
			}else{												// 비합!
				// Otherwise both markers are hidden first, and only marker 0 is used, showing
				// entry 1 for a buff or entry 2 for a debuff.
				spritelistEquip[0].gameObject.SetActive(false);
				spritelistEquip[1].gameObject.SetActive(false);

				if(m_CardInfo.equipbuff > 0) {					// 버프
					spritelistEquip[0].spriteName = CommonDefine.CardEquipName[1];
					spritelistEquip[0].gameObject.SetActive(true);
				}

				if(m_CardInfo.equipdebuff > 0) {				// 디버프
					spritelistEquip[0].spriteName = CommonDefine.CardEquipName[2];
					spritelistEquip[0].gameObject.SetActive(true);
				}
			}
		}else{						// 비활성화
			for(int i = 0 ; i < spritelistEquip.Count ; ++i) {
				spritelistEquip[i].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Changes only the card data and needs a card in the slot; the markers change only after
	/// RefreshEquipBuffer runs.
	/// </summary>
	public void SetEquipBuff(int buff, bool isDuffer) {
		if(isDuffer) {
			m_CardInfo.UpdateEquipdebuff(buff);
		}else{
			m_CardInfo.UpdateEquipbuff(buff);
		}
	}

	/// <summary>
	/// Shows the property sprite and plays the matching effect, Shield for Shield and PowerUp for
	/// Preferment or Grow, then hides the property marker.
	/// </summary>
	public void UseProperty(int propertyId) {
		if(sprProperty != null) {
			sprProperty.spriteName = CommonDefine.CardPropertyName[ propertyId ];
		}

		Common.CardPropertyType propertyType = (Common.CardPropertyType)propertyId;
		switch(propertyType) {
			case Common.CardPropertyType.Shield:
				MonoSingleton<EffectManager>.Instance.PlaySeteffect(Common.CardType.Equip, this, EffectManager.effectType.Shiled);
				break;	
			case Common.CardPropertyType.Preferment:
			case Common.CardPropertyType.Grow:
				MonoSingleton<EffectManager>.Instance.PlaySeteffect(Common.CardType.Equip, this, EffectManager.effectType.PowerUp);
				break;	
		}
		objProperty.gameObject.SetActive(false);
	}

	public void EquipProperty(int propertyId) {
		sprProperty.spriteName = CommonDefine.CardPropertyName[ propertyId ];
		
		// Toggling an already active marker off and on makes its components receive OnDisable and
		// OnEnable again, so it replays.
		if(objProperty.gameObject.activeSelf) {
			objProperty.gameObject.SetActive(false);
			objProperty.gameObject.SetActive(true);
		}else{
			objProperty.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Looks up the active card for the team; leader and soldier cards are summoned into the slot,
	/// equip cards are attached, and other types or unknown numbers are ignored.
	/// </summary>
	public void SetTemporaryEquip(int cardNumber, AlphaCommon.ePlayTeamType team) {
		CardInfo cardInfo = AccountCardInfoManager.Instance.GetActiveCard(team, cardNumber);
		
		if(cardInfo == null) {
			return;
		}

		switch(cardInfo.CardType) {
			case Common.CardType.Leader:		// 리더
			case Common.CardType.Solider:		// 솔더
				EquipSummon(cardInfo);
				break;
			case Common.CardType.Equip:		// 장착
				EquipMagic(cardInfo);
				break;
		}
	}
	
	/// <summary>
	/// Leader cards fall through with no effect; only soldier and equip cards are undone.
	/// </summary>
	public void SetUnEquip(CardInfo cardInfo) {
		switch(cardInfo.CardType) {
			case Common.CardType.Leader:
				
				break;
			case Common.CardType.Solider:
				UnEquipSummon(cardInfo);
				break;
			case Common.CardType.Equip:
				UnEqUipMagic(cardInfo);
				break;
		}
	}

	// 슬롯 상태 이벤트 (마법장착 상태, 소환시 상태, 방어 상태, 공격 상태...
	public void SetSlotEquipState(EquipslotState slotstate) {

		// NONE 일 경우 기본 상태
		switch(slotstate) {
			// Resets everything to an empty slot: card, summon flag, buffs, sequela flag,
			// sub-state, power text, magic list, effects, icons, rotation and creature display.
			case EquipslotState.None:
				if(spriteDefenceLine != null) {
					spriteDefenceLine.gameObject.SetActive(false);
				}
				objBattle.SetActive(false);
				
				if( m_CardInfo != null )
					m_CardInfo = null;
				
				if(m_equipSummon == true)
					m_equipSummon = false;
					
				// 버프 삭제
				RefreshEquipBuffer();
				
				// 후유증 삭제..
				SetSequela( false );

				// 서브 상태 삭제..
				SetSlotEquipSubState( EquipSlotSubState.None );

				// 버프/디버프로 인한 파워 표시 삭제..
				labelAttackPower.text = string.Empty;
				labelAttackPower.text = string.Empty;

				// 슬롯 상태 삭제..
				m_equipSlotState =  EquipslotState.None;

/*-------------------------------------------------------------------------*/
/*-------- 마법 정보 삭제.. -------------------------------------------------*/
				m_equipMagicType =  Common.CardType.None;

				// Clears the attached equip cards along with the card.
				if( m_slotMagicInfo != null && m_slotMagicInfo.Count > 0 )
					m_slotMagicInfo.Clear();

				// 속성 삭제.. 이펙트 제거...
				MonoSingleton<EffectManager>.Instance.UnSubEffect( this, EffectManager.effectType.Shiled );

				MonoSingleton<EffectManager>.Instance.UnSubEffect( this, EffectManager.effectType.Sequela );

/*-------------------------------------------------------------------------*/

				if(objdestroy != null) {
					objdestroy.SetActive(false);
				}
				if(objAttackIcon != null) {
					objAttackIcon.SetActive(false);
				}
				if(objDefenceIcon != null) {
					objDefenceIcon.SetActive(false);
				}
				if(objTapIcon != null ) {
					objTapIcon.SetActive(false);
				}
				if(objAttackGlow != null) {
					objAttackGlow.SetActive(false);
				}

/*###################################################################*/
				if( m_TransCard == null ) {
					// Falls back to this transform when no card transform is assigned yet, so the
					// rotation reset cannot dereference null.
					m_TransCard = transform;
					m_TransCard.rotation = Quaternion.identity;
				}
				else
					m_TransCard.rotation = Quaternion.identity;
				
				uiobjectCreature.CardActiveUpdate(CommonDefine.CardActive.InActive);
				uiobjectCreature.Clear();
				break;
// 활성화 카드
			case EquipslotState.Active:
				// 슬롯 상태 수정..
				objBattle.SetActive(false);
				// Returning to Active hides the battle, attack, defence and destroy markers and
				// straightens the card.
				m_TransCard.rotation = Quaternion.identity;
				m_equipSlotState = slotstate;
					
				// 공격 이팩트 수정..
				if(objAttackGlow != null)
					objAttackGlow.SetActive(false);

				if(objdestroy != null) {
					objdestroy.SetActive(false);
				}
				if(objAttackIcon != null) {
					objAttackIcon.SetActive(false);
				}
				if(objDefenceIcon != null) {
					objDefenceIcon.SetActive(false);
				}
					
				uiobjectCreature.CardActiveUpdate(CommonDefine.CardActive.Active);
				
				// 서브 상태 수정..
				if(m_equipSubState != EquipSlotSubState.Tap) {
					m_equipSubState = EquipSlotSubState.UnTap;
					SetSlotEquipSubState(m_equipSubState);
				}else{
					SetSlotEquipSubState(CurrentSlotSubState);
				}
				
				break;
			
// 공격 상태
			case EquipslotState.Attack:
				// 슬롯상태 수정..
				objBattle.SetActive(true);
				// Attack changes neither the sub-state nor the rotation; it only shows the battle,
				// glow and attack markers.
				m_equipSlotState = slotstate;

				// 공격 이팩트 수정..
				if(objAttackGlow != null) {
					objAttackGlow.SetActive(true);
				}

				if(objAttackIcon != null) {
					objAttackIcon.SetActive(true);
				}
				
				uiobjectCreature.CardActiveUpdate(CommonDefine.CardActive.Active);
				break;
				
// 수비 상태
			case EquipslotState.Defence:
				// 슬롯 상태 수징..
				m_equipSlotState = slotstate;
				
				if(objDefenceIcon != null) {
					objDefenceIcon.SetActive(true);
				}

				// The glow shows for a defender only while it is not tapped.
				if(CurrentSlotSubState != EquipSlotSubState.Tap)
					if(objAttackGlow != null) {
						objAttackGlow.SetActive(true);
				}

				if(m_TransCard == null) {
					m_TransCard = transform;
					m_TransCard.rotation = Quaternion.identity;
				}

				uiobjectCreature.CardActiveUpdate(CommonDefine.CardActive.Active);
				break;
			
// 마법 장착 상태
			case EquipslotState.MagicEquip:
				// Equip states change only the effect type and buff markers; m_equipSlotState
				// stays as it was.
				if(m_slotMagicInfo.Count > 0)
					m_equipMagicType = Common.CardType.Equip;

				RefreshEquipBuffer();
				break;
				
// 마법 미장착 상태.. 
			case EquipslotState.MagicUnEquip:
				m_equipMagicType = Common.CardType.None;
				RefreshEquipBuffer();
				break;

// 전투완료시 대기중 상태
			case EquipslotState.BattleReserve:
				// Keeps the battle marker on while the slot waits after combat.
				m_equipSlotState = slotstate;
				objBattle.SetActive(true);
				break;

// 파괴 후 대기중 상태
			case EquipslotState.DestroyReserve:
				// DestroyReserve leaves m_equipSlotState unchanged and only swaps the markers,
				// showing the destroy marker and hiding the others.
				if(objdestroy != null) {
					objdestroy.SetActive(true);
				}
				if(objTapIcon != null ) {
					objTapIcon.SetActive(false);
				}
				if(objDefenceIcon != null) {
					objDefenceIcon.SetActive(false);
				}
				if(objAttackIcon != null) {
					objAttackIcon.SetActive(false);
				}
				if(objAttackGlow != null) {
					objAttackGlow.SetActive(false);
				}
				break;
		}
	}

	public void SetSlotEquipSubState(EquipSlotSubState slotSubstate) {
		// slotSubstate =>  None : 없음, UnTap : 신탁 전, Tap : 신탁 됨 ( None의 경우 영역 자체가 없는 캐릭터...)
		switch(slotSubstate) {
			case EquipSlotSubState.None:
				this.m_equipSubState = slotSubstate;
				// 캐릭터 회전값 초기화.
				if(m_TransCard == null) {
					m_TransCard = transform;
					m_TransCard.rotation = Quaternion.identity;
				}
				else
					m_TransCard.rotation = Quaternion.identity;
			
				if(uiobjectCreature != null)
					uiobjectCreature.CardActiveUpdate(CommonDefine.CardActive.Active);
				
				// 신탁 이팩트 제거
				if(objTapIcon != null) {
					objTapIcon.SetActive(false);
				}
				break;
// 신탁 한 상태
			case EquipSlotSubState.Tap:
				this.m_equipSubState = slotSubstate;
				// The stored sequela flag is written back unchanged.
				SetSequela(IsSequela);
				
				// 신탁 표시
				if(objTapIcon != null) {
					objTapIcon.SetActive(true);
				}
				
				// 공격항목 보여지는 부문에 대해 타겟 초기화..
				if(objAttackGlow != null) {
					objAttackGlow.SetActive(false);
				}

				if(objAttackIcon != null) {
					objAttackIcon.SetActive(false);
				}

				// 카드 기울임
				m_TransCard.rotation = Quaternion.AngleAxis( 10, Vector3.forward );

				// 신탁 했을시 공격..수비되지 않게..
				uiobjectCreature.CardActiveUpdate(CommonDefine.CardActive.InActive);
				break;
// 신탁 안 한 상태
			case EquipSlotSubState.UnTap:
				this.m_equipSubState = slotSubstate;

				if(objTapIcon != null) {
					objTapIcon.SetActive(false);
				}
				
				// 공격항목 보여지는 부문에 대해 타겟 초기화..
				if(objAttackIcon != null)
					objAttackIcon.SetActive(false);

				// 좌표 초기화
				m_TransCard.rotation = Quaternion.identity;

				uiobjectCreature.CardActiveUpdate(CommonDefine.CardActive.Active);
				break;
		}
	}

	public void SetSequela(bool isSequela) {
		m_isSequela = isSequela;
	}

	/// <summary>
	/// Updates both the display and the stored card power, unlike SetDamage and SetAddPower, which
	/// only change the display.
	/// </summary>
	public void RecoveryPower(int maxPower) {
		uiobjectCreature.RecoveryPower(maxPower);

		if(m_CardInfo != null) {
			m_CardInfo.Power = maxPower;
		}
	}

	public void SetDamage(int damage) {
		uiobjectCreature.SubPower(damage);
	}

	public void SetAddPower(int addPower) {
		uiobjectCreature.AddPower(addPower);
	}
	
	/// <summary>
	/// The sub-state is set before the main state so that Active sees UnTap and does not keep a
	/// stale tap.
	/// </summary>
	public void RecoveryClear() {
		if(m_CardInfo != null ) {
			SetSlotEquipSubState(EquipSlotSubState.UnTap);
			SetSlotEquipState(EquipslotState.Active);

			TriggerIconClear();
		}
		else {
			SetSlotEquipSubState(EquipSlotSubState.None);
			SetSlotEquipState(EquipslotState.None);

			TriggerIconClear();
		}
	}

	/// <summary>
	/// Empties the slot, then clears the equip list again, which None clears already.
	/// </summary>
	public void Clear() {
		SetSlotEquipState(DragCardDropSlot.EquipslotState.None);
		m_slotMagicInfo.Clear();
	}

// 속성장착
	private void EquipMagic(CardInfo _magicCardInfo) {
		// Duplicates are allowed; the buff markers redraw only when a summoned creature is
		// present.
		m_slotMagicInfo.Add(_magicCardInfo);
		
		if(IsSummon) {
			RefreshEquipBuffer();
		}
	}
// 속성 해제
	private void UnEqUipMagic(CardInfo _magicCardInfo) {
		// Removes only the first matching entry.
		if(m_slotMagicInfo.Contains(_magicCardInfo)) {
			m_slotMagicInfo.Remove(_magicCardInfo);
		}
	}
// 소환
	private void EquipSummon(CardInfo cardInfo) {
		// Summoning sets the card and summon flag, redraws the creature straightened, and among
		// the card's properties applies only Shield at once.
		m_CardInfo = cardInfo;
		m_equipSummon = true;
		
		uiobjectCreature.SetData(m_CardInfo);
		m_TransCard.rotation = Quaternion.identity;
		// 카드 속성 셋..
		List<int> propertys = m_CardInfo.listProperty;
		
		if(propertys.Count > 0) {
			for(int j = 0 ; j < propertys.Count ; ++j) {
				if(propertys[j].Equals((int)Common.CardPropertyType.Shield)) {
					UseProperty( propertys[j] );
				}
			}
		}
	}
	
// 소환 해제
	private void UnEquipSummon(CardInfo cardInfo) {
		// Clears only the card and display; the slot state and summon flag stay until a None state
		// is set.
		m_CardInfo = null;
		uiobjectCreature.Clear();
	}
	
	bool IsDefenceActiveCheck() {
		// Returns false for an empty slot, otherwise true unless the card has NotDefense.
		bool isActive = true;
		if(m_CardInfo == null)
			return false;
		
		if(m_CardInfo.listProperty.Count > 0 ) {
			if(m_CardInfo.listProperty.Contains((int)Common.CardPropertyType.NotDefense)) {
				isActive = false;
			}
		}
		return isActive;
	}
	
	bool IsAttackActiveCheck() {
		// Returns false for an empty slot, otherwise true unless the card has NotAttack.
		bool isActive = true;
		if(m_CardInfo == null)
			return false;
		
		if(m_CardInfo.listProperty.Count > 0 ) {
			if(m_CardInfo.listProperty.Contains((int)Common.CardPropertyType.NotAttack)) {
				isActive = false;
			}
		}
		return isActive;
	}

	void EventTap(int cardNumber) {
		int key = 0;
		CardInfo userCarInfo;
		// The card number is looked up in the user list for the local user's own slot and in the
		// guest list otherwise; an unknown number does nothing.
		if(this.m_slotTeam == AccountManager.Instance.UserTeam) {		// 나의 팀의 슬롯이라면...
			userCarInfo = AccountCardInfoManager.Instance.GetUserCardInfoNumber(cardNumber);
			if(userCarInfo != null) {
				key = userCarInfo.CardKey;
				TapSkill(key);
			}
		}else{
			userCarInfo = AccountCardInfoManager.Instance.GetGuestCardInfoNumber(cardNumber);
			if(userCarInfo != null) {
				key = userCarInfo.CardKey;
				TapSkill(key);
			}
		}
	}
	
	void TapSkill(int key) {
		// Marks the slot tapped in data only, before any check, so the tilt and icon appear only
		// when SetSlotEquipSubState runs later.
		m_equipSubState = EquipSlotSubState.Tap;
		
		// Nothing further happens unless the card key is usable in the current phase and has a
		// base skill.
		if(InGameCardUseManager.Instance.IsUsePhaseCheck(key)) {
			Common.BaseSKill _baseSkill = MonoSingleton<XtsDataManager>.Instance.GetBaseSkillKey(key);
			
			if(_baseSkill == null) {
				return;
			}
			
			// Identifies this slot's team and card as the caster for every request or popup below.
			AlphaCommon.PlayCardData data = new AlphaCommon.PlayCardData((AlphaCommon.ePlayTeamType)this.GetSlotTeam, this.GetCardInfo.CardNumber);
			CommonDefine.targetTeam team = (CommonDefine.targetTeam)_baseSkill.Team;
			
			PanelPopupTriggerChoice popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupTriggerChoice>("PanelPopupTriggerChoice");
			
			switch(team) {
				case CommonDefine.targetTeam.Player:
					// Grave skills open the grave popup only when the user card list is non-empty.
					if(_baseSkill.Goods == (int)CommonDefine.CardMaterial.HandCardGrave) {			// 무덤에서 가져온다.
						if(AccountCardInfoManager.Instance.GetlistUserCard.Count > 0 ) {
							PanelPopupCardGrave pop = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupCardGrave>("PanelPopupCardGrave");
							pop.SetData(_baseSkill.Count, PanelPopupCardGrave.GraveType.TapGrave, data);
							UIPopupPanelManager.PlayPopup(pop);
						}
					}
					else {
						List<DragCardDropSlot> target = InGameCardUseManager.Instance.GetSkillAttachSlotList(key, CommonDefine.targetTeam.Player);
						// When Goods equals 2, this slot is removed from its own target list.
						if(_baseSkill.Goods == 2) {			// 공격변화..
							target.Remove(this);
						}
						// Auto-target skills are sent at once with empty target data; otherwise
						// the choice popup opens only if a target exists.
						if(_baseSkill.Scope == (int)InGameCardUseManager.CardScope.AutoTarget) {
							AlphaCommon.PlayCardData tdata = new AlphaCommon.PlayCardData();
							
							MonoSingleton<TWebSocketClientManager>.Instance.Req_PlayCreatureSkill(data, tdata);
						}else if(target.Count > 0) {
							popup.SetData(data, PanelPopupTriggerChoice.choiceType.Tap, PanelPopupTriggerChoice.choiceState.Choice, true, target);
							UIPopupPanelManager.PlayPopup(popup);
						}
					}
					break;
				case CommonDefine.targetTeam.Rival:
					List<DragCardDropSlot> rivalTargets = InGameCardUseManager.Instance.GetSkillAttachSlotList(key, CommonDefine.targetTeam.Rival);
					if(_baseSkill.Scope == (int)InGameCardUseManager.CardScope.AutoTarget) {
						AlphaCommon.PlayCardData tdata = new AlphaCommon.PlayCardData();
						
						MonoSingleton<TWebSocketClientManager>.Instance.Req_PlayCreatureSkill(data, tdata);
					}else if(rivalTargets.Count > 0) {
						popup.SetData(data, PanelPopupTriggerChoice.choiceType.Tap, PanelPopupTriggerChoice.choiceState.Choice, false, rivalTargets);
						UIPopupPanelManager.PlayPopup(popup);
					}
					break;
				case CommonDefine.targetTeam.All:
					// Both sides are offered, and the popup opens if either list has a target.
					List<DragCardDropSlot> playertarget = InGameCardUseManager.Instance.GetSkillAttachSlotList(key, CommonDefine.targetTeam.Player);
					List<DragCardDropSlot> rivaltarget = InGameCardUseManager.Instance.GetSkillAttachSlotList(key, CommonDefine.targetTeam.Rival);
					if(_baseSkill.Goods == 2) {
						playertarget.Remove(this);
					}
					if(playertarget.Count > 0 || rivaltarget.Count > 0) {
						popup.SetData(data, PanelPopupTriggerChoice.choiceType.Tap, PanelPopupTriggerChoice.choiceState.Choice, playertarget, rivaltarget);
						UIPopupPanelManager.PlayPopup(popup);
					}
					break;
				case CommonDefine.targetTeam.PlayerToRival:
					// Both sides must have targets, yet the choice popup receives only the
					// player-side list.
					List<DragCardDropSlot> playerSideTargets = InGameCardUseManager.Instance.GetSkillAttachSlotList(key, CommonDefine.targetTeam.Player);
					List<DragCardDropSlot> rivalSideTargets = InGameCardUseManager.Instance.GetSkillAttachSlotList(key, CommonDefine.targetTeam.Rival);
					
					if(_baseSkill.Goods == 2) {
						playerSideTargets.Remove(this);
					}
					
					if(_baseSkill.Goods == (int)CommonDefine.CardMaterial.HandCardGrave) {
						if(AccountCardInfoManager.Instance.GetlistUserCard.Count > 0 &&
						   playerSideTargets.Count > 0 && rivalSideTargets.Count > 0) {
							PanelPopupCardGrave pop = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupCardGrave>("PanelPopupCardGrave");
							pop.SetData(_baseSkill.Count, PanelPopupCardGrave.GraveType.TapGrave, data);
							UIPopupPanelManager.PlayPopup(pop);
						}
					}
					else {
						
						if(playerSideTargets.Count > 0 && rivalSideTargets.Count > 0) {
							popup.SetData(data, PanelPopupTriggerChoice.choiceType.Tap, PanelPopupTriggerChoice.choiceState.Choice, true, playerSideTargets);
							UIPopupPanelManager.PlayPopup(popup);
						}
					}
					break;
			}
		}
	}

	//카드 상세 정보 보기 팝업
	void OpenDetailPopUp() {
		// An empty slot opens no popup; the popup's tap callback is routed to EventTap.
		if(m_CardInfo == null) {
			return;
		}
		
		PanelPopupDetail popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupDetail>("PanelPopupDetail");
		popup.eventTap = this.EventTap;
		// Tapping is offered only while the card is not already tapped.
		if(CurrentSlotSubState != EquipSlotSubState.Tap) {
			popup.SetData(slotNumber, m_CardInfo, GetSlotTeam, true);
		}else{
			popup.SetData(slotNumber, m_CardInfo, GetSlotTeam, false);
		}
		UIPopupPanelManager.PlayPopup(popup);
	}
		
	void OnClickFunction(GameObject go) {
		// The hand is hidden on any click, even on an empty slot; only soldier cards open details,
		// and only in the listed main, attack and defend phases.
		MonoSingleton<InGameManager>.Instance.ShowHandCard(false);
		
		if(m_CardInfo == null) {
			return;
		}

		if( m_CardInfo.CardType == Common.CardType.Solider) {
			switch(MonoSingleton<InGameManager>.Instance.CurrentInGameState) {
				case CommonDefine.InGameStateType.PlayMain:
				case CommonDefine.InGameStateType.PlayAttack:
				case CommonDefine.InGameStateType.PlayDefend:
				case CommonDefine.InGameStateType.GuestMain:
				case CommonDefine.InGameStateType.GuestAttack:
				case CommonDefine.InGameStateType.GuestDefend:
					OpenDetailPopUp();
					break;
			}
		}
	}
	
/*#############################프로퍼티...#############################*/
	public CommonDefine.RoomTeamType GetSlotTeam {
		get { return m_slotTeam; }
	}
	
	public Common.CardType GetCurrentEffectType {
		get {
			return m_equipMagicType;
		}
	}
	
	public CardInfo GetCardInfo {
		get {
			return m_CardInfo;
		}
	}



	public bool IsSummon {
		get {
			// Reading this property latches the summon flag true for a soldier card, and the flag
			// stays set until the slot goes to None.
			if( m_CardInfo != null )
				if(m_CardInfo.CardType == Common.CardType.Solider )
					m_equipSummon = true;
			return m_equipSummon; 
		}
	}

	public bool IsSequela {
		get { return m_isSequela; }
	}
	
	public EquipslotState CurrentSlotState {
		get {return m_equipSlotState;}
	}
	
	public EquipSlotSubState CurrentSlotSubState {
		get { return m_equipSubState; }
	}

/*#############################프로퍼티...#############################*/
}

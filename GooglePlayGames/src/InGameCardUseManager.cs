/*
 * Answers rule questions for skill cards by reading each skill's table entry (UsePhase, Target,
 * Team, Scope, Goods, Count) from XtsDataManager and comparing it with live match state held
 * elsewhere. That state is InGameManager's current state and its player and rival slot lists, the
 * leader HP from AccountManager, and the card list from AccountCardInfoManager. IsUsePhaseCheck
 * gates a card on the turn phase and then on IsTapMaterialCheck, which checks that the cost can be
 * paid. IsMagicUseCheck applies the same phase gate to a chosen drop slot and accepts it only if
 * GetSkillAttachSlotList lists that slot as a legal target. The class keeps no state of its own
 * besides its single instance, so every answer reflects the match at the moment of the call.
 */
using System.Collections.Generic;
using System;


/// <summary>
/// Every check returns false when the card key has no skill entry, except two:
/// GetSkillAttachSlotList returns null, and IsTapMaterialCheck expects the entry to exist.
/// </summary>
public class InGameCardUseManager
{ 
    private static InGameCardUseManager s_instance;
    /// <summary>
    /// The instance is created on first access and shared by all callers afterwards; it needs no
    /// setup because all data comes from other managers.
    /// </summary>
    public static InGameCardUseManager Instance { get { if (s_instance == null) { s_instance = new InGameCardUseManager(); } return s_instance; } }

    /// <summary>
    /// Skill table UsePhase values are cast straight to this enum, so member order matters: 0 None,
    /// 1 MainPhase, 2 AttackPhase, 3 DefendPhase, 4 CommonPhase. Reordering the members changes how
    /// existing data is read.
    /// </summary>
    public enum CardUsePhase
    {
		/// <summary>
		/// 없음
		/// </summary>
        None,
        MainPhase,
        AttackPhase,
        DefendPhase,
        CommonPhase,
    }
    public enum targetTeam
    {
        None,
        Player,
        Rival,
        All
    }
    /// <summary>
    /// Cast from the skill's Scope value in the same positional way: 0 None, 1 SoloTarget, 2
    /// AutoTarget, 3 GlobalTarget.
    /// </summary>
    public enum CardScope
    {
		/// <summary>
		/// 없음
		/// </summary>
        None,
        SoloTarget,
        AutoTarget,
        GlobalTarget
    }


    /// <summary>
	/// 범위체크
	/// </summary>
	/// <param name="cardKey">카드키.</param>
	/// <returns>The scope.</returns>
    public bool IsCardScope(int cardKey)
    {
		bool result = false;

		// Each method here looks the skill up again by card key; no result is cached between
		// calls, so table changes are seen at once.
		Common.BaseSKill baseCardInfo = MonoSingleton<XtsDataManager>.Instance.GetBaseSkillKey(cardKey);
		if (baseCardInfo == null)
		{
			return result;
		}

		// Only SoloTarget yields true. AutoTarget, GlobalTarget, None and any out-of-range Scope
		// value fall through to false, as does a missing skill.
		switch ((CardScope)baseCardInfo.Scope)
		{
			case CardScope.SoloTarget:
				{
					result = true;
					return result;
				}
		}		

		return result;
    }

    /// <summary>
    /// 스킬에 대한 사용용도 체크
    /// </summary>
    /// <param name="cardKey">유저카드 카드키.</param>
    public bool IsCardUseCreature(int cardKey)
    {
        bool check = false;
        Common.BaseSKill baseSkill = MonoSingleton<XtsDataManager>.Instance.GetBaseSkillKey(cardKey);

        if (baseSkill == null)
        {
            return check;
        }

        // Any Target value not listed leaves the result false. That includes values outside the
        // enum, and also PowerDown4000Creature and PowerUp4000Creature, even though
        // GetSkillAttachSlotList builds target lists for those two.
        switch ((CommonDefine.CardUseTarget)baseSkill.Target)
        {
            case CommonDefine.CardUseTarget.None:
			case CommonDefine.CardUseTarget.Creature:
			case CommonDefine.CardUseTarget.TapCreature:
			case CommonDefine.CardUseTarget.UnTapCreature:
			case CommonDefine.CardUseTarget.DamageCreature:
			case CommonDefine.CardUseTarget.Leader:

			case CommonDefine.CardUseTarget.PowerDown2000Creature:
			case CommonDefine.CardUseTarget.CleanCodi:
			case CommonDefine.CardUseTarget.CleanArma:
			case CommonDefine.CardUseTarget.CleanRodelra:
                check = true;
                break;
        }

        return check;
    }

    /// <summary>
    /// 스킬 대상 팀에 대한 체크
    /// </summary>
    /// <returns><c>true</c>, if the skill may target the team, <c>false</c> otherwise.</returns>
    /// <param name="cardKey">Card key.</param>
    /// <param name="team">Team.</param>
    public bool IsTeamCheck(int cardKey, CommonDefine.targetTeam team)
    {
        bool check = false;
        Common.BaseSKill baseSkill = MonoSingleton<XtsDataManager>.Instance.GetBaseSkillKey(cardKey);

        if (baseSkill == null)
        {
            return check;
        }

		// The skill's Team field is compared with the numeric value of the requested team, and a
		// stored Team of 3 accepts every team. For example, a skill with Team 2 passes only when
		// team casts to 2, while one with Team 3 passes for any team.
		if ((int)team == baseSkill.Team || baseSkill.Team == (int)CommonDefine.targetTeam.All)
        {
            check = true;
        }
        else
        {
            check = false;
        }
        return check;
    }

    /// <summary>
    /// 스킬 사용 위치 체크
    /// </summary>
    /// <param name="cardKey">Card key.</param>
    public bool IsUsePhaseCheck(int cardkey)
    {
        bool check = false;
		Common.BaseSKill baseSkill = MonoSingleton<XtsDataManager>.Instance.GetBaseSkillKey(cardkey);
        if (baseSkill == null)
        {
            return check;
        }

		// Each phase is matched to the InGameManager state it allows, and only then is the cost
		// checked. So IsTapMaterialCheck runs only when the phase fits, and a payable card that is
		// out of phase is rejected. None and unknown values stay false.
		switch ((CardUsePhase)baseSkill.UsePhase)
        {
            case CardUsePhase.MainPhase:
				if (InGameManager.Instance.CurrentInGameState == CommonDefine.InGameStateType.PlayMain)
				{
					if (IsTapMaterialCheck(cardkey) == true)
					{
						check = true;
					}
				}
                break;
            case CardUsePhase.DefendPhase:
				if (InGameManager.Instance.CurrentInGameState == CommonDefine.InGameStateType.PlayDefend)
				{
					if (IsTapMaterialCheck(cardkey) == true)
					{
						check = true;
					}
				}
                break;
            // CommonPhase allows both the attack and the defend state, but not the main state.
            case CardUsePhase.CommonPhase:
				if (InGameManager.Instance.CurrentInGameState == CommonDefine.InGameStateType.PlayAttack ||
                    InGameManager.Instance.CurrentInGameState == CommonDefine.InGameStateType.PlayDefend)
				{
					if (IsTapMaterialCheck(cardkey) == true)
					{
						check = true;
					}
				}
                break;
            case CardUsePhase.AttackPhase:
				if (InGameManager.Instance.CurrentInGameState == CommonDefine.InGameStateType.PlayAttack)
				{
					if (IsTapMaterialCheck(cardkey) == true)
					{
						check = true;
					}
				}
                break;
        }
        return check;
    }

    /// <summary>
    /// 스킬 발동 타입 체크
    /// </summary>
    /// <param name="cardKey">Card key.</param>
    /// <param name="team">Team.</param>
    /// <param name="dragDropSlot">Target slot.</param>
    public bool IsMagicUseCheck(int cardKey, CommonDefine.targetTeam team, DragCardDropSlot dragDropSlot)
    {
        bool check = false;
		Common.BaseSKill baseSkill = MonoSingleton<XtsDataManager>.Instance.GetBaseSkillKey(cardKey);
        if (baseSkill == null)
        {
            return check;
        }

        // The target list is built before the phase check, so a skill whose target list is empty
        // is rejected in any phase. The list is not null here, because the only null return comes
        // from the same failed lookup already handled above.
        List<DragCardDropSlot> listTargets = GetSkillAttachSlotList(cardKey, team);

        if (listTargets.Count <= 0)
        {
            return check = false;
        }

        // Uses the same phase gating as IsUsePhaseCheck, but the cost is not checked here. The
        // result is whether the dropped slot is among the legal targets. A None phase, or a phase
        // that does not match the current state, leaves it false.
        switch ((CardUsePhase)baseSkill.UsePhase)
        {
			case CardUsePhase.None:
                break;
			case CardUsePhase.MainPhase:
				if (InGameManager.Instance.CurrentInGameState == CommonDefine.InGameStateType.PlayMain) {
					check = listTargets.Contains(dragDropSlot);
				}
				break;
			case CardUsePhase.AttackPhase:
				if (InGameManager.Instance.CurrentInGameState == CommonDefine.InGameStateType.PlayAttack) {
					check = listTargets.Contains(dragDropSlot);
				}
				break;
			case CardUsePhase.DefendPhase:
				if (InGameManager.Instance.CurrentInGameState == CommonDefine.InGameStateType.PlayDefend) {
					check = listTargets.Contains(dragDropSlot);
				}
				break;
			case CardUsePhase.CommonPhase:
				if (InGameManager.Instance.CurrentInGameState == CommonDefine.InGameStateType.PlayAttack ||
					InGameManager.Instance.CurrentInGameState == CommonDefine.InGameStateType.PlayDefend) {
					check = listTargets.Contains(dragDropSlot);
				}
				break;
        }
        return check;
    }

    /// <summary>
    /// 스킬발동 타겟 리스트 가져오기
    /// </summary>
    /// <returns>The magic usa sub list.</returns>
    /// <param name="cardKey">Card key.</param>
    /// <param name="team">Team.</param>
    public List<DragCardDropSlot> GetSkillAttachSlotList(int cardKey, CommonDefine.targetTeam team)
    {
		// Returns null only when the card key has no skill entry. Otherwise it always returns a
		// list, which is empty when nothing qualifies or when the team is not handled for that
		// target kind.
		Common.BaseSKill baseSkill = MonoSingleton<XtsDataManager>.Instance.GetBaseSkillKey(cardKey);
        if (baseSkill == null)
        {
            return null;
        }

        // Starts empty, so any target or team without a matching case returns an empty list rather
        // than null. For example, team All gives an empty list for every target kind except
        // Leader.
        List<DragCardDropSlot> listSiblings = new List<DragCardDropSlot>();

        switch ((CommonDefine.CardUseTarget)baseSkill.Target)
        {
            case CommonDefine.CardUseTarget.None:
                break;

            case CommonDefine.CardUseTarget.Creature: // 크리쳐
                switch (team)
                {
                    // 내 크리쳐
                    case CommonDefine.targetTeam.Player:
                        // A slot counts as holding a creature when GetCardInfo is not null.
                        // FindAll returns a new list, so callers can change the result without
                        // touching InGameManager's slot list.
                        listSiblings = InGameManager.Instance.listSlotPlayer.FindAll(r => r.GetCardInfo != null);
                        break;
                    // 상대 크리쳐
                    case CommonDefine.targetTeam.Rival:
                        listSiblings = InGameManager.Instance.listSlotRival.FindAll(r => r.GetCardInfo != null);
                        break;
                }
                break;

            case CommonDefine.CardUseTarget.TapCreature: //탭상태 크리처
                switch (team)
                {
                    case CommonDefine.targetTeam.Player:
                        // The tap and untap filters check only the slot's sub state and do not
                        // test GetCardInfo, so the sub state alone decides whether a slot
                        // qualifies.
                        listSiblings = InGameManager.Instance.listSlotPlayer.FindAll(r => r.CurrentSlotSubState == DragCardDropSlot.EquipSlotSubState.Tap);
                        break;
                    case CommonDefine.targetTeam.Rival:
                        listSiblings = InGameManager.Instance.listSlotRival.FindAll(r => r.CurrentSlotSubState == DragCardDropSlot.EquipSlotSubState.Tap);
                        break;
                }
                break;

            case CommonDefine.CardUseTarget.UnTapCreature: // 일반 상태 크리쳐
                switch (team)
                {
                    case CommonDefine.targetTeam.Player:
                        listSiblings = InGameManager.Instance.listSlotPlayer.FindAll(r => r.CurrentSlotSubState == DragCardDropSlot.EquipSlotSubState.UnTap);
                        break;
                    case CommonDefine.targetTeam.Rival:
                        listSiblings = InGameManager.Instance.listSlotRival.FindAll(r => r.CurrentSlotSubState == DragCardDropSlot.EquipSlotSubState.UnTap);
                        break;
                }
                break;

            case CommonDefine.CardUseTarget.DamageCreature: // 퓨전력이 줄어든 상태 크리쳐
                switch (team)
                {
                    case CommonDefine.targetTeam.Player:
                        {
                            // Only occupied slots are considered, because the damage test below
                            // needs each card's CardKey and current Power.
                            List<DragCardDropSlot> tempList = InGameManager.Instance.listSlotPlayer.FindAll(r => r.GetCardInfo != null);
                            List<DragCardDropSlot> tempListSiblings = new List<DragCardDropSlot>();

                            if (tempList.Count > 0)
                            {
                                for (int x = 0; x < tempList.Count; x++)
                                {
							
                                    // Damage is measured against the card's base table entry: a
                                    // creature whose current Power is below the table Power counts
                                    // as damaged. For example, base 3000 with current 2500
                                    // qualifies, while current 3000 does not. A creature with no
                                    // base entry is skipped.
                                    Common.BaseCard b = MonoSingleton<XtsDataManager>.Instance.GetBaseCardKey(tempList[x].GetCardInfo.CardKey);
                                    if (b != null && tempList[x].GetCardInfo.Power < b.Power)
                                    {
                                        tempListSiblings.Add(tempList[x]);
                                    }
                                }
                            }

                            // Assigning only a non-empty result otherwise keeps listSiblings as
                            // the empty starting list, so the outcome is an empty list either way.
                            // The same pattern repeats in every filtered case below.
                            if (tempListSiblings.Count > 0)
                            {
                                listSiblings = tempListSiblings;
                            }
                        } 
                        break;

                    case CommonDefine.targetTeam.Rival:
                        {
							List<DragCardDropSlot> tempList = InGameManager.Instance.listSlotRival.FindAll(r => r.GetCardInfo != null);
                            List<DragCardDropSlot> tempListSiblings = new List<DragCardDropSlot>();

                            if (tempList.Count > 0)
                            {
                                for (int x = 0; x < tempList.Count; x++)
                                {
                                    Common.BaseCard b = MonoSingleton<XtsDataManager>.Instance.GetBaseCardKey(tempList[x].GetCardInfo.CardKey);
                                    if (b !=null && tempList[x].GetCardInfo.Power < b.Power)
                                    {
                                        tempListSiblings.Add(tempList[x]);
                                    }
                                }
                            }

                            if (tempListSiblings.Count > 0)
                            {
                                listSiblings = tempListSiblings;
                            }
                        }
                        break;
                }
                break;

            case CommonDefine.CardUseTarget.Leader: //리더
                switch (team)
                {
                    case CommonDefine.targetTeam.Player:
                        // Element 0 of each side's slot list is taken as the leader target without
                        // checking whether it holds a card. An empty slot list would throw on this
                        // index.
                        listSiblings.Add(InGameManager.Instance.listSlotPlayer[CommonDefine.LeaderNumber]);
                        break;
                    case CommonDefine.targetTeam.Rival:
                        listSiblings.Add(InGameManager.Instance.listSlotRival[CommonDefine.LeaderNumber]);
                        break;
                    // Leader is the only target kind that handles All; it adds both leaders,
                    // player first.
                    case CommonDefine.targetTeam.All:
                        listSiblings.Add(InGameManager.Instance.listSlotPlayer[CommonDefine.LeaderNumber]);
                        listSiblings.Add(InGameManager.Instance.listSlotRival[CommonDefine.LeaderNumber]);
                        break;
                }
                break;

            case CommonDefine.CardUseTarget.PowerDown2000Creature: // 파워가 2000 이하 크리쳐
                switch (team)
                {
                    case CommonDefine.targetTeam.Player:
                        {
                            List<DragCardDropSlot> tempList = InGameManager.Instance.listSlotPlayer.FindAll(r => r.GetCardInfo != null);
                            List<DragCardDropSlot> tempListSiblings = new List<DragCardDropSlot>();

                            if (tempList.Count > 0)
                            {
                                for (int x = 0; x < tempList.Count; x++)
                                {
                                    // The bound is inclusive: Power 2000 qualifies, 2001 does not.
                                    if (tempList[x].GetCardInfo.Power <= 2000)
                                    {
                                        tempListSiblings.Add(tempList[x]);
                                    }
                                }
                            }

                            if (tempListSiblings.Count > 0)
                            {
                                listSiblings = tempListSiblings;
                            }
                        }
                        break;

                    case CommonDefine.targetTeam.Rival:
                        {
							List<DragCardDropSlot> tempList = InGameManager.Instance.listSlotRival.FindAll(r => r.GetCardInfo != null);
                            List<DragCardDropSlot> tempListSiblings = new List<DragCardDropSlot>();

                            if (tempList.Count > 0)
                            {
                                for (int x = 0; x < tempList.Count; x++)
                                {
                                    if (tempList[x].GetCardInfo.Power <= 2000)
                                    {
                                        tempListSiblings.Add(tempList[x]);
                                    }
                                }
                            }

                            if (tempListSiblings.Count > 0)
                            {
                                listSiblings = tempListSiblings;
                            }
                        }
                        break;
                }
                break;

			case CommonDefine.CardUseTarget.PowerDown4000Creature: // 파워가 4000 이하 크리쳐
				switch (team)
				{
					case CommonDefine.targetTeam.Player:
						{
							List<DragCardDropSlot> tempList = InGameManager.Instance.listSlotPlayer.FindAll(r => r.GetCardInfo != null);
							List<DragCardDropSlot> tempListSiblings = new List<DragCardDropSlot>();

							if (tempList.Count > 0)
							{
								for (int x = 0; x < tempList.Count; x++)
								{
									// Inclusive like the 2000 case, so Power 4000 qualifies and
									// 4001 does not.
									if (tempList[x].GetCardInfo.Power <= 4000)
									{
										tempListSiblings.Add(tempList[x]);
									}
								}
							}

							if (tempListSiblings.Count > 0)
							{
								listSiblings = tempListSiblings;
							}
						}
						break;
					case CommonDefine.targetTeam.Rival:
						{
							List<DragCardDropSlot> tempList = InGameManager.Instance.listSlotRival.FindAll(r => r.GetCardInfo != null);
							List<DragCardDropSlot> tempListSiblings = new List<DragCardDropSlot>();

							if (tempList.Count > 0)
							{
								for (int x = 0; x < tempList.Count; x++)
								{
									if (tempList[x].GetCardInfo.Power <= 4000)
									{
										tempListSiblings.Add(tempList[x]);
									}
								}
							}

							if (tempListSiblings.Count > 0)
							{
								listSiblings = tempListSiblings;
							}
						}
						break;
				}
				break;

			case CommonDefine.CardUseTarget.PowerUp4000Creature: // 파워가 4000 이상 크리쳐
				switch (team)
				{
					case CommonDefine.targetTeam.Player:
						{
							List<DragCardDropSlot> tempList = InGameManager.Instance.listSlotPlayer.FindAll(r => r.GetCardInfo != null);
							List<DragCardDropSlot> tempListSiblings = new List<DragCardDropSlot>();

							if (tempList.Count > 0)
							{
								for (int x = 0; x < tempList.Count; x++)
								{
									// Also inclusive, so a creature at exactly 4000 matches both
									// this kind and PowerDown4000Creature.
									if (tempList[x].GetCardInfo.Power >= 4000)
									{
										tempListSiblings.Add(tempList[x]);
									}
								}
							}

							if (tempListSiblings.Count > 0)
							{
								listSiblings = tempListSiblings;
							}
						}
						break;
					case CommonDefine.targetTeam.Rival:
						{
							List<DragCardDropSlot> tempList = InGameManager.Instance.listSlotRival.FindAll(r => r.GetCardInfo != null);
							List<DragCardDropSlot> tempListSiblings = new List<DragCardDropSlot>();

							if (tempList.Count > 0)
							{
								for (int x = 0; x < tempList.Count; x++)
								{
									if (tempList[x].GetCardInfo.Power >= 4000)
									{
										tempListSiblings.Add(tempList[x]);
									}
								}
							}

							if (tempListSiblings.Count > 0)
							{
								listSiblings = tempListSiblings;
							}
						}
						break;
				}
				break;

			case CommonDefine.CardUseTarget.CleanCodi: // 코디시아
				switch (team)
				{
					case CommonDefine.targetTeam.Player:
						{
							List<DragCardDropSlot> tempList = InGameManager.Instance.listSlotPlayer.FindAll(r => r.GetCardInfo != null);
							List<DragCardDropSlot> tempListSiblings = new List<DragCardDropSlot>();

							if (tempList.Count > 0)
							{
								for (int x = 0; x < tempList.Count; x++)
								{
									// Clan targets keep the occupied slots whose card ClanType
									// matches the clan named by the case: Codysia here, Arma and
									// Rodella in the next two cases.
									if (tempList[x].GetCardInfo.ClanType == Common.ClanType.Codysia)
									{
										tempListSiblings.Add(tempList[x]);
									}
								}
							}

							if (tempListSiblings.Count > 0)
							{
								listSiblings = tempListSiblings;
							}
						}
						break;
					case CommonDefine.targetTeam.Rival:
						{
							List<DragCardDropSlot> tempList = InGameManager.Instance.listSlotRival.FindAll(r => r.GetCardInfo != null);
							List<DragCardDropSlot> tempListSiblings = new List<DragCardDropSlot>();

							if (tempList.Count > 0)
							{
								for (int x = 0; x < tempList.Count; x++)
								{
									if (tempList[x].GetCardInfo.ClanType == Common.ClanType.Codysia)
									{
										tempListSiblings.Add(tempList[x]);
									}
								}
							}

							if (tempListSiblings.Count > 0)
							{
								listSiblings = tempListSiblings;
							}
						}
						break;
				}
				break;

			case CommonDefine.CardUseTarget.CleanArma: // 아르마
				switch (team)
				{
					case CommonDefine.targetTeam.Player:
						{
							List<DragCardDropSlot> tempList = InGameManager.Instance.listSlotPlayer.FindAll(r => r.GetCardInfo != null);
							List<DragCardDropSlot> tempListSiblings = new List<DragCardDropSlot>();

							if (tempList.Count > 0)
							{
								for (int x = 0; x < tempList.Count; x++)
								{
									if (tempList[x].GetCardInfo.ClanType == Common.ClanType.Arma)
									{
										tempListSiblings.Add(tempList[x]);
									}
								}
							}

							if (tempListSiblings.Count > 0)
							{
								listSiblings = tempListSiblings;
							}
						}
						break;
					case CommonDefine.targetTeam.Rival:
						{
							List<DragCardDropSlot> tempList = InGameManager.Instance.listSlotRival.FindAll(r => r.GetCardInfo != null);
							List<DragCardDropSlot> tempListSiblings = new List<DragCardDropSlot>();

							if (tempList.Count > 0)
							{
								for (int x = 0; x < tempList.Count; x++)
								{
									if (tempList[x].GetCardInfo.ClanType == Common.ClanType.Arma)
									{
										tempListSiblings.Add(tempList[x]);
									}
								}
							}

							if (tempListSiblings.Count > 0)
							{
								listSiblings = tempListSiblings;
							}
						}
						break;
				}
				break;

			case CommonDefine.CardUseTarget.CleanRodelra: // 로델라
				switch (team)
				{
					case CommonDefine.targetTeam.Player:
						{
							List<DragCardDropSlot> tempList = InGameManager.Instance.listSlotPlayer.FindAll(r => r.GetCardInfo != null);
							List<DragCardDropSlot> tempListSiblings = new List<DragCardDropSlot>();

							if (tempList.Count > 0)
							{
								for (int x = 0; x < tempList.Count; x++)
								{
									if (tempList[x].GetCardInfo.ClanType == Common.ClanType.Rodella)
									{
										tempListSiblings.Add(tempList[x]);
									}
								}
							}

							if (tempListSiblings.Count > 0)
							{
								listSiblings = tempListSiblings;
							}
						}
						break;
					case CommonDefine.targetTeam.Rival:
						{
							List<DragCardDropSlot> tempList = InGameManager.Instance.listSlotRival.FindAll(r => r.GetCardInfo != null);
							List<DragCardDropSlot> tempListSiblings = new List<DragCardDropSlot>();

							if (tempList.Count > 0)
							{
								for (int x = 0; x < tempList.Count; x++)
								{
									if (tempList[x].GetCardInfo.ClanType == Common.ClanType.Rodella)
									{
										tempListSiblings.Add(tempList[x]);
									}
								}
							}

							if (tempListSiblings.Count > 0)
							{
								listSiblings = tempListSiblings;
							}
						}
						break;
				}
				break;
        }

        // May be empty; IsMagicUseCheck treats an empty list as having no legal target.
        return listSiblings;
    }

    /// <summary>
    /// 스킬 사용 비용 체크
    /// </summary>
    /// <returns><c>true</c>, if tap material check was ised, <c>false</c> otherwise.</returns>
    /// <param name="cardKey">Card key.</param>
    public bool IsTapMaterialCheck(int cardKey)
    {
        bool check = false;

		// There is no null check here, so the card key must resolve to a skill entry.
		// IsUsePhaseCheck calls this only after its own lookup of the same key has succeeded.
		Common.BaseSKill baseSkill = MonoSingleton<XtsDataManager>.Instance.GetBaseSkillKey(cardKey);

		// Goods picks what pays the cost and Count sets how much of it is needed. An unlisted
		// Goods value leaves the result false.
		switch ((CommonDefine.CardMaterial)baseSkill.Goods)
        {
			case CommonDefine.CardMaterial.None: //없음
				check = true;
				break;
			case CommonDefine.CardMaterial.PlayerCreaturedestroy: // 내 크리처 파괴
			case CommonDefine.CardMaterial.PlayerCreaturesacrifice: //내 크리쳐 희생
				// Both the destroy and the sacrifice cost need at least Count occupied own slots.
				// For example, Count 2 passes with three creatures on the field and fails with
				// one.
				List<DragCardDropSlot> playerList = InGameManager.Instance.listSlotPlayer.FindAll(r => r.GetCardInfo != null);
				if (playerList.Count >= baseSkill.Count) {
					check = true;
				}
				break;
			case CommonDefine.CardMaterial.RivalCreature: // 상대 크리쳐 파괴
				// The rival's occupied slots are counted against Count in the same way.
				List<DragCardDropSlot> rivalPlayerList = InGameManager.Instance.listSlotRival.FindAll(r => r.GetCardInfo != null);
				if (rivalPlayerList.Count >= baseSkill.Count) {
					check = true;
				}
                break;
            case CommonDefine.CardMaterial.HandCardGrave: // 핸드카드 무덤으로 보내기
				// Counts all entries of the user card list held by AccountCardInfoManager and
				// requires at least Count of them.
				int TempUsercardNum = AccountCardInfoManager.Instance.GetlistUserCard.Count;//내 카드 가져오기
				if (TempUsercardNum >= baseSkill.Count) {
					check = true;
				}
				break;
            case CommonDefine.CardMaterial.PlayerLeaderHp: // 리더 생명력 깍기.
				int currentLeaderHp = AccountManager.Instance.GetHP;

				// Equal values pass: with leader HP 5, a cost of 5 is allowed and a cost of 6 is
				// not.
				if (baseSkill.Count <= currentLeaderHp)
				{
					check = true;
				}
				break;
        }

        // Only reports whether the cost could be paid; nothing is removed or spent here.
        return check;
    }
}

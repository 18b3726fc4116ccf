/*
 * Runs the visual effects of a card battle as a Unity singleton. Awake fills fixed-size pools by
 * cloning templates assigned in the inspector. PlaySeteffect then takes the first idle instance of
 * the requested kind, places it at a slot's sprite and plays it. PlayInvokeEffect,
 * PlayBattleEffect and the fire effects instead reuse single shared objects, which they reparent
 * or move to each target. Shield and sleeping effects that stay on a slot are recorded in per-team
 * dictionaries keyed by slot number, so UnSubEffect can return them to their pool. Clear returns
 * instances to their pools and empties those dictionaries, while homing and magic projectiles are
 * handed to a SoulHomming component.
 */
using UnityEngine;
using Common;
using System.Collections.Generic;
using System.Collections;

public class EffectManager : MonoSingleton<EffectManager> 
{

    /// <summary>
    /// Values are the raw effect ids that PlayInvokeEffect casts straight from its int argument.
    /// For example, effectId 203 becomes InvokeEffect203 and selects Invoke203, while 200 (None)
    /// and any id without a member select nothing.
    /// </summary>
    public enum InvokeMagicType
    {
        None = 200,
        InvokeEffect201 = 201,
        InvokeEffect202 = 202,
        InvokeEffect203 = 203,
        InvokeEffect204 = 204,
        InvokeEffect205 = 205,
        InvokeEffect206 = 206,
        InvokeEffect207 = 207,
        InvokeEffect208 = 208
    }

    /// <summary>
    /// Values are the raw effect ids PlayBattleEffect casts from its int argument: 1 to 11 pick
    /// AttackMagic1 to AttackMagic11, while 0 and any other number pick nothing.
    /// </summary>
    public enum AttackType
    {
        None = 0,
        attack1 = 1,
        attack2 = 2,
        attack3 = 3,
        attack4 = 4,
        attack5 = 5,
        attack6 = 6,
        attack7 = 7,
        attack8 = 8,
        attack9 = 9,
        attack10 = 10,
        attack11 = 11
    }
    

    /// <summary>
    /// Sub-effect selector for PlaySeteffect and UnSubEffect. Shiled and Sequela are the kinds
    /// UnSubEffect can remove, because they are parented to a slot. Equip, Die, Sacrifice and
    /// TriggerActive are played at a position, and ETC has no case in the shown switches.
    /// </summary>
    public enum effectType
    {
        None = 0,
        Equip = 1,
        PowerUp = 2,
        PowerDown = 3,
        Die = 4,
        Sacrifice = 5,
        Shiled = 6,
        Sequela = 7,
        TriggerActive = 8,// 격투발동 이펙트
        ETC = 9
    }

    public enum effectBattle
    {
        None = 0,
        Magic = 1,
        HandAttack = 2
    }


    /// <summary>
    /// Parents for idle pool instances. Awake puts clones under most of these, and Clear,
    /// UnSubEffect and SetUneffect move returned instances back under them.
    /// </summary>
    public GameObject objPoolEquip;                             // 장비 카드 이펙트 오브젝트;
    public GameObject objPoolDie;                               // 사망 카드 이펙트 오브젝트;
    public GameObject objPoolShiled;                            // 가시 이펙트 오브젝트;
    public GameObject objPoolSummon;                            // 소환 이펙트 오브젝트;
    public GameObject objPoolSleeping;                          // 손노동 카드 이펙트 오브젝트;
    public GameObject objPoolTrigger;                           // 격투 발동 카드 이펙트 오브젝트;
    public GameObject objPoolAttack;                            // 마법공격 이펙트 오브젝트;
    public GameObject objPoolPowerUp;                           // 파워업 이펙트
    public GameObject objPoolPowerDown;                         // 파워다운 이펙트

    /// <summary>
    /// Templates cloned by Awake. PlaySeteffect later overwrites equipMagic, dieMagic and
    /// shiledMagic with the pool instance it picked, so after first use these fields hold the last
    /// used instance rather than the inspector reference. SacrificeMagic is only read in Awake.
    /// </summary>
    public ParticleSystem equipMagic;                          // 장착 이펙트
    public ParticleSystem dieMagic;                            // 사망 이펙트
    public ParticleSystem SacrificeMagic;                      // 제물 이펙트
    public GameObject shiledMagic;                            // 가시 이펙트
                  
    /// <summary>
    /// One shared instance per attack kind, not pooled. PlayBattleEffect reparents the chosen one
    /// to the target each time, so a second call with the same id moves it away from the first
    /// target; Clear deactivates all eleven.
    /// </summary>
    [Header("Attack Settings")]
    public GameObject AttackMagic1;
    public GameObject AttackMagic2;
    public GameObject AttackMagic3;
    public GameObject AttackMagic4;
    public GameObject AttackMagic5;
    public GameObject AttackMagic6;
    public GameObject AttackMagic7;
    public GameObject AttackMagic8;
    public GameObject AttackMagic9;
    public GameObject AttackMagic10;
    public GameObject AttackMagic11;

    /// <summary>
    /// Likewise one shared instance per invoke id, reparented by PlayInvokeEffect; Clear does not
    /// deactivate these.
    /// </summary>
    [Header("InvokeEffect Settings")]
    public GameObject Invoke201;
    public GameObject Invoke202;
    public GameObject Invoke203;
    public GameObject Invoke204;
    public GameObject Invoke205;
    public GameObject Invoke206;
    public GameObject Invoke207;
    public GameObject Invoke208;

    /// <summary>
    /// A single hit object shared by PlayInvokeEffect and PlayBattleEffect. Each call reparents it
    /// to the new target, but only the battle path switches it on, 0.6 seconds after the call.
    /// </summary>
    public GameObject hitEffect;             // 이펙트 트리거에 따른 히트 이펙트
    /// <summary>
    /// Templates for the power pools; PlaySeteffect reassigns both fields to the pool instance it
    /// activates.
    /// </summary>
    public GameObject powerUp;               // 파워업 이펙트
    public GameObject powerDown;             // 파워다운 이펙트

    /// <summary>
    /// Templates at first. PlaySeteffect, SetUneffect and UnSubEffect reassign these fields to
    /// whichever pool instance they are handling.
    /// </summary>
    public ParticleSystem summonMagic;               // 소환 이펙트
    public ParticleSystem summonsleeping;            // 손노동 이펙트
    public ParticleSystem triggerActive;             // 격투 발동 이펙트

    /// <summary>
    /// Single instances. fireAttackLeft is flown by LeaderAttackEffect and, with fireAttackRight,
    /// handed to SoulHomming by PlayMagic; fireExplosion is moved and replayed by
    /// BattleExplosionEffect.
    /// </summary>
    public ParticleSystem fireAttackLeft;            // 공격 이펙트 파이어
    public ParticleSystem fireAttackRight;      // 공격 이펙트 파이어
    public ParticleSystem fireExplosion;        // 공격 이펙트 파이어 폭발 이펙트

    /// <summary>
    /// Receives PlayHomming and PlayMagic requests unchanged.
    /// </summary>
    public SoulHomming soulHomming;                  // 소환 및 베틀 용 이펙트


    /// <summary>
    /// The object the LeaderAttack coroutine chases. It is read every frame, so the projectile
    /// follows the target if it moves.
    /// </summary>
    private GameObject m_target;
    /// <summary>
    /// Last direction computed by DirHomming.
    /// </summary>
    private Vector3 m_vecTargetDirection;
    /// <summary>
    /// Start lifetime of the most recently played summon particle, set in PlaySeteffect and exposed
    /// by GetCurrentEffectTime. It is 0 until a Solider effect has played.
    /// </summary>
    private float m_effectDelayTime;

    Vector3 targetPos = Vector3.zero;

    List<ParticleSystem> m_listUiObjectEffect = new List<ParticleSystem>();
    /// <summary>
    /// Particle pools are searched for isPlaying == false, so an instance becomes reusable once its
    /// particles finish, even though it stays active and keeps its last position.
    /// </summary>
    List<ParticleSystem> m_litEffectDie = new List<ParticleSystem>();                        // 사망 이펙트 리스트 
    List<ParticleSystem> m_listSacrifice = new List<ParticleSystem>();                       // 제물 이펙트 리스트
    List<ParticleSystem> m_listEquipMagic = new List<ParticleSystem>();                      // 장비카드 오브젝트 리스트
    List<ParticleSystem> m_listSummonMagic = new List<ParticleSystem>();                     // 소환(전투 카드) 오브젝트 리스트
    List<ParticleSystem> m_listSummonSleeping = new List<ParticleSystem>();                  // 달려자는 놈들(전투 카드) 오브젝트 리스트
    List<ParticleSystem> m_listTriggerActive = new List<ParticleSystem>();                   // 격투 카드 발동 오브젝트 리스트
    /// <summary>
    /// GameObject pools are searched for activeSelf == false, so an instance is reusable only after
    /// UnSubEffect or Clear deactivates it.
    /// </summary>
    List<GameObject> m_listShlied = new List<GameObject>();                                  // 공격 가시 방어 이펙트 오브젝트 리스트
    List<GameObject> m_listAttackMagic = new List<GameObject>();                             // 마법 공격 오브젝트 리스트
    List<GameObject> m_listPowerUp = new List<GameObject>();                                 // 파워업 오브젝트 리스트
    List<GameObject> m_listPowerDown = new List<GameObject>();                               // 파워다운 오브젝트 리스트

    // 강령 카드 소완된 놈들
    Dictionary<int, ParticleSystem> m_dicSleepingPlayerEffect = new Dictionary<int, ParticleSystem>();
    /// <summary>
    /// Sleeping effects recorded by the Solider branch of PlaySeteffect, keyed by slotNumber. The
    /// slot's team picks the player or guest dictionary, so each side can hold an entry for the
    /// same number.
    /// </summary>
    Dictionary<int, ParticleSystem> m_dicSleepingGuestEffect = new Dictionary<int, ParticleSystem>();

    // 가시 방어
    Dictionary<int, GameObject> m_dicShiledPlayer = new Dictionary<int, GameObject>();
    /// <summary>
    /// Same scheme for shields: one recorded shield per slot per side, filled by the Shiled branch
    /// of PlaySeteffect and emptied by UnSubEffect and Clear.
    /// </summary>
    Dictionary<int, GameObject> m_dicShiledGuest = new Dictionary<int, GameObject>();                              // 공격 가시 이펙트 표시 오브젝트 리스트

	void Awake () 
    {
        // Five of each particle effect. If all five of a kind are still playing, PlaySeteffect
        // finds none and silently skips that effect.
        for(int i = 0; i < 5; i++ )
        {
            ParticleSystem particle;
            particle = Instantiate(dieMagic);
            particle.transform.parent = objPoolDie.transform;
            m_litEffectDie.Add(particle);

            particle = Instantiate(equipMagic);
            particle.transform.parent = objPoolEquip.transform;
            m_listEquipMagic.Add(particle);

            particle = Instantiate(summonMagic);
            particle.transform.parent = objPoolSummon.transform;
            m_listSummonMagic.Add(particle);

            particle = Instantiate(summonsleeping);
            particle.transform.parent = objPoolSleeping.transform;
            m_listSummonSleeping.Add(particle);

            particle = Instantiate(triggerActive);
            particle.transform.parent = objPoolTrigger.transform;
            m_listTriggerActive.Add(particle);

            // Sacrifice clones share the die pool parent, and Clear returns them there as well.
            particle = Instantiate(SacrificeMagic);
            particle.transform.parent = objPoolDie.transform;
            m_listSacrifice.Add(particle);


        }
    
        // Ten of each of these object effects, deactivated at once because PlaySeteffect selects
        // them by activeSelf. The particle clones above are left active and are selected by
        // isPlaying instead.
        for(int i = 0; i < 10; i ++)
        {
            GameObject go;
            go = Instantiate(shiledMagic);
            go.transform.parent = objPoolShiled.transform;
            go.SetActive(false);
            m_listShlied.Add(go);

            go = Instantiate(powerUp);
            go.transform.parent = objPoolPowerUp.transform;
            go.SetActive(false);
            m_listPowerUp.Add(go);

            go = Instantiate(powerDown);
            go.transform.parent = objPoolPowerDown.transform;
            go.SetActive(false);
            m_listPowerDown.Add(go);

        }
    }

    /// <summary>
    /// 활성화 되었던 것들 클리어
    /// </summary>
    public void Clear()
    {
        // The rival list is indexed using the player list's count, so it must hold at least as
        // many slots as the player list.
        List<DragCardDropSlot> lstRiva = InGameManager.Instance.listSlotRival;
        List<DragCardDropSlot> lstPlayer = InGameManager.Instance.listSlotPlayer;
        // These UnSubEffect calls must run before the dictionaries are emptied at the end, since
        // they find the objects to return through those entries.
        for(int i = 0; i < lstPlayer.Count; i ++)
        {
            UnSubEffect(lstRiva[i], EffectManager.effectType.Shiled);
            UnSubEffect(lstRiva[i], EffectManager.effectType.Sequela);

            UnSubEffect(lstPlayer[i], EffectManager.effectType.Shiled);
            UnSubEffect(lstPlayer[i], EffectManager.effectType.Sequela);
        }

        // length is the particle pool size from Awake (5). This loop resets every particle pool
        // and only the first five entries of the power pools.
        int length = m_litEffectDie.Count;
        for (int i = 0; i < length; i++)
        {
            m_litEffectDie[i].gameObject.transform.parent = objPoolDie.transform;
            m_litEffectDie[i].gameObject.SetActive(false);

            m_listSacrifice[i].gameObject.transform.parent = objPoolDie.transform;
            m_listSacrifice[i].gameObject.SetActive(false);
        
            m_listEquipMagic[i].gameObject.transform.parent = objPoolEquip.transform;
            m_listEquipMagic[i].gameObject.SetActive(false);
            
            m_listSummonMagic[i].gameObject.transform.parent = objPoolSummon.transform;
            m_listSummonMagic[i].gameObject.SetActive(false);
            
            m_listSummonSleeping[i].gameObject.transform.parent = objPoolSleeping.transform;
            m_listSummonSleeping[i].gameObject.SetActive(false);
      
            m_listTriggerActive[i].gameObject.transform.parent = objPoolTrigger.transform;
            m_listTriggerActive[i].gameObject.SetActive(false);
  
            m_listPowerDown[i].transform.parent = objPoolPowerDown.transform;
            m_listPowerDown[i].SetActive(false);
            
            m_listPowerUp[i].transform.parent = objPoolPowerUp.transform;
            m_listPowerUp[i].SetActive(false);
      
        }


        // Covers the power entries beyond the particle pool size: with 5 and 10 from Awake,
        // indices 5 to 9. It indexes m_listPowerDown by m_listPowerUp's count, so both lists must
        // keep the same length.
        for (int i = length; i < m_listPowerUp.Count; i++)
        {
            m_listPowerDown[i].transform.parent = objPoolPowerDown.transform;
            m_listPowerDown[i].SetActive(false);

            m_listPowerUp[i].transform.parent = objPoolPowerUp.transform;
            m_listPowerUp[i].SetActive(false);
        }

        // shiledMagic holds the last shield taken from the pool, or the inspector reference if
        // none was taken, so only that one instance is switched off here. Other shields are
        // returned only if the UnSubEffect calls above found them.
        shiledMagic.SetActive(false);

        // The hit and attack objects are single shared instances, so deactivating each one is
        // enough to clear them; the invoke objects are not touched.
        hitEffect.SetActive(false);


        AttackMagic1.SetActive(false);
        AttackMagic2.SetActive(false);
        AttackMagic3.SetActive(false);
        AttackMagic4.SetActive(false);
        AttackMagic5.SetActive(false);
        AttackMagic6.SetActive(false);
        AttackMagic7.SetActive(false);
        AttackMagic8.SetActive(false);
        AttackMagic9.SetActive(false);
        AttackMagic10.SetActive(false);
        AttackMagic11.SetActive(false);

        m_dicSleepingPlayerEffect.Clear();
        m_dicSleepingGuestEffect.Clear();

        m_dicShiledGuest.Clear();
        m_dicShiledPlayer.Clear();
    }

    /// <summary>
    /// 발동 이펙트 송출
    /// </summary>
    /// <param name="targetpos"> 타격 당하는 유닛</param>
    public void PlayInvokeEffect(GameObject targetpos, int effectId)
    {
        // An int with no matching member still casts, falls through the switch and leaves par
        // null, so the call does nothing.
        EffectManager.InvokeMagicType invokeType = (EffectManager.InvokeMagicType)effectId;
        GameObject par = null;

        switch (invokeType)
        {
            case EffectManager.InvokeMagicType.None:
                break;
            case EffectManager.InvokeMagicType.InvokeEffect201:
                par = Invoke201;
                break;
            case EffectManager.InvokeMagicType.InvokeEffect202:
                par = Invoke202;
                break;
            case EffectManager.InvokeMagicType.InvokeEffect203:
                par = Invoke203;
                break;
            case EffectManager.InvokeMagicType.InvokeEffect204:
                par = Invoke204;
                break;
            case EffectManager.InvokeMagicType.InvokeEffect205:
                par = Invoke205;
                break;
            case EffectManager.InvokeMagicType.InvokeEffect206:
                par = Invoke206;
                break;
            case EffectManager.InvokeMagicType.InvokeEffect207:
                par = Invoke207;
                break;
            case EffectManager.InvokeMagicType.InvokeEffect208:
                par = Invoke208;
                break;
        }

        if(par != null)
        {
            // Switching an already active object off before switching it on again makes Unity
            // rerun its enable-time behaviour, so repeating an id restarts the effect on the new
            // target.
            if(par.gameObject.activeSelf)
            {
                par.SetActive(false);
            }
            // Parented at zero local position, so the effect sits at the target's origin and moves
            // with it.
            par.transform.parent = targetpos.transform;
            par.transform.localPosition = Vector3.zero;

            // The hit object is only moved here and keeps whatever active state it already had;
            // PlayBattleEffect is the path that switches it on.
            hitEffect.transform.parent = targetpos.transform;
            hitEffect.transform.localPosition = Vector3.zero;
            par.SetActive(true);

        }
    }

    /// <summary>
    /// 전투 이펙트 송출
    /// </summary>
    /// <param name="targetpos">전투 타격 대상</param>
    /// <param name="effectId">전투 발동 이펙트 id</param>
    public void PlayBattleEffect(GameObject targetpos, int effectId)
    {
        EffectManager.AttackType attackType = (EffectManager.AttackType)effectId;
        GameObject par = null;

        switch (attackType)
        {
            case EffectManager.AttackType.None:
                break;
            case EffectManager.AttackType.attack1:
                par = AttackMagic1;
                break;
            case EffectManager.AttackType.attack2:
                par = AttackMagic2;
                break;
            case EffectManager.AttackType.attack3:
                par = AttackMagic3;
                break;
            case EffectManager.AttackType.attack4:
                par = AttackMagic4;
                break;
            case EffectManager.AttackType.attack5:
                par = AttackMagic5;
                break;
            case EffectManager.AttackType.attack6:
                par = AttackMagic6;
                break;
            case EffectManager.AttackType.attack7:
                par = AttackMagic7;
                break;
            case EffectManager.AttackType.attack8:
                par = AttackMagic8;
                break;
            case EffectManager.AttackType.attack9:
                par = AttackMagic9;
                break;
            case EffectManager.AttackType.attack10:
                par = AttackMagic10;
                break;
            case EffectManager.AttackType.attack11:
                par = AttackMagic11;
                break;
        }

        if (par != null)
        {
            if (par.gameObject.activeSelf)
            {
                par.SetActive(false);
            }
            // Both objects are switched off first so that the delayed SetActive(true) calls
            // restart them.
            if (hitEffect.gameObject.activeSelf)
            {
                hitEffect.SetActive(false);
            }

            par.transform.parent = targetpos.transform;
            par.transform.localPosition = Vector3.zero;
            hitEffect.transform.parent = targetpos.transform;
            hitEffect.transform.localPosition = Vector3.zero;
            // Uses the string form so StopCoroutine can cancel an earlier call that is still
            // waiting. That call's object then stays inactive under its old target, and the hit
            // object is switched on only for the newest call.
            StopCoroutine("BattleDelayEffect");
            StartCoroutine("BattleDelayEffect", par);
        } 
    }

    /// <summary>
    /// Staggers the effect: the attack object appears 0.3 s after the call and the hit object 0.3 s
    /// later, 0.6 s in total.
    /// </summary>
    private IEnumerator BattleDelayEffect(GameObject go)
    {
        yield return new WaitForSeconds(0.3f);
        go.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        hitEffect.SetActive(true);

    }
    /// <summary>
    /// 사용 되었을 때 해당 위치에 이펙트 터트리기
    /// </summary>
    /// <param name="targetpos">효과를 발동시키는 위치</param>
    public void PlaySeteffect(Common.CardType magicType, DragCardDropSlot targetpos, EffectManager.effectType SubEffecttype)
    {
        // Only Equip cards go through the full sub-effect switch. Solider cards always play a
        // summon burst and use SubEffecttype only for Sequela, while Instant, Focus and Leader
        // show nothing.
        switch (magicType)
        {
            case Common.CardType.Equip:
                // 장비 카드 타입일 경우 
                switch (SubEffecttype)
                {
                    case EffectManager.effectType.None:
                        break;
                    case EffectManager.effectType.Equip:
                        // Find returns the first pool entry that is not playing, or null when all
                        // five are busy, in which case the effect is skipped.
                        equipMagic = m_listEquipMagic.Find(r => r.isPlaying == false);
                        if (equipMagic != null)
                        {
                            EffectPosParent(equipMagic, targetpos);
                        }
                        break;
                    case EffectManager.effectType.PowerUp:
                        // Power effects are parented to the slot's sprite at unit local scale.
                        // Within this class only Clear deactivates them, so at most ten of each
                        // can show between clears.
                        powerUp = m_listPowerUp.Find(r => r.activeSelf == false);
                        if (powerUp != null)
                        {
                            powerUp.transform.parent = targetpos.spriteClan.gameObject.transform;
                            powerUp.transform.localScale = Vector3.one;
                            powerUp.transform.localPosition = Vector3.zero;
                            powerUp.SetActive(true);
                        }
                        break;
                    case EffectManager.effectType.PowerDown:
                        powerDown = m_listPowerDown.Find(r => r.activeSelf == false);
                        if (powerDown != null)
                        {
                            powerDown.transform.parent = targetpos.spriteClan.gameObject.transform;
                            powerDown.transform.localScale = Vector3.one;
                            powerDown.transform.localPosition = Vector3.zero;
                            powerDown.SetActive(true);
                        }
                        break;
                    case EffectManager.effectType.Die:
                        dieMagic = m_litEffectDie.Find(r => r.isPlaying == false);
                        if (dieMagic != null)
                        {
                            EffectPosParent(dieMagic, targetpos);
                        }
                        break;
                    case EffectManager.effectType.Sacrifice:
                        dieMagic = m_listSacrifice.Find(r => r.isPlaying == false);
                        if (dieMagic != null)
                        {
                            EffectPosParent(dieMagic, targetpos);
                        }
                        break;
                    case EffectManager.effectType.Sequela:
                        // Unlike the Solider branch, this Sequela path does not record the
                        // instance in the sleeping dictionaries, so UnSubEffect cannot find it;
                        // SetUneffect or Clear returns it. Its 0.1 scale is local to the slot.
                        summonsleeping = m_listSummonSleeping.Find(r => r.isPlaying == false);
                        if (summonsleeping != null)
                        {
                            summonsleeping.gameObject.transform.parent = targetpos.transform;
                            summonsleeping.transform.localPosition = Vector3.zero;
                            summonsleeping.transform.localScale = Vector3.one * 0.1f;
                            summonsleeping.gameObject.SetActive(true);
                            summonsleeping.Play();
                        }
                        break;
                    case EffectManager.effectType.TriggerActive:
                        triggerActive = m_listTriggerActive.Find(r => r.isPlaying == false);
                        if (triggerActive != null)
                        {
                            EffectPosParent(triggerActive, targetpos);
                        }
                        break;
                    case EffectManager.effectType.Shiled:
                        // Returning the slot's current shield first keeps one shield per slot and
                        // frees its dictionary key for the Add below.
                        UnSubEffect(targetpos, EffectManager.effectType.Shiled);
                        // If all ten shields are active, Find returns null and the slot is left
                        // with no shield, since the old one was already removed.
                        shiledMagic = m_listShlied.Find(r => r.activeSelf == false);
                        if (shiledMagic != null)
                        {
                            shiledMagic.transform.parent = targetpos.spriteClan.gameObject.transform;
                            shiledMagic.transform.localPosition = Vector3.zero;
                            shiledMagic.SetActive(true);
                            if (targetpos.GetSlotTeam == AccountManager.Instance.UserTeam)
                            {
                                // Any earlier shield on the slot was returned to the pool above,
                                // so the new shield is always recorded.
                                if (!m_dicShiledPlayer.ContainsKey(targetpos.slotNumber))
                                {
                                    m_dicShiledPlayer.Add(targetpos.slotNumber, shiledMagic);
                                }
                            }
                            else
                            {
                                if (!m_dicShiledGuest.ContainsKey(targetpos.slotNumber))
                                {
                                    m_dicShiledGuest.Add(targetpos.slotNumber, shiledMagic);
                                }
                            }


                        }
                        break;

                }
                break;
            case Common.CardType.Instant:
                // 순간 마법 카드 인가
                break;
            case Common.CardType.Focus:
                break;
            case Common.CardType.Leader:
                break;
            case Common.CardType.Solider:
                // If all five summon particles are busy, the whole branch is skipped, including
                // any Sequela effect.
                summonMagic = m_listSummonMagic.Find(r => r.isPlaying == false);
                if (summonMagic != null)
                {
                    // The lifetime is kept for GetCurrentEffectTime. The burst is placed in world
                    // space at the sprite without being reparented, so it stays where it started
                    // if the slot moves.
                    m_effectDelayTime = summonMagic.startLifetime;
                    summonMagic.gameObject.transform.position = targetpos.spriteClan.transform.position;
                    summonMagic.gameObject.SetActive(true);
                    summonMagic.Play();

                    switch (SubEffecttype)
                    {
                        case EffectManager.effectType.Sequela:
                            {
                                summonsleeping = m_listSummonSleeping.Find(r => r.isPlaying == false);
                                if (summonsleeping != null)
                                {
                                    summonsleeping.gameObject.transform.parent = targetpos.transform;
                                    summonsleeping.transform.localPosition = Vector3.zero;
                                    summonsleeping.transform.localScale = Vector3.one * 0.1f;
                                    summonsleeping.gameObject.SetActive(true);
                                    summonsleeping.Play();

                                    if (targetpos.GetSlotTeam == AccountManager.Instance.UserTeam)
                                    {
                                        // If the slot already has an entry, the new instance still
                                        // plays on the slot but is not recorded, so UnSubEffect
                                        // returns only the earlier one.
                                        if (!m_dicSleepingPlayerEffect.ContainsKey(targetpos.slotNumber))
                                        {
                                            m_dicSleepingPlayerEffect.Add(targetpos.slotNumber, summonsleeping);
                                        }
                                    }
                                    else
                                    {
                                        if (!m_dicSleepingGuestEffect.ContainsKey(targetpos.slotNumber))
                                        {
                                            m_dicSleepingGuestEffect.Add(targetpos.slotNumber, summonsleeping);
                                        }
                                    }
                                }
                            }
                            break;
                    }

                }
                break;
        }
    }

    /// <summary>
    /// 이펙트 발동에 쓰이는 파티클
    /// </summary>
    /// <param name="Effectparticle">이펙트 실행되는 파티클</param>
    /// <param name="dragDrop">이펙트 실행 위치가 될 드래그앤 드랍 오브젝트</param>
    private void EffectPosParent(ParticleSystem Effectparticle, DragCardDropSlot dragDrop)
    {
        // Only the world position is copied. The particle stays under its pool parent and does not
        // follow the slot afterwards.
        Effectparticle.transform.position = dragDrop.spriteClan.gameObject.transform.position;
        Effectparticle.transform.localScale = Vector3.one;
        Effectparticle.gameObject.SetActive(true);
        Effectparticle.Play();
    }


    /// <summary>
    /// 카드 타입이 끝나면 식히는 이펙트
    /// </summary>
    public void SetUneffect(Common.CardType magicType)
    {
        switch (magicType)
        {
            case Common.CardType.Equip:
                // 장비 카드 타입일 경우 
                break;
            case Common.CardType.Instant:
                // 순간 마법 카드 인가
                break;
            case Common.CardType.Focus:
                break;
            case Common.CardType.Leader:
                break;
            case Common.CardType.Solider:
                // Returns just the first sleeping particle still playing, whichever slot it
                // belongs to. It leaves the sleeping dictionaries unchanged, so an entry may still
                // point at the returned instance.
                summonsleeping = m_listSummonSleeping.Find(r => r.isPlaying == true);
                if (summonsleeping != null)
                {
                    summonsleeping.gameObject.transform.parent = objPoolSleeping.transform;
                    summonsleeping.transform.localPosition = Vector3.zero;
                    summonsleeping.transform.localScale = Vector3.one * 0.1f;
                    summonsleeping.gameObject.SetActive(false);
                    summonsleeping.Stop();
                }
                break;
        }
    }

    /// <summary>
    /// Only Sequela and Shiled remove anything; other kinds, and a slot with no recorded entry,
    /// leave everything unchanged.
    /// </summary>
    public void UnSubEffect(DragCardDropSlot target, EffectManager.effectType SubEffecttype)
    {
        switch (SubEffecttype)
        {
            case EffectManager.effectType.Sequela:
                // The team check must match the one used when PlaySeteffect recorded the effect,
                // or the lookup goes to the other side's dictionary.
                if (target.GetSlotTeam == AccountManager.Instance.UserTeam)
                {
                    if (m_dicSleepingPlayerEffect.ContainsKey(target.slotNumber))
                    {
                        summonsleeping = m_dicSleepingPlayerEffect[target.slotNumber];
                        if (summonsleeping != null)
                        {
                            summonsleeping.gameObject.transform.parent = objPoolSleeping.transform;
                            summonsleeping.transform.localPosition = Vector3.zero;
                            summonsleeping.transform.localScale = Vector3.one * 0.1f;
                            summonsleeping.gameObject.SetActive(false);
                            summonsleeping.Stop();
                        }
                        // The key is removed even when the stored instance is null, so the slot
                        // can be recorded again.
                        m_dicSleepingPlayerEffect.Remove(target.slotNumber);

                    }
                }
                else
                {
                    if (m_dicSleepingGuestEffect.ContainsKey(target.slotNumber))
                    {
                        summonsleeping = m_dicSleepingGuestEffect[target.slotNumber];
                        if (summonsleeping != null)
                        {
                            summonsleeping.gameObject.transform.parent = objPoolSleeping.transform;
                            summonsleeping.transform.localPosition = Vector3.zero;
                            summonsleeping.transform.localScale = Vector3.one * 0.1f;
                            summonsleeping.gameObject.SetActive(false);
                            summonsleeping.Stop();
                        }
                        m_dicSleepingGuestEffect.Remove(target.slotNumber);

                    }
                }
                
                break;
            case EffectManager.effectType.Shiled:
                if (target.GetSlotTeam == AccountManager.Instance.UserTeam)
                {
                    if (m_dicShiledPlayer.ContainsKey(target.slotNumber))
                    {
                        shiledMagic = m_dicShiledPlayer[target.slotNumber];
                        if (shiledMagic != null)
                        {
                            shiledMagic.transform.parent = objPoolShiled.transform;
                            shiledMagic.SetActive(false);
                        }
                        m_dicShiledPlayer.Remove(target.slotNumber);
                    }
                }
                else
                {
                    if (m_dicShiledGuest.ContainsKey(target.slotNumber))
                    {
                        shiledMagic = m_dicShiledGuest[target.slotNumber];
                        if (shiledMagic != null)
                        {
                            shiledMagic.gameObject.transform.parent = objPoolShiled.transform;
                            shiledMagic.SetActive(false);
                        }
                        m_dicShiledGuest.Remove(target.slotNumber);
                    }
                }
                
                break;
        }
    }

    /// <summary>
    /// Single explosion instance: a second call before the first finishes moves the same particle
    /// to the new target.
    /// </summary>
    public void BattleExplosionEffect(GameObject target)
    {
        fireExplosion.gameObject.transform.position = target.transform.position;
        fireExplosion.gameObject.SetActive(true);
        fireExplosion.Play();
    }

    public float GetCurrentEffectTime
    {
        get { return m_effectDelayTime; }
    }

    #region UINEW


    /// <summary>
    /// 영혼 호밍 이펙트
    /// 미사일 이펙트 송출
    /// </summary>
    public void PlayHomming(GameObject target, GameObject activeObj)
    {
        // Passes the call through unchanged; the homing behaviour lives in SoulHomming.
        soulHomming.SetTarget(target, activeObj);
    }

    public void PlayMagic(GameObject target, GameObject centerObj, bool IsPlayer)
    {
        // Hands both fire objects to SoulHomming along with the side flag. fireAttackLeft is also
        // the object LeaderAttackEffect flies, so the two uses share it.
        soulHomming.SetMagic(target, centerObj, fireAttackLeft.gameObject, fireAttackRight.gameObject, IsPlayer);
    }

    public void LeaderAttackEffect(GameObject target, GameObject currentPos)
    {
        // The target is held in a field. A new call before arrival stops any running
        // LeaderAttack loop and starts another.
        m_target = target;
        // The projectile starts at currentPos with identity rotation and is switched on before the
        // coroutine starts moving it.
        fireAttackLeft.gameObject.transform.position = currentPos.transform.position;
        fireAttackLeft.gameObject.SetActive(true);
        fireAttackLeft.transform.rotation = Quaternion.identity;
        StopCoroutine("LeaderAttack");
        StartCoroutine("LeaderAttack");
    }

    private IEnumerator LeaderAttack()
    {
        // Moves at 10 units per second toward the target's current position each frame and stops
        // within 0.1 units; for example, 5 units apart takes about 0.5 s. The projectile is then
        // hidden.
        while(Vector3.Distance(m_target.transform.position, fireAttackLeft.transform.position) > 0.1f)
        {
            fireAttackLeft.transform.position = Vector3.MoveTowards(fireAttackLeft.transform.position, m_target.transform.position, 10 * Time.deltaTime);
            yield return null;
        }

        fireAttackLeft.gameObject.SetActive(false);
    }

    /// <summary>
    /// 디렉션 호밍
    /// </summary>
    private void DirHomming(GameObject target, GameObject effectFire)
    {
        //방향을 구한 후 이펙트가 바라 볼 방향으로 지정        
        m_vecTargetDirection = target.transform.position - effectFire.gameObject.transform.position;
        // LookRotation with Vector3.up turns the effect's forward axis toward the target.
        effectFire.transform.rotation = Quaternion.LookRotation(m_vecTargetDirection, Vector3.up);
    }
    #endregion
}

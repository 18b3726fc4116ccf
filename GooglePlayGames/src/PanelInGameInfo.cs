/*
 * Shows one side's in-game leader panel: health label and gauge, soul, grave and deck counts, turn
 * time, phase text and quick chat. Health changes are animated by coroutines that move the shown
 * value 100 per frame. m_currentDamage holds the current health and m_maxHp the gauge's full
 * value, and together they give the gauge fill. Clicking the leader button opens the leader popup
 * with the tap flag set by SetLeaderTap and the skill cost saved by SetUserInfo.
 */
using UnityEngine;
using System.Collections;

public class PanelInGameInfo : MonoBehaviour {

	public UILabel labelLeaderName;
    public UILabel labelNickName;
	public UILabel labelPhase;
	public UILabel labelHp;
	public UILabel labelSoul;
	public UILabel labelGrave;
    public UILabel labelTurnTime;
	public UILabel labelDeckCount;
	public UISprite spriteGuage;
    public UISprite spriteClan;
	public UISprite spriteLeader;
    public UILabel labelQuickChat;
	public AudioClip audioClipHit;
	
	public GameObject btnLeader;

	public Animation aniDamage;
    public Animation aniChat;

    public GameObject objleaderAni;

	/// <summary>
	/// Amount of the latest hit, read by RefreshDamageAction.
	/// </summary>
	int m_damage;
	int m_currentDamage;
	CardInfo m_cardInfo;
    bool m_IsTap = false;

    int m_currentSoul;
    int m_graveCount;
    int m_maxHp;
    int m_leaderSkillCost;

	/// <summary>
	/// The click handler is hooked only when the leader button is assigned.
	/// </summary>
	void Awake()
	{
		if (btnLeader != null) 
		{
			UIEventListener.Get (btnLeader).onClick = OnClickFunction;
		}
	}

    /// <summary>
    /// Resets the panel for a new leader. Sprite names are looked up by clan type index. Stored
    /// health starts at maxHp, but the label and gauge start at 0. Soul and grave are reset to 0
    /// through their own refresh methods.
    /// </summary>
    public void SetUserInfo(CardInfo leaderInfo, bool IsPlayer, int maxHp, string nickName)
    {
        objleaderAni.SetActive(true);

        labelQuickChat.gameObject.SetActive(false);
        m_IsTap = false;
        spriteLeader.spriteName = CommonDefine.leaderThumb[(int)leaderInfo.ClanType];
        spriteClan.spriteName = CommonDefine.ClanName[(int)leaderInfo.ClanType];
		m_cardInfo = leaderInfo;
        m_leaderSkillCost = leaderInfo.TapCost;
        m_maxHp = maxHp;
        m_currentDamage = maxHp;

        int hp = 0;
        labelHp.text = hp.ToString();
        if (spriteGuage != null)
        {
            spriteGuage.fillAmount = HpGauge01(hp);
        }
        RefreshSoulAdd(0);
        RefreshGrave(0);
		labelLeaderName.text = nickName;
	}

    public void RefreshNickName(string name)
    {
        if (labelNickName != null)
        {
            labelNickName.gameObject.SetActive(true);
            labelNickName.text = name;
        }
    }

    /// <summary>
    /// Sets the text first, then plays the chat animation's default clip.
    /// </summary>
    public void QuickChat(string message)
    {
        labelQuickChat.text = message;
        ActiveAnimation.Play(aniChat, AnimationOrTween.Direction.Forward);
    }

    /// <summary>
    /// The label shows hp, but the gauge comes from Hp01, which is the stored m_currentDamage and
    /// not the hp argument. The label colour is reset to the default colour here.
    /// </summary>
    public void RefreshHp(int hp)
    {
        if (labelHp != null)
        {
            labelHp.text = hp.ToString();
        }
        if (spriteGuage != null)
        {
            spriteGuage.fillAmount = Hp01;
        }
        labelHp.color = CommonDefine.cDefaultColor;
    }

    public void DamageAniPlay()
    {
        ActiveAnimation.Play(aniDamage, "LeaderDamage", AnimationOrTween.Direction.Forward);
        if (audioClipHit != null)
        {
            SoundManager.Instance.PlaySE(audioClipHit, CommonDefine.BgmVolume);
        }
    }

	/// <summary>
	/// Does nothing for zero damage or when stored health is already 0. currentDamage is the health
	/// after the hit. The coroutine is started by name.
	/// </summary>
	public void RefreshDamage( int damage, int currentDamage )
	{
		if (damage == 0 || m_currentDamage == 0) {
			return;
		}
        DamageAniPlay();
        m_damage = damage;
        m_currentDamage = currentDamage;
        StartCoroutine("RefreshDamageAction");
	}

    /// <summary>
    /// Gauge fraction for any health value, clamped to 0 for values at or below zero. For example,
    /// 750 with m_maxHp 1000 gives 0.75.
    /// </summary>
    public float HpGauge01(int currentDamage)
    {
        if (currentDamage <= 0)
        {
            return 0.0f;
        }

        return (float)currentDamage / (float)m_maxHp;
    }

    public float Hp01
    {
        get 
        {
            if (m_currentDamage <= 0)
            {
                return 0.0f;
            }
            return (float)m_currentDamage / (float)m_maxHp; 
        }
    }

    IEnumerator RefreshDamageAction()
    {
        // Rebuilds the health before the hit. For damage 250 and health 750, it starts at 1000 and
        // shows 900, 800 and then 750, one step per frame.
        int totalDamage = m_damage + m_currentDamage;
        while (totalDamage > m_currentDamage)
        {
            // Steps of 100 stop at the target when damage is not a multiple of 100, so the
            // stored health is the value after the hit.
            totalDamage = Mathf.Max(totalDamage - 100, m_currentDamage);
            labelHp.text = totalDamage.ToString();
            labelHp.color = CommonDefine.cDownPower;
            if (spriteGuage != null)
            {
                spriteGuage.fillAmount = HpGauge01(totalDamage);
            }
            yield return null;
        }
        // Stores the final health, then RefreshHp resets the colour and the gauge.
        m_currentDamage = totalDamage;

        RefreshHp(totalDamage);
    }

    /// <summary>
    /// Started by name with hp as its single argument.
    /// </summary>
    public void RecoveryHp(int Hp)
    {
        StartCoroutine("ActionRecoveryHP", Hp);
    }

    /// <summary>
    /// Counts the shown health up by 100 a frame from 0 to hp, stopping at hp when hp is not a
    /// multiple of 100.
    /// </summary>
    IEnumerator ActionRecoveryHP(int hp)
    {
        int totalDamage = 0;
        while (totalDamage < hp)
        {
            totalDamage = Mathf.Min(totalDamage + 100, hp);
            labelHp.text = totalDamage.ToString();
            if (spriteGuage != null)
            {
                spriteGuage.fillAmount = HpGauge01(totalDamage);
            }
            yield return null;
        }

        // RefreshHp shows hp, but the gauge it sets comes from the stored m_currentDamage, which
        // this coroutine leaves unchanged.
        RefreshHp(totalDamage);
    }
	
	/// <summary>
	/// The argument is shown as the new soul total and also passed to AccountManager.RefreshSoul.
	/// Nothing happens when the label is not assigned.
	/// </summary>
	public void RefreshSoulAdd(  int addsoul )
	{
		if (labelSoul != null) 
		{
            int soul = addsoul == 0 ? CommonDefine.MaxSoul : addsoul;
            labelSoul.text = addsoul.ToString();
            AccountManager.Instance.RefreshSoul(addsoul);
		}
	}

	
    /// <summary>
    /// Rebuilds the soul total before spending, then counts down to CurrentSoul. For subsoul 3 and
    /// CurrentSoul 5, it starts at 8 and shows 7, 6 and 5.
    /// </summary>
    public void RefreshSoulSub(int subsoul, int CurrentSoul)
    {
        m_currentSoul = subsoul + CurrentSoul;
        if (labelSoul != null)
        {
            StartCoroutine("SoulSubCheck", CurrentSoul);
        }
    }

    /// <summary>
    /// Yielding a plain value resumes the coroutine on the next frame, so the count drops by one
    /// each frame. AccountManager gets the final value once the count reaches nextSoul.
    /// </summary>
    IEnumerator SoulSubCheck(int nextSoul)
    {
        int soul = m_currentSoul;
        while (m_currentSoul > nextSoul)
        {
            m_currentSoul--;
            labelSoul.text = m_currentSoul.ToString();
            yield return 0.5f;
        }

        AccountManager.Instance.RefreshSoul(m_currentSoul);
    }
	
	/// <summary>
	/// The count is stored even when the label is not assigned.
	/// </summary>
	public void RefreshGrave( int graveCount )
	{
        m_graveCount = graveCount;
		if (labelGrave != null) 
		{
            labelGrave.text = m_graveCount.ToString();
		}
	}
	
	public void RefreshDeck( int deck )
	{
		if (labelDeckCount != null) 
		{
			labelDeckCount.text = deck.ToString ();
		}
	}
	
	/// <summary>
	/// Uses only the minutes and seconds parts of the TimeSpan, so 1 hour 2 minutes 3 seconds is
	/// formatted from 2 and 3.
	/// </summary>
	public void RefreshTurnTime( System.TimeSpan time )
	{
		if (labelTurnTime != null) 
		{
			labelTurnTime.text = Localization.Get("TIME_STAMP_MS", time.Minutes, time.Seconds);
		}
	}

    /// <summary>
    /// The stored flag is handed to the leader popup when the leader button is clicked.
    /// </summary>
    public void SetLeaderTap(bool isTap)
    {
        m_IsTap = isTap;
    }

    /// <summary>
    /// 페이즈표시
    /// </summary>
    public void RefreshPhase(CommonDefine.InGameStateType inGameState, bool IsGuest)
    {
        // Key 10009 is the shared text for the setup states, the recovery states and the side that
        // is not acting. Each Play state shows its own text only to the non-guest side, and each
        // Guest state only to the guest. States not listed leave the label unchanged.
        switch (inGameState)
        { 
            case CommonDefine.InGameStateType.PlayCoin:
            case CommonDefine.InGameStateType.PlayMulligan:
            case CommonDefine.InGameStateType.PlaySoul:
            case CommonDefine.InGameStateType.None:
            case CommonDefine.InGameStateType.ReadyCoin:
		    case CommonDefine.InGameStateType.ReadyMulliganFirst:
		    case CommonDefine.InGameStateType.ReadyMulliganSecond:
                labelPhase.text = XtsDataManager.Instance.GetBaseTextKey(10009);
                break;
            case CommonDefine.InGameStateType.PlayMain:
                if (IsGuest)
                {
                    labelPhase.text = XtsDataManager.Instance.GetBaseTextKey(10009);
                }
                else
                {
                    labelPhase.text = XtsDataManager.Instance.GetBaseTextKey(10010);
                    
                }
                break;

            case CommonDefine.InGameStateType.PlayAttack:
                if (IsGuest)
                {
                    labelPhase.text = XtsDataManager.Instance.GetBaseTextKey(10009);
                }
                else
                {
                    labelPhase.text = XtsDataManager.Instance.GetBaseTextKey(10011);
                    
                }
                break;
            case CommonDefine.InGameStateType.PlayDefend:
                if (IsGuest)
                {
                    labelPhase.text = XtsDataManager.Instance.GetBaseTextKey(10009);
                }
                else
                {
                    labelPhase.text = XtsDataManager.Instance.GetBaseTextKey(10012);
                    
                }
                break;
            case CommonDefine.InGameStateType.PlayBattle:
                if (IsGuest)
                {
                    labelPhase.text = XtsDataManager.Instance.GetBaseTextKey(10009);
                }
                else
                {
                    labelPhase.text = XtsDataManager.Instance.GetBaseTextKey(10015);
                    
                }
                break;
            case CommonDefine.InGameStateType.PlayRecovery:
                labelPhase.text = XtsDataManager.Instance.GetBaseTextKey(10009);
                break;

            // Guest states mirror the Play states with the roles swapped.
            case CommonDefine.InGameStateType.GuestMain:
                if (IsGuest)
                {
                    labelPhase.text = XtsDataManager.Instance.GetBaseTextKey(10010);
                }
                else
                {
                    labelPhase.text = XtsDataManager.Instance.GetBaseTextKey(10009);
                }
                break;

            case CommonDefine.InGameStateType.GuestAttack:
                if (IsGuest)
                {
                    labelPhase.text = XtsDataManager.Instance.GetBaseTextKey(10011);
                }
                else
                {
                    labelPhase.text = XtsDataManager.Instance.GetBaseTextKey(10009);
                }
                break;
            case CommonDefine.InGameStateType.GuestDefend:
                if (IsGuest)
                {
                    labelPhase.text = XtsDataManager.Instance.GetBaseTextKey(10012);
                }
                else
                {
                    labelPhase.text = XtsDataManager.Instance.GetBaseTextKey(10009);
                }
                break;
            case CommonDefine.InGameStateType.GuestBattle:
                if (IsGuest)
                {
                    labelPhase.text = XtsDataManager.Instance.GetBaseTextKey(10015);
                }
                else
                {
                    labelPhase.text = XtsDataManager.Instance.GetBaseTextKey(10009);
                }
                break;
            case CommonDefine.InGameStateType.GuestRecovery:
                labelPhase.text = XtsDataManager.Instance.GetBaseTextKey(10009);
                break;
        }
    }

	/// <summary>
	/// Exposes the grave label's game object.
	/// </summary>
	public GameObject TargetGrave
	{
		get { return labelGrave.gameObject; }
	}

	/// <summary>
	/// Exposes the leader sprite's game object.
	/// </summary>
	public GameObject TargetLeader
	{
		get { return spriteLeader.gameObject; }
	}

	public CardInfo GetCardInfo
	{
		get { return m_cardInfo; }
	}
    public bool IsLeaderTap 
    {
        get { return m_IsTap; }
    }

	/// <summary>
	/// Hides the hand cards, then opens the leader popup with the current tap flag and the cost
	/// saved by SetUserInfo.
	/// </summary>
	void OnClickFunction(GameObject go)
	{
		if (btnLeader == go) 
		{
			InGameManager.Instance.ShowHandCard( false );
			PanelPopupLeader panel = PopupUI.Instance.GetPanel<PanelPopupLeader>("PanelPopupLeader");
			panel.SetData( IsLeaderTap, m_leaderSkillCost );
			UIPopupPanelManager.PlayPopup( panel );
		}
	}
}

/*
 * Pre-game mulligan popup. OnIn resets the views, and OpenFirstSelect shows both players' names,
 * leader thumbnails and who goes first. CoinAniPlay then waits out the intro animation, switches
 * to the mulligan view with the starting cards and starts a 20-second countdown. Either button, or
 * the countdown reaching zero, stops the countdown, plays the animation in reverse into a waiting
 * view and sends the mulligan choice. Server notifies refresh the hand after a redraw, report a
 * kept hand through eventResultMulligan, and close the popup when the mulligan phase ends.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using AlphaCommon;
using Common;


public class PanelPopupMulligan : UIPopupPanel {

    public UILabel labelTitle;
    public GameObject objSelect;
    public GameObject objMulligan;
    public UILabel labelMulliganTitle;
    public UILabel lableMulliganTopMessage;
    public UILabel lableMulliganBottomMessage;
    public UILabel labelRemain;
    public UILabel labelTime;
    public UISprite spritePlayer;
    public UILabel labelPlayer;
    public UILabel labelPlayerChoice;
    public UISprite spriteFirstPlayerIcon;
    public UISprite spriteRival;
    public UILabel labelRival;
    public UILabel labelRivalChoice;
    public UISprite spriteFirstRivalIcon;

    public GameObject btnMulligan;
    public UILabel labelMulliganOk;
    public UILabel labelMulliganTime;
    public GameObject btnCancel;
    public UILabel labelMulliganClose;
    public GameObject objEffect1;
    public GameObject objEffect2;
    
    public GameObject objMulliganWait;

    public List<UIObjectDefaultCard> listFirtstDefaultCard;

    public Animation aniMulliga;

    /// <summary>
    /// Invoked when the server confirms a kept hand.
    /// </summary>
    public System.Action eventResultMulligan;

    private string text;
    private bool m_IsFirst = false;
    /// <summary>
    /// Seconds left to decide; reset to 20 when the mulligan view opens and reduced by one each
    /// second.
    /// </summary>
    private int m_remainTime = 20;

    private void Awake()
	{
        UIEventListener.Get(btnMulligan).onClick = OnClickFunction;
        UIEventListener.Get(btnCancel).onClick = OnClickFunction;

    }
    protected override void OnIn(bool isFirstCall )
    {
        ActionHandlerObject.AddEvent_PlayMulligan(OnMulligan);
        ActionHandlerObject.AddEvent_EndPlayMulliganMessage(OnEndMulliganMessage);
        objMulliganWait.SetActive(false);
        objMulligan.SetActive(false);
        objSelect.SetActive(true);
        btnMulligan.SetActive(true);
        btnCancel.SetActive(true);
        OpenFirstSelect();
        // Stops any countdown left from an earlier opening. The new countdown starts only after
        // CoinAniPlay's wait ends, so it is not affected.
        CancelInvoke("InvokeRemainMulliganTime");
    }

    private void OnEndMulliganMessage(EndPlayMulliganOneWayMessage message)
    {
        Out();
    }
    private IEnumerator MulliganEnd()
    {
        // Read before playing, so the wait covers the clip's full length.
        float delayTime = aniMulliga.clip.length;
        ActiveAnimation.Play(aniMulliga, AnimationOrTween.Direction.Reverse);
        yield return new WaitForSeconds(delayTime);
        objMulliganWait.SetActive(true);
        objMulligan.SetActive(false);
        objSelect.SetActive(false);
    }

    private void OpenFirstSelect()
    {
        lableMulliganTopMessage.gameObject.SetActive(false);
        // Plays the panel's animation forward; CoinAniPlay waits for its clip length before moving
        // on.
        ActiveAnimation.Play(AnimationObject, AnimationOrTween.Direction.Forward);

        labelTitle.text = MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(10001);

        labelPlayer.text = AccountManager.Instance.NickName;

        if (AccountManager.Instance.RoomGuestRoomData != null)
        {
            labelRival.text = AccountManager.Instance.RoomGuestRoomData.NickName;
            AccountManager.Instance.GuestUserData.NickName = labelRival.text;
        }

        BaseCard card = MonoSingleton<XtsDataManager>.Instance.GetBaseCardKey(AccountManager.Instance.GetMasterKey);

        if (card != null)
        {
            // The leader thumbnail is picked by using the card's clan value as an index.
            spritePlayer.spriteName = CommonDefine.leaderThumb[(int)card.Clan];
        }

        if (AccountManager.Instance.GuestUserData != null)
        {
            card = MonoSingleton<XtsDataManager>.Instance.GetBaseCardKey(AccountManager.Instance.GuestUserData.MasterKey);
            if (card != null)
            {
                spriteRival.spriteName = CommonDefine.leaderThumb[(int)card.Clan];
            }
        }

        m_IsFirst = AccountManager.Instance.IsFirstSelect;

        // Index 0 goes to the player when IsFirstSelect is true and to the rival otherwise.
        if (m_IsFirst)
        {
            spriteFirstPlayerIcon.spriteName = CommonDefine.FirstGameName[0];
            spriteFirstRivalIcon.spriteName = CommonDefine.FirstGameName[1];
        }
        else
        {
            spriteFirstPlayerIcon.spriteName = CommonDefine.FirstGameName[1];
            spriteFirstRivalIcon.spriteName = CommonDefine.FirstGameName[0];
        }

        // Stopping by name first keeps a quick reopening from running two sequences and two
        // countdowns.
        StopCoroutine("CoinAniPlay");
        StartCoroutine("CoinAniPlay");
    }
    public void MulliganChange()
    {
        labelMulliganTitle.text = MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(10003);
        lableMulliganTopMessage.text = string.Empty;
        lableMulliganBottomMessage.text = MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(10006);
        labelRemain.text = MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(20005);
        labelMulliganClose.text = MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(20004);
        labelMulliganOk.text = MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(20003);
    }

    private IEnumerator CoinAniPlay()
    {
        float delayTime = 0.3f;
        // Falls back to 0.3 s when no animation is attached.
        if (AnimationObject != null)
        {
            delayTime = AnimationObject.clip.length;
        }
        objEffect1.SetActive(true);
        objEffect2.SetActive(true);
        yield return new WaitForSeconds(delayTime);
        m_remainTime = 20;
        MulliganTime(TimeSpan.FromSeconds(m_remainTime));
        objSelect.SetActive(false);
        objMulligan.SetActive(true);
        // The first tick comes after one second; 20 ticks bring the count to zero and trigger the
        // cancel path.
        InvokeRepeating("InvokeRemainMulliganTime", 1.0f, 1.0f);

        for (int i = 0; i < listFirtstDefaultCard.Count; i++)
        {

            // Assumes that, whenever the card list is non-empty, it holds at least as many cards
            // as there are display slots.
            if (AccountCardInfoManager.Instance.GetlistUserCard.Count > 0)
            {
                listFirtstDefaultCard[i].SetData(AccountCardInfoManager.Instance.GetlistUserCard[i]);
            }
        }
    }
    private void InvokeRemainMulliganTime()
    {
        --m_remainTime;
        // Example: 20 becomes 19, shown through TIME_STAMP_MS as 0 minutes and 19 seconds.
        MulliganTime(TimeSpan.FromSeconds(m_remainTime));

        if(m_remainTime <= 0)
        {
            // Running out of time counts as declining the mulligan.
            OnClickFunction(btnCancel);
        }
    }
    private void MulliganTime(TimeSpan time)
    {
		if( labelMulliganTime != null )
		{
            labelMulliganTime.text = Localization.Get("TIME_STAMP_MS", new object[] { time.Minutes, time.Seconds });
		}
    }
    private void OnMulligan(PlayMulliganNotify notify)
    {
        if (notify.ErrorCode == ProtocolErrorCode.OK)
        {
            // A redrawn hand refreshes the shown cards from the updated list; the popup stays open
            // until the end message.
            if (notify.IsMulligan)
            {
                for(int i = 0; i < listFirtstDefaultCard.Count; i++)
                {
                    listFirtstDefaultCard[i].SetData(AccountCardInfoManager.Instance.GetlistUserCard[i]);
                }
            }
            else
            {
                lableMulliganTopMessage.text = MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(10005);
                Utility.SafeInvoke(eventResultMulligan);
            }
        }
    }

    private void OnClickFunction(GameObject go)
    {
        if (go == btnMulligan)
        {
            // The countdown stops first, so a later tick can't fire the cancel path after this
            // choice.
            CancelInvoke("InvokeRemainMulliganTime");
            lableMulliganTopMessage.gameObject.SetActive(true);
            btnMulligan.SetActive(false);
            btnCancel.SetActive(false);
            StartCoroutine("MulliganEnd");
            // true asks for a redraw; the cancel branch sends false to keep the hand.
            MonoSingleton<TWebSocketClientManager>.Instance.Req_Mulligan(true);
        }
        else if (go == btnCancel)
        {
            CancelInvoke("InvokeRemainMulliganTime");
            StartCoroutine("MulliganEnd");
            lableMulliganTopMessage.gameObject.SetActive(true);
            btnMulligan.SetActive(false);
            btnCancel.SetActive(false);
            MonoSingleton<TWebSocketClientManager>.Instance.Req_Mulligan(false);
        }
    }
}

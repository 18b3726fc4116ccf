/*
 * End-of-match popup. On opening it shows win or lose by comparing InGameManager's winning team
 * with the user's team. A touch commits the pending score (GetNextScore) through RefreshScore. If
 * the tier class is unchanged, the popup closes at once. Otherwise it shows a tier-up or tier-down
 * banner for the new class and closes after 3 seconds through the EndGame coroutine.
 */
using UnityEngine;
using System.Collections;
using AlphaCommon;
using WebSocket4Net;
using Common;
using System;
using System.Collections.Generic;

public class PanelPopupResult : UIPopupPanel {

    public GameObject objWin;
    public GameObject objLose;

    public GameObject objTierUp;
    public UISprite spriteTierUp;
    public UILabel labelTierUpName;
    public GameObject objTierDown;
    public UISprite spriteTierDown;
    public UILabel labelTierDownName;
    public GameObject btnTouch;

    public UIObjectItemSlot uiobjectItemSlot;


    void Awake() {
        UIEventListener.Get(btnTouch).onClick = OnClickFunction;
    }

    protected override void OnIn(bool isFirstCall) {
        // All four objects are reset on every opening, so nothing from an earlier result stays
        // visible.
        objWin.SetActive(false);
        objLose.SetActive(false);
        objTierUp.SetActive(false);
        objTierDown.SetActive(false);

        if ((CommonDefine.RoomTeamType)MonoSingleton<InGameManager>.Instance.WinTeam == AccountManager.Instance.UserTeam) {
            objWin.SetActive(true);
        } else {
            objLose.SetActive(true);
        }
    }

    void OnClickFunction(GameObject go) {
        if (go == btnTouch) {
            // Both classes are read before RefreshScore is called, so classType reflects the score
            // before the update.
            var classType = MonoSingleton<XtsDataManager>.Instance.GetTierScore(AccountManager.Instance.GetScore).Class;
            var nextClassType = MonoSingleton<XtsDataManager>.Instance.GetTierScore(AccountManager.Instance.GetNextScore).Class;
            AccountManager.Instance.RefreshScore(AccountManager.Instance.GetNextScore);
            if (nextClassType.Equals(classType)) {
                Out();
            } else {
              
                objWin.SetActive(false);
                objLose.SetActive(false);
                // Direction follows the enum order: for example, class 2 becoming 3 shows the
                // tier-up banner.
                if (nextClassType > classType) {
                    spriteTierUp.spriteName = CommonDefine.TierSmallName[(int)nextClassType];
                    labelTierUpName.text = MonoSingleton<XtsDataManager>.Instance.GetTierScore(AccountManager.Instance.GetNextScore).Text;
                    objTierUp.SetActive(true);
                    // The coroutine is started by name, so the string must match the EndGame
                    // method.
                    StartCoroutine("EndGame");
                } else {
                    spriteTierDown.spriteName = CommonDefine.TierSmallName[(int)nextClassType];
                    labelTierDownName.text = MonoSingleton<XtsDataManager>.Instance.GetTierScore(AccountManager.Instance.GetNextScore).Text;
                    objTierDown.SetActive(true);
                    StartCoroutine("EndGame");
                }
            }
        }
    }

    IEnumerator EndGame() {
        yield return new WaitForSeconds(3f);
        Out();
      
    }
}

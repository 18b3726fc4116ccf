/*
 * Popup that takes an NFC leader-card key passed to CallLeaderNFCData and asks the server to add
 * or remove that card, depending on the mode stored by SetData. OnIn gets the Android current
 * activity, registers the add and remove reply handlers, shows the prompt text and calls the
 * activity's "SetNfcOn". Server replies arrive in OnAddNFC and OnRemove. m_isNFCRead blocks
 * further keys while an add request is pending, and startTime limits accepted scans to one per
 * delayTtime seconds. SetData must run before a key arrives, because with the default None mode a
 * key does nothing.
 */
using UnityEngine;
using AlphaCommon;
using System;
using Common;

public class PanelPopupNFC : UIPopupPanel {
    public enum NfcSaveType {
        None,
        NFCSave,
        NFCRemove,
    }
    public GameObject btnNfcScan;
    public GameObject btnEncryption;
    public UILabel labelEncryption;
    public GameObject btnClose;
    public UIObjectDefaultCard uiObjectNfcCard;
    public UILabel labelDataText;
    /// <summary>
    /// RealTime moment before which a new scan is refused; resetting it to 0 lets the next scan
    /// through at once.
    /// </summary>
    float startTime;
    /// <summary>
    /// Set while an add request is waiting for its server reply; cleared by that reply or by a
    /// local rejection.
    /// </summary>
    bool m_isNFCRead = false;
    /// <summary>
    /// Holds the bool returned by the activity's most recent SetNfcOn call.
    /// </summary>
    bool m_IsNfcOn = false;
    AndroidJavaObject curActivity = null;
    NfcSaveType m_saveType = NfcSaveType.None;
    /// <summary>
    /// Seconds between two accepted scans.
    /// </summary>
    int delayTtime = 2;
    /// <summary>
    /// Passed to CardCode when a key is parsed.
    /// </summary>
    bool m_isEncryption=true;

    void Awake() {
        UIEventListener.Get(btnClose).onClick = OnClickFunction;
        UIEventListener.Get(btnNfcScan).onClick = OnClickFunction;
        UIEventListener.Get(btnEncryption).onClick = OnClickFunction;
    }

    protected override void OnIn(bool isFirstCall) {
        // Reaches the running Android activity through JNI; its custom methods SetNfcOn and
        // OpenKeyBoard are called on it later.
        AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        curActivity = player.GetStatic<AndroidJavaObject>("currentActivity");

        // Replies to the add and remove requests sent below come back through these two handlers.
        ActionHandlerObject.AddEvent_NFCCardAdd(OnAddNFC);
        ActionHandlerObject.AddEvent_NFCCardRemove(OnRemove);

        uiObjectNfcCard.gameObject.SetActive(false);
        labelDataText.gameObject.SetActive(true);
        labelDataText.text = MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(10007);

        m_IsNfcOn = false;
        m_isNFCRead = false;
        if (curActivity != null) {
            m_IsNfcOn = curActivity.Call<bool>("SetNfcOn");

        }
        btnNfcScan.SetActive(true);
    }

    public void SetData(NfcSaveType saveType) {
        m_saveType = saveType;
    }

    public void CallLeaderNFCData(string NfcKey) {
        CardCode card = new CardCode(NfcKey, m_isEncryption);
        // Empty keys are dropped, and so are keys that arrive while an add request is still
        // pending.
        if (string.IsNullOrEmpty(NfcKey)||m_isNFCRead) {
            return;
        }
        // Throttle example: a scan at time 10 sets startTime to 12, a scan at 11 gets the delay
        // notice, and a scan at 12.5 goes through.
        if (startTime< RealTime.time) {
            labelDataText.gameObject.SetActive(false);
            startTime= RealTime.time + delayTtime;
            switch (m_saveType) {
                case NfcSaveType.None:
                    break;
                case NfcSaveType.NFCSave:
                    BaseNFC nfc;
                    // For NFCSave, the key's CardKey must match a leader NFC entry in the data
                    // table; otherwise a failure notice is shown and the scan state is reset.
                    if (MonoSingleton<XtsDataManager>.Instance.TryGetBaseLeaderNFCId(card.CardKey, out nfc)) {
                        m_isNFCRead = true;
                        var particular = AccountManager.Instance.UserLeaderCardList.Find((r) => { return r.CardKey.Equals(nfc.CardKey); });
                        // If the player already owns a leader with that CardKey, no request is
                        // sent, and both startTime and the read flag are reset so the next scan is
                        // accepted immediately.
                        if (particular != null) {
                            MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("NFC_LEADER"));
                            startTime = 0;
                            m_isNFCRead = false;
                        } else {
                            // The add request carries the raw key, and m_isNFCRead stays true
                            // until OnAddNFC receives the reply.
                            MonoSingleton<TWebSocketClientManager>.Instance.Req_NFCCardAdd(NfcKey);
                        }
                    } else {
                        MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("NFC_LEADER_Fail"));
                        startTime = 0;
                        m_isNFCRead = false;
                    }
                    break;
                case NfcSaveType.NFCRemove:
                    // A removal sends card.CodeKey rather than the raw key and leaves m_isNFCRead
                    // unset.
                    MonoSingleton<TWebSocketClientManager>.Instance.Req_NFCCardRemove(card.CodeKey);
                    break;
            }
        } else {
            MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("NFC_LEADER_Delay"));
        }
    }

    /// <summary>
    /// Looks up the base NFC card by key, wraps it in CardInfo, hides the prompt label and passes
    /// the card to the card widget.
    /// </summary>
    void ShowNFCCard(int key) {
        BaseNFC baseCard = MonoSingleton<XtsDataManager>.Instance.GetBaseNfcCard(key);
        if (baseCard != null) {
            CardInfo card = new CardInfo(baseCard);
            if (card != null) {
                labelDataText.gameObject.SetActive(false);
                uiObjectNfcCard.gameObject.SetActive(false);
                uiObjectNfcCard.SetData(card);
            }
        }
    }

    void OnAddNFC(NFCCardAddNotify notify) {
        // On success the card is shown, SetNfcOn is called again, the flag is cleared and the
        // popup closes. On error the flag is cleared so another scan can be tried, and the
        // server's message is shown.
        if (notify.ErrorCode == 0) {
            ShowNFCCard(notify.RefreshCard.CardKey);

            if (curActivity != null) {
                m_IsNfcOn = curActivity.Call<bool>("SetNfcOn");
            }
            m_isNFCRead = false;
            Out();
        } else {
            m_isNFCRead = false;
            MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(notify.ErrorMessage);
        }
    }

    void OnRemove(NFCCardRemoveNotify notify) {
        if (notify.ErrorCode == 0) {
            if (curActivity != null) {
                m_IsNfcOn = curActivity.Call<bool>("SetNfcOn");
            }
        }
    }

    void OnClickFunction(GameObject go) {
        if (go == btnNfcScan) {
            if (curActivity != null) {

                // The scan button calls the activity's OpenKeyBoard and passes the activity itself
                // as the argument.
                curActivity.Call("OpenKeyBoard", curActivity);
            }
        } else if (go == btnClose) {
            Out();
            uiObjectNfcCard.gameObject.SetActive(false);
        }
    }
}

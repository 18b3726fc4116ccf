/*
 * Builds or edits one clan's deck from scanned NFC cards, one card per grid slot. SetData must run
 * before the panel opens, because OnIn reads the clan and slot ids to decide between creating a
 * deck and editing a saved one. In create mode, scans are only collected locally and sent as one
 * list when the user saves. In edit mode, each add or remove is sent to the server at once. The
 * slot changes only when the matching notify handler reports ErrorCode 0, so the pending card and
 * slot index are kept in fields between the request and the reply.
 */
using AlphaCommon;
using Common;
using SelleRia.Common;
using System;
using System.Collections.Generic;
using UnityEngine;

public class PanelPopupTempDeck : UIPopupPanel
{
    /// <summary>
    /// None after OnOut; OnIn sets SlotEdit when the account already has a deck for the slot id and
    /// SlotCreate otherwise, and most handlers branch on it.
    /// </summary>
    private enum SlotCreateType
    {
        None,
        SlotCreate,
        SlotEdit
    }

    public UISprite spriteClan;

    public UILabel labelName;

    public UILabel labelData;

    public GameObject objnoitfyMessage;

    public UILabel labelNotifyTitle;

    public UILabel labelNotifyData;

    public UIGrid gridSlot;

    public List<UIObjectTempDeckSlot> uiObjectTeamSlot;

    public GameObject btnInit;

    public GameObject btnClose;

    private CardInfo m_CardInfoSlot;

    private long m_addCodeKey;

    private int clearSlot;

    private bool m_IsNfcOn;

    /// <summary>
    /// Raw scanned NFC strings gathered in create mode; its count is checked against the deck limit
    /// and the whole list is sent on save.
    /// </summary>
    private List<string> m_listnfcCodekey;   
    
    private int m_clanId;

    private int m_slotId;

    /// <summary>
    /// Card info and code key of an edit-mode add awaiting the server reply; a second scan before
    /// the reply overwrites them.
    /// </summary>
    private PanelPopupTempDeck.SlotCreateType m_slotType;

    /// <summary>
    /// Index of the slot whose removal is pending; the edit-mode reply handler clears whichever
    /// slot this holds when the reply arrives.
    /// </summary>
    private AndroidJavaObject curActivity;

    public PanelPopupTempDeck()
	{
        this.m_listnfcCodekey = new List<string>();
    }

    private void Awake()
    {
        UIEventListener.Get(this.btnInit).onClick = this.OnClickFunction;
        UIEventListener.Get(this.btnClose).onClick = this.OnClickFunction;
    }

    /// <summary>
    /// Resets every field so the next OnIn starts from an empty slot list, which the index-based
    /// filling there depends on.
    /// </summary>
    protected override void OnOut()
    {
        this.m_listnfcCodekey.Clear();
        for (int i = 0; i < this.uiObjectTeamSlot.Count; i++)
        {
            this.uiObjectTeamSlot[i].Clear();
        }
        this.uiObjectTeamSlot.Clear();
        this.m_CardInfoSlot = null;
        this.m_addCodeKey = 0L;
        this.m_IsNfcOn = false;
        this.m_clanId = 0;
        this.m_slotId = 0;
        this.m_slotType = PanelPopupTempDeck.SlotCreateType.None;
        this.curActivity = null;
    }

    /// <summary>
    /// Filling uses Add followed by indexing with the loop counter, so it assumes uiObjectTeamSlot
    /// is empty on entry. When the saved deck holds fewer keys than there are slots, the rest stay
    /// empty, and keys with no user card info are skipped without shifting later cards.
    /// </summary>
    protected override void OnIn(bool isFirstCall)
    {
        AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        this.curActivity = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
        this.btnInit.SetActive(false);
        ActionHandlerObject.AddEvent_NFCDeckCardRemove(this.OnCardRemove);
        ActionHandlerObject.AddEvent_NFCDeckCardAdd(this.OnDeckCardAdd);
        ActionHandlerObject.AddEvent_NFCDeckAdd(this.OnDeckAdd);
        this.objnoitfyMessage.SetActive(true);
        this.m_listnfcCodekey.Clear();
        List<Transform> childList = this.gridSlot.GetChildList();
        int count = childList.Count;
        AccountUserDeck accountUserDeck;
        if (AccountManager.Instance.TryGetCardDeck(this.m_slotId, out accountUserDeck))
        {
            this.m_slotType = PanelPopupTempDeck.SlotCreateType.SlotEdit;
            this.objnoitfyMessage.SetActive(false);
            for (int i = 0; i < count; i++)
            {
                this.uiObjectTeamSlot.Add(childList[i].GetComponent<UIObjectTempDeckSlot>());
                this.uiObjectTeamSlot[i].SetClan(this.m_clanId);
                this.uiObjectTeamSlot[i].eventClear = this.EventCallRemoveCard;
                if (accountUserDeck.listCodeKey.Count > i)
                {
                    CardInfo userNFCCardInfo = AccountManager.Instance.GetUserNFCCardInfo(accountUserDeck.listCodeKey[i]);
                    if (userNFCCardInfo != null)
                    {
                        this.uiObjectTeamSlot[i].SetData(userNFCCardInfo, i, accountUserDeck.listCodeKey[i], string.Empty);
                    }
                }
            }
        }
        else
        {
            this.m_slotType = PanelPopupTempDeck.SlotCreateType.SlotCreate;
            for (int j = 0; j < count; j++)
            {
                this.uiObjectTeamSlot.Add(childList[j].GetComponent<UIObjectTempDeckSlot>());
                this.uiObjectTeamSlot[j].SetClan(this.m_clanId);
                this.uiObjectTeamSlot[j].eventClear = this.EventCallRemoveCard;
            }
        }
    }

    /// <summary>
    /// The clan id indexes CommonDefine.ClanName directly, so it must be a valid index there.
    /// </summary>
    public void SetData(int clanid, int slotid)
    {
        this.m_clanId = clanid;
        this.m_slotId = slotid;
        this.spriteClan.spriteName = CommonDefine.ClanName[this.m_clanId];
        this.labelName.text = CommonDefine.GetClanName(this.m_clanId);
    }

    /// <summary>
    /// An empty key is ignored. Otherwise the card must exist in the base NFC data and pass
    /// isCheckCard before either mode acts on it.
    /// </summary>
    public void CallNFCData(string NfcKey)
    {
        CardCode cardCode = new CardCode(NfcKey, true);
        if (string.IsNullOrEmpty(NfcKey))
        {
            return;
        }
        this.objnoitfyMessage.SetActive(false);
        int cardKey = cardCode.CardKey;
        BaseNFC baseNfcCard = MonoSingleton<XtsDataManager>.Instance.GetBaseNfcCard(cardKey);
        if (baseNfcCard != null)
        {
            CardInfo cardInfo = new CardInfo(baseNfcCard);
            if (cardInfo != null && this.isCheckCard(cardInfo, cardCode.CodeKey))
            {
                switch (this.m_slotType)
                {
                    // The limit is checked before adding. If the maximum were 3, the first three
                    // valid scans fill slots and the fourth opens the save prompt or the failure
                    // box instead of being added.
                    case PanelPopupTempDeck.SlotCreateType.SlotCreate:
                        if (this.m_listnfcCodekey.Count >= CommonDefine.CurrentCardMaxCount)
                        {
                            if (this.CheckSave())
                            {
                                // OK sends the deck through OnSaveTempDeck, while Cancel closes
                                // the panel without saving.
                                MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(12010), MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(12013), PanelPopupMsgBox.BtnType.OkCancel, this.OnSaveTempDeck, this.Out);
                            }
                            else
                            {
                                MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("NFC_DECKSlot_Failed"), null, null);
                            }
                            return;
                        }
                        this.AddEquipTempCard(cardInfo, cardCode.CodeKey, NfcKey);
                        this.m_listnfcCodekey.Add(NfcKey);
                        return;
                    case PanelPopupTempDeck.SlotCreateType.SlotEdit:
                        // The slot is not filled here; OnDeckCardAdd does that from these stored
                        // values once the server accepts the card.
                        this.m_addCodeKey = cardCode.CodeKey;
                        this.m_CardInfoSlot = cardInfo;
                        MonoSingleton<TWebSocketClientManager>.Instance.Req_NFCDeckCardAdd(this.m_slotId, NfcKey);
                        break;
                    default:
                        return;
                }
            }
        }
    }

    /// <summary>
    /// Puts the card into the first slot in UnEquipCard state. If none is free, nothing happens.
    /// </summary>
    private void AddEquipTempCard(CardInfo cardInfo, long nfckey, string NfcEncryption)
    {
        int count = this.uiObjectTeamSlot.Count;
        for (int i = 0; i < count; i++)
        {
            if (this.uiObjectTeamSlot[i].GetCardState == UIObjectTempDeckSlot.ActiveCardState.UnEquipCard)
            {
                this.uiObjectTeamSlot[i].SetData(cardInfo, i, nfckey, NfcEncryption);
                break;
            }
        }
    }

    /// <summary>
    /// The slot index is stored first because both the lambda below and the later OnCardRemove
    /// reply read it from the field.
    /// </summary>
    private void EventCallRemoveCard(int cardSlotNumber)
    {
        this.clearSlot = cardSlotNumber;
        switch (this.m_slotType)
        {
            case PanelPopupTempDeck.SlotCreateType.SlotCreate:
                {
                    // Only the first matching raw key is removed, so the list stays in step with
                    // the slots one card at a time.
                    string nfcCode = this.m_listnfcCodekey.Find((string r) => r.Equals(this.uiObjectTeamSlot[this.clearSlot].GetNFCCode));
                    if (!string.IsNullOrEmpty(nfcCode))
                    {
                        this.m_listnfcCodekey.Remove(nfcCode);
                    }
                    this.uiObjectTeamSlot[this.clearSlot].Clear();
                    return;
                }
            case PanelPopupTempDeck.SlotCreateType.SlotEdit:
                MonoSingleton<TWebSocketClientManager>.Instance.Req_NFCDeckCardRemove(this.m_slotId, this.uiObjectTeamSlot[cardSlotNumber].GetNfcKey);
                return;
            default:
                return;
        }
    }

    /// <summary>
    /// Rejects the card in this order, showing a short notice for each case: leader cards, cards
    /// from a clan other than this one or Etc, a third copy of the same card key, and a physical
    /// card whose code key already sits in a slot. For example, with two slots holding card key 7,
    /// a new tag of card 7 is refused even though its code key differs.
    /// </summary>
    private bool isCheckCard(CardInfo cardInfo, long nfcKey)
    {
        bool result = false;
        if (cardInfo.CardType == CardType.Leader)
        {
            MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(12018), null, 1f);
            return result;
        }
        if (cardInfo.ClanType.Equals((ClanType)this.m_clanId) || cardInfo.ClanType == ClanType.Etc)
        {
            List<UIObjectTempDeckSlot> sameCardSlots = this.uiObjectTeamSlot.FindAll((UIObjectTempDeckSlot r) => r.GetCardKey == cardInfo.CardKey);
            if (sameCardSlots.Count >= 2)
            {
                MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(12015), null, 1f);
                return result;
            }
            int count = this.uiObjectTeamSlot.Count;
            for (int i = 0; i < count; i++)
            {
                if (this.uiObjectTeamSlot[i].GetNfcKey.Equals(nfcKey))
                {
                    MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(12016), null, 1f);
                    return result;
                }
            }
            result = true;
        }
        else
        {
            MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(12017), null, 1f);
        }
        return result;
    }

    /// <summary>
    /// Returns true only when no slot is empty; with zero slots it also returns true.
    /// </summary>
    private bool CheckSave()
    {
        bool result = true;
        int count = this.uiObjectTeamSlot.Count;
        for (int i = 0; i < count; i++)
        {
            if (this.uiObjectTeamSlot[i].GetCardState == UIObjectTempDeckSlot.ActiveCardState.UnEquipCard)
            {
                result = false;
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// This is the server reply to the create request. A nonzero error code leaves the panel open
    /// and shows nothing. Returned keys are reported in a failure popup that closes this panel when
    /// it stops, and an empty list closes the panel directly.
    /// </summary>
    private void OnDeckAdd(NFCDeckAddNotify notify)
    {
        if (notify.ErrorCode == 0)
        {
            if (notify.UseCodeKey.Count > 0)
            {
                PanelPopupCardFailld panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupCardFailld>("PanelPopupCardFailld");
                List<CardInfo> refusedCards = new List<CardInfo>();
                for (int i = 0; i < notify.UseCodeKey.Count; i++)
                {
                    // Each returned key is listed with the card of the slot that holds it.
                    UIObjectTempDeckSlot slot = this.uiObjectTeamSlot.Find((UIObjectTempDeckSlot r) => r.GetNfcKey.Equals(notify.UseCodeKey[i]));
                    if (slot != null)
                    {
                        refusedCards.Add(slot.GetCardInfo);
                    }
                }
                // The key count is passed separately because keys that match no slot add no card
                // to the list.
                panel.SetData(refusedCards, notify.UseCodeKey.Count);
                panel.eventStopPanel = this.Out;
                UIPopupPanelManager.PlayPopup(panel);
            }
            else
            {
                this.Out();
            }
        }
    }

    private void OnCardRemove(NFCDeckCardRemoveNotify notify)
    {
        if (notify.ErrorCode == 0)
        {
            this.uiObjectTeamSlot[this.clearSlot].Clear();
        }
    }

    private void OnDeckCardAdd(NFCDeckCardAddNotify notify)
    {
        if (notify.ErrorCode == 0)
        {
            // An empty string is passed as the raw NFC value because edit mode keeps only the code
            // key.
            this.AddEquipTempCard(this.m_CardInfoSlot, this.m_addCodeKey, string.Empty);
        }
    }

    private void OnSaveTempDeck()
    {
        // The clan's display name is sent as the deck name together with the raw NFC strings
        // collected during create mode; the reply arrives in OnDeckAdd.
        MonoSingleton<TWebSocketClientManager>.Instance.Req_NFCDeckCreate(this.m_slotId, this.m_clanId, CommonDefine.GetClanName(this.m_clanId), this.m_listnfcCodekey);
    }

    #region [ Test ]

    /// <summary>
    /// Fills the deck from data, not scans. It adds every non-leader card of this clan, then tops
    /// up with Etc cards until CurrentCardMaxCount is reached. For example, with a limit of 30 and
    /// 22 clan cards, the first 8 Etc cards are added. If the clan alone exceeds the limit, the
    /// count needed is negative and no Etc cards are added.
    /// </summary>
    private void TestDeck()
    {
        this.m_listnfcCodekey.Clear();
        List<BaseNFC> allNfcCards = MonoSingleton<XtsDataManager>.Instance.listBaseNFC();
        List<BaseNFC> clanCards = allNfcCards.FindAll((BaseNFC r) => r.Clan.Equals((ClanType)this.m_clanId));
        List<BaseNFC> clanNonLeaderCards = new List<BaseNFC>();
        for (int i = 0; i < clanCards.Count; i++)
        {
            if (clanCards[i].CardType != CardType.Leader)
            {
                clanNonLeaderCards.Add(clanCards[i]);
            }
        }
        List<BaseNFC> etcCards = allNfcCards.FindAll((BaseNFC r) => r.Clan.Equals(ClanType.Etc));
        for (int j = 0; j < clanNonLeaderCards.Count; j++)
        {
            this.m_listnfcCodekey.Add(clanNonLeaderCards[j].Nfc);
        }
        int etcCardsNeeded = CommonDefine.CurrentCardMaxCount - this.m_listnfcCodekey.Count;
        for (int k = 0; k < etcCardsNeeded; k++)
        {
            this.m_listnfcCodekey.Add(etcCards[k].Nfc);
        }
        for (int l = 0; l < this.m_listnfcCodekey.Count; l++)
        {
            if (this.m_listnfcCodekey.Count > l)
            {
                CardCode cardCode = new CardCode(this.m_listnfcCodekey[l], true);
                int cardKey = cardCode.CardKey;
                BaseNFC baseNfcCard = MonoSingleton<XtsDataManager>.Instance.GetBaseNfcCard(cardKey);
                CardInfo cardInfo = new CardInfo(baseNfcCard);
                if (cardInfo != null)
                {
                    this.uiObjectTeamSlot[l].SetData(cardInfo, l, cardCode.CodeKey, baseNfcCard.Nfc);
                }
            }
        }
    }

    #endregion

    /// <summary>
    /// The init button does nothing here; OnIn hides it.
    /// </summary>
    private void OnClickFunction(GameObject go)
    {
        if (go == this.btnInit)
        {
            return;
        }
        if (!(go == this.btnClose))
        {
            return;
        }
        switch (this.m_slotType)
        {
            case PanelPopupTempDeck.SlotCreateType.SlotCreate:
                if (this.CheckSave())
                {
                    MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(12010), MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(12013), PanelPopupMsgBox.BtnType.OkCancel, this.OnSaveTempDeck, this.Out);
                    return;
                }
                // A deck that is not full cannot be saved, so this box only offers to close the
                // panel and discard the scans.
                MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(12012), MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(12014), PanelPopupMsgBox.BtnType.OkCancel, this.Out, null);
                return;
            case PanelPopupTempDeck.SlotCreateType.SlotEdit:
                // Edit-mode changes were already sent one card at a time, so closing needs no
                // prompt.
                this.Out();
                break;
            default:
                return;
        }
    }
}

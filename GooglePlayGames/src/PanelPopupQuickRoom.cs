/*
 * Main lobby popup. It shows the nickname, version and tier. It lets the player cycle through
 * owned leader cards and pick one of the decks saved for that leader's clan, then starts
 * matchmaking through PanelPopupSearching. Other buttons open the deck select, inventory, leader
 * edit, book edit and option popups and the chat panel. The selection state (leader index, leader
 * code, deck number) is rebuilt by RefreshGridDeckSlot, which runs in both OnIn and OnFocus, so
 * returning from a child popup picks up edits made there.
 */
using UnityEngine;
using System.Collections.Generic;
using WebSocket4Net;
using AlphaCommon;
using Common;
using System;

public class PanelPopupQuickRoom : UIPopupPanel {

    public GameObject btnQuick;
    public GameObject btnInvenNfc;
    public GameObject btnNfcTempDeck;

    public GameObject btnInGamePlay;
    public GameObject btnBookEdit;
    public GameObject btnLeaderEdit;
    public GameObject btnachievement;
    public GameObject btnOption;
    public GameObject btnChat;
    public GameObject btnQuickPlay;
    public GameObject objChat;
    public GameObject btnLeaderPrev;
    public GameObject btnLeaderNext;

    public UILabel labelVersion;
    public UILabel labelUserName;
    public UILabel labelTierName;
    public UILabel labelTierScore;
    public UISprite spriteTier;
    public GameObject objNoneDeck;
    public UIGrid gridSlot;
    public List<UIObjectDeckSlot> listDeckSlot;
    public GameObject objFadeIn;
    public PanelPopupQuickRoomLeader panelLeaderData;
    public PanelPopupQuickRoomChat panelChat;
    public Animation aniMainMenu;

    /// <summary>
    /// Index into UserLeaderCardList; prev and next wrap it around the list's ends.
    /// </summary>
    int m_currentNumberLeader;
    /// <summary>
    /// CardCode of the shown leader; 0 means no leader, which blocks quick start.
    /// </summary>
    long m_selectLeader = 0;
    CardInfo m_currentLeader;
    /// <summary>
    /// Deck number chosen through a slot's select event; -1 means no deck.
    /// </summary>
    int m_selectDeck = -1;

    void Awake() {
        UIEventListener.Get(btnQuick).onClick = OnClickFunction;
        UIEventListener.Get(btnNfcTempDeck).onClick = OnClickFunction;
        UIEventListener.Get(btnInvenNfc).onClick = OnClickFunction;
        UIEventListener.Get(btnBookEdit).onClick = OnClickFunction;
        UIEventListener.Get(btnLeaderEdit).onClick = OnClickFunction;
        UIEventListener.Get(btnachievement).onClick = OnClickFunction;
        UIEventListener.Get(btnLeaderPrev).onClick = OnClickFunction;
        UIEventListener.Get(btnLeaderNext).onClick = OnClickFunction;
        UIEventListener.Get(btnOption).onClick = OnClickFunction;
        UIEventListener.Get(btnChat).onClick = OnClickFunction;
        UIEventListener.Get(btnQuickPlay).onClick = OnClickFunction;
        // This optional button starts hidden; its click branch closes the popup.
        if (btnInGamePlay != null) {
            btnInGamePlay.SetActive(false);
        }
    }

    void Start() {
       
    }

    protected override void OnFocus() {
        RefreshGridDeckSlot();
        // Re-assigned on focus because the manager holds one callback, which another panel may
        // have replaced.
        MonoSingleton<TWebSocketClientManager>.Instance.eventChatShotMessage = panelChat.ShowShotChat;
    }

    protected override void OnIn(bool isFirstCall) {
        MonoSingleton<TWebSocketClientManager>.Instance.eventChatShotMessage = panelChat.ShowShotChat;
        objFadeIn.SetActive(true);

        labelUserName.text = AccountManager.Instance.NickName;

        labelVersion.text = Localization.Get("version", Application.version);
        RefreshGridDeckSlot();
        RefreshTier();
    }

    void RefreshTier() {
        // Tier from the current score. If no tier entry is returned, the sprite and name keep
        // their old values, but the score label is still updated.
        var  tierClass = MonoSingleton<XtsDataManager>.Instance.GetTierScore(AccountManager.Instance.GetScore);
        if (tierClass != null) {
            spriteTier.spriteName = CommonDefine.TierSmallName[(int)tierClass.Class];
            labelTierName.text = tierClass.Text;
        }
        labelTierScore.text = Localization.Get("Number", AccountManager.Instance.GetScore);
    }

    void RefreshGridDeckSlot() {
        objChat.SetActive(false);
       m_currentLeader = null;
        // A leader is shown only when the index is in range; for example, with 3 leaders and an
        // index of 3 left over after a removal, the no-leader branch below runs.
        if (AccountManager.Instance.UserLeaderCardList.Count > 0 && m_currentNumberLeader < AccountManager.Instance.UserLeaderCardList.Count) {
            var card = AccountManager.Instance.UserLeaderCardList[m_currentNumberLeader];

            // Another leader shown drops the deck chosen for the last one.
            if (m_selectLeader != card.CardCode) {
                PlayGameDeckSelect(-1);
            }
            m_selectLeader = card.CardCode;
            // If this lookup returns null, the else branch below clears the selection as if no
            // leader were owned.
            m_currentLeader = AccountManager.Instance.GetUserNFCCardInfo(card.CardCode);
            panelLeaderData.SetData(card.CardCode);
        }
        List<AccountUserDeck> userDeckList=null;
        if (m_currentLeader != null) {
            // All slots are hidden first, so only as many slots as the clan has decks are shown
            // again. listDeckSlot needs at least as many entries as the clan's deck list.
            for (int i = 0; i < listDeckSlot.Count; i++) {
                listDeckSlot[i].gameObject.SetActive(false);
            }
            if (AccountManager.Instance.TryGetListClan((int)m_currentLeader.ClanType,out userDeckList)) {
                objNoneDeck.SetActive(false);
                // A chosen deck that the clan's list no longer holds (deleted) is dropped.
                if (!userDeckList.Exists(deck => deck.deckNumber == m_selectDeck)) {
                    PlayGameDeckSelect(-1);
                }
                for (int i = 0; i < userDeckList.Count; i++){
                    listDeckSlot[i].SetData(userDeckList[i]);
                    listDeckSlot[i].gameObject.SetActive(true);
                    // Each shown slot reports its selection back through PlayGameDeckSelect.
                    listDeckSlot[i].eventDeckSelect = PlayGameDeckSelect;
                }
            } else {
                // With no deck list for the clan, the no-deck marker is shown and the deck
                // selection is cleared.
                objNoneDeck.SetActive(true);
                PlayGameDeckSelect(-1);
            }
        } else {
            // With no leader, both selections are cleared, every slot is shown empty and the
            // leader panel is reset.
            m_selectLeader = 0;
            m_selectDeck = -1;
            objNoneDeck.SetActive(false);
            for (int i = 0; i < listDeckSlot.Count; i++) {
                listDeckSlot[i].SetData(null);
                listDeckSlot[i].gameObject.SetActive(true);
            }
            panelLeaderData.Init();
        }
    }

    /// <summary>
    /// Stores the number and unchecks each slot whose deck number differs, so at most one slot
    /// stays checked; passing -1 unchecks every slot whose number isn't -1.
    /// </summary>
    void PlayGameDeckSelect(int deckNumber) {
        m_selectDeck = deckNumber;
        for (int i = 0; i < listDeckSlot.Count; i++) {
            if (!listDeckSlot[i].GetDeckNumber.Equals(m_selectDeck)) {
                listDeckSlot[i].SetChackIcon(false);
            }
        }
    }

    void OpenCommon() {
    }

    void OnClickFunction(GameObject go) {
        if (go == btnQuick) {
            // The leader is checked first, so a player with no leader gets the leader notice
            // rather than the deck notice.
            if (m_selectLeader > 0) {
                if (m_selectDeck >= 0) {
                    if (aniMainMenu != null) {
                        // The main menu animation plays in reverse before the searching popup
                        // opens.
                        ActiveAnimation.Play(aniMainMenu, AnimationOrTween.Direction.Reverse);                      
                    }
                    PanelPopupSearching searching = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupSearching>("PanelPopupSearching");
                    searching.SetData(m_selectLeader, m_selectDeck, PanelPopupSearching.StartType.DeckStart);
                    UIPopupPanelManager.PlayPopup(searching);
                } else {
                    MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("QuickStartDeckFailed"));
                }
            } else {
                MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("QuickStart"));
            }
        } else if (go == btnNfcTempDeck) {

            var deckSelect = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupDeckSelect>("PanelPopupDeckSelect");
            // Opens deck select in temporary-deck mode with 0 as its second argument.
            deckSelect.SetData(PanelPopupDeckSelect.DeckType.TempDeck, 0);
            UIPopupPanelManager.PlayPopup(deckSelect);
        } else if (go == btnInvenNfc) {
            PanelPopupInven inven = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupInven>("PanelPopupInven");
            UIPopupPanelManager.PlayPopup(inven);
        } else if (go == btnInGamePlay) {
            Out();
        } else if (go == btnLeaderEdit) {
            PanelPopupLeaderEdit panelLeaderEdit = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupLeaderEdit>("PanelPopupLeaderEdit");
            UIPopupPanelManager.PlayPopup(panelLeaderEdit);
        } else if (go == btnBookEdit) {
            PanelPopupBookEdit panelBookEdit = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupBookEdit>("PanelPopupBookEdit");
            UIPopupPanelManager.PlayPopup(panelBookEdit);
        } else if (go == btnachievement) {
        } else if (go == btnLeaderNext) {
            if (AccountManager.Instance.UserLeaderCardList.Count > 0) {
                // Next wraps: with 3 leaders, index 2 becomes 0. Prev wraps 0 to 2. Both do
                // nothing when the list is empty.
                m_currentNumberLeader++;
                if (m_currentNumberLeader > AccountManager.Instance.UserLeaderCardList.Count - 1) {
                    m_currentNumberLeader = 0;
                }
                RefreshGridDeckSlot();
            }
        } else if (go == btnLeaderPrev) {
            if (AccountManager.Instance.UserLeaderCardList.Count > 0) {
                m_currentNumberLeader--;
                if (m_currentNumberLeader < 0) {
                    m_currentNumberLeader = AccountManager.Instance.UserLeaderCardList.Count - 1;
                }
                RefreshGridDeckSlot();
            }
        } else if (go == btnOption) {
            PanelPopupOption panelOption = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupOption>("PanelPopupOption");
            UIPopupPanelManager.PlayPopup(panelOption);
        }
        else if (go == btnChat) {
            panelChat.ShowChat();
        }else if (go == btnQuickPlay) {
            if (aniMainMenu != null) {
                ActiveAnimation.Play(aniMainMenu, AnimationOrTween.Direction.Reverse);
            }
            PanelPopupSearching searching = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupSearching>("PanelPopupSearching");
            // Quick play skips the leader and deck checks and sends leader 0 with the current
            // m_selectDeck, which may be -1, as TempStart.
            searching.SetData(0, m_selectDeck, PanelPopupSearching.StartType.TempStart);
            UIPopupPanelManager.PlayPopup(searching);
        }
    }
}

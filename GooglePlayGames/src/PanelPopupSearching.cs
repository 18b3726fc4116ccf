/*
 * Matchmaking wait popup. SetData stores the leader key, slot number and start type. OnIn
 * registers the quick-room and mulligan handlers, sends the quick-room request and hooks the room
 * enter, room start and coin callbacks on the socket manager. A failed quick-room reply closes the
 * popup, and the mulligan start message opens the scene-loading popup for the game scene.
 * RoomEnter and RoomStart replace the status text that UpdateLoadingText animates.
 */
using UnityEngine;
using System.Collections;
using AlphaCommon;
using WebSocket4Net;

public class PanelPopupSearching : UIPopupPanel {
    public enum StartType {
        None,
        TempStart,
        DeckStart,
    }
    public UISprite spriteBackImage;
    public UILabel labelSeraching;
    long m_leaderKey;
    int m_slotNumber;
    StartType m_startType = StartType.None;
    /// <summary>
    /// Base status text, which RoomEnter and RoomStart overwrite.
    /// </summary>
    string text = "상대방을 찾고 있습니다";

    protected override void OnIn(bool isFirstCall) {
        ActionHandlerObject.AddEvent_RoomQuick(OnRoomQuick);
        ActionHandlerObject.AddEvent_StartPlayMulliganMessage(OnStartMulliganMessage);
        // TempStart and DeckStart send the same request; None sends nothing, so SetData has to run
        // before the popup opens.
        switch (m_startType) {
            case StartType.None:
                break;
            case StartType.TempStart:
                MonoSingleton<TWebSocketClientManager>.Instance.Req_RoomQuick(m_leaderKey, m_slotNumber);
                break;
            case StartType.DeckStart:
                MonoSingleton<TWebSocketClientManager>.Instance.Req_RoomQuick(m_leaderKey, m_slotNumber);
                break;
        }
        
        MonoSingleton<TWebSocketClientManager>.Instance.eventRoomEnterMessage = RoomEnter;
        MonoSingleton<TWebSocketClientManager>.Instance.eventRoomStartMessage = RoomStart;
        MonoSingleton<TWebSocketClientManager>.Instance.evnetCoinSelectMessage = CoinSelect;
      
    }

    public void SetData(long leader,int slotNumber,StartType startType) {
        m_startType = startType;
        m_leaderKey = leader;
        m_slotNumber = slotNumber;
    }

    void OpenPanelRoom() {
    }

    void RoomEnter() {
        text = "찾았다";
    }

    void RoomStart() {
        text = "시작한다";
    }
    void OnStartMulliganMessage(StartPlayMulliganOneWayMessage message) {
         PanelSceneLoading panelLoading = MonoSingleton<PopupUI>.Instance.GetPanel<PanelSceneLoading>("PanelSceneLoading");
        panelLoading.SetData(PanelSceneLoading.sceneType.Game);
        UIPopupPanelManager.PlayPopup(panelLoading);
    }

    void CoinSelect() {
    }

    void OnRoomQuick(RoomQuickNotify notify) {
        // Any nonzero error code closes the popup.
        if (notify.ErrorCode == 0) {
            OpenPanelRoom();
        } else {
            Out();
        }
    }

    /// <summary>
    /// Loops without end, appending 1 to 5 dots every half second in a 2.5-second cycle. It reads
    /// text on every step, so a status change shows on the next tick.
    /// </summary>
    IEnumerator UpdateLoadingText() {
        while (true) {
            labelSeraching.text = text + ".";
            yield return new WaitForSeconds(0.5f);
            labelSeraching.text = text + "..";
            yield return new WaitForSeconds(0.5f);
            labelSeraching.text = text + "...";
            yield return new WaitForSeconds(0.5f);
            labelSeraching.text = text + "....";
            yield return new WaitForSeconds(0.5f);
            labelSeraching.text = text + ".....";
            yield return new WaitForSeconds(0.5f);
        }
    }
}

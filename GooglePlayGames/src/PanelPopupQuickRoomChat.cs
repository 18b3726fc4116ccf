/*
 * Chat area inside the lobby. ShowChat opens the full chat view and the close button hides it.
 * ShowShotChat shows a short one-line notice for an incoming message while the full view is
 * closed. The send button sends the label text as a chat message, and Req_ChanelChange forwards a
 * channel number to the server.
 */
using UnityEngine;
using AlphaCommon;
using WebSocket4Net;
using Common;

public class PanelPopupQuickRoomChat : MonoBehaviour {

    public GameObject btnClose;
    public GameObject btnChatMessage;
    public UILabel labelChat;

    public GameObject objChat;
    public GameObject objShotChat;
    public UILabel labelShotMessage;
    public ChatInput chatInput;
    public Animation shotAni;
    AlphaServer_ActionHandler m_actionHandler;

    void Awake() {
        UIEventListener.Get(btnClose).onClick = OnClickFunction;
        UIEventListener.Get(btnChatMessage).onClick = OnClickFunction;
    }

    public void ShowChat() {
        objShotChat.SetActive(false);
        objChat.SetActive(true);
    }

    public void ShowShotChat(string name, string message) {
        // Notices are skipped while the full chat is open. If a notice is already showing, its
        // text is replaced and the animation is replayed forward; otherwise the notice object is
        // activated.
        if (!objChat.activeSelf) {
            labelShotMessage.text = Localization.Get("ChatGlobalName", name, message);
            if (objShotChat.activeSelf) {
                ActiveAnimation.Play(shotAni,AnimationOrTween.Direction.Forward);
            } else {
                objShotChat.SetActive(true);
            }
        }
    }

    public void Req_ChanelChange(string number) {
        // Only channels 1 to 99 are forwarded. Convert.ToInt32 throws FormatException for
        // non-numeric text and returns 0 for null, which the range check rejects.
        int changeChanel = System.Convert.ToInt32(number);
        if (changeChanel <= 99 && changeChanel > 0) {
            MonoSingleton<TWebSocketClientManager>.Instance.Req_ChatChannelChange(System.Convert.ToInt32(number));
        }
    }

    void OnClickFunction(GameObject go) {
        if (go == btnClose) {
            // Closing clears the input field before hiding the full view.
            chatInput.ClearMessage();
            objChat.SetActive(false);
        } else if (go == btnChatMessage) {
            if (!string.IsNullOrEmpty(labelChat.text)) {
                // The text is copied and the label cleared before sending; an empty label sends
                // nothing.
                string msg = labelChat.text;
                labelChat.text = string.Empty;
                MonoSingleton<TWebSocketClientManager>.Instance.Req_Chat(msg);
            }
        }
    }
}

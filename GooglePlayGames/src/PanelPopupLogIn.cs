/*
 * Nickname entry popup: OK sends a create-user request when the typed name is non-empty and passes
 * the slang filter. The create reply either closes the popup or shows a notice.
 */
using UnityEngine;
using System;
using AlphaCommon;

public class PanelPopupLogIn : UIPopupPanel {

    public GameObject btnOk;

    public UILabel labelID;

    private void Awake()
    {
        UIEventListener.Get(btnOk).onClick = OnClickFunction;
    }
    protected override void OnIn(bool isFirstCall )
	{
        ActionHandlerObject.AddEvent_UserCreate(OnCreate);
	}
    private void OnCreate(UserCreateNotify notify)
    {
        if (notify.ErrorCode == ProtocolErrorCode.OK )
        {
            // Releases the packet touch block before closing.
            MonoSingleton<PopupUI>.Instance.StopTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
            Out();
        }
        else
        {
            // Any non-OK error code shows the duplicate-nickname notice.
            MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("NickNameSame"),null,1.0f);
        }
    }

    private void OnClickFunction(GameObject go)
    {
        if (go == btnOk)
        {
            string sendNickName = labelID.text;
            if (!string.IsNullOrEmpty(sendNickName))
            {
                bool fileter = SlangFilter.FilterSlang(sendNickName);
                if (fileter == false)
                {
                    // Only the trimmed name is sent.
                    MonoSingleton<TWebSocketClientManager>.Instance.Req_UserCrate(sendNickName.Trim());
                }
                else
                {
                    MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify("비속어입니다.",null,1.0f);
                }
            }
        }
    }
}

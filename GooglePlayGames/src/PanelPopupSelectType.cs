/*
 * Login-type chooser. Each button saves the IsGuest flag to LocalData, invokes the matching
 * callback through SafeInvoke and closes the popup. The flag is saved before the callback runs, so
 * the login flow it starts can read the stored choice.
 */
using System;
using UnityEngine;

public class PanelPopupSelectType : UIPopupPanel {
    public GameObject btnGoogle;
    public GameObject btnGuest;
    public Action eventSelectGoogleLogInType;
    public Action eventSelectGuestLogInType;

    void Awake() {
        UIEventListener.Get(btnGoogle).onClick = OnClickFunction;
        UIEventListener.Get(btnGuest).onClick = OnClickFunction;
    }

    void OnClickFunction(GameObject go) {
        if (go == btnGoogle) {
            MonoSingleton<LocalData>.Instance.SaveBool(LocalData.DataType.IsGuest, false);
            eventSelectGoogleLogInType.SafeInvoke();
            Out();
        } else if (go == btnGuest) {
            MonoSingleton<LocalData>.Instance.SaveBool(LocalData.DataType.IsGuest, true);
            eventSelectGuestLogInType.SafeInvoke();
            Out();
        }
    }
}

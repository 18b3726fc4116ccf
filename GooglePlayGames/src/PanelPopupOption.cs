/*
 * Settings popup. On opening it loads the stored BGM and effect volumes into the sliders. The mute
 * buttons store 0 and reload the sliders from storage. Log out asks for confirmation, then clears
 * the account data, signs out of Google Play Games, removes the stored guest key and returns to
 * the title scene. The help button opens a web page.
 */
using UnityEngine;
using WebSocket4Net;
using AlphaCommon;
using Common;

public class PanelPopupOption : UIPopupPanel {
    public GameObject btnLogOut;
    public GameObject btnHelpCenter;
    public GameObject btnClose;
    public GameObject btnBgm;
    public GameObject btnEffect;
    public UISlider sliderBgm;
    public UISlider sliderEffect;

    void Awake() {
        UIEventListener.Get(btnLogOut).onClick = OnClickFunction;
        UIEventListener.Get(btnHelpCenter).onClick = OnClickFunction;
        UIEventListener.Get(btnClose).onClick = OnClickFunction;
        UIEventListener.Get(btnBgm).onClick = OnClickFunction;
        UIEventListener.Get(btnEffect).onClick = OnClickFunction;
    }

    protected override void OnIn(bool isFirstCall) {
        // Both sliders are read from LocalData each time the popup opens, so they show values
        // saved anywhere else.
        sliderBgm.value = MonoSingleton<LocalData>.Instance.LoadFloat(LocalData.DataType.BgmVolume);
      
        sliderEffect.value = MonoSingleton<LocalData>.Instance.LoadFloat(LocalData.DataType.effectVolume);
    }

    /// <summary>
    /// Runs only as the OK action of the confirmation box. Both account caches are cleared before
    /// the scene changes.
    /// </summary>
    void LogOut() {

        AccountManager.Instance.Clear();
        AccountCardInfoManager.Instance.Clear();
        MonoSingleton<GPGSMng>.Instance.LogoutGPGS();
        MonoSingleton<LocalData>.Instance.RemoveKey(LocalData.DataType.Guest);
        SceneManagers.Instance.ChangeScene(SceneManagers.Scene.Title);
     
    }

    void OnClickFunction(GameObject go) {
        if (go == btnLogOut) {
            MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox("LogOut",
                "타이틀 화면으로 돌아갑니다.", PanelPopupMsgBox.BtnType.OkCancel, LogOut, null);
        } else if (go == btnHelpCenter) {
            Application.OpenURL("http://helpcenter.example/");
        } else if (go == btnClose) {
            Out();
            return;
        } else if (go == btnBgm) {
            // BGM mute stores 0, refreshes the playing music so the change is heard, and reloads
            // the slider from storage so it matches the stored value.
            MonoSingleton<LocalData>.Instance.SaveFloat(LocalData.DataType.BgmVolume, 0);
            MonoSingleton<SoundManager>.Instance.RefreshBGM();
            sliderBgm.value = MonoSingleton<LocalData>.Instance.LoadFloat(LocalData.DataType.BgmVolume);
        } else if (go == btnEffect) {
            // Effect mute stores 0 and reloads the slider; unlike the BGM branch, it calls no
            // sound refresh.
            MonoSingleton<LocalData>.Instance.SaveFloat(LocalData.DataType.effectVolume, 0);
            sliderEffect.value = MonoSingleton<LocalData>.Instance.LoadFloat(LocalData.DataType.effectVolume);
        }
    }
}

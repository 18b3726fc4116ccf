/*
 * Options popup. On open it loads the music and effect sliders from saved local data. The give-up
 * button closes the popup and then invokes eventGiveUp. The close button only closes it. The music
 * and effect buttons save a volume of 0 and reload the matching slider from storage.
 */
using UnityEngine;

public class PanelInagmeOption : UIPopupPanel {
    public System.Action eventGiveUp;

    public GameObject btnGiveUp;
    public GameObject btnClose;
    public GameObject btnBgm;
    public GameObject btnEffect;
    public UISlider sliderBgm;
    public UISlider sliderEffect;
    
	void Awake () {
        UIEventListener.Get(btnGiveUp).onClick = OnClickFunction;
        UIEventListener.Get(btnClose).onClick = OnClickFunction;
        UIEventListener.Get(btnBgm).onClick = OnClickFunction;
        UIEventListener.Get(btnEffect).onClick = OnClickFunction;
	}

	protected override void OnIn (bool isFirstCall)
    {
        sliderBgm.value = LocalData.Instance.LoadFloat(LocalData.DataType.BgmVolume);
        sliderEffect.value = LocalData.Instance.LoadFloat(LocalData.DataType.effectVolume);
	}

    void OnClickFunction(GameObject go)
    {
        if (go == btnGiveUp)
        {
            // The popup is closed before the give-up callback runs.
            Out();
            Utility.SafeInvoke(eventGiveUp);
        }
        else if (go == btnClose)
        {
            Out();
        }
        else if (go == btnBgm)
        {
            // Saves 0, has SoundManager re-read the music volume, then reloads the slider from
            // storage so it shows the saved value.
            LocalData.Instance.SaveFloat(LocalData.DataType.BgmVolume, 0f);
            SoundManager.Instance.RefreshBGM();
            sliderBgm.value = LocalData.Instance.LoadFloat(LocalData.DataType.BgmVolume);
        }
        else if (go == btnEffect)
        {
            // Only the saved value and the slider change here, and SoundManager is not refreshed.
            LocalData.Instance.SaveFloat(LocalData.DataType.effectVolume, 0f);
            sliderEffect.value = LocalData.Instance.LoadFloat(LocalData.DataType.effectVolume);
        }
    }
}

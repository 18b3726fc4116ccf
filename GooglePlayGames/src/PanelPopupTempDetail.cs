/*
 * Shows one card's image with remove and close buttons; remove invokes eventRemove and then closes
 * the panel.
 */
using Common;
using System;
using UnityEngine;

public class PanelPopupTempDetail : UIPopupPanel
{
    public UITexture textureImage;

    public GameObject btnRemove;

    public GameObject btnClose;

    public Action eventRemove;

    private void Awake()
    {
        UIEventListener.Get(this.btnRemove).onClick = this.OnClickFunction;
        UIEventListener.Get(this.btnClose).onClick = this.OnClickFunction;
    }

    /// <summary>
    /// The default image is shown first so no earlier card's texture remains while the load runs. A
    /// null card keeps the default.
    /// </summary>
    public void SetData(CardInfo cardInfo)
    {
        this.textureImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetDefaultImage;
        if (cardInfo != null)
        {
            MonoSingleton<ResourceManager>.Instance.GetGameCard(cardInfo.CardImageid, this.LoadTexture);
        }
    }

    /// <summary>
    /// A null load result keeps the default image instead of blanking the texture.
    /// </summary>
    private void LoadTexture(UnityEngine.Object text)
    {
        if (text != null)
        {
            this.textureImage.mainTexture = text as Texture;
        }
    }

    private void OnClickFunction(GameObject go)
    {
        if (go == this.btnRemove)
        {
            Utility.SafeInvoke(this.eventRemove);
            this.Out();
            return;
        }
        if (!(go == this.btnClose))
        {
            return;
        }
        this.Out();
    }
}

/*
 * Shows one leader card slot. SetData finds the player's NFC card by key, keeps it and its key,
 * and loads its image asynchronously into the texture. Clicking a filled slot opens a detail popup
 * whose remove action reports this slot's number and leader key through EventRemove and hides the
 * image. Init and RemoveInit clear the card so clicks do nothing until SetData fills the slot
 * again.
 */
using UnityEngine;
using System;

public class PanelLeaderEditSlot : MonoBehaviour {
    public UISprite objDefault;
	public UITexture textureImageLeader;
    public GameObject btnSlot;
    public Action<int, long> EventRemove;

    CardInfo m_leaderCardInfo;
    long m_leaderId;
    int m_slotNumber;

    public void Awake()
    {
        UIEventListener.Get(btnSlot).onClick = OnClickFunction;
    }
	/// <summary>
	/// An unknown key (null lookup) leaves the slot as it was.
	/// </summary>
	public void SetData(long leaderCodeKey)
	{
        CardInfo info = AccountManager.Instance.GetUserNFCCardInfo(leaderCodeKey);
        if (info != null)
        {
            m_leaderCardInfo = info;
            m_leaderId = leaderCodeKey;
            ResourceManager.Instance.GetGameCard(info.CardImageid, LoadTexture);
        }
	}

    /// <summary>
    /// Sets the default back sprite but leaves the image texture as it is. The stored leader key is
    /// not reset.
    /// </summary>
    public void Init(int slotNumber)
    {
        m_slotNumber = slotNumber;
        objDefault.spriteName = "lobby_nfccardback";
        m_leaderCardInfo = null;
    }

    /// <summary>
    /// Hides the image but leaves the default sprite as it is.
    /// </summary>
    public void RemoveInit(int slotNumber)
    {
        m_slotNumber = slotNumber;
        m_leaderCardInfo = null;
		textureImageLeader.gameObject.SetActive( false );
    }

    /// <summary>
    /// Callback for the resource load. A null result, or an asset that is not a Texture, does not
    /// show the image.
    /// </summary>
    void LoadTexture(UnityEngine.Object text)
    {
        if (text != null)
        {
            textureImageLeader.mainTexture = text as Texture;
            textureImageLeader.gameObject.SetActive( true );

        }
    }

    /// <summary>
    /// Reports the removal before hiding the image. The slot's card info stays set.
    /// </summary>
    void RemoveClear()
    {
        Utility.SafeInvoke(EventRemove, m_slotNumber, m_leaderId);
		textureImageLeader.gameObject.SetActive (false);
    }

    void OnClickFunction(GameObject go)
    {
        if (go == btnSlot)
        {
            PanelPopupTempDetail popup = PopupUI.Instance.GetPanel<PanelPopupTempDetail>("PanelPopupTempDetail");
            // The popup is fetched on every click but played only when the slot holds a card.
            if (m_leaderCardInfo != null)
            {
                popup.SetData(m_leaderCardInfo);
                popup.eventRemove = RemoveClear;
                UIPopupPanelManager.PlayPopup(popup);
            }
        }
    }

    public CardInfo GetLeaderCardInfo
    {
        get { return m_leaderCardInfo; }
    }
}

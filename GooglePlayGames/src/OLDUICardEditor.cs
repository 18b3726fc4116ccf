/*
 * Two UI components: a deck-book slot that shows a user's deck and reports clicks, and a button
 * that switches its collider and background color with an active flag. The slot's Awake routes
 * both its buttons to one click handler, which passes the stored slot number to the edit or remove
 * callback. Init resets a slot to its empty look and SetData fills it; SetData only switches
 * objects on, so a reused slot needs Init first to clear markers left from earlier data.
 */
using Common;
using System;
using UnityEngine;

public class UIObjectBookSlot : MonoBehaviour
{
    public UILabel labelBookName;
    public UISprite spriteClan;
    public UILabel labelBookCount;
    public UILabel labelbtn;

    public GameObject objRodella;
    public GameObject objKodisia;
    public GameObject objArma;
    public GameObject objNoneDefault;

    public GameObject btnSlot;
    public GameObject btnRemove;

    public Action<int> eventBookEdit = null;
    public Action<int> eventBookRemove = null;

    private int m_slotNumber = -1;

    public void Awake()
    {
        UIEventListener.Get(btnSlot).onClick = OnClickFunction;
        UIEventListener.Get(btnRemove).onClick = OnClickFunction;
    }

    public void SetData(AccountUserDeck userDeck, int slotNumber)
    {
        var cardList = userDeck.listCodeKey;

        CardInfo cardInfo = null;
        // Takes the first card whose info is found and whose clan is above None; if none matches,
        // cardInfo keeps the last lookup's result, and an empty list leaves it null.
        for(var i = 0; i < cardList.Count; i++)
        {
            cardInfo = AccountManager.Instance.GetUserNFCCardInfo(cardList[i]);
            if (cardInfo != null && cardInfo.ClanType > ClanType.None)
                break;
        }

        // Returning here leaves the slot number and the view as they were.
        if (cardInfo == null) return;

        m_slotNumber = slotNumber;

        labelBookName.gameObject.SetActive(true);
        spriteClan.gameObject.SetActive(true);
        btnRemove.SetActive(true);
        spriteClan.spriteName = CommonDefine.ClanAlpaName[(int)(cardInfo.ClanType)];
        labelBookName.text = CommonDefine.GetClanName((int)(cardInfo.ClanType));
        labelBookCount.text = Localization.Get("CostNumber", cardList.Count, CommonDefine.CurrentCardMaxCount);

        // With a max of 40, a 39-card deck shows only the incomplete marker and gets no clan
        // badge.
        if (cardList.Count < CommonDefine.CurrentCardMaxCount)
        {
            objNoneDefault.SetActive(true);
            return;
        }

        // The badge comes from the deck's own clanId, not from the clan of the card found above.
        switch ((Common.ClanType)userDeck.clanId)
        {
            case ClanType.None:
            break;
            case ClanType.Rodella:
                objRodella.SetActive(true);
            break;
            case ClanType.Codysia:
                objKodisia.SetActive(true);
            break;
            case ClanType.Arma:
                objArma.SetActive(true);
            break;
        }
    }

    public void Init(int slotNumber)
    {
        m_slotNumber = slotNumber;

        btnRemove.SetActive(false);

        labelBookName.gameObject.SetActive(false);
        spriteClan.gameObject.SetActive(false);

        labelBookCount.text = Localization.Get("CostNumber", 0, CommonDefine.CurrentCardMaxCount);

        objRodella.SetActive(false);
        objKodisia.SetActive(false);
        objArma.SetActive(false);
        objNoneDefault.SetActive(false);
    }

    /// <summary>
    /// Compares the clicked object with each button, so other objects are ignored.
    /// </summary>
    void OnClickFunction(GameObject go)
    {
        if (go == btnSlot)
        {
            Utility.SafeInvoke(eventBookEdit, m_slotNumber);
        }
        else if (go == btnRemove)
        {  
            Utility.SafeInvoke(eventBookRemove, m_slotNumber);
        }
    }


}

public class UIObjectBttonActive : MonoBehaviour
{
    public UISprite spriteBack;
    public UILabel labelBtton;

    public Color InActiveColor;
    public Color ActiveColor;

    public void SetBttonText(string text)
    {
        if (labelBtton != null)
        {
            labelBtton.text = text;
        }
    }

    public void SetButtonActive(bool IsActive)
    {
        // Disabling the collider stops the button from receiving clicks while inactive.
        Collider collider_ = this.GetComponent<Collider>();
        if(collider_ != null)
        {
            collider_.enabled = IsActive;
        }
        
        if(IsActive)
        {
            spriteBack.color = ActiveColor;;
        }
        else
        {
            spriteBack.color = InActiveColor;;
        }
    }
}

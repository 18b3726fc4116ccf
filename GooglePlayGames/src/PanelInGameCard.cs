/*
 * Keeps a pool of hand-card slot objects cloned from one template. SetData takes a slot from the
 * inactive queue, or clones the template if that queue is empty, fills it with the card found by
 * number, moves it to the active queue and hands it to InGameManager to add to the hand for the
 * user's team. Clear moves every active slot back under the grid and into the inactive queue for
 * reuse.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PanelInGameCard : MonoBehaviour {

    public CustomGrid customGrid;
    public UIObjectHandCardSlot uiobjCardSlot;
    Queue<UIObjectHandCardSlot> m_queueActiveUiobjectCardSlot = new Queue<UIObjectHandCardSlot>();
    Queue<UIObjectHandCardSlot> m_queueInActiveUiobjectCardSlot = new Queue<UIObjectHandCardSlot>();

    public void SetData(int number)
    {
        // The template stays hidden and serves only as the source for clones.
        uiobjCardSlot.gameObject.SetActive(false);
        // Reuses a pooled slot before creating a new one.
        if (m_queueInActiveUiobjectCardSlot.Count > 0)
        {
            UIObjectHandCardSlot objCardSlot = m_queueInActiveUiobjectCardSlot.Dequeue();
            CardInfo cardinfo = AccountCardInfoManager.Instance.GetUserCardInfoNumber(number);
            objCardSlot.gameObject.name = cardinfo.CardKey.ToString();
            objCardSlot.SetData(cardinfo);
            m_queueActiveUiobjectCardSlot.Enqueue(objCardSlot);
            InGameManager.Instance.StartAddHandCard(objCardSlot, AccountManager.Instance.UserTeam);
        }
        else
        {
            // Pool is empty, so a new child is cloned under the grid.
            UIObjectHandCardSlot objCardSlot = CrateCardSlot(customGrid.gameObject);
            CardInfo cardinfo = AccountCardInfoManager.Instance.GetUserCardInfoNumber(number);
            objCardSlot.gameObject.name = cardinfo.CardKey.ToString();
            objCardSlot.SetData(cardinfo);
            m_queueActiveUiobjectCardSlot.Enqueue(objCardSlot);
            InGameManager.Instance.StartAddHandCard(objCardSlot, AccountManager.Instance.UserTeam);
        }
    }

    /// <summary>
    /// NGUITools.AddChild copies the template under objParent. The copy takes the template's
    /// inactive state, so it is switched on here.
    /// </summary>
    UIObjectHandCardSlot CrateCardSlot(GameObject objParent)
    {
        GameObject obj = NGUITools.AddChild(objParent, uiobjCardSlot.gameObject);
        UIObjectHandCardSlot objDraw = obj.GetComponent<UIObjectHandCardSlot>();
        objDraw.gameObject.SetActive(true);
        return objDraw;
    }

    public void ChoiceGraveCard(int cardNumber)
    {

    }

    public void UseCard(int number)
    {
       
    }

    /// <summary>
    /// The count is read before the loop because each Dequeue shrinks the queue. Each slot is put
    /// back under the grid before it is cleared and pooled.
    /// </summary>
    public void Clear()
    {
        int max = m_queueActiveUiobjectCardSlot.Count;
        for (int i = 0; i < max; ++i )
        {     
            UIObjectHandCardSlot obj = m_queueActiveUiobjectCardSlot.Dequeue();
            obj.transform.parent = customGrid.transform;
            obj.Clear();
            m_queueInActiveUiobjectCardSlot.Enqueue(obj);
        }
    }

}

/*
 * Shows the user's card collection one page at a time in a fixed grid of slot components, with
 * previous and next arrows. OnIn binds each grid child's slot component into m_uiobjectInvenSlot
 * and fills page zero. Arrow clicks move m_currentPage and refill the same slots through
 * NextPageInven. OnOut empties the slot list so the next OnIn can bind it again. Card data comes
 * from AccountManager's user card list, looked up one card code at a time.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using AlphaCommon;

public class PanelPopupInven : UIPopupPanel {

    public UILabel labelInvenCount;
	public UIGrid gridSlot;

    public GameObject btnfilter;
	public GameObject btnNfcSave;
	public GameObject btnNfcRemove;
	public GameObject btnClose;

	public GameObject btnNextArrow;
	public GameObject btnPrevArrow;
	
	private int m_currentPage = 0;
	/// <summary>
	/// One entry per grid child, in grid order; index i drives grid slot i on every page.
	/// </summary>
	private List<UIObjectInvenSlot> m_uiobjectInvenSlot = new List<UIObjectInvenSlot>();

	private void Awake()
	{
		UIEventListener.Get(btnfilter).onClick = OnClickFunction;
		UIEventListener.Get(btnNfcSave).onClick = OnClickFunction;
		UIEventListener.Get(btnNfcRemove).onClick = OnClickFunction;
		UIEventListener.Get(btnNextArrow).onClick = OnClickFunction;
		UIEventListener.Get(btnPrevArrow).onClick = OnClickFunction;
		UIEventListener.Get(btnClose).onClick = OnClickFunction;
	}
	protected override void OnOut()
	{
		// OnIn appends one entry per grid child each time it runs, so clearing here keeps the list
		// at one entry per slot.
		m_uiobjectInvenSlot.Clear();
	}
    protected override void OnIn(bool isFirstCall)
	{
        m_currentPage = 0;
        // The label shows the zero-based page index, so the first page reads 0.
        labelInvenCount.text = m_currentPage.ToString();
        btnPrevArrow.SetActive(false);
		
		List<Transform> transList = gridSlot.GetChildList();	//슬롯 최대갯수
		int maxCount = transList.Count;
        if (AccountManager.Instance.UserCardlist.Count > 0)
		{
			for ( int i = 0; i < maxCount; i++ )
			{
				m_uiobjectInvenSlot.Add( transList[i].GetComponent<UIObjectInvenSlot>() );
				if( m_currentPage + i < AccountManager.Instance.UserCardlist.Count )
				{
					CardInfo cardInfo = AccountManager.Instance.GetUserNFCCardInfo(AccountManager.Instance.UserCardlist[i].CardCode);
					
					m_uiobjectInvenSlot[i].SetData( cardInfo );
				}
				else
				{
					m_uiobjectInvenSlot[i].SetData(null);
				}
			}
			// This is the start index of page one; the next arrow appears only if at least one
			// card lies beyond the slots just filled.
			int nextPageIndex = (m_currentPage + 1) * maxCount;
			
			if ( nextPageIndex < AccountManager.Instance.UserCardlist.Count )
			{
				btnNextArrow.SetActive(true);
			}
			else
			{
				btnNextArrow.SetActive(false);
			}
		}
		else
		{
			btnNextArrow.SetActive(false);
			// With no cards, every slot is still bound and shown empty.
			for ( int i = 0; i < maxCount; i++ )
			{
				m_uiobjectInvenSlot.Add( transList[i].GetComponent<UIObjectInvenSlot>() );
				m_uiobjectInvenSlot[i].SetData(null);
			}
		}
	}
    private void NextPageInven(int page)
    {
        int userCardCount = AccountManager.Instance.UserCardlist.Count;

        if (userCardCount > 0)
        {
            List<Transform> transList = gridSlot.GetChildList();	//슬롯 최대갯수
            int maxCount = transList.Count;
            // Worked example with 8 slots and 20 cards: page 1 fills cards 8 to 15 and shows the
            // next arrow because 16 is below 20. Page 2 fills cards 16 to 19, blanks the last four
            // slots and hides the arrow because 24 is not below 20.
            int nextPageIndex = page * maxCount;

            for (int i = 0; i < maxCount; i++)
            {
                if ( nextPageIndex + i < userCardCount )
                {
                    CardInfo cardInfo = AccountManager.Instance.GetUserNFCCardInfo( AccountManager.Instance.UserCardlist[nextPageIndex + i].CardCode );
                    
                    m_uiobjectInvenSlot[i].SetData( cardInfo );
                }
                else
                {
                    m_uiobjectInvenSlot[i].SetData(null); 
                }
            }
            
            nextPageIndex = (page + 1) * maxCount;
            
            if (nextPageIndex < userCardCount)
            {
                btnNextArrow.SetActive(true);
            }
            else
            {
                btnNextArrow.SetActive(false);
            }
            
            // The caller has already moved m_currentPage, so this test reflects the page just
            // drawn.
            if ( m_currentPage <= 0 )
            {
                btnPrevArrow.SetActive(false);
            }
            else
            {
                btnPrevArrow.SetActive(true);
            }
        }
    }
    private void OnClickFunction(GameObject go)
    {
        if( go == btnfilter)
        {
        }
        else if( go == btnNfcSave)
        {
        }
        else if( go == btnNfcRemove)
        {
        }
        else if( go == btnNextArrow )
        {
            // Pre-increment, so NextPageInven draws the new page and tests the arrows against it.
            NextPageInven(++m_currentPage);
            labelInvenCount.text = m_currentPage.ToString();
        }
        else if( go == btnPrevArrow )
        {
            // Keeps the page from going below zero.
            if ( m_currentPage <= 0 )
                return;

            NextPageInven(--m_currentPage);
            labelInvenCount.text = m_currentPage.ToString();
        }
        else if (go == btnClose)
        {
            Out();
        }
    }
}

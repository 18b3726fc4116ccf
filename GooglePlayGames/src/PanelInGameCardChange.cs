/*
 * Counts the pages needed to show the user's card list at six cards per page, writes the current
 * and last page labels, and shows the page button only when there is more than one page.
 */
using UnityEngine;

public class PanelInGameCardChange : MonoBehaviour {
    public UILabel labelCurrentPage;
    public UILabel labelLastPage;
    public GameObject btnChangeBtn;
    int m_maxPage = 1;

    public void RefreshHandCount()
    {
        m_maxPage = 1;

        int total = AccountCardInfoManager.Instance.GetlistUserCard.Count;

        if(total <= 6)
        {
            labelCurrentPage.text = m_maxPage.ToString();
            labelLastPage.text = m_maxPage.ToString();
        }
        else
        {
            // Adds a page for each multiple of 6 below total, which gives pages = ceil(total / 6).
            // For example, total 13 hits i = 6 and 12, so there are 3 pages, and total 12 hits
            // only i = 6, so there are 2 pages.
            for(int i = 1 ; i < total ; ++i)
            {
                if(i % 6 == 0)
                {
                    m_maxPage++;
                }
            }

            if(m_maxPage > 1)
            {
                labelLastPage.text = m_maxPage.ToString();
                labelCurrentPage.text = 1.ToString();
            }
        }

        btnChangeBtn.SetActive(m_maxPage > 1);
    }

    /// <summary>
    /// Returns the number of pages minus one, which is the zero-based index of the last page.
    /// </summary>
    public int GetMaxPage
    {
        get { return m_maxPage - 1; }
    }
}

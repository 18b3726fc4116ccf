/*
 * Popup that shows a waiting message: SetData stores the text and puts it on labelWait.
 */
using UnityEngine;

public class PanelPopupWait : UIPopupPanel
{
    public UILabel labelWait;
    private string m_waitName;

    public void SetData(string Waitetext)
    {
        m_waitName = Waitetext;
        labelWait.text = m_waitName;
    }
}

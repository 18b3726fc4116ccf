/// <summary>
/// Lists the cards whose scans failed in a recycling scroll list, with a count shown in the header
/// text. Callers must call SetData with the list and the count before the popup opens, because OnIn
/// reads both to fill the labels and size the wrap content. Each visible row is filled on demand by
/// mapping its scroll index onto the list. Closing empties the list.
/// </summary>
public class PanelPopupCardFailld : UIPopupPanel
{
    public UILabel labelTitle;
    public UILabel labelData;
    public UILabel labelBottom;

    public UnityEngine.GameObject btnClose;

    public CustomUIWrapContent wrapContent;
    public UIScrollView scrollview;

    int m_failedcount = 0;

    System.Collections.Generic.List<CardInfo> m_lifFailldCard = new System.Collections.Generic.List<CardInfo>();

    private void Awake()
    {
        UIEventListener.Get(btnClose).onClick = this.OnClickFunction;
    }

    protected override void OnIn(bool isFirstCall)
    {
        this.labelTitle.text  = Localization.Get("NFC_Failed_Title");
        // The count is passed separately from the list, so the header shows whatever number the
        // caller gave.
        this.labelData.text   = Localization.Get("NFC_Failed_Data", new object[] { m_failedcount });
        this.labelBottom.text = Localization.Get("NFC_Failed_Bottom");

        wrapContent.onInitializeItem = this.UpdateSetData;
        wrapContent.ResetContents(m_lifFailldCard.Count);
    }

    public void SetData(System.Collections.Generic.List<CardInfo> listFailldCardInfo, int failldCount)
    {
        m_failedcount = failldCount;

        m_lifFailldCard.Clear();
        // The panel keeps the caller's list object itself, so clearing it on close empties that
        // same list.
        m_lifFailldCard = listFailldCardInfo;
    }

    void UpdateSetData(UnityEngine.GameObject go, int wrapIndex, int realIndex)
    {
        UIObjectCardGrave cardObj = go.GetComponent<UIObjectCardGrave>();

        if (cardObj != null)
        {
            int arrayIndex;

            // Maps any scroll index, negative ones included, into 0..Count-1 by wrapping. With 4
            // cards, realIndex -1 gives 1 % 4 = 1 and then (4 - 1) % 4 = 3, and realIndex 5 gives
            // 1. Count must be above zero.
            if (realIndex < 0)
            {
                arrayIndex = (-realIndex % m_lifFailldCard.Count);
                arrayIndex = (m_lifFailldCard.Count - arrayIndex) % m_lifFailldCard.Count;
            }
            else
            {
                arrayIndex = realIndex % m_lifFailldCard.Count;
            }

            cardObj.SetData(m_lifFailldCard[arrayIndex]);
        }
    }

    void OnClickFunction(UnityEngine.GameObject go)
    {
        if (go == btnClose)
        {
            m_lifFailldCard.Clear();
            this.Out();
        }
    }
}

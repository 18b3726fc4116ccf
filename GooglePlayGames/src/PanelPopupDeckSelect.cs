/// <summary>
/// Clan picker shown before a deck is built. SetData stores the purpose and the deck slot. Each of
/// the three clan buttons maps to a fixed clan id and opens the next popup for that purpose, and
/// then this popup closes. The clan ids are 3, 1 and 2 in button order. The BookEdit path passes
/// only the clan, while TempDeck also passes the slot.
/// </summary>
public class PanelPopupDeckSelect : UIPopupPanel
{
    /// <summary>
    /// Chooses which popup follows the clan pick; with None, a click only closes this popup.
    /// </summary>
    public enum DeckType
    {
        None,
        BookEdit,
        TempDeck
    }

    public UILabel labelHead;

    public UnityEngine.GameObject btnArma;
    public UILabel labelArma;
    public UILabel labelArmaData;

    public UnityEngine.GameObject btnRodellra;
    public UILabel labelRodellra;
    public UILabel labelRodellraData;

    public UnityEngine.GameObject btnkodisia;
    public UILabel labelkodisia;
    public UILabel labelkodisiaData;

    DeckType m_deckType;

    /// <summary>
    /// Deck slot forwarded to the temporary deck editor; the BookEdit path does not use it.
    /// </summary>
    int m_slotNumber;

    private void Awake()
    {
        UIEventListener.Get(btnArma).onClick     = this.OnClickFunction;
        UIEventListener.Get(btnRodellra).onClick = this.OnClickFunction;
        UIEventListener.Get(btnkodisia).onClick  = this.OnClickFunction;
    }

    protected override void OnIn(bool isFirstCall)
    {
        // Label text is set only on the first opening and is kept for later openings.
        if (isFirstCall)
        {
            labelHead.text       = MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(12001);
            labelArmaData.text   = MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(12007);
            labelRodellraData.text  = MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(12005);
            labelkodisiaData.text = MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(12006);
        }
    }

    public void SetData(DeckType deckType , int slotNumber)
    {
        m_deckType    = deckType;
        m_slotNumber = slotNumber;
    }

    void OnClickFunction(UnityEngine.GameObject go)
    {
        if (go == btnArma)
        {
            // The next popup opens before this one closes at the end of the handler.
            switch (m_deckType)
            {
                case DeckType.None:
                    break;
                case DeckType.BookEdit:
                    PanelPopupBookEditDetail bookEditDetail = PopupUI.Instance.GetPanel<PanelPopupBookEditDetail>("PanelPopupBookEditDetail");
                    bookEditDetail.SetData((int)Common.ClanType.Arma);
                    UIPopupPanelManager.PlayPopup(bookEditDetail);
                    break;
                case DeckType.TempDeck:
                    PanelPopupTempDeck tempdeck = PopupUI.Instance.GetPanel<PanelPopupTempDeck>("PanelPopupTempDeck");
                    // The clan id together with the slot stored by SetData.
                    tempdeck.SetData((int)Common.ClanType.Arma, m_slotNumber);
                    UIPopupPanelManager.PlayPopup(tempdeck);
                    break;
                default:
                    break;
            }
       
        }
        else if (go == btnRodellra)
        {
            switch (m_deckType)
            {
                case DeckType.None:
                    break;
                case DeckType.BookEdit:
                    PanelPopupBookEditDetail bookEditDetail = PopupUI.Instance.GetPanel<PanelPopupBookEditDetail>("PanelPopupBookEditDetail");
                    bookEditDetail.SetData((int)Common.ClanType.Rodella);
                    UIPopupPanelManager.PlayPopup(bookEditDetail);
                    break;
                case DeckType.TempDeck:
                    PanelPopupTempDeck tempdeck = PopupUI.Instance.GetPanel<PanelPopupTempDeck>("PanelPopupTempDeck");
                    tempdeck.SetData((int)Common.ClanType.Rodella,m_slotNumber);
                    UIPopupPanelManager.PlayPopup(tempdeck);
                    break;
                default:
                    break;
            }
        }
        else if (go == btnkodisia)
        {
            switch (m_deckType)
            {
                case DeckType.None:
                    break;
                case DeckType.BookEdit:
                    PanelPopupBookEditDetail bookEditDetail = PopupUI.Instance.GetPanel<PanelPopupBookEditDetail>("PanelPopupBookEditDetail");
                    bookEditDetail.SetData((int)Common.ClanType.Codysia);
                    UIPopupPanelManager.PlayPopup(bookEditDetail);
                    break;
                case DeckType.TempDeck:
                    PanelPopupTempDeck tempdeck = PopupUI.Instance.GetPanel<PanelPopupTempDeck>("PanelPopupTempDeck");
                    tempdeck.SetData((int)Common.ClanType.Codysia , m_slotNumber);
                    UIPopupPanelManager.PlayPopup(tempdeck);
                    break;
                default:
                    break;
            }
        }

        // Runs on every click, even when m_deckType is None, so any pick closes the picker.
        this.Out();
    }
}

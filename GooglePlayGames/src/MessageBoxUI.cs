/*
 * Queues message-box requests and shows them one at a time, choosing a popup panel by the message
 * type fixed when each request is built. m_isPlaying gates the queue: UpdateMessageBox dequeues
 * only while it is false, PlayMessageBox sets it, and OnStopPanel clears it and pulls the next
 * request. The panels are fetched lazily from PopupUI, and each has its eventStopPanel pointed at
 * OnStopPanel on first fetch, so closing any of them advances the queue. OpenMessageAlert skips
 * the queue and the m_isPlaying check and plays at once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MessageBoxUI : MonoSingleton<MessageBoxUI>
{
    /// <summary>
    /// One pending request. Each constructor sets msgType, and PlayMessageBox uses msgType to
    /// choose the panel and which fields to pass on. showTime is -1 in every constructor except the
    /// notify one.
    /// </summary>
    struct MessageBoxInfo
    {
        public string head;
        public string text;

        public System.Action onOk;
        public System.Action onCancel;

        public float showTime;
        public string cashTypeSpriteName;
        public string myCash;

        public PanelPopupMsgBox.BtnType btnType;

        public CommonDefine.Message_Type msgType;

        /// <summary>
        /// Plain text box with an Ok button and no heading.
        /// </summary>
        public MessageBoxInfo(string _text, System.Action _onOk, System.Action _onCancel)
        {
            head = string.Empty;
            text = _text;
            onOk = _onOk;
            onCancel = _onCancel;
            showTime = -1.0f;
            cashTypeSpriteName = string.Empty;
            myCash = string.Empty;
            btnType = PanelPopupMsgBox.BtnType.Ok;
            msgType = CommonDefine.Message_Type.MessageBox;
        }

        /// <summary>
        /// Timed notice with no buttons and no cancel callback. onOk is run by the notice panel
        /// when its time runs out.
        /// </summary>
        public MessageBoxInfo(string _text, System.Action _onOk, float _showTime)
        {
            head = string.Empty;
            text = _text;
            onOk = _onOk;
            onCancel = null;
            showTime = _showTime;
            cashTypeSpriteName = string.Empty;
            myCash = string.Empty;
            btnType = PanelPopupMsgBox.BtnType.None;
            msgType = CommonDefine.Message_Type.NotifyBox;
        }

        /// <summary>
        /// Box with a heading and a caller-chosen button set.
        /// </summary>
        public MessageBoxInfo(string _head, string _text, PanelPopupMsgBox.BtnType _btnType, System.Action _onOk, System.Action _onCancel)
        {
            head = _head;
            text = _text;
            onOk = _onOk;
            onCancel = _onCancel;
            showTime = -1.0f;
            cashTypeSpriteName = string.Empty;
            myCash = string.Empty;
            btnType = _btnType;
            msgType = CommonDefine.Message_Type.HeadMessageBox;
        }

        /// <summary>
        /// Text-only alert with no callbacks, so closing it runs nothing.
        /// </summary>
        public MessageBoxInfo(string _text)
        {
            head = string.Empty;
            text = _text;
            onOk = null;
            onCancel = null;
            showTime = -1.0f;
            cashTypeSpriteName = string.Empty;
            myCash = string.Empty;
            btnType = PanelPopupMsgBox.BtnType.None;
            msgType = CommonDefine.Message_Type.Alert;
        }

        /// <summary>
        /// Heading box that also carries a currency sprite name and the player's cash text for the
        /// cost panel.
        /// </summary>
        public MessageBoxInfo(string _head, string _text, string _cashTypeSpriteName, string _myCash, PanelPopupMsgBox.BtnType _btnType, System.Action _onOk, System.Action _onCancel)
        {
            head = _head;
            text = _text;
            onOk = _onOk;
            onCancel = _onCancel;
            showTime = -1.0f;
            cashTypeSpriteName = _cashTypeSpriteName;
            myCash = _myCash;
            btnType = _btnType;
            msgType = CommonDefine.Message_Type.CostAlert;
        }
    }

    PanelPopupMsgBox            m_panelPopupMsgBoxText;
    PanelPopupMsgBox            m_panelPopupMsgBoxHeadText;
    PanelPopupMsgBox            m_panelPopupMsgBoxCost;
    PanelPhaseCommon            m_panelPopupPhaseCommon;

    /// <summary>
    /// Pending requests in FIFO order, drained one per closed panel.
    /// </summary>
    Queue<MessageBoxInfo>       m_qMessageBoxInfo = new Queue<MessageBoxInfo>();

    /// <summary>
    /// True from PlayMessageBox until a panel reports it stopped through OnStopPanel.
    /// </summary>
    bool                        m_isPlaying = false;

    /// <summary>
    /// Fetches the panel on first use and hooks its stop event once, so later reads reuse the same
    /// instance and handler.
    /// </summary>
    PanelPopupMsgBox PanelPopupMsgBoxTextObject
    {
        get
        {
            if (m_panelPopupMsgBoxText == null)
            {
                m_panelPopupMsgBoxText = PopupUI.Instance.GetPanel<PanelPopupMsgBox>("PanelPopupCommon");
                m_panelPopupMsgBoxText.eventStopPanel = OnStopPanel;
            }

            return m_panelPopupMsgBoxText;
        }
    }

    PanelPopupMsgBox PanelPopupMsgBoxHeadTextObject
    {
        get
        {
            if (m_panelPopupMsgBoxHeadText == null)
            {
                m_panelPopupMsgBoxHeadText = PopupUI.Instance.GetPanel<PanelPopupMsgBox>("PanelPopupCommon");
                m_panelPopupMsgBoxHeadText.eventStopPanel = OnStopPanel;
            }

            return m_panelPopupMsgBoxHeadText;
        }
    }

    /// <summary>
    /// The timed notice uses a PanelPhaseCommon instead of a PanelPopupMsgBox.
    /// </summary>
    PanelPhaseCommon PanelPopupMsgBoxShortNotifyObject
    {
        get
        {
            if (m_panelPopupPhaseCommon == null)
            {
                m_panelPopupPhaseCommon = PopupUI.Instance.GetPanel<PanelPhaseCommon>("PanelPhaseCommon");
                m_panelPopupPhaseCommon.eventStopPanel = OnStopPanel;
            }

            return m_panelPopupPhaseCommon;
        }
    }
    public PanelPopupMsgBox PanelPopupMsgBoxCostObject
    {
        get
        {
            if (m_panelPopupMsgBoxCost == null)
            {
                m_panelPopupMsgBoxCost = PopupUI.Instance.GetPanel<PanelPopupMsgBox>("PanelPopupMsgBoxCost");
                m_panelPopupMsgBoxCost.eventStopPanel = OnStopPanel;
            }

            return m_panelPopupMsgBoxCost;
        }
    }
    protected override void OnAwake()
    {
     
    }
    void AddQueue()
    {

    }

    void NextQueue()
    {

    }

    /// <summary>
    /// MessageBox and Alert share the plain text panel and pass only the text. The NotifyBox branch
    /// opens its panel with In() instead of UIPopupPanelManager and returns early, so its cancel
    /// callback is never assigned.
    /// </summary>
    void PlayMessageBox(MessageBoxInfo info)
    {
        PanelPopupMsgBox panel = null;
        if (info.msgType == CommonDefine.Message_Type.MessageBox || info.msgType == CommonDefine.Message_Type.Alert)
        {
            panel = PanelPopupMsgBoxTextObject;
            panel.SetData(info.text);
        }
        else if (info.msgType == CommonDefine.Message_Type.HeadMessageBox)
        {
            panel = PanelPopupMsgBoxHeadTextObject;
            panel.SetData(info.head, info.text, info.btnType);
        }
        else if (info.msgType == CommonDefine.Message_Type.CostAlert)
        {
            panel = PanelPopupMsgBoxCostObject;
            panel.SetData(info.head, info.text, info.cashTypeSpriteName, info.myCash, info.btnType);
        }
        else if (info.msgType == CommonDefine.Message_Type.NotifyBox)
        {
            // The flag is set before the notice opens, so requests queued meanwhile wait.
            m_isPlaying = true;
            PanelPopupMsgBoxShortNotifyObject.SetData(info.text, info.showTime);
            PanelPopupMsgBoxShortNotifyObject.In();
            PanelPopupMsgBoxShortNotifyObject.eventResultOk = info.onOk;
            return;
        }

        // Every msgType other than NotifyBox reaches this point with panel set by a branch above.
        panel.eventResultOk = info.onOk;
        panel.eventResultCancel = info.onCancel;
        // The panel's callbacks are assigned before it is played, so it already holds them when
        // shown.
        UIPopupPanelManager.PlayPopup(panel);
        m_isPlaying = true;
    }

    /// <summary>
    /// Shows at most one request per call, and only when nothing is showing. For example, three
    /// quick OpenMessageBox calls show the first at once and keep two queued until each panel
    /// stops.
    /// </summary>
    void UpdateMessageBox()
    {
        if (m_isPlaying == false && m_qMessageBoxInfo.Count > 0)
        {
            MessageBoxInfo info = m_qMessageBoxInfo.Dequeue();
            PlayMessageBox(info);
        }
    }

    /// <summary>
    /// Every Open method enqueues and then tries to show, so a request appears at once when the
    /// queue is idle.
    /// </summary>
    public void OpenMessageBox(string text, System.Action onOk = null, System.Action onCancel = null)
    {
        m_qMessageBoxInfo.Enqueue(new MessageBoxInfo(text, onOk, onCancel));
        UpdateMessageBox();
    }

    public void OpenMessageBox(string head, string text, PanelPopupMsgBox.BtnType btnType, System.Action onOk, System.Action onCancel = null)
    {
        m_qMessageBoxInfo.Enqueue(new MessageBoxInfo(head, text, btnType, onOk, onCancel));
        UpdateMessageBox();
    }

    public void OpenMessageBox(string head, string text, string cashTypeSpriteName, string myCash, PanelPopupMsgBox.BtnType btnType, System.Action onOk, System.Action onCancel = null)
    {
        m_qMessageBoxInfo.Enqueue(new MessageBoxInfo(head, text, cashTypeSpriteName, myCash, btnType, onOk, onCancel));
        UpdateMessageBox();
    }

    /// <summary>
    /// showTime is in seconds and defaults to 1 second before the notice closes itself.
    /// </summary>
    public void OpenShortNotify(string text, System.Action onOk = null, float showTime = 1f)
    {
        m_qMessageBoxInfo.Enqueue(new MessageBoxInfo(text, onOk, showTime));
        UpdateMessageBox();
    }

    /// <summary>
    /// Plays at once, even over a box that is already showing, and the alert is never queued.
    /// </summary>
    public void OpenMessageAlert(string text)
    {
        PlayMessageBox(new MessageBoxInfo(text));
    }

    /// <summary>
    /// Runs when any hooked panel stops. It frees the gate and shows the next queued request, if
    /// there is one.
    /// </summary>
    void OnStopPanel()
    {
        m_isPlaying = false;
        UpdateMessageBox();
    }
}

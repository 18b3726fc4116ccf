/*
 * Keeps one registry of popup panels keyed by name, filled on first use from every UIRoot in the
 * scene and extended on demand from prefabs in Resources. The same registry supplies the
 * touch-blocking panel. PlayTouchDefence and StopTouchDefence raise and lower that panel from a
 * bit set of reasons, so the block stays up until every reason is cleared.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopupUI : MonoSingleton<PopupUI>
{
    public enum TOUCH_DEFENCE_TYPE
    {
        MANUAL = 1,
        PACKET = 1 << 1,
    }

    private bool mIsAwaken = false;
    private Dictionary<string, UIPopupPanel> m_dictPanel = new Dictionary<string, UIPopupPanel>();

    private int m_defence_type = 0;     //!< 터치 방어 상태 OR값 저장

    private UIRoot m_uiRoot2D = null;

    PanelTouchDefence m_panelTouchDefence = null;

    protected override void OnAwake()
    {
        InitData();
    }

    private void InitData()
    {
        if (mIsAwaken)
            return;

        mIsAwaken = true;

        UIRoot[] roots = FindObjectsOfType<UIRoot>();
        foreach (UIRoot root in roots)
        {
            // Inactive panels are included. Keys are GameObject names, and Dictionary.Add throws
            // if two panels share a name.
            UIPopupPanel[] panels = root.GetComponentsInChildren<UIPopupPanel>(true);
            foreach (UIPopupPanel panel in panels)
            {
                if (panel == null)
                    continue;

                m_dictPanel.Add(panel.name, panel);
            }

            // m_uiRoot2D ends up as the last root visited, whatever its camera type; GetPanel
            // parents new panels under it.
            if (root.GetComponentInChildren<Camera>().orthographic)
            {
                m_uiRoot2D = root;
            }
            else
            {
                m_uiRoot2D = root;
            }
        }

        m_panelTouchDefence = GetPanel<PanelTouchDefence>("PanelTouchDefence");
    }

    private string MakeResourcesPath(string panelName)
    {
        return "UI/Prefab/" + panelName;
    }

    public UIPopupPanel GetPanel(string panelName)
    {
        if (string.IsNullOrEmpty(panelName))
            return null;

        InitData();

        UIPopupPanel pPanel = null;
        // An unregistered name loads UI/Prefab/<panelName>, caches it under the requested name and
        // leaves it inactive under the 2D root.
        if (!m_dictPanel.TryGetValue(panelName, out pPanel))
        {
            GameObject pObj = GameObject.Instantiate(Resources.Load(MakeResourcesPath(panelName))) as GameObject;
            if (pObj != null)
            {
                pPanel = pObj.GetComponent<UIPopupPanel>();
                if (pPanel != null)
                {
                    m_dictPanel.Add(panelName, pPanel);
                    pObj.SetActive(false);

                    Utility.SetParentSaveChildLocalTranform(m_uiRoot2D.transform, pObj.transform);
                }
                else
                {
                    // A prefab without UIPopupPanel is destroyed and null returned; nothing is
                    // cached, so the next call loads it again.
                    GameObject.DestroyImmediate(pObj);
                }
            }
        }
        return pPanel;
    }

    /// <summary>
    /// 터치 방어를 작동시킨다
    /// </summary>
    /// <param name="type">!< 내부 조작 or 통신처리.</param>
    public void PlayTouchDefence(TOUCH_DEFENCE_TYPE type)
    {
        // Example: MANUAL (1) then PACKET (2) gives 3; stopping MANUAL leaves 2, so the panel
        // stays in until PACKET is stopped too.
        m_defence_type |= (int)type;

        if (m_defence_type > 0)
        {
            // SetActive gets true only while the PACKET bit is set; this is recomputed here, not
            // when a bit is cleared.
            bool isVisibleAni = (m_defence_type & (int)TOUCH_DEFENCE_TYPE.PACKET) > 0;
            m_panelTouchDefence.SetActive(isVisibleAni);

            if (!m_panelTouchDefence.IsIn)
            {
                m_panelTouchDefence.In(1000);   // 레이어 최상위(1000 임의적으로 높은값을 삽입.)
            }
        }
    }

    /// <summary>
    /// 터치 방어를 종료한다.
    /// </summary>
    /// <param name="type">!< 내부 조작 or 통신처리.</param>
    public void StopTouchDefence(TOUCH_DEFENCE_TYPE type)
    {
        m_defence_type &= ~(int)type;

        if (m_defence_type == 0 &&
            m_panelTouchDefence.IsIn)
        {
            m_panelTouchDefence.OutNow();
        }
    }

    /// <summary>
    /// A registered panel of another type throws InvalidCastException; null passes through.
    /// </summary>
    public T GetPanel<T>(string panelName) where T : UIPopupPanel
    {
        return (T)GetPanel(panelName);
    }
}

/*
 * A singleton that stacks popup panels in numbered levels. Each level has a slot for its current
 * main panel, a queue of panel sets waiting to show, and a list of the panels shown on it with
 * their depths. PlayPopup raises the level, which unfocuses the panels below. Each LateUpdate
 * frees the slot once its panel starts closing or is inactive, shows the next queued set, or drops
 * a level and refocuses it. While the current main panel animates, an input-blocking panel is
 * shown one level above it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIPopupPanelManager: MonoBehaviour
{
	/// <summary>
	/// isBack opens the panels with BackIn. isHidePrev force-hides every panel on lower levels.
	/// </summary>
	class UIPopupPanelSet
	{
		public UIPopupPanel mainPanel;
		public UIPopupPanel[] subPanels;
		public bool isBack = false;
		public bool isHidePrev = false;
	}
	
	static UIPopupPanelManager m_instance = null;
	
	bool m_isAwake = false;
	int m_iCurrentLevel = 0;
	
	UIPopupPanel m_inputDefence;
	
	/// <summary>
	/// Width of one level in panel depth. With 100, level 2 starts at 200 and its sub panels start
	/// at 210.
	/// </summary>
	public int oneLevelDepth = 100;
	
	/// <summary>
	/// These three lists are indexed by level and always grow together. Entries are never removed,
	/// so a higher level's lists are reused the next time that level is reached.
	/// </summary>
	List<UIPopupPanel> m_currentPopup = new List<UIPopupPanel>();
	List<Queue<UIPopupPanelSet>> m_listPopup = new List<Queue<UIPopupPanelSet>>();
	List<List<KeyValuePair<UIPopupPanel, int>>> m_listLevelPopups = new List<List<KeyValuePair<UIPopupPanel, int>>>();
	
	/// <summary>
	/// Scratch list, so dead entries are removed after iterating CurrentLevelPopups rather than
	/// during it.
	/// </summary>
	List<KeyValuePair<UIPopupPanel, int>> m_removePopups = new List<KeyValuePair<UIPopupPanel, int>>();
	
	/// <summary>
	/// True only when the manager is at level 0 with nothing shown in the slot and nothing queued.
	/// </summary>
	bool _IsProcessed
	{
		get
		{
			return (m_iCurrentLevel == 0 && CurrentPopupPanel == null && PopupQueue.Count == 0);
		}
	}
	
	UIPopupPanel CurrentPopupPanel
	{
		get
		{
			return m_currentPopup[m_iCurrentLevel];
		}
		
		set
		{
			m_currentPopup[m_iCurrentLevel] = value;
		}
	}
	
	List<KeyValuePair<UIPopupPanel, int>> CurrentLevelPopups
	{
		get
		{
			return m_listLevelPopups[m_iCurrentLevel];
		}
	}
	
	Queue<UIPopupPanelSet> PopupQueue
	{
		get
		{
			return m_listPopup[m_iCurrentLevel];
		}
	}
	
	/// <summary>
	/// Finds or creates the manager. Awake is guarded by m_isAwake, so the explicit call and
	/// Unity's own call set up the lists only once.
	/// </summary>
	static UIPopupPanelManager Instance
	{
		get
		{
			if (m_instance == null)
			{
				m_instance = FindObjectOfType(typeof(UIPopupPanelManager)) as UIPopupPanelManager;
				
				if (m_instance == null)
				{
					GameObject go = new GameObject("_UIPopupPanelManager");
					m_instance = go.AddComponent<UIPopupPanelManager>();
					m_instance.Awake();
				}
			}
			
			return m_instance;
		}
	}
	
	public static int CurrentLevel
	{
		get
		{
			return Instance.m_iCurrentLevel;
		}
	}

	public static bool IsActiveInputDefence
	{
		get 
		{
			return Instance.m_inputDefence.IsIn;
		}
	}

	public static bool IsProcessed
	{
		get
		{
			return Instance._IsProcessed;
		}
	}

	public static UIPopupPanel CurrentMainPopupPanel
	{
		get
		{
			return Instance.CurrentPopupPanel;
		}
	}

	#region Public Method
	/// <summary>
	/// Play keeps the current level and queues behind any panel already there. PlayPopup opens a
	/// new level, and PlayBack keeps the level with reversed animations.
	/// </summary>
	public static void Play(UIPopupPanel popupPanel)
	{
		Instance.PlayPopup(popupPanel, null, false, false);
	}

	public static void Play(UIPopupPanel popupPanel, UIPopupPanel[] subPanels)
	{
		Instance.PlayPopup(popupPanel, subPanels, false, false);
	}

	public static void PlayBack(UIPopupPanel popupPanel)
	{
		Instance.PlayBackPopup(popupPanel, null);
	}

	public static void PlayBack(UIPopupPanel popupPanel, UIPopupPanel[] subPanels)
	{
		Instance.PlayBackPopup(popupPanel, subPanels);
	}

	public static void PlayPopup(UIPopupPanel popupPanel)
	{
		Instance.PlayPopup(popupPanel, null, true, false);
	}

	public static void PlayPopup(UIPopupPanel popupPanel, bool hide_prev)
	{
		Instance.PlayPopup(popupPanel, null, true, hide_prev);
	}

	public static void PlayPopup(UIPopupPanel popupPanel, UIPopupPanel[] subPanels)
	{
		Instance.PlayPopup(popupPanel, subPanels, true, false);
	}
	
	public static void PlayPopup(UIPopupPanel popupPanel, UIPopupPanel[] subPanels, bool hide_prev)
	{
		Instance.PlayPopup(popupPanel, subPanels, true, hide_prev);
	}

	/// <summary>
	/// Shows the panel at once on the current level, without using the slot or the queue, at a sub
	/// depth indexed by the number of panels already listed. At level 1 with 3 entries, that is 100
	/// + 10 + 20 = 130.
	/// </summary>
	public static void PlayAdd(UIPopupPanel popupPanel)
	{
		if (popupPanel == null)
		{
			return;
		}

		int depth = Instance.LevelToDepth(Instance.m_iCurrentLevel, true, Instance.CurrentLevelPopups.Count - 1);
		Instance.PopupPanelIn(popupPanel, depth, false);
	}

	public static void CloseAll()
	{
		Instance.CloseAllPopup();
	}
	
	public static void CloseCurrLevel(UIPopupPanel[] next_panels)
	{
		Instance.CloseCurrPopups(next_panels);
	}
	
	/// <summary>
	/// depth 두칸.
	/// 레벨업 시킬 때마다 이전 레벨의 depth+oneLevelDepth.
	/// 서브메뉴는 depth+oneLevelDepth*0.1f+순번*10
	/// </summary>
	public static int OneLevelDepth
	{
		get
		{
			return Instance.oneLevelDepth;
		}
	}
	#endregion

	#region Layaur Method
	/// <summary>
	/// Level 0 is seeded here, so the per-level lists are never empty.
	/// </summary>
	void Awake()
	{
		if (!m_isAwake)
		{
			m_isAwake = true;
			MakeInputDefence();

			m_currentPopup.Add(null);
			m_listPopup.Add(new Queue<UIPopupPanelSet>());
			m_listLevelPopups.Add(new List<KeyValuePair<UIPopupPanel, int>>());
		}
	}

	void LateUpdate()
	{
		UpdateCurrentLevel();
	}
	#endregion
	
	/// <summary>
	/// A main panel counts as gone once it started a first out or is inactive. Then the next queued
	/// set shows, or the level drops. At level 0, LevelDown stays at 0 and refocuses the level 0
	/// panels.
	/// </summary>
	void UpdateCurrentLevel()
	{
		if (CurrentPopupPanel != null)
		{
			if (CurrentPopupPanel.IsFirstOut || !CurrentPopupPanel._activeSelf)
			{
				CurrentPopupPanel = null;
			}
		}
		
		if (CurrentPopupPanel == null)
		{
			if (PopupQueue.Count > 0)
			{
				PopupPanelIn(PopupQueue.Dequeue());
			}
			else
			{
				LevelDown();
			}
		}
		
		// The blocker opens at the next level's depth, above every panel of the current level, for
		// example 200 while level 1 animates. It closes once that animation ends.
		if (!m_inputDefence.IsIn && CurrentPopupPanel != null && CurrentPopupPanel.IsInOrOutAnimationPlaying)
		{
			m_inputDefence.In(LevelToDepth(CurrentLevel + 1));
		}
		else if (m_inputDefence.IsIn && (CurrentPopupPanel == null || CurrentPopupPanel.IsInOrOutAnimationPlaying == false))
		{
			m_inputDefence.Out();
		}
	}
	
	/// <summary>
	/// The blocker has no animation, so its In and Out take effect at once. Its 2000 by 2000
	/// collider catches input over the UI below it.
	/// </summary>
	void MakeInputDefence()
	{
		GameObject go = new GameObject("__InputDefence");
		
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(2000f, 2000f, 1);
		
		go.AddComponent<UIPanel>();
		m_inputDefence = go.AddComponent<UIPopupPanel>();
	}
	
	/// <summary>
	/// The level is raised before the set is built, so the set shows or queues on the new level.
	/// </summary>
	void PlayPopup(UIPopupPanel popupPanel, UIPopupPanel[] subPanels, bool isLevelUp, bool hide_prevs)
	{
		if (popupPanel == null)
		{
			return;
		}
		
		if (isLevelUp)
		{
			LevelUp();
		}
		
		UIPopupPanelSet panelSet = new UIPopupPanelSet();
		panelSet.mainPanel = popupPanel;
		panelSet.subPanels = subPanels;
		panelSet.isBack = false;
		panelSet.isHidePrev = hide_prevs;

		if (CurrentPopupPanel == null && PopupQueue.Count == 0)
		{
			PopupPanelIn(panelSet);
		}
		else
		{
			PopupQueue.Enqueue(panelSet);
		}
	}

	void PlayBackPopup(UIPopupPanel popupPanel, UIPopupPanel[] subPanels)
	{
		UIPopupPanelSet panelSet = new UIPopupPanelSet();
		panelSet.mainPanel = popupPanel;
		panelSet.subPanels = subPanels;
		panelSet.isBack = true;

		if (CurrentPopupPanel == null && PopupQueue.Count == 0)
		{
			PopupPanelIn(panelSet);
		}
		else
		{
			PopupQueue.Enqueue(panelSet);
		}
	}
	
	/// <summary>
	/// With isHidePrev, every panel on levels below the current one is force-hidden. The main panel
	/// gets the level's base depth. Sub panels get successive sub depths, counting only the
	/// non-null ones.
	/// </summary>
	void PopupPanelIn(UIPopupPanelSet panelSet)
	{
		CurrentPopupPanel = panelSet.mainPanel;
		
		if (panelSet.isHidePrev)
		{
			for (int i = 0, imax = m_listLevelPopups.Count; i < imax; ++i)
			{
				if (i >= m_iCurrentLevel)
				{
					break;
				}
				
				List<KeyValuePair<UIPopupPanel, int>> sub_lp = m_listLevelPopups[i];
				
				for (int j = 0, jmax = sub_lp.Count; j < jmax; ++j)
				{
					if (sub_lp[j].Key == null)
					{
						continue;
					}
					
					sub_lp[j].Key.SetForceHide();
				}
			}
		}

		int depth = LevelToDepth(m_iCurrentLevel);
		PopupPanelIn(panelSet.mainPanel, depth, panelSet.isBack);
		
		if (panelSet.subPanels != null)
		{
			int subCount = 0;
			foreach (UIPopupPanel panel in panelSet.subPanels)
			{
				if (panel == null)
				{
					continue;
				}
				
				PopupPanelIn(panel, LevelToDepth(m_iCurrentLevel, true, subCount++), panelSet.isBack);
			}
		}
	}
	
	/// <summary>
	/// The pair includes the depth, so the same panel at a different depth is listed twice. A panel
	/// that is not recycled and already open is stopped first, so In starts over. A recycled panel
	/// keeps its state and is only refocused and re-layered.
	/// </summary>
	void PopupPanelIn(UIPopupPanel panel,  int depth, bool isBack)
	{
		KeyValuePair<UIPopupPanel, int> kv = new KeyValuePair<UIPopupPanel, int>(panel, depth);
		if (!CurrentLevelPopups.Contains(kv))
		{
			CurrentLevelPopups.Add(kv);
		}
		
		if (!panel.SetRecycle)
		{
			if (panel.IsIn)
			{
				panel.OutNow();
			}

			if (isBack)
			{
				panel.BackIn(depth);
			}
			else
			{
				panel.In(depth);
			}
		}
		else
		{
			panel.SetRecycle = false;
			panel.Focus();
			panel.RebuildDepth(depth);
		}
	}
	
	/// <summary>
	/// The current level is unfocused before the index moves, and the lists grow the first time a
	/// new level is reached.
	/// </summary>
	void LevelUp()
	{
		int level = m_iCurrentLevel + 1;
		Focus(false);
		m_iCurrentLevel = level;
		
		if (m_currentPopup.Count <= m_iCurrentLevel)
		{
			m_currentPopup.Add(null);
			m_listPopup.Add(new Queue<UIPopupPanelSet>());
			m_listLevelPopups.Add(new List<KeyValuePair<UIPopupPanel, int>>());
		}
	}
	
	/// <summary>
	/// Refocusing the level below also restores each panel's recorded depth.
	/// </summary>
	void LevelDown()
	{
		m_iCurrentLevel = Mathf.Max(0, m_iCurrentLevel - 1);
		Focus(true);
	}
	
	/// <summary>
	/// Entries whose panel was destroyed or deactivated are pruned while the level is refocused or
	/// unfocused.
	/// </summary>
	void Focus(bool isFocus)
	{
		var lp = CurrentLevelPopups;
		
		for (int i = 0, imax = lp.Count; i < imax; ++i)
		{
			UIPopupPanel popup = lp[i].Key;
			
			if (popup == null || !popup._activeSelf)
			{
				m_removePopups.Add(lp[i]);
				continue;
			}
			
			if (isFocus)
			{
				popup.Focus();
				popup.RebuildDepth(lp[i].Value);
			}
			else
			{
				popup.LostFocus();
			}
		}
		
		for (int i = 0, imax = m_removePopups.Count; i < imax; ++i)
		{
			CurrentLevelPopups.Remove(m_removePopups[i]);
		}
		m_removePopups.Clear();
	}
	
	/// <summary>
	/// Every panel closes without animation and the level returns to 0. The main slots of every
	/// level are cleared here as well.
	/// </summary>
	void CloseAllPopup()
	{
		foreach(Queue<UIPopupPanelSet> qpop in m_listPopup)
		{
			qpop.Clear();
		}
		
		for (int i = 0, imax_i = m_listLevelPopups.Count ; i < imax_i ; ++i)
		{
			List<KeyValuePair<UIPopupPanel, int>> lp = m_listLevelPopups[i];
			m_currentPopup[i] = null;
			
			for (int j = 0, imax_j = lp.Count; j < imax_j; ++j)
			{
				if (lp[j].Key != null)
				{
					lp[j].Key.OutNow();
				}
			}
	
			lp.Clear();
		}
		
		m_iCurrentLevel = 0;
		
		m_removePopups.Clear();
	}
	
	/// <summary>
	/// Panels named in next_panels are marked for recycling and stay open, and the others close
	/// with animation. If any panel stayed, the level is emptied and dropped immediately. Otherwise
	/// the drop waits for UpdateCurrentLevel.
	/// </summary>
	void CloseCurrPopups(UIPopupPanel[] next_panels)
	{
		bool level_down = false;
		foreach(KeyValuePair<UIPopupPanel, int> kv in CurrentLevelPopups)
		{
			UIPopupPanel popup = kv.Key;
			
			if (popup == null)
			{
				continue;
			}
			
			bool is_self = false;
			if (next_panels != null)
			{
				for (int i = 0, imax = next_panels.Length; i < imax; ++i)
				{
					if (next_panels[i] == popup)
					{
						is_self = true;
						break;
					}
				}
			}
			
			popup.SetRecycle = is_self;
			
			//특정 panel들만 out을 막음.
			if (!is_self)
			{
				popup.Out();
			}
			else
			{
				level_down = true;
			}
		}

		if (level_down)
		{
			CurrentLevelPopups.Clear();
			PopupQueue.Clear();
			
			CurrentPopupPanel = null;
			LevelDown();
		}
	}	
	
	/// <summary>
	/// With oneLevelDepth 100, level 2 gives 200 for the main panel. Sub panel index 1 gives 200 +
	/// 10 + 10 = 220.
	/// </summary>
	int LevelToDepth(int level, bool isSub = false, int subCount = 0)
	{
		return level * oneLevelDepth + (isSub ? (int)(oneLevelDepth * 0.1f) + subCount * 10 : 0);
	}
}

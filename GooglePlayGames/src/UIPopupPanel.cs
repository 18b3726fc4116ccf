/*
 * A popup panel that a manager opens and closes in layers. In and BackIn first run a one-time Init
 * that records the start position, anchors and child panel depths. They then activate the panel,
 * play the in-animation (or the out-animation reversed) and shift the child depths to the
 * requested layer. Out and BackOut play the opposite animation, and a coroutine calls StopPanel to
 * deactivate the panel once it stops playing. OutNow deactivates at once. LostFocus and
 * SetForceHide move the panel to hidePosition. Focus brings it back and re-applies anchors over
 * several frames before OnRestoreForceHide. Subclasses react through the virtual On* hooks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIPopupPanel : MonoBehaviourObject
{
	/// <summary>
	/// The coroutines are started and stopped by these strings, so the strings must stay identical
	/// to the method names.
	/// </summary>
	private const string waitAnimationAndOutCoroutine = "WaitAnimationAndOut";
	private const string	waitAnimationAndStopCoroutine = "WaitAnimationAndStop";
	
	[SerializeField]   	 string 	 inAnimationName = string.Empty;
	[SerializeField]   	 string 	 outAnimationName = string.Empty;
	
	[SerializeField]   	 Animation 	 animationObject;
	
	[SerializeField]   	 bool 	 	 isAutomaticallyOut;
	[SerializeField]   	 bool 	 	 isLostFocusHide;
	/// <summary>
	/// A hidden panel is moved here instead of being deactivated, so it stays active and keeps its
	/// state.
	/// </summary>
	[SerializeField]   	 protected Vector3 	 hidePosition = new Vector3(-100000, 0, 0);
	
	public System.Action    	 eventIn;
	public System.Action 		 eventOut;
	public System.Action 		 eventStopPanel;
		
	/// <summary>
	/// Depth of each child UIPanel as authored, captured once in Init. BuildDepth always starts
	/// from these values, so rebuilding several times does not keep adding offsets.
	/// </summary>
	Dictionary<UIPanel, int> m_dicDepth = new Dictionary<UIPanel, int>();

	bool 	 m_isInit = false;
	/// <summary>
	/// Counts In calls, so OnIn receives true only on the very first show.
	/// </summary>
	int 	 m_inCount = 0;
	
	protected bool 	 m_isIn = false;
	bool 	 m_isFirstOut = false;
	bool 	 m_isOut = false;
	bool     m_isAnimationCheck = false;
	bool 	m_isFocus = false;
	bool 	m_isHide = false;
	
	ActiveAnimation m_currentAnimation = null;
	
	Vector3  m_lastHidePosition = Vector3.zero;
	Vector3  m_initPosition = Vector3.zero;
	
	/// <summary>
	/// Key 0 holds UIAnchor components and key 1 holds UIPanel components. ApplyAnchors casts by
	/// this key, and IvkApplyAnchors processes the groups in the order Init added them.
	/// </summary>
	protected List<KeyValuePair<int, MonoBehaviour[]>> m_listAnchors = new List<KeyValuePair<int, MonoBehaviour[]>>();

	#region Alpha
	protected AlphaCommon.AlphaServer_ActionHandler   m_actionHandler = null;
	
	/// <summary>
	/// Fetched lazily. After ReleaseHandler clears it on Out or destroy, the next access fetches a
	/// new handler.
	/// </summary>
	protected AlphaCommon.AlphaServer_ActionHandler ActionHandlerObject
	{
		get 
		{
			if (null == m_actionHandler)
			{
				m_actionHandler = TWebSocketClientManager.Instance.GetSubActionHandler();
			}
			
			return m_actionHandler;
		}
	}
	
	protected void ReleaseHandler()  
	{
		if (m_actionHandler != null)
		{
			m_actionHandler.Release();
			m_actionHandler = null;
		}
	}
	#endregion
	/// <summary>
	/// Set by the manager on panels that stay open across a level close. PopupPanelIn then
	/// refocuses such a panel instead of calling In again.
	/// </summary>
	protected bool m_bIsRecycle;
	#region Layaur Method
	protected virtual void OnIn(bool isFirstCall) { }
	protected virtual void OnOut() { }
	protected virtual void OnFocus() { }
	protected virtual void OnLostFocus() { }
	protected virtual void OnStopPanel() { }
	
	protected virtual void OnAniEnd(bool isInAni) { }
	protected virtual void OnForceHide() { }
	/// <summary>
	/// Overrides must call this base, or m_isInRestoration stays true and IsCompleteRestoration
	/// never becomes true.
	/// </summary>
	protected virtual void OnRestoreForceHide() { m_isInRestoration = false; }
	
	#endregion
	
	#region Event Method
	/// <summary>
	/// Cancels pending deactivation, auto-out and anchor restoration so none of them runs after the
	/// object is disabled.
	/// </summary>
	void OnDisable()
	{
		StopCoroutine(waitAnimationAndOutCoroutine);
		StopCoroutine(waitAnimationAndStopCoroutine);
		StopCoroutine("IvkApplyAnchors");
	}

	void OnDestroy ()
	{
		m_dicDepth.Clear();
		
		ReleaseHandler();
	}
	#endregion
	
	#region Public Method
	public void In()
	{
		In(0, false);
	}

	public void In(int depth)
	{
		In(depth, false);
	}
	
	public void BackIn(int depth)
	{
		In(depth, true);
	}
	
	/// <summary>
	/// Init must run before StartPanel, because StartPanel moves the panel back to the
	/// m_initPosition that Init records. Calling In again while an out-animation plays cancels the
	/// pending StopPanel inside StartPanel.
	/// </summary>
	private void In(int depth, bool isBackIn)
	{
		Init();
		StartPanel();
		m_isOut = false;
		
		if (isBackIn)
		{
			PlayAnimationReverse(outAnimationName);
		}
		else
		{
			PlayAnimation(inAnimationName);
		}
		
		// Evaluated before m_inCount is incremented below, so the first call passes true.
		OnIn(m_inCount == 0);
		m_isIn = true;
		m_isFocus = true;
		
		RebuildDepth(depth);
		
		++m_inCount;
		
		Utility.SafeInvoke(eventIn);
		
		// Waits for the in-animation to stop and then runs a normal Out. Without an in-animation
		// this happens immediately.
		if (isAutomaticallyOut)
		{
			StartCoroutine(waitAnimationAndOutCoroutine);
		}
	}

	public void Out()
	{
		Out(false, false, false);
	}

	public void Out(bool isFirstOut)
	{
		Out(isFirstOut, false, false);
	}
	
	public void BackOut()
	{
		Out(false, true, false);
	}
	public void BackOut(bool isFirstOut)
	{
		Out(isFirstOut, true, false);
	}

	public void OutNow()
	{
		Out(false, false, true);
	}

	/// <summary>
	/// The state flags are set even on an inactive panel, but nothing is animated or stopped for
	/// it. m_isFirstOut lets the manager release its main slot right away, without waiting for the
	/// panel to deactivate.
	/// </summary>
	private void Out(bool isFirstOut, bool isBackOut, bool isOutNow)
	{
		m_isIn = false;
		m_isOut = true;
		
		if (!_activeSelf)
		{
			return;
		}
		
		m_isFirstOut = isFirstOut;
		
		OnOut();
		ReleaseHandler();
		
		if (isOutNow)
		{
			StopPanel();
		}
		else
		{
			if (isBackOut)
			{
				PlayAnimationReverse(inAnimationName);
			}
			else
			{
				PlayAnimation(outAnimationName);
			}
			
			Utility.SafeInvoke(eventOut);
				
			// When no animation is playing, the coroutine's first check succeeds before it yields,
			// so StopPanel runs synchronously inside this call.
			StartCoroutine(waitAnimationAndStopCoroutine);
		}
	}

	public void Focus()
	{
		RestoreHide();
		
		OnFocus();
		m_isFocus = true;
	}

	public void LostFocus()
	{
		Hide();
		
		OnLostFocus();
		m_isFocus = false;
	}
	#endregion
	
	/// <summary>
	/// Runs once. A panel with no UIRoot above it is moved under the first UIRoot on the same
	/// layer. Anchors and panels are collected with inactive children included, and each panel's
	/// depth is recorded only the first time it is seen.
	/// </summary>
	void Init()
	{
		if (m_isInit)
		{
			return;
		}

		UIRoot root = GetComponentInParent<UIRoot>();
		if (root == null && UIRoot.list.Count > 0)
		{
			foreach (UIRoot root_r in UIRoot.list)
			{
				if (root_r.gameObject.layer == gameObject.layer)
				{
					Utility.SetParentSaveChildLocalTranform(root_r.transform, _transform);
					break;
				}
			}
		}

		// Init leaves m_isIn set; In sets it again right after.
		m_isIn = true;
		m_isInit = true;
		
		m_initPosition = _localPosition;
		
		UIAnchor[] anchors = _gameObject.GetComponentsInChildren<UIAnchor>(true);
		if (anchors.Length > 0)
		{
			m_listAnchors.Add(new KeyValuePair<int, MonoBehaviour[]>(0, anchors));
		}
		
		UIPanel[] panels = _transform.GetComponentsInChildren<UIPanel>(true);
		
		for (int i = 0, imax = panels.Length; i < imax; ++i)
		{
			if (!m_dicDepth.ContainsKey(panels[i]))
			{
				m_dicDepth.Add(panels[i], panels[i].depth);
			}
		}
		if (panels.Length > 0)
		{
			m_listAnchors.Add(new KeyValuePair<int, MonoBehaviour[]>(1, panels));
		}
	}

	/// <summary>
	/// A depth of 0 keeps the authored depths. Otherwise each child gets its authored depth modulo
	/// OneLevelDepth plus depth. With 100 per level, authored depth 5 at depth 200 becomes 205, and
	/// authored 130 becomes 230.
	/// </summary>
	public void RebuildDepth(int depth)
	{
		if (depth == 0)
		{
			return;
		}
		
		BuildDepth(transform, depth);
	}

	void BuildDepth(Transform trans, int depth)
	{
		var etr = m_dicDepth.GetEnumerator();
		while (etr.MoveNext())
		{
			etr.Current.Key.depth = etr.Current.Value % UIPopupPanelManager.OneLevelDepth + depth;
		}
	}

	void StartPanel()
	{
		StopCoroutine(waitAnimationAndStopCoroutine);
		
		SetActive(true);
		
		if (m_isHide)
		{
			RestoreHide();	
		}

		_localPosition = m_initPosition;
	}

	/// <summary>
	/// Clears all state flags and stops anchor restoration before deactivating. Textures are
	/// released only on UITextures found among active children, and assets are unloaded only when
	/// at least one was found. OnStopPanel runs while the panel is still active, and eventStopPanel
	/// runs after it is deactivated.
	/// </summary>
	void StopPanel()
	{
		m_isOut = false;
		m_isFirstOut = false;
		m_isHide = false;
		m_isAppliedHide = false;
		m_isInRestoration = false;
		
		m_lastHidePosition = Vector3.zero;
		
		StopCoroutine("IvkApplyAnchors");
		
		//clear image
		UITexture[] arrTexture = GetComponentsInChildren<UITexture>();
		if (arrTexture.Length > 0)
		{
			for (int i = 0, imax = arrTexture.Length; i < imax; ++i)
			{
				if (arrTexture[i].mainTexture == null)
				{
					continue;
				}
				
				arrTexture[i].mainTexture = null;
			}
			
			Resources.UnloadUnusedAssets();
		}
		
		OnStopPanel();
		
		SetActive(false);
		
		Utility.SafeInvoke(eventStopPanel);
	}

	/// <summary>
	/// With no Animation or an empty name, m_currentAnimation becomes null, which the waiting
	/// coroutines treat as already finished.
	/// </summary>
	void PlayAnimation(string animationName)
	{
		Animation anim = AnimationObject;

		if (anim != null && !string.IsNullOrEmpty(animationName))
		{
			if (m_currentAnimation != null)
			{
				m_currentAnimation.Reset();
			}
			m_currentAnimation = ActiveAnimation.Play(anim, animationName, AnimationOrTween.Direction.Forward);
			m_currentAnimation.eventReceiver = gameObject;
			// ActiveAnimation calls this method name on eventReceiver when it finishes, so it must
			// match OnAniFinish.
			m_currentAnimation.callWhenFinished = "OnAniFinish";
		}
		else
		{
			m_currentAnimation = null;
		}
	}

	void PlayAnimationReverse(string animationName)
	{
		Animation anim = AnimationObject;

		if (anim != null && !string.IsNullOrEmpty(animationName))
		{
			m_currentAnimation = ActiveAnimation.Play(anim, animationName, AnimationOrTween.Direction.Reverse);
			m_currentAnimation.eventReceiver = gameObject;
			m_currentAnimation.callWhenFinished = "OnAniFinish";
		}
		else
		{
			m_currentAnimation = null;
		}
	}

	/// <summary>
	/// Falls back to the object's own animation when none is assigned. The check runs only once, so
	/// an Animation assigned later is not picked up.
	/// </summary>
	void AnimationCheck()
	{
		if (m_isAnimationCheck)
		{
			return;
		}

		if (animationObject == null)
		{
			animationObject = _animation;
		}

		m_isAnimationCheck = true;
	}

	/// <summary>
	/// Only panels with isLostFocusHide are moved. The current position is saved for RestoreHide.
	/// </summary>
	void Hide()
	{
		if (!m_isHide && isLostFocusHide)
		{
			if (!m_isAppliedHide)
			{
				m_lastHidePosition = _localPosition;
			}
			_localPosition = hidePosition;
			m_isHide = true;
		}
	}
	
	/// <summary>
	/// Undoes either kind of hide from the shared saved position. When anything was restored, the
	/// anchors are re-applied before OnRestoreForceHide completes the restoration. With no anchors,
	/// it completes immediately.
	/// </summary>
	void RestoreHide()
	{
		bool isUpdateAnchor = false;

		if (m_isHide && isLostFocusHide)
		{
			_localPosition = m_lastHidePosition;

			m_isHide = false;
			isUpdateAnchor = true;
		}

		if (m_isAppliedHide)
		{
			_localPosition = m_lastHidePosition;
			
			m_isAppliedHide = false;
			isUpdateAnchor = true;
		}
		
		if (isUpdateAnchor)
		{
			m_isInRestoration = true;
			
			if (m_listAnchors.Count == 0)
			{
				OnRestoreForceHide();
			}
			else
			{
				StopCoroutine("IvkApplyAnchors");
				StartCoroutine("IvkApplyAnchors");
			}
		}
		
		m_lastHidePosition = Vector3.zero;
	}
	
	#region Hide
	bool m_isAppliedHide = false;
	bool m_isInRestoration = false;

	/// <summary>
	/// Unlike Hide, this ignores isLostFocusHide, so every panel on a lower level can be
	/// force-hidden.
	/// </summary>
	public void SetForceHide()
	{
		if (!m_isAppliedHide)
		{
			if (!m_isHide)
			{
				m_lastHidePosition = _localPosition;
			}
			_localPosition = hidePosition;
			OnForceHide();
			m_isAppliedHide = true;
		}
	}

	/// <summary>
	/// Applies one anchor group per pass, waiting 0.01 seconds and then the end of a frame between
	/// groups. It then ends the restoration through OnRestoreForceHide.
	/// </summary>
	IEnumerator IvkApplyAnchors()
	{
		int _index = 0;
		while (_index < m_listAnchors.Count)
		{
			ApplyAnchors(m_listAnchors[_index]);
			
			++_index;
			
			yield return new WaitForSeconds(0.01f);
			yield return new WaitForEndOfFrame();
		}
		
		OnRestoreForceHide();
	}

	void ApplyAnchors(KeyValuePair<int, MonoBehaviour[]> data)
	{
		switch(data.Key)
		{
		case 0:
			for (int i = 0, imax = data.Value.Length; i < imax; ++i)
			{
				((UIAnchor)data.Value[i]).enabled = true;
			}
			break;
			
		case 1:
			for (int i = 0, imax = data.Value.Length; i < imax; ++i)
			{
				((UIPanel)data.Value[i]).UpdateAnchors();
			}
			break;
		}
	}
	#endregion
	
	/// <summary>
	/// Passes true when the finished animation belongs to showing rather than to closing.
	/// </summary>
	void OnAniFinish()
	{
		OnAniEnd(!m_isOut);
	}
	
	IEnumerator WaitAnimationAndStop()
	{
		while (true)
		{
			if (m_currentAnimation == null || (m_currentAnimation != null && !m_currentAnimation.isPlaying))
			{
				StopPanel();
				yield break;
			}
			
			yield return 0f;
		}
	}
	
	IEnumerator WaitAnimationAndOut()
	{
		while (true)
		{
			if (m_currentAnimation == null || (m_currentAnimation != null && !m_currentAnimation.isPlaying))
			{
				Out();
				yield break;
			}
			
			yield return 0f;
		}
	}
	
	#region Properites
	public bool IsIn
	{
		get
		{
			return _activeSelf && m_isIn;
		}
	}
	
	public bool IsFirstOut
	{
		get
		{
			return m_isFirstOut;
		}
	}
	
	public bool IsInOrOutAnimationPlaying
	{		
		get
		{
			return (m_currentAnimation != null && m_currentAnimation.isPlaying);
		}
	}
	/// <summary>
	/// True once the panel is active, done animating and not closing.
	/// </summary>
	public bool IsStopAnimation
	{
		get
		{
			return _activeSelf && !IsInOrOutAnimationPlaying && !m_isOut;
		}
	}

	public bool IsFocus
	{
		get
		{
			return m_isFocus;
		}
	}
	
	public Animation AnimationObject
	{
		get
		{
			AnimationCheck();
			return animationObject;
		}
	}

	public bool SetRecycle
	{
		get { return m_bIsRecycle; }
		set { m_bIsRecycle = value; }
	}
	
	public bool IsCompleteRestoration
	{
		get
		{
			//Hide 상태를 해제 했는데 Focus 상태가 아니라면 이는 새로운 panel이 나타나서 hide라는 것이고, 결과적으로는 hide 상태이다.
			return !(m_isInRestoration || !m_isFocus);
		}
	}
	
	/// <summary>
	/// True for both a focus-loss hide and a forced hide.
	/// </summary>
	public bool IsHide
	{
		get
		{
			return m_isAppliedHide || m_isHide;
		}
	}
	#endregion
}

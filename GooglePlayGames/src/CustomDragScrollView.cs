using UnityEngine;

/// <summary>
/// Attaching this script to a child of a scroll view will make it so the scroll view will continue to function when the
/// user drags on this object instead of the scroll view having to be directly dragged.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Custom Drag Scroll View")]
public class CustomDragScrollView : MonoBehaviour
{
	/// <summary>
	/// Reference to the scroll view that will be dragged by the script.
	/// </summary>

	public UIScrollView scrollView;
	/// <summary>
	/// When set, releasing a press also recenters the attached UICenterOnChild.
	/// </summary>
	public bool isOnlyCheckDrag = false;
	public UICenterOnChild centerChild;

	// Legacy functionality, kept for backwards compatibility. Use 'scrollView' instead.
	[HideInInspector][SerializeField] UIScrollView draggablePanel;

	Transform mTrans;
	UIScrollView mScroll;
	bool mAutoFind = false;
	bool mStarted = false;

	/// <summary>
	/// Automatically find the scroll view if possible.
	/// </summary>

	void OnEnable()
	{
		mTrans = transform;

		// Migrates the legacy serialized field into scrollView once, then clears it.
		if (scrollView == null && draggablePanel != null)
		{
			scrollView = draggablePanel;
			draggablePanel = null;
		}

		// Re-finding is skipped before Start has run, because Start does the first lookup itself.
		if (mStarted && (mAutoFind || mScroll == null))
			FindScrollView();
	}

	/// <summary>
	/// Find the scroll view.
	/// </summary>

	void Start()
	{
		mStarted = true;
		FindScrollView();
	}

	/// <summary>
	/// Find the scroll view.
	/// </summary>

	void FindScrollView ()
	{
		// If the scroll view is not on the game object, search up the hierarchy
		UIScrollView sv = NGUITools.FindInParents<UIScrollView>(mTrans);

		// mAutoFind marks the scroll view as coming from the hierarchy, so it is looked up again
		// after re-parenting; an explicitly assigned different view is kept as is.
		if (scrollView == null || (mAutoFind && sv != scrollView))
		{
			scrollView = sv;
			mAutoFind = true;
		}
		else if (scrollView == sv)
		{
			mAutoFind = true;
		}
		mScroll = scrollView;
	}

	void OnPress (bool pressed)
	{
		if (mAutoFind && mScroll != scrollView)
		{
			mScroll = scrollView;
			mAutoFind = false;
		}

		if (scrollView && enabled && NGUITools.GetActive(gameObject))
		{
			scrollView.Press(pressed);

			// On release, an auto-found scroll view is looked up again in case this object was
			// moved under another scroll view while pressed.
			if (!pressed && mAutoFind)
			{
				scrollView = NGUITools.FindInParents<UIScrollView>(mTrans);
				mScroll = scrollView;
			}
		}

		if (isOnlyCheckDrag)
		{
			if (centerChild != null && pressed == false)
				centerChild.Recenter();
		}
	}

	/// <summary>
	/// Drag the object along the plane.
	/// </summary>

	void OnDrag (Vector2 delta)
	{
		if (scrollView && NGUITools.GetActive(this)) scrollView.Drag();
	}

	/// <summary>
	/// If the object should support the scroll wheel, do it.
	/// </summary>

	void OnScroll (float delta)
	{
		if (scrollView && NGUITools.GetActive(this)) scrollView.Scroll(delta);
	}
}

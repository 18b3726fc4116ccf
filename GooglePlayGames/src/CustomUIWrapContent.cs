/*
 * Lets a small, fixed pool of child transforms stand for a longer list of data items in an NGUI
 * scroll view. Start runs Awaken, which caches the panel and scroll view, lays the children out
 * itemSize apart, hooks the panel's clip-move event to WrapContent, and records the default clip
 * offset and scroll position. On every clip move, WrapContent moves any child that has drifted
 * more than half the pool's span from the panel centre to the opposite end. It turns each child's
 * position into a data index through GetRealIndex, hides children outside the view or the range,
 * and hands each one to UpdateItem. ResetContents, RefreshContents and SetCenter lay the pool out
 * again and set mFirstTime so every child is re-initialised during that pass.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Changes the content of children depending on how far they are from the center.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Custom Wrap Content")]
public class CustomUIWrapContent : MonoBehaviour
{
	/// <summary>
	/// go is the child, wrapIndex is its slot in mChildren, and realIndex is the data index derived
	/// from its position.
	/// </summary>
	public delegate void OnInitializeItem (GameObject go, int wrapIndex, int realIndex);
	
	/// <summary>
	/// Spacing in local units between neighbouring children. It is also the divisor that turns a
	/// position into a data index.
	/// </summary>
	public int itemSize = 100;
	/// <summary>
	/// When true, WrapContent hides children that lie outside the clip area plus one item of margin
	/// on each side.
	/// </summary>
	public bool cullContent = true;

	/// <summary>
	/// minIndex and maxIndex bound the data indices only while IsLoop is false. maxIndex is set to
	/// count - 1 by ResetContents, RefreshContents and SetCenter.
	/// </summary>
	[HideInInspector] public int minIndex = 0;
	[HideInInspector] public int maxIndex = 0;
	[HideInInspector] public OnInitializeItem onInitializeItem;

	/// <summary>
	/// When true, IsInIndexRange accepts any index, so children keep wrapping and are never hidden
	/// for being out of range.
	/// </summary>
	public bool IsLoop = false;

	Transform mTrans;
	UIPanel mPanel;
	UIScrollView mScroll;
	bool mHorizontal = false;
	bool mFirstTime = true;
	/// <summary>
	/// The children in layout order. A child's position in this list is the wrapIndex passed to
	/// onInitializeItem.
	/// </summary>
	List<Transform> mChildren = new List<Transform>();
	/// <summary>
	/// The common parent of the children. Its localPosition is added in GetRealIndex and
	/// GetCenterItem.
	/// </summary>
	Transform mTransWrapContent;
	int mSelectedIndex = 0;
	/// <summary>
	/// This count is read once in Awaken. It fixes the wrap span: WrapContent uses half_size =
	/// itemSize * mOriginalCount / 2.
	/// </summary>
	int mOriginalCount = 0; // 초기 설정되어있는 아이템 갯수
	/// <summary>
	/// -1 means no centre has been set. Otherwise it holds the data index that SetCenter placed at
	/// the middle child, and GetRealIndex shifts positions by mCenterIndex * itemSize.
	/// </summary>
	int mCenterIndex = -1;
	/// <summary>
	/// The clip offset captured by SetCenter. It is added to child positions there and subtracted
	/// again in GetRealIndex, so the two stay aligned.
	/// </summary>
	float mAddOffsetValue = 0f;
	/// <summary>
	/// Captured at the end of Awaken. ResetPosition restores both values.
	/// </summary>
	Vector2 mDefaultClipOffset;
	Vector3 mDefaultPos;

	/// <summary>
	/// Cache the scroll view and locate the elements.
	/// </summary>

	protected virtual void Start () { Awaken(true); }

	/// <summary>
	/// Registered as the panel's onClipMove handler, so it runs whenever scrolling moves the clip
	/// region.
	/// </summary>
	protected virtual void OnMove (UIPanel panel) { WrapContent(); }


	/// <summary>
	/// Ensure that we have the items ordered accordingly.
	/// </summary>

	[ContextMenu("Sort Based on Scroll Movement")]

	public void SortBasedOnScrollMovement ()
	{
		// CacheScrollView returns false when the panel has no UIScrollView or its movement is
		// neither Horizontal nor Vertical. In that case the list is left as it was.
		if (!CacheScrollView()) return;

		// Clear the children list.
		mChildren.Clear();

		// Fill the children list below the wrap content transform
		for (int i = 0; i < mTrans.childCount; ++i) mChildren.Add(mTrans.GetChild(i));

		if (mChildren.Count > 0) mTransWrapContent = mChildren[0].parent;

		// Sort the list depending on the scroll movement
		if (mHorizontal) mChildren.Sort(UIGrid.SortHorizontal);
		else mChildren.Sort(UIGrid.SortVertical);

		// Reposition all the children
		ResetChildPositions();
	}

	/// <summary>
	/// Cache the scroll view.
	/// </summary>

	protected bool CacheScrollView ()
	{
		mTrans = transform;
		// Needs a UIPanel on this object or on one of its ancestors.
		mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
		mScroll = mPanel.GetComponent<UIScrollView>();
			
		if (mScroll == null)
		{
			return false;
		}
		// Only pure horizontal or vertical movement is handled. Other movement modes report
		// failure.
		if (mScroll.movement == UIScrollView.Movement.Horizontal)
		{
			mHorizontal = true;
		}
		else if (mScroll.movement == UIScrollView.Movement.Vertical)
		{
			mHorizontal = false;
		}
		else
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Immediately reposition all children.
	/// </summary>
	void ResetChildPositions ()
	{
		for (int i = 0, imax = mChildren.Count; i < imax; ++i)
		{
			Transform t = mChildren[i];
			// With itemSize 100, horizontal positions are x = 0, 100, 200 and vertical positions
			// are y = 0, -100, -200, so vertical lists grow downward.
			t.localPosition = mHorizontal ? new Vector3(i * itemSize, 0f) : new Vector3(0f, -i * itemSize);
		}
	}

	private void Awaken ( bool is_first )
	{
		// A cached panel means Awaken has already run. Later callers such as Start, ResetContents
		// and SetCenter therefore do not set it up twice.
		if (mPanel != null) return;
		// 처음에 설정되어있는 아이템 갯수
		mOriginalCount = this.transform.childCount;

		CacheScrollView();
				
		// is_first comes only from Start. In that case the children are sorted and wrapped once
		// with mFirstTime still true, so each child gets an initialisation call.
		if ( is_first )
		{
			SortBasedOnScrollMovement();
			WrapContent();
			mFirstTime = false;
		}
		else if (mChildren.Count == 0)
		{
			// Sanity check. This function is expected to be called after the prefabs have been parented.
			for (int i = 0, imax = mTrans.childCount; i < imax; ++i)
			{
				// The children are added in hierarchy order, unsorted.
				Transform t = mTrans.GetChild(i);
				mChildren.Add(t);
			}
		}

		if (mChildren.Count > 0) mTransWrapContent = mChildren[0].parent;

		if ( mScroll != null )
			mScroll.GetComponent<UIPanel>().onClipMove = OnMove;

		// Anchors are updated before the clip offset is read, so the saved default reflects the
		// anchored layout.
		mPanel.UpdateAnchors();

		mDefaultClipOffset = mPanel.clipOffset;
		mDefaultPos = mScroll.gameObject.transform.localPosition;
	}

	public void SetLoop ( bool is_loop )
	{
		IsLoop = is_loop;
	}

	/// <summary>
	/// Rebuilds the pool for max_count items and scrolls back to the start. Example: 5 children,
	/// max_count 3, no loop. Children 3 and 4 are deactivated, and children 0 to 2 are placed at 0,
	/// 100 and 200.
	/// </summary>
	public void ResetContents ( int max_count )
	{
		if (mPanel == null)
		{
			Awaken(false);
		}

		// A max_count of 0 gives maxIndex -1, so every child is hidden when IsLoop is false.
		maxIndex = max_count - 1;
		
		// Forces UpdateItem to re-initialise every child during this pass, even those that did not
		// wrap.
		mFirstTime = true;
		mCenterIndex = -1;
		mAddOffsetValue = 0f;
		mChildren.Clear();
		for (int i = 0, imax = mTrans.childCount; i < imax; ++i)
		{
			Transform t = mTrans.GetChild(i);
			// 보여질 최대 갯수보다 잉여 갯수는 숨김.
			if ( false == IsLoop &&
				 i > maxIndex )
			{
				t.gameObject.SetActive(false);
				continue;
			}

			t.gameObject.SetActive(true);
			mChildren.Add(t);
		}
		if (mChildren.Count > 0) mTransWrapContent = mChildren[0].parent;

		ResetChildPositions();
		// Restores the default clip offset and scroll position, so the freshly placed children
		// line up with the start of the view.
		ResetPosition();
		WrapContent();

		mFirstTime = false;
	}
	
	private void ResetPosition()
	{
		mPanel.clipOffset = mDefaultClipOffset;
		mScroll.gameObject.transform.localPosition = mDefaultPos;
		mScroll.Stop();
		mScroll.ResetPosition();
	}

	/// <summary>
	/// Updates the item count without scrolling back. When IsLoop is false, it counts the active
	/// children whose index now exceeds maxIndex and finds the lowest index shown.
	/// </summary>
	public void RefreshContents ( int max_count )
	{
		mFirstTime = true;

		maxIndex = max_count - 1;

		if ( false == IsLoop )
		{
			int min_child_index = 0;
			int min_data_index = int.MaxValue;

			for (int i = 0, imax = mTrans.childCount; i < imax; ++i)
			{
				Transform t = mTrans.GetChild(i);
				if ( false == t.gameObject.activeSelf )
				{
					continue;
				}
				int index = GetRealIndex(t.localPosition);

				min_data_index = Mathf.Min ( min_data_index, index );
				if ( index > maxIndex )
				{
					min_child_index++;
				}
			}

			if ( min_child_index > 0 )
			{
				bool changed = false;
				// Example: indices 0 to 4 are shown and max_count becomes 3. Two children are over
				// the limit, so count = 0 - 2 = -2. The loop deactivates the first two children
				// and removes them from mChildren, and the remaining three are placed at 0, 100
				// and 200.
				int count = min_data_index - min_child_index;
				while ( count < 0 &&
						mChildren.Count > 0 )
				{
					mChildren[0].gameObject.SetActive(false);
					mChildren.RemoveAt(0);
					count++;
					changed = true;
				}
				// This only ever turns restriction on; it never turns it off.
				if ( false == mScroll.restrictWithinPanel )
				{
					mScroll.restrictWithinPanel = changed;
				}
				for (int i = 0, imax = mChildren.Count; i < imax; ++i)
				{
					Transform t = mChildren[i];
					t.localPosition = mHorizontal ? new Vector3((i+count) * itemSize, 0f) : new Vector3(0f, -(i+count) * itemSize);
				}
				// Treated as a release of the scroll view, as at the end of a drag.
				mScroll.Press(false);
			}
		}
		WrapContent();

		mFirstTime = false;
	}

	public GameObject SetCenter ( int max_count, int data_index, bool reset = true )
	{
		maxIndex = max_count - 1;
		// Sets the item count, then centres as the other overload does.
		return SetCenter(data_index, reset);
	}

	/// <summary>
	/// Positions the pool so data_index sits at the middle child and returns that child. Throws if
	/// the pool is empty, because of the indexing.
	/// </summary>
	public GameObject SetCenter ( int data_index, bool reset = true )
	{
		if (mPanel == null)
		{
			Awaken(false);
		}

		// e.g. 5 children: copy_count = 2, index = -2, so child 2 sits at the centre.
		int copy_count = (int)(mChildren.Count * 0.5f);
		int index = -copy_count;

		// When reset is false and the index is unchanged, the positions are kept and only the wrap
		// and refresh run.
		if ( reset == false &&
			 mCenterIndex == data_index )
		{
			WrapContent();
			return mChildren[copy_count].gameObject;
		}

		mCenterIndex = data_index;

		mFirstTime = true;

		// The scroll view is reset first, so the offset read next is the default one.
		ResetPosition();
								
		// 현재 스크롤 방향
		if ( mScroll.movement == UIScrollView.Movement.Vertical)
		{
			// 현재 Panel 에서 Clip 영역으로 잡혀있는 offset 값 .
			// 위치 결정에 해당 offset 값 만큼 추가 해주어야 함.
			mAddOffsetValue = mPanel.clipOffset.y;
		}
		// 현재 스크롤 방향
		else if ( mScroll.movement == UIScrollView.Movement.Horizontal)
		{
			// The horizontal case uses the panel's final clip region centre rather than its clip
			// offset.
			mAddOffsetValue = mPanel.finalClipRegion.x;
		}
		else
		{
			mAddOffsetValue = 0;
		}

		// 차일드에서의 조건에 맞게 위치 보정
		for (int i = 0, imax = mChildren.Count; i < imax; ++i)
		{
			// Horizontal example: 5 children, itemSize 100, offset 0, parent at local zero,
			// data_index 7. The children sit at x = -200 to 200, and GetRealIndex maps them to 5,
			// 6, 7, 8, 9.
			mChildren[i].localPosition = mHorizontal ? new Vector3((i + index) * itemSize + mAddOffsetValue, 0f) : new Vector3(0f, -(i + index) * itemSize + mAddOffsetValue);
		}
		WrapContent();

		mFirstTime = false;

		return mChildren[copy_count].gameObject;
	}
	
	/// <summary>
	/// Converts a local position into a data index. It adds the parent's position, shifts by
	/// mCenterIndex * itemSize, removes the stored offset, divides by itemSize and rounds. The sign
	/// is flipped for top pivots vertically and right pivots horizontally. Example: Top pivot, y =
	/// -300, no centre gives round(-3) = -3, flipped to 3.
	/// </summary>
	int GetRealIndex ( Vector3 pos )
	{
		int index = 0;

		pos += mTransWrapContent != null ? mTransWrapContent.localPosition : Vector3.zero;

		if ( mScroll.movement == UIScrollView.Movement.Vertical )
		{
			index = Mathf.RoundToInt((pos.y + (mCenterIndex == -1 ? 0 : mCenterIndex * itemSize) - mAddOffsetValue) / itemSize);
			if (mScroll.contentPivot == UIWidget.Pivot.TopLeft ||
				mScroll.contentPivot == UIWidget.Pivot.Top ||
				mScroll.contentPivot == UIWidget.Pivot.TopRight )
			{
				index = -index;
			}
		}
		else
		{
			index = Mathf.RoundToInt((pos.x + (mCenterIndex == -1 ? 0 : mCenterIndex * itemSize) - mAddOffsetValue) / itemSize);
			if (mScroll.contentPivot == UIWidget.Pivot.BottomRight ||
				mScroll.contentPivot == UIWidget.Pivot.Right ||
				mScroll.contentPivot == UIWidget.Pivot.TopRight)
			{
				index = - index;
			}
		}
		return index;
	}

	bool IsInIndexRange ( int index )
	{
		if ( IsLoop )
		{
			return true;
		}

		return ( minIndex <= index &&
				 index <= maxIndex );
	}


	/// <summary>
	/// Moves the child to next_pos only if that wrapped spot maps to a valid index, and then
	/// returns true. If not, the child stays where it is, and is_update_item is still set when its
	/// current index is valid.
	/// </summary>
	bool CheckItem ( Transform t, Vector3 next_pos, int index, ref bool is_update_item )
	{
		int real_index;

		real_index = GetRealIndex ( next_pos );
		if ( IsInIndexRange(real_index) )
		{
			t.localPosition = next_pos;
			is_update_item = true;
			return true;
		}

		real_index = GetRealIndex ( t.localPosition );
		if ( IsInIndexRange(real_index) )
		{
			is_update_item = true;
		}
		return false;
	}

	/// <summary>
	/// Example: 5 children with itemSize 100 give half_size 250 and ext 500. A child 300 below the
	/// centre is moved 500 up, to 200 above it.
	/// </summary>
	void WrapContent ()
	{
		float half_size = itemSize * mOriginalCount * 0.5f;
		
		// The panel's world corners are brought into this transform's local space, so they compare
		// directly with the children's localPosition. corners[0] is bottom-left and corners[2] is
		// top-right.
		Vector3[] corners = mPanel.worldCorners;
		
		
		for (int i = 0; i < 4; ++i)
		{
			Vector3 v = corners[i];
			v = mTrans.InverseTransformPoint(v);
			corners[i] = v;
		}

		Vector3 center = Vector3.Lerp(corners[0], corners[2], 0.5f);
		bool allWithinRange = true;
		float ext = half_size * 2f;


		if (mHorizontal)
		{
			// The visible band reaches one item beyond each edge of the panel.
			float extents = corners[0].x - itemSize;
			float max = corners[2].x + itemSize;

			for (int i = 0, imax = mChildren.Count; i < imax; ++i)
			{
				Transform t = mChildren[i];
				float distance = t.localPosition.x - center.x;
				bool is_update_item = false;

				if (distance < -half_size)
				{
					Vector3 pos = t.localPosition;
					pos.x += ext;
					distance = pos.x - center.x;

					allWithinRange = CheckItem ( t, pos, i, ref is_update_item );
				}
				else if (distance > half_size)
				{
					Vector3 pos = t.localPosition;
					pos.x -= ext;
					distance = pos.x - center.x;

					allWithinRange = CheckItem ( t, pos, i, ref is_update_item );
				}

				if ( cullContent )
				{
					// When not looping, a child whose index falls outside 0..maxIndex is hidden
					// and skips UpdateItem.
					int real_index = GetRealIndex(t.localPosition);
					if ( false == IsLoop )
					{
						if ( real_index > maxIndex ||
							 real_index < 0 )
						{
							NGUITools.SetActive(t.gameObject, false);
							continue;
						}
					}

					// Adds the clip offset, the base clip region and this transform's position to
					// the distance before the visibility test.
					distance += mPanel.clipOffset.x + mPanel.baseClipRegion.x - mTrans.localPosition.x;
					// A child that is currently pressed keeps its active state.
					if ( false == UICamera.IsPressed(t.gameObject) )
					{
						NGUITools.SetActive(t.gameObject, (distance > extents && distance < max), false);
					}
				}

				// mFirstTime forces initialisation for children that did not wrap in this pass.
				UpdateItem ( is_update_item || mFirstTime, t, i );
			}
		}
		else
		{
			// Mirrors the horizontal branch along y.
			float extents = corners[0].y - itemSize;
			float max = corners[2].y + itemSize;

			for (int i = 0, imax = mChildren.Count; i < imax; ++i)
			{
				Transform t = mChildren[i];
				float distance = t.localPosition.y - center.y;
				bool is_update_item = false;

				if (distance < -half_size)
				{
					Vector3 pos = t.localPosition;
					pos.y += ext;
					distance = pos.y - center.y;

					allWithinRange = CheckItem ( t, pos, i, ref is_update_item );
				}
				else if (distance > half_size)
				{
					Vector3 pos = t.localPosition;
					pos.y -= ext;
					distance = pos.y - center.y;

					allWithinRange = CheckItem ( t, pos, i, ref is_update_item );
				}

				if ( cullContent )
				{
					int real_index = GetRealIndex(t.localPosition);
					if ( false == IsLoop )
					{
						if ( real_index > maxIndex ||
							 real_index < 0 )
						{
							NGUITools.SetActive(t.gameObject, false);
							continue;
						}
					}

					distance += mPanel.clipOffset.y + mPanel.baseClipRegion.y - mTrans.localPosition.y;
					if ( false == UICamera.IsPressed(t.gameObject) )
					{
						NGUITools.SetActive(t.gameObject, (distance > extents && distance < max), false);
					}
				}

				UpdateItem ( is_update_item || mFirstTime, t, i );
			}
		}

		// Restriction to the panel is switched on after every pass.
		mScroll.restrictWithinPanel = true;
	}
	

	/// <summary>
	/// Raises maxIndex to minIndex when values entered in the Inspector leave it below.
	/// </summary>
	void OnValidate()
	{
		if (maxIndex < minIndex)
		{
			maxIndex = minIndex;
		}

		if (minIndex > maxIndex)
		{
			maxIndex = minIndex;
		}
	}

	/// <summary>
	/// Returns the child whose position, plus its parent's, is nearest the panel's clip offset
	/// along the scroll axis. On a tie, the earlier child is kept. For any other movement mode,
	/// child 0 is returned.
	/// </summary>
	public GameObject GetCenterItem ()
	{
		int index = 0;
		float distance = 999999f;

		for ( int i = 0; i < mChildren.Count; ++i )
		{
			if ( mScroll.movement == UIScrollView.Movement.Horizontal )
			{
				if ( Mathf.Abs ( mChildren[i].localPosition.x + mTransWrapContent.localPosition.x - mPanel.clipOffset.x ) < Mathf.Abs ( distance ) )
				{
					distance = Mathf.Abs ( mChildren[i].localPosition.x + mTransWrapContent.localPosition.x - mPanel.clipOffset.x );
					index = i;
				}
			}
			else if ( mScroll.movement == UIScrollView.Movement.Vertical )
			{
				if ( Mathf.Abs ( mChildren[i].localPosition.y + mTransWrapContent.localPosition.y - mPanel.clipOffset.y ) < Mathf.Abs ( distance ) )
				{
					distance = Mathf.Abs ( mChildren[i].localPosition.y + mTransWrapContent.localPosition.y - mPanel.clipOffset.y );
					index = i;
				}
			}
		}

		return mChildren[index].gameObject;
	}

	/// <summary>
	/// Even with cullContent off, out-of-range children are hidden here when IsLoop is false. A
	/// child to update is renamed to its index, for example "7", and passed to onInitializeItem.
	/// </summary>
	protected virtual void UpdateItem ( bool isUpdate, Transform item, int index )
	{
		int realIndex = GetRealIndex(item.localPosition);

		if ( false == IsLoop )
		{
			if ( realIndex > maxIndex ||
				 realIndex < 0 )
			{
				NGUITools.SetActive(item.gameObject, false);
				return;
			}
		}
		
		if ( isUpdate )
		{
			item.name = realIndex.ToString();

            if (onInitializeItem != null)
            {
                onInitializeItem(item.gameObject, index, realIndex);
            }
		}
	}
}

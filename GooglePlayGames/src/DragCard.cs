using UnityEngine;

/// <summary>
/// A card the player drags; InGameManager.Update drives it. Dragging moves the card to the pointer,
/// and the release hands the object under the pointer to OnDragDropRelease, which by default puts
/// the card back where the drag started.
/// </summary>
public class DragCard : MonoBehaviour
{
    protected Transform m_TransCard;
    protected Transform m_Parent;
    protected bool m_IsDragging;

    Vector3 m_startLocalPosition;

    protected virtual void Awake()
    {
        m_TransCard = transform;
        m_Parent = m_TransCard.parent;
    }

    public virtual void OnPress(bool IsPress)
    {
    }

    /// <summary>
    /// The first call records where the card sits; every call puts the card under the pointer.
    /// </summary>
    public virtual void Dragging(Vector2 vecPos)
    {
        if (!m_IsDragging)
        {
            m_IsDragging = true;
            m_Parent = m_TransCard.parent;
            m_startLocalPosition = m_TransCard.localPosition;
        }
        m_TransCard.position = UICamera.lastWorldPosition;
    }

    public virtual void OnDragDropRelease(GameObject surface)
    {
        StopDrag(surface);
    }

    /// <summary>
    /// Puts the card back under its parent at the place the drag started.
    /// </summary>
    protected virtual void StopDrag(GameObject surface)
    {
        if (!m_IsDragging)
            return;
        m_IsDragging = false;
        m_TransCard.parent = m_Parent;
        m_TransCard.localPosition = m_startLocalPosition;
    }
}

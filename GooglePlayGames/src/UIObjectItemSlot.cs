using UnityEngine;

/// <summary>
/// The reward item view of the result popup; nothing fills it.
/// </summary>
public class UIObjectItemSlot : MonoBehaviour
{
}

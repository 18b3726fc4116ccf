using UnityEngine;

/// <summary>
/// One rival slot in the defence picker: marks whether that slot is attacking.
/// </summary>
public class UIObjectDefSlot : MonoBehaviour
{
    public GameObject objAttack;

    public void SetData(bool isAttack)
    {
        objAttack.SetActive(isAttack);
    }
}

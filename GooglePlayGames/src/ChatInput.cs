using UnityEngine;

/// <summary>
/// The lobby chat's typing line.
/// </summary>
public class ChatInput : MonoBehaviour
{
    public UILabel labelInput;

    public void ClearMessage()
    {
        labelInput.text = string.Empty;
    }
}

using UnityEngine;

/// <summary>
/// Add this to a root object that must outlive scene changes. Placing it in a scene that is loaded
/// again creates another surviving copy on each load.
/// </summary>
public class DontDestroyOnLoad : MonoBehaviour
{
    //DontDestroyOnLoad: 씬이 전환 될 때 사라지는것을 막아준다
    private void Awake()
    {
        // Unity keeps the whole GameObject this component sits on alive across scene loads. This
        // only holds when that object is at the root of the hierarchy.
        DontDestroyOnLoad(this);
    }
}

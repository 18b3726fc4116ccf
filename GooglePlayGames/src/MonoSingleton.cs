using UnityEngine;

/// <summary>
/// One component of type T: Instance finds the one in the scene, or makes a GameObject named after T
/// holding it.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    static T s_instance;

    public static T Instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = FindObjectOfType<T>();
                if (s_instance == null)
                    s_instance = new GameObject(typeof(T).Name).AddComponent<T>();
            }
            return s_instance;
        }
    }

    /// <summary>
    /// A class that declares its own Awake hides this one, and then OnAwake is not called.
    /// </summary>
    protected virtual void Awake()
    {
        if (s_instance == null)
            s_instance = (T)this;
        OnAwake();
    }

    protected virtual void OnAwake()
    {
    }
}

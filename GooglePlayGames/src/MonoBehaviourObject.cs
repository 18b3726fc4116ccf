using UnityEngine;

/// <summary>
/// Short names for the object's own GameObject, Transform, Animation and active state.
/// </summary>
public class MonoBehaviourObject : MonoBehaviour
{
    public GameObject _gameObject { get { return gameObject; } }

    public Transform _transform { get { return transform; } }

    public Animation _animation { get { return GetComponent<Animation>(); } }

    public bool _activeSelf { get { return gameObject.activeSelf; } }

    public Vector3 _localPosition
    {
        get { return transform.localPosition; }
        set { transform.localPosition = value; }
    }

    public void SetActive(bool value)
    {
        gameObject.SetActive(value);
    }
}

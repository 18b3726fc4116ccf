/*
 * Plays this object's ParticleSystem, if it has one, each time it is enabled.
 */
using UnityEngine;

public class effectAutoPlay : MonoBehaviour {

    void OnEnable()
    {
        ParticleSystem _particle = this.GetComponent<ParticleSystem>();
        if (_particle != null)
        {
            _particle.Play();
        }
    }
}

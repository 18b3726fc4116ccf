/*
 * Activates its GameObject, keeps it shown for 2.5 seconds and then deactivates it, starting the
 * countdown in Start and on every enable.
 */
using UnityEngine;
using System.Collections;

public class SelfEffectInActive : MonoBehaviour
{
    public AudioClip effectClip;
    private GameObject m_obj;


    private void Start()
    {
        m_obj = gameObject;
        StartCoroutine("SelfActive");
    }

    private void OnEnable()
    {
        StartCoroutine("SelfActive");
    }

    IEnumerator SelfActive()
    {
        // OnEnable runs before Start, so the object is fetched here if still unset.
        if (m_obj == null)
        {
            m_obj = gameObject;
        }

        if (m_obj.activeSelf == false)
            m_obj.SetActive(true);

        yield return new WaitForSeconds(2.5f);

        m_obj.SetActive(false);
    }
}

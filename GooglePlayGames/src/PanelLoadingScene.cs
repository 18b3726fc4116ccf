/*
 * Defines a MonoBehaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class PanelLoadingScene : MonoBehaviour {

    private void Start()
    {

    }

    private void Update()
    {

    }
}

/*
 * Plays a timed fade before switching scenes. SetData records the target scene, and OnIn starts
 * the StartFadeOut coroutine, which waits 2.5 seconds, plays ani in reverse, waits another 2.5
 * seconds, then asks SceneManagers to change to Title, Mainmenu or Game. None and Logo change
 * nothing. The scene type is read only after both waits, about five seconds after OnIn.
 */
using System.Collections;
using UnityEngine;

public class PanelSceneLoading : UIPopupPanel
{
    public enum sceneType
    {
        None,
        Logo,
        Title,
        Mainmenu,
        Game
    }


    public Animation ani;

    public System.Action    eventOut;

    private sceneType m_sceneType;

    protected override void OnIn(bool isFirstCall)
    {
        StartCoroutine("StartFadeOut");
    }

    public void SetData(sceneType _sceneType)
    {
        m_sceneType = _sceneType;
    }

    private IEnumerator StartFadeOut()
    {
        float delayTime = 2f;

        if (AnimationObject != null)
        {   
            delayTime = ani.clip.length;
        }

        yield return new WaitForSeconds(2.5f);

        ActiveAnimation.Play(ani, AnimationOrTween.Direction.Reverse);

        yield return new WaitForSeconds(2.5f);

        switch (m_sceneType)
        {
            case sceneType.None:
                break;

            case sceneType.Title:
            {
                SceneManagers.Instance.ChangeScene(SceneManagers.Scene.Title);
            }
            break;

            case sceneType.Mainmenu:
            {
                SceneManagers.Instance.ChangeScene(SceneManagers.Scene.Mainmenu);
            }
            break;

            case sceneType.Game:
            {
                SceneManagers.Instance.ChangeScene(SceneManagers.Scene.Game);
            }
            break;
        }
    }
}

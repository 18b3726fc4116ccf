using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Changes scenes: the engine drops the old scene's objects, then the new scene's objects are built
/// in code, since no scene files exist. Kept across scene changes.
/// </summary>
public class SceneManagers : MonoSingleton<SceneManagers>
{
    public enum Scene { Title, Mainmenu, Game }

    public Scene CurrentScene { get; private set; }

    protected override void OnAwake()
    {
        DontDestroyOnLoad(gameObject);
    }

    public void ChangeScene(Scene scene)
    {
        CurrentScene = scene;
        SceneManager.UnloadCurrentScene();
        BuildScene(scene);
    }

    /// <summary>
    /// Each scene has a UI root with its camera; the scene's objects come from their prefabs.
    /// </summary>
    void BuildScene(Scene scene)
    {
        GameObject root = new GameObject("UI Root");
        root.AddComponent<UIRoot>();
        GameObject camera = new GameObject("Camera");
        camera.AddComponent<Camera>().orthographic = true;
        camera.transform.SetParent(root.transform, false);

        switch (scene)
        {
            case Scene.Title:
                // The connection's manager outlives the scenes: the first title places it.
                if (FindObjectOfType<TWebSocketClientManager>() == null)
                {
                    GameObject manager = new GameObject("TWebSocketClientManager");
                    manager.AddComponent<DontDestroyOnLoad>();
                    manager.AddComponent<TWebSocketClientManager>();
                }
                AddObject("Title", root);
                break;

            case Scene.Mainmenu:
                PanelPopupQuickRoom lobby = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupQuickRoom>("PanelPopupQuickRoom");
                for (int i = 0; i < LobbyDeckSlotCount; i++)
                {
                    lobby.listDeckSlot.Add(AddObject("UIObjectDeckSlot", lobby.gridSlot.gameObject).GetComponent<UIObjectDeckSlot>());
                }
                UIPopupPanelManager.Play(lobby);
                break;

            case Scene.Game:
                InGameManager inGame = AddObject("InGameManager", root).GetComponent<InGameManager>();
                for (int i = 0; i < SlotCount; i++)
                {
                    inGame.listSlotPlayer.Add(AddObject("DragCardDropSlot", inGame.gameObject).GetComponent<DragCardDropSlot>());
                    inGame.listSlotRival.Add(AddObject("DragCardDropSlot", inGame.gameObject).GetComponent<DragCardDropSlot>());
                }
                AddObject("EffectManager", null);
                break;
        }
    }

    const int LobbyDeckSlotCount = 5;
    // The leader's slot and five creature slots a side.
    const int SlotCount = 6;

    static GameObject AddObject(string name, GameObject parent)
    {
        GameObject prefab = Resources.Load("UI/Prefab/" + name) as GameObject;
        GameObject go = parent != null ? NGUITools.AddChild(parent, prefab) : (GameObject)Instantiate(prefab);
        go.name = name;
        return go;
    }
}

using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Changes scenes: the engine drops the old scene's objects, then the new scene's objects are built
/// in code, since no scene files exist. Kept across scene changes.
/// </summary>
public class SceneManagers : MonoSingleton<SceneManagers>
{
    public enum Scene { Title, Mainmenu, Game }

    protected override void OnAwake()
    {
        DontDestroyOnLoad(gameObject);
    }

    public void ChangeScene(Scene scene)
    {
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
                // The connection's manager and the sound manager (whose music goes on from scene
                // to scene) outlive the scenes: the first title places them.
                PlaceKept<TWebSocketClientManager>();
                PlaceKept<SoundManager>();
                AddObject("Title", root);
                break;

            case Scene.Mainmenu:
                PopupUI popups = MonoSingleton<PopupUI>.Instance;
                PanelPopupQuickRoom lobby = popups.GetPanel<PanelPopupQuickRoom>("PanelPopupQuickRoom");
                for (int i = 0; i < LobbyDeckSlotCount; i++)
                {
                    lobby.listDeckSlot.Add(AddObject("UIObjectDeckSlot", lobby.gridSlot.gameObject).GetComponent<UIObjectDeckSlot>());
                }
                // The lobby's chat window and the chat's typing label are the chat panel's own.
                Destroy(lobby.objChat);
                lobby.objChat = lobby.panelChat.objChat;
                Destroy(lobby.panelChat.chatInput.labelInput.gameObject);
                lobby.panelChat.chatInput.labelInput = lobby.panelChat.labelChat;
                PanelPopupCardFailld failed = popups.GetPanel<PanelPopupCardFailld>("PanelPopupCardFailld");
                AddScrollRows(failed.scrollview, failed.wrapContent, 5);
                // The lobby's popups take their slots from their grids' children, placed here:
                // a slot per leader (one a clan), per deck card, per saved deck and per inventory
                // page place.
                foreach (var (slot, grid, count) in new[] {
                    ("PanelLeaderEditSlot", popups.GetPanel<PanelPopupLeaderEdit>("PanelPopupLeaderEdit").gridLeaderSlot.gameObject, 3),
                    ("UIObjectTempDeckSlot", popups.GetPanel<PanelPopupTempDeck>("PanelPopupTempDeck").gridSlot.gameObject, CommonDefine.CurrentCardMaxCount),
                    ("UIObjectBookSlot", popups.GetPanel<PanelPopupBookEdit>("PanelPopupBookEdit").gridBookSlot.gameObject, LobbyDeckSlotCount),
                    ("UIObjectInvenSlot", popups.GetPanel<PanelPopupInven>("PanelPopupInven").gridSlot.gameObject, 8) })
                {
                    for (int i = 0; i < count; i++)
                    {
                        AddObject(slot, grid);
                    }
                }
                UIPopupPanelManager.Play(lobby);
                break;

            case Scene.Game:
                InGameManager inGame = AddObject("InGameManager", root).GetComponent<InGameManager>();
                for (int i = 0; i < SlotCount; i++)
                {
                    inGame.listSlotPlayer.Add(AddObject("DragCardDropSlot", inGame.gameObject).GetComponent<DragCardDropSlot>());
                    inGame.listSlotRival.Add(AddObject("DragCardDropSlot", inGame.gameObject).GetComponent<DragCardDropSlot>());
                    inGame.listSlotPlayer[i].name = "SlotPlayer" + i;
                    inGame.listSlotRival[i].name = "SlotRival" + i;
                    // A slot shows its buff and debuff marks on two sprites.
                    foreach (DragCardDropSlot slot in new[] { inGame.listSlotPlayer[i], inGame.listSlotRival[i] })
                    {
                        for (int mark = 0; mark < 2; mark++)
                        {
                            GameObject sprite = new GameObject("spriteEquip" + mark);
                            sprite.transform.SetParent(slot.transform, false);
                            slot.spritelistEquip.Add(sprite.AddComponent<UISprite>());
                        }
                    }
                }
                // A leader's quick chat bubble shows as its chat animation plays.
                foreach (PanelInGameInfo info in new[] { inGame.panelIngame.PlayerUserInfo, inGame.panelIngame.RivalUserInfo })
                {
                    info.aniChat = info.labelQuickChat.gameObject.AddComponent<Animation>();
                }
                // The hand card's prefab carries the drag that plays it.
                UIObjectHandCardSlot handCard = inGame.panelIngame.CreateInGameCard.uiobjCardSlot;
                handCard.gameObject.AddComponent<DragCardIEquipSlot>().m_targetSlot = handCard;
                // The match's popups take their lists from here: the target buttons by slot
                // (0 = the leader), the detail's card views by slot, the mulligan's views of the
                // opening hand, the six quick chats, and the pick list's rows in its clipped scroll view.
                PopupUI inGamePopups = MonoSingleton<PopupUI>.Instance;
                PanelPopupTriggerChoice choice = inGamePopups.GetPanel<PanelPopupTriggerChoice>("PanelPopupTriggerChoice");
                choice.listPlayer.AddRange(new[] { choice.btnLeaderPlayer, choice.btnPlayerSlot1, choice.btnPlayerSlot2, choice.btnPlayerSlot3, choice.btnPlayerSlot4, choice.btnPlayerSlot5 });
                choice.listRival.AddRange(new[] { choice.btnLeaderRival, choice.btnRivalSlot1, choice.btnRivalSlot2, choice.btnRivalSlot3, choice.btnRivalSlot4, choice.btnRivalSlot5 });
                PanelPopupDetail detail = inGamePopups.GetPanel<PanelPopupDetail>("PanelPopupDetail");
                for (int i = 0; i < SlotCount; i++)
                {
                    detail.listSingleDefaultCard.Add(AddObject("UIObjectDefaultCard", detail.gameObject).GetComponent<UIObjectDefaultCard>());
                }
                PanelPopupMulligan mulligan = inGamePopups.GetPanel<PanelPopupMulligan>("PanelPopupMulligan");
                for (int i = 0; i < CommonDefine.DefaultCardCount; i++)
                {
                    mulligan.listFirtstDefaultCard.Add(AddObject("UIObjectDefaultCard", mulligan.objMulligan).GetComponent<UIObjectDefaultCard>());
                }
                PanelPopupLeader leader = inGamePopups.GetPanel<PanelPopupLeader>("PanelPopupLeader");
                foreach (GameObject chat in new[] { leader.btnChat1, leader.btnChat2, leader.btnChat3, leader.btnChat4, leader.btnChat5, leader.btnChat6 })
                {
                    leader.listLabel.Add(chat.AddComponent<UILabel>());
                    leader.listSprite.Add(chat.AddComponent<UISprite>());
                }
                PanelPopupCardGrave grave = inGamePopups.GetPanel<PanelPopupCardGrave>("PanelPopupCardGrave");
                AddScrollRows(grave.scrollview, grave.wrapContent, GraveRowCount);
                AddObject("EffectManager", null);
                break;
        }
    }

    /// <summary>
    /// Places an object named after T, holding T, kept across scene changes, unless one is there.
    /// </summary>
    static void PlaceKept<T>() where T : Component
    {
        if (FindObjectOfType<T>() == null)
        {
            GameObject kept = new GameObject(typeof(T).Name);
            kept.AddComponent<DontDestroyOnLoad>();
            kept.AddComponent<T>();
        }
    }

    const int LobbyDeckSlotCount = 5;
    // The leader's slot and five creature slots a side.
    const int SlotCount = 6;
    // Rows of the match's pick list: a hand of up to 10 cards shows at once.
    const int GraveRowCount = 10;

    /// <summary>
    /// A pick list's card rows scroll: its wrap content sits in the clipped scroll view.
    /// </summary>
    static void AddScrollRows(UIScrollView scrollview, CustomUIWrapContent wrapContent, int rows)
    {
        scrollview.gameObject.AddComponent<UIPanel>();
        wrapContent.transform.SetParent(scrollview.transform, false);
        for (int i = 0; i < rows; i++)
        {
            AddObject("UIObjectCardGrave", wrapContent.gameObject);
        }
    }

    static GameObject AddObject(string name, GameObject parent)
    {
        GameObject prefab = Resources.Load("UI/Prefab/" + name) as GameObject;
        GameObject go = parent != null ? NGUITools.AddChild(parent, prefab) : Instantiate(prefab);
        go.name = name;
        return go;
    }
}

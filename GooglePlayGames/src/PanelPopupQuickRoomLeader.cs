/*
 * Fills the lobby's leader panel. SetData looks up the user's card by code and fills the sprites
 * and texts from clan-indexed tables in CommonDefine; an unknown code falls back to Init, which
 * shows the empty placeholder.
 */
using UnityEngine;

public class PanelPopupQuickRoomLeader : MonoBehaviour {

    public UISprite spriteleader;
    public UISprite spriteraceIcon;

    public UILabel labelLeaderName;
    public UILabel labelRaceText;
    public UILabel labelLeaderText;

    public GameObject objLeaderNone;
    public GameObject objLeader;

    public void SetData(long leaderCodeKey) {
        CardInfo card = AccountManager.Instance.GetUserNFCCardInfo(leaderCodeKey);
        if (card != null) {
            objLeader.SetActive(true);
            objLeaderNone.SetActive(false);
            // The ClanType value indexes both sprite arrays and the three name lookups, so each
            // table needs an entry for every clan value.
            int race = (int)card.ClanType;
            spriteleader.spriteName = CommonDefine.lobby_leaderName[race];
            spriteraceIcon.spriteName = CommonDefine.lobby_raceIcon[race];

            labelRaceText.text = CommonDefine.GetClanName(race);
            labelLeaderName.text = CommonDefine.GetClanLeaderName(race);
            labelLeaderText.text = CommonDefine.GetClanSkillName(race);
        } else {
            Init();
        }
    }

    public void Init() {
        objLeader.SetActive(false);
        objLeaderNone.SetActive(true);
        // The leader sprite is reset to entry 0 even though its object is hidden.
        spriteleader.spriteName = CommonDefine.lobby_leaderName[0];
    }
}

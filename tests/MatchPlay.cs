using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>A match from the lobby's quick play against the server stand-in's own side.</summary>
    static class MatchPlay
    {
        /// <summary>From the title to the lobby, then quick play (the temporary deck) to the mulligan.</summary>
        public static GamePlayer QuickPlay(ServerProcess server, string nick)
        {
            var game = new GamePlayer(server);
            game.SignInAsGuest(nick);
            Assert.True(game.Shows("PanelPopupQuickRoom(Clone)/btnQuickPlay"));
            Host.Click("PanelPopupQuickRoom(Clone)/btnQuickPlay");
            return game;
        }

        public static InGameManager Game { get { return InGameManager.Instance; } }

        /// <summary>Quick play, keep (or redraw) the hand, and wait for the player's main phase.</summary>
        public static GamePlayer ToMain(ServerProcess server, string nick, bool redraw = false)
        {
            GamePlayer game = QuickPlay(server, nick);
            Assert.True(game.Shows("PanelPopupMulligan(Clone)/btnMulligan", 30));
            Host.Click(redraw ? "PanelPopupMulligan(Clone)/btnMulligan" : "PanelPopupMulligan(Clone)/btnCancel");
            Assert.True(InPhase(CommonDefine.InGameStateType.PlayMain));
            return game;
        }

        public static bool Settled(CommonDefine.InGameStateType state)
        {
            return Game.CurrentInGameState == state && Game.GetqueueUpdateGameCount == 0 && !Game.IsupdateEvent;
        }

        public static bool InPhase(CommonDefine.InGameStateType state)
        {
            return Host.WaitUntil(() => Settled(state), 20);
        }

        public static void EndTurn(CommonDefine.InGameStateType next)
        {
            Host.Click("panelIngame/btnTurn");
            bool ok = InPhase(next);
            Assert.True(ok, "state " + Game.CurrentInGameState + " queue " + Game.GetqueueUpdateGameCount + " " + string.Join("; ", Host.Exceptions.Select(e => e.Message)));
        }

        /// <summary>
        /// Ends the player's main and attack phases, lets the server's side play its turn (ending
        /// the defend phase without defending when it attacks) and waits for the next main phase.
        /// </summary>
        public static void PassTurn()
        {
            EndTurn(CommonDefine.InGameStateType.PlayAttack);
            PassTurnFromAttack();
        }

        /// <summary>As PassTurn, from the attack phase. A hand over six cards at recovery discards its first card.</summary>
        public static void PassTurnFromAttack()
        {
            bool discard = AccountCardInfoManager.Instance.GetlistUserCard.Count > 6;
            Host.Click("panelIngame/btnTurn");
            if (discard)
                DiscardFirstCard();
            Assert.True(Host.WaitUntil(() => Settled(CommonDefine.InGameStateType.PlayMain) || Settled(CommonDefine.InGameStateType.PlayDefend), 40), "state " + Game.CurrentInGameState);
            if (Game.CurrentInGameState == CommonDefine.InGameStateType.PlayDefend)
                EndTurn(CommonDefine.InGameStateType.PlayMain);
        }

        /// <summary>Picks the first hand card in the discard popup (PanelPopupCardGrave) and confirms it.</summary>
        public static void DiscardFirstCard()
        {
            const string first = "PanelPopupCardGrave(Clone)/scrollview/wrapContent/0/btnSlot";
            Assert.True(Host.WaitUntil(() => Host.Find(first) != null, 20), "no discard popup");
            Host.Click(first);
            Assert.True(Host.WaitUntil(() => Host.Find("PanelPopupCommon(Clone)/btnOk") != null, 10));
            Host.Click("PanelPopupCommon(Clone)/btnOk");
        }

        /// <summary>Drags the shown hand card holding this card key (found by its CardInfo: a reused slot keeps its first name) onto a slot.</summary>
        public static void Play(int cardKey, string slot)
        {
            UIObjectHandCardSlot card = Host.Find("CreateInGameCard/customGrid").GetComponentsInChildren<UIObjectHandCardSlot>().First(s => s.GetCardInfo.CardKey == cardKey);
            card.gameObject.name = "play" + cardKey;
            Host.Drag("customGrid/play" + cardKey, slot);
        }

        /// <summary>Summons the hand card onto the player's board slot and waits until the game has played it.</summary>
        public static void Summon(int cardKey, int slot)
        {
            Play(cardKey, "SlotPlayer" + slot);
            Assert.True(Host.WaitUntil(() => Game.listSlotPlayer[slot].GetCardInfo != null && Game.GetqueueUpdateGameCount == 0 && !Game.IsupdateEvent, 10));
        }
    }
}

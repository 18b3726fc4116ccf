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
    }
}

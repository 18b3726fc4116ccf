/*
 * Tests that drive the game client from its start screen against a local server process. They
 * cover table patching, guest and Google sign-in, nickname refusal, the lobby and server clock
 * sync. Several tests open more than one GamePlayer on the same server, so an account made in an
 * earlier using block is still there for a later one.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>Start, sign-in, nickname, lobby and clock sync, played from the program's start.</summary>
    [Collection("Game")]
    public class StartJobTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new class instance for each fact, so every test gets its own server, and
        /// Dispose stops it afterwards.
        /// </summary>
        readonly ServerProcess server = new ServerProcess();

        public void Dispose()
        {
            server.Dispose();
        }

        [Fact]
        public void StartPatchesTablesWithProgressAndOffersSignIn()
        {
            using (var game = new GamePlayer(server))
            {
                Assert.True(game.Shows("PanelPopupSelectType(Clone)/btnGoogle"));
                Assert.True(game.Shows("PanelPopupSelectType(Clone)/btnGuest"));
                Assert.NotNull(Host.Find("Title/sliderLoading"));
                // Patching writes the tables into the player's data folder; the card table must
                // exist on disk and also load, here for key 300001.
                Assert.True(File.Exists(Path.Combine(game.DataFolder, "DataTable", "BT_Card.xml")));
                Assert.NotNull(MonoSingleton<XtsDataManager>.Instance.GetBaseCardKey(300001));
            }
        }

        [Fact]
        public void GuestSignsInNewThenReturnsToTheSameAccount()
        {
            using (var game = new GamePlayer(server))
            {
                game.SignInAsGuest("Rookie");
                Assert.True(game.Shows("PanelPopupQuickRoom(Clone)/labelUserName"));
                long uid = AccountManager.Instance.UID;

                // Restarting the client on the same data and signing in as guest with no nickname
                // must return the stored account: same name, same UID.
                game.Start();
                game.SignInAsGuest();
                Assert.True(game.Shows("PanelPopupQuickRoom(Clone)/labelUserName"));
                Assert.Equal("Rookie", game.Text("PanelPopupQuickRoom(Clone)/labelUserName"));
                Assert.Equal(uid, AccountManager.Instance.UID);
            }
        }

        [Fact]
        public void GoogleSignInUsesTheAccountAndFailsWithoutOne()
        {
            using (var game = new GamePlayer(server))
            {
                Assert.True(game.Shows("PanelPopupSelectType(Clone)/btnGoogle"));
                // With no account given to GamePlayer, the Google button leads back to the
                // selection popup and no login popup appears.
                Host.Click("btnGoogle");
                Assert.True(game.Shows("PanelPopupSelectType(Clone)/btnGoogle"));
                Assert.Null(Host.Find("PanelPopupLogIn(Clone)/btnOk"));
            }
            // This player is built with an account, so the Google button goes on to nickname
            // creation.
            using (var game = new GamePlayer(server, "player@example.org"))
            {
                Assert.True(game.Shows("PanelPopupSelectType(Clone)/btnGoogle"));
                Host.Click("btnGoogle");
                game.CreateNick("Googler");
                Assert.True(game.Shows("PanelPopupQuickRoom(Clone)/labelUserName"));
                Assert.Equal("Googler", game.Text("PanelPopupQuickRoom(Clone)/labelUserName"));
            }
        }

        [Fact]
        public void NicknameRefusesATakenNameAndSlang()
        {
            // The first player claims "Taken" on the shared server, so the second guest's
            // identical nickname is refused with the localized duplicate message.
            using (var first = new GamePlayer(server))
            {
                first.SignInAsGuest("Taken");
                Assert.True(first.Shows("PanelPopupQuickRoom(Clone)/labelUserName"));
            }
            using (var game = new GamePlayer(server))
            {
                game.SignInAsGuest("Taken");
                Assert.True(Host.WaitUntil(() => Host.Screen().Contains(Localization.Get("NickNameSame")), 10));

                // After the refusal the login popup stays open. A slang nickname gets the server's
                // slang message, and the OK button remains for another try.
                game.CreateNick("dirtbag");
                Assert.True(Host.WaitUntil(() => Host.Screen().Contains("비속어입니다."), 10));
                Assert.NotNull(Host.Find("PanelPopupLogIn(Clone)/btnOk"));
            }
        }

        [Fact]
        public void LobbyShowsNickAndTierAfterTheLoadingScene()
        {
            using (var game = new GamePlayer(server))
            {
                game.SignInAsGuest("Lobbyist");
                Assert.True(game.Shows("PanelSceneLoading(Clone)"));
                Assert.True(game.Shows("PanelPopupQuickRoom(Clone)/labelUserName"));
                // Title being gone shows the loading scene replaced the start scene before the
                // lobby opened.
                Assert.Null(Host.Find("Title"));
                Assert.Equal("Lobbyist", game.Text("PanelPopupQuickRoom(Clone)/labelUserName"));
                Assert.Equal("Bronze", game.Text("PanelPopupQuickRoom(Clone)/labelTierName"));
            }
        }

        [Fact]
        public void ServerClockSyncReachesTheClient()
        {
            // The game's log (the engine stand-in's Debug.Log) goes to standard output.
            var log = new StringWriter();
            // Writes go through the synchronized wrapper, which locks on itself, so the test reads
            // the log under that same lock.
            TextWriter console = Console.Out, synced = TextWriter.Synchronized(log);
            Console.SetOut(synced);
            try
            {
                using (var game = new GamePlayer(server))
                    Assert.True(Host.WaitUntil(() => { lock (synced) return log.ToString().Contains("[Log] Server time sync : "); }, 20));
            }
            finally
            {
                // Restoring in finally keeps later tests' output from landing in this log even
                // when the wait fails.
                Console.SetOut(console);
            }
        }
    }
}

/*
 * Drives the game from the title screen through its lobby panels: each test signs in a new guest,
 * then clicks, types and sends messages to objects found by their scene paths through the static
 * Host, and waits on Host until the panels or the account data show the expected result. The
 * helpers build on one another: EnterLobby leaves the lobby in front, and RegisterLeader,
 * OpenRodellaDeck and BuildRodellaDeck start from it and return to it. Scan and the leader scan
 * push base64 card texts made by Code into the open NFC or deck panel. Results are checked both on
 * screen (labels, Host.Screen text) and in AccountManager's state, which follows server replies
 * and so is waited for.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The lobby (leaders, decks, inventory, options, chat, quit) and the music
    /// volume, played from the program's start. NFC scans reach the game as Android delivers them:
    /// a message by method name to the open NFC panel.
    /// </summary>
    [Collection("Game")]
    public class LobbyJobTests : IDisposable
    {
        /// <summary>
        /// Scene path prefixes. Lobby and LeaderEdit end in a slash so child names can be appended.
        /// TempDeck has none because it is also used alone, as the target of Find and Send.
        /// </summary>
        const string Lobby = "PanelPopupQuickRoom(Clone)/";
        const string LeaderEdit = "PanelPopupLeaderEdit(Clone)/";
        const string TempDeck = "PanelPopupTempDeck(Clone)";
        const string MsgBoxOk = "PanelPopupCommon(Clone)/btnOk";
        // Rodella's cards besides its leader, each twice: 30 places for a 29-card deck.
        static readonly int[] Rodella = { 210001, 210002, 210003, 210004, 210005, 210006, 210007, 210008, 210009, 210010, 210011, 210012, 210013, 300001, 300002 };

        /// <summary>
        /// xUnit builds a new instance of this class for every test, so every test gets its own
        /// server process, which Dispose then kills.
        /// </summary>
        readonly ServerProcess server = new ServerProcess();

        public void Dispose()
        {
            server.Dispose();
        }

        // A card's NFC text (CardCode's layout); the index makes its CodeKey.
        static string Code(int index, int cardKey)
        {
            // The text is "001", "001", "01", the index as eight digits, a Guid in its default
            // 36-character form, the card key as six digits and "01", encoded as UTF-8 and then
            // base64. For index 5 and card 210001, the text is "00100101" + "00000005" + a Guid +
            // "210001" + "01". The fresh Guid makes every call distinct, even for the same index
            // and card. An index above eight digits or a key above six digits would shift the
            // later fields.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes("001" + "001" + "01" + index.ToString("D8") + Guid.NewGuid() + cardKey.ToString("D6") + "01"));
        }

        static long CodeKey(int index)
        {
            // Built with card key 1 and a fresh Guid, the result is compared with a scan of the
            // same index made with another key. That comparison holds only while the CodeKey comes
            // from the index alone.
            return new AlphaCommon.CardCode(Code(index, 1)).CodeKey;
        }

        /// <summary>
        /// The caller owns the returned player and must dispose it. The wait for the user name
        /// label uses Shows' 60-second default.
        /// </summary>
        static GamePlayer EnterLobby(ServerProcess server, string nick)
        {
            var game = new GamePlayer(server);
            game.SignInAsGuest(nick);
            Assert.True(game.Shows(Lobby + "labelUserName"));
            return game;
        }

        /// <summary>
        /// Unlike Host.Click, this waits up to 10 seconds for the object to appear. On failure, the
        /// message carries Host.Screen() so the visible panels can be seen.
        /// </summary>
        static void Click(string path)
        {
            Assert.True(Host.WaitUntil(() => Host.Find(path) != null, 10), "not shown: " + path + "\n" + Host.Screen());
            Host.Click(path);
        }

        /// <summary>
        /// True once the path stops resolving within 10 seconds, for example after a panel has
        /// closed itself following a server reply.
        /// </summary>
        static bool Gone(string path)
        {
            return Host.WaitUntil(() => Host.Find(path) == null, 10);
        }

        /// <summary>
        /// Expects the lobby to be in front. The scan is sent only after 2.1 seconds of game time
        /// have passed with the NFC panel open. The refusal test uses the same pause before its
        /// scans. Waiting for the editor to close leaves the lobby ready for the next helper.
        /// </summary>
        static void RegisterLeader(int index, int cardKey)
        {
            Click(Lobby + "btnLeaderEdit");
            Click(LeaderEdit + "btnLeaderAdd");
            Assert.True(Host.WaitUntil(() => Host.Find("PanelPopupNFC(Clone)") != null, 10));
            Host.Wait(2.1f);
            Assert.True(Host.Send("PanelPopupNFC(Clone)", "CallLeaderNFCData", Code(index, cardKey)));
            Assert.True(Gone("PanelPopupNFC(Clone)"));
            Click(LeaderEdit + "btnClose");
            Assert.True(Gone(LeaderEdit + "btnClose"));
        }

        // Opens the deck editor on slot 0 for Rodella (the lobby's NFC deck button and the clan picker).
        static void OpenRodellaDeck()
        {
            // Always edits deck slot 0, so a second BuildRodellaDeck call would reopen the saved
            // deck rather than make a new one.
            Click(Lobby + "btnNfcTempDeck");
            Click("PanelPopupDeckSelect(Clone)/btnRodellra");
            Assert.True(Host.WaitUntil(() => Host.Find(TempDeck) != null, 10));
        }

        static void Scan(int index, int cardKey)
        {
            // Returns as soon as the message is delivered. Callers see the outcome by waiting on
            // FilledSlots, the account's deck or the screen text.
            Assert.True(Host.Send(TempDeck, "CallNFCData", Code(index, cardKey)));
        }

        // Scans 29 Rodella cards (indexes first..first+28), saves, and waits for the editor to close.
        static void BuildRodellaDeck(int first)
        {
            // Rodella[i / 2] gives each card twice: i = 0 and 1 give 210001, and i = 28 gives
            // Rodella[14] = 300002 only once, because 29 is odd. Every index differs, so every
            // scan has its own CodeKey. Closing asks for confirmation, and the editor's
            // disappearance after Ok marks the save.
            OpenRodellaDeck();
            for (int i = 0; i < 29; i++)
                Scan(first + i, Rodella[i / 2]);
            Click(TempDeck + "/btnClose");
            Click(MsgBoxOk);
            Assert.True(Gone(TempDeck));
        }

        static int FilledSlots()
        {
            // Only usable while the editor is open, since it searches under the editor's slot
            // grid. It counts slots in the EquipCard state, not all slot objects.
            return Host.Find(TempDeck + "/gridSlot").GetComponentsInChildren<UIObjectTempDeckSlot>()
                .Count(s => s.GetCardState == UIObjectTempDeckSlot.ActiveCardState.EquipCard);
        }

        /// <summary>
        /// Tests read a null deck as an empty or deleted slot.
        /// </summary>
        static AccountUserDeck GetDeck(int slot)
        {
            AccountUserDeck deck;
            AccountManager.Instance.TryGetCardDeck(slot, out deck);
            return deck;
        }

        [Fact]
        public void PicksLeaderAndDeckAndDropsADeletedDeck()
        {
            using (var game = EnterLobby(server, "Picker"))
            {
                RegisterLeader(1, 100001);
                RegisterLeader(2, 100002);
                BuildRodellaDeck(100);

                // Isel is the leader shown once the editor has closed. The label is waited for
                // because the lobby refreshes after the save.
                Assert.True(Host.WaitUntil(() => game.Text(Lobby + "panelLeaderData/labelLeaderName") == "Isel", 5));
                Assert.Equal("Rodella", game.Text(Lobby + "gridSlot/UIObjectDeckSlot/labelDeckName"));
                Click(Lobby + "btnQuick");
                // With leaders and a deck but none chosen, quick play shows the
                // QuickStartDeckFailed text instead of searching.
                Assert.True(Host.WaitUntil(() => Host.Screen().Contains(Localization.Get("QuickStartDeckFailed")), 5));

                Click(Lobby + "btnLeaderNext");
                Assert.Equal("Lumo", game.Text(Lobby + "panelLeaderData/labelLeaderName"));
                Assert.NotNull(Host.Find(Lobby + "objNoneDeck"));
                Assert.Null(Host.Find(Lobby + "gridSlot/UIObjectDeckSlot"));
                Click(Lobby + "btnLeaderPrev");
                Assert.Equal("Isel", game.Text(Lobby + "panelLeaderData/labelLeaderName"));

                Click(Lobby + "gridSlot/UIObjectDeckSlot/btnSlot");
                Assert.NotNull(Host.Find(Lobby + "gridSlot/UIObjectDeckSlot/objCheck"));
                // Isel's deck is not Lumo's.
                Click(Lobby + "btnLeaderNext");
                Click(Lobby + "btnQuick");
                // Checked right after the click: a deck chosen under Isel does not start a search
                // while Lumo is the shown leader.
                Assert.Null(Host.Find("PanelPopupSearching(Clone)"));

                // A chosen deck deleted in the card book is chosen no more.
                Click(Lobby + "btnLeaderPrev");
                Click(Lobby + "gridSlot/UIObjectDeckSlot/btnSlot");
                Click(Lobby + "btnBookEdit");
                Click("PanelPopupBookEdit(Clone)/gridBookSlot/UIObjectBookSlot/btnRemove");
                // The deletion reaches AccountManager only after the server answers, hence the
                // wait.
                Assert.True(Host.WaitUntil(() => GetDeck(0) == null, 10));
                Click("PanelPopupBookEdit(Clone)/btnClose");
                Assert.True(Host.WaitUntil(() => Host.Find(Lobby + "objNoneDeck") != null, 5));
                Click(Lobby + "btnQuick");
                Assert.Null(Host.Find("PanelPopupSearching(Clone)"));
            }
        }

        [Fact]
        public void RegistersALeaderByNfcAndRemovesIt()
        {
            using (var game = EnterLobby(server, "Leader"))
            {
                RegisterLeader(1, 100003);
                // Single also fails the test if the account holds more or fewer than one leader.
                Assert.Equal(100003, AccountManager.Instance.UserLeaderCardList.Single().CardKey);
                Assert.True(Host.WaitUntil(() => Host.Find(Lobby + "panelLeaderData/objLeader") != null, 5));

                Click(Lobby + "btnLeaderEdit");
                Click(LeaderEdit + "gridLeaderSlot/PanelLeaderEditSlot/btnSlot");
                Click("PanelPopupTempDetail(Clone)/btnRemove");
                Assert.True(Host.WaitUntil(() => AccountManager.Instance.UserLeaderCardList.Count == 0, 10));
                // After the removal, the slot object stays in the grid with its card info cleared
                // and its image hidden. The account's card list is empty too.
                PanelLeaderEditSlot slot = Host.Find(LeaderEdit + "gridLeaderSlot/PanelLeaderEditSlot").GetComponent<PanelLeaderEditSlot>();
                Assert.Null(slot.GetLeaderCardInfo);
                Assert.False(slot.textureImageLeader.gameObject.activeSelf);
                Assert.Empty(AccountManager.Instance.UserCardlist);
                // No leader left: the quick match asks for one.
                Click(LeaderEdit + "btnClose");
                Assert.True(Host.WaitUntil(() => Host.Find(Lobby + "panelLeaderData/objLeaderNone") != null, 5));
                Click(Lobby + "btnQuick");
                // With no leader at all, the message is the QuickStart text rather than the deck
                // failure.
                Assert.True(Host.WaitUntil(() => Host.Screen().Contains(Localization.Get("QuickStart")), 5));
            }
        }

        [Fact]
        public void LeaderScanRefusesAnOwnedLeaderAndOtherCards()
        {
            using (var game = EnterLobby(server, "Refuser"))
            {
                RegisterLeader(1, 100001);
                Click(Lobby + "btnLeaderEdit");
                Click(LeaderEdit + "btnLeaderAdd");
                Host.Wait(2.1f);
                // Same leader key, new index: the screen shows the quoted NFC_LEADER text, and the
                // second leader is not added.
                Host.Send("PanelPopupNFC(Clone)", "CallLeaderNFCData", Code(2, 100001));
                Assert.True(Host.WaitUntil(() => Host.Screen().Contains("\"" + Localization.Get("NFC_LEADER") + "\""), 5));
                // A non-leader card key is refused with NFC_LEADER_Fail, so the leader count stays
                // at one.
                Host.Send("PanelPopupNFC(Clone)", "CallLeaderNFCData", Code(3, 210001));
                Assert.True(Host.WaitUntil(() => Host.Screen().Contains(Localization.Get("NFC_LEADER_Fail")), 5));
                Assert.Single(AccountManager.Instance.UserLeaderCardList);
            }
        }

        [Fact]
        public void BuildsADeckByScansThenEditsIt()
        {
            using (var game = EnterLobby(server, "Builder"))
            {
                BuildRodellaDeck(100);
                // The 29 scans arrive on the server as 29 code keys in deck slot 0.
                Assert.Equal(29, GetDeck(0).listCodeKey.Count);

                // Saved: the same slot opens in edit mode; each change goes to the server.
                OpenRodellaDeck();
                Assert.Equal(29, FilledSlots());
                // Clicking the first filled slot takes its card out, and the count drops in both
                // the editor and the account's deck.
                Click(TempDeck + "/gridSlot/UIObjectTempDeckSlot/btnSlot");
                Assert.True(Host.WaitUntil(() => FilledSlots() == 28, 10));
                Assert.Equal(28, GetDeck(0).listCodeKey.Count);
                Scan(500, 300002);
                Assert.True(Host.WaitUntil(() => FilledSlots() == 29, 10));
                Assert.Contains(CodeKey(500), GetDeck(0).listCodeKey);
                Click(TempDeck + "/btnClose");
                Assert.True(Gone(TempDeck));
            }
        }

        [Fact]
        public void DeckScansRefuseLeadersOtherClansCopiesAndRepeats()
        {
            using (var game = EnterLobby(server, "Ruler"))
            {
                OpenRodellaDeck();
                Scan(1, 100001);
                // Each refused scan is recognised by the message text, read through its text key.
                Assert.True(Host.WaitUntil(() => Host.Screen().Contains(MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(12018)), 5));
                Scan(2, 220001);
                Assert.True(Host.WaitUntil(() => Host.Screen().Contains(MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(12017)), 5));
                string code = Code(3, 210001);
                // The same code text is sent twice: the repeat gets the message keyed 12016.
                Host.Send(TempDeck, "CallNFCData", code);
                Host.Send(TempDeck, "CallNFCData", code);
                Assert.True(Host.WaitUntil(() => Host.Screen().Contains(MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(12016)), 5));
                Scan(4, 210001);
                Scan(5, 210001);
                Assert.True(Host.WaitUntil(() => Host.Screen().Contains(MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(12015)), 5));
                Scan(6, 240001);
                // Six sends are made. The first two, the resent code and the third 210001 each
                // bring a message, and three slots remain filled.
                Assert.Equal(3, FilledSlots());
            }
        }

        [Fact]
        public void ShowsCardsUsedByAnotherDeckAsFailed()
        {
            using (var game = EnterLobby(server, "Failer"))
            {
                BuildRodellaDeck(100);
                // Slot 1 from the deck list, the second of the same-named slots.
                Click(Lobby + "btnBookEdit");
                // Slot 1 of the list, opened from the card book rather than the lobby's NFC deck
                // button.
                Click("PanelPopupBookEdit(Clone)/gridBookSlot/UIObjectBookSlot[2]/btnSlot");
                Click("PanelPopupDeckSelect(Clone)/btnRodellra");
                Assert.True(Host.WaitUntil(() => Host.Find(TempDeck) != null, 10));
                // The 1st and 3rd cards are deck 0's.
                for (int i = 0; i < 29; i++)
                    Scan(i == 0 || i == 2 ? 100 + i : 200 + i, Rodella[i / 2]);
                Click(TempDeck + "/btnClose");
                Click(MsgBoxOk);
                Assert.True(game.Shows("PanelPopupCardFailld(Clone)/labelData", 10));
                Assert.Equal(27, GetDeck(1).listCodeKey.Count);
                for (int row = 0; row < 2; row++)
                    Assert.Equal(MonoSingleton<XtsDataManager>.Instance.GetBaseNfcCard(Rodella[row]).CardName,
                        game.Text("PanelPopupCardFailld(Clone)/scrollview/wrapContent/" + row + "/labelName"));
                Click("PanelPopupCardFailld(Clone)/btnClose");
                Assert.True(Gone(TempDeck));
            }
        }

        [Fact]
        public void DeckListShowsAndDeletesADeck()
        {
            using (var game = EnterLobby(server, "Lister"))
            {
                // The list once shown empty, then a deck saved in its first slot.
                Click(Lobby + "btnBookEdit");
                // Opening and closing the list while it is empty must leave the lobby usable for
                // the deck build.
                Click("PanelPopupBookEdit(Clone)/btnClose");
                BuildRodellaDeck(100);
                Click(Lobby + "btnBookEdit");
                const string slot = "PanelPopupBookEdit(Clone)/gridBookSlot/UIObjectBookSlot/";
                Assert.True(game.Shows(slot + "btnRemove", 5));
                Assert.Equal("Rodella", game.Text(slot + "labelBookName"));
                // Host.Click is used directly because Shows has already waited for the button.
                Host.Click(slot + "btnRemove");
                Assert.True(Gone(slot + "btnRemove"));
                Assert.Null(GetDeck(0));
                // Deleting the only deck also empties the account's owned-card list.
                Assert.Empty(AccountManager.Instance.UserCardlist);
            }
        }

        [Fact]
        public void InventoryShowsOwnedCardsByPage()
        {
            using (var game = EnterLobby(server, "Owner"))
            {
                BuildRodellaDeck(100);
                Click(Lobby + "btnInvenNfc");
                const string inven = "PanelPopupInven(Clone)/";
                Assert.True(game.Shows(inven + "btnNextArrow", 5));
                // The page label counts from 0, and the first page has no previous arrow.
                Assert.Equal("0", game.Text(inven + "labelInvenCount"));
                Assert.Null(Host.Find(inven + "btnPrevArrow"));
                string first = MonoSingleton<XtsDataManager>.Instance.GetBaseNfcCard(Rodella[0]).CardName;
                Assert.Equal(first, game.Text(inven + "gridSlot/UIObjectInvenSlot/labelName"));

                Host.Click(inven + "btnNextArrow");
                Assert.Equal("1", game.Text(inven + "labelInvenCount"));
                Assert.NotNull(Host.Find(inven + "btnPrevArrow"));
                // One page on, the first slot shows Rodella[4] instead of Rodella[0].
                Assert.Equal(MonoSingleton<XtsDataManager>.Instance.GetBaseNfcCard(Rodella[4]).CardName, game.Text(inven + "gridSlot/UIObjectInvenSlot/labelName"));
                Host.Click(inven + "btnPrevArrow");
                Assert.Equal(first, game.Text(inven + "gridSlot/UIObjectInvenSlot/labelName"));
                Host.Click(inven + "btnClose");
                Assert.True(Gone(inven + "btnClose"));

                // The deck deleted, no card is left to show.
                Click(Lobby + "btnBookEdit");
                Click("PanelPopupBookEdit(Clone)/gridBookSlot/UIObjectBookSlot/btnRemove");
                Assert.True(Host.WaitUntil(() => AccountManager.Instance.UserCardlist.Count == 0, 10));
                Click("PanelPopupBookEdit(Clone)/btnClose");
                Click(Lobby + "btnInvenNfc");
                Assert.True(game.Shows(inven + "btnClose", 5));
                // With no cards left, the slot object is still there, but its name label is empty.
                Assert.Equal("", game.Text(inven + "gridSlot/UIObjectInvenSlot/labelName"));
            }
        }

        [Fact]
        public void CardBookOpensASavedDeckInTheEditor()
        {
            using (var game = EnterLobby(server, "Reader"))
            {
                BuildRodellaDeck(100);
                Click(Lobby + "btnBookEdit");
                Click("PanelPopupBookEdit(Clone)/gridBookSlot/UIObjectBookSlot/btnSlot");
                Assert.True(Host.WaitUntil(() => Host.Find(TempDeck) != null, 10));
                // Opening a saved deck from the book closes the book panel, and the editor comes
                // up with all 29 cards.
                Assert.Null(Host.Find("PanelPopupBookEdit(Clone)"));
                Assert.Equal(29, FilledSlots());
            }
        }

        [Fact]
        public void OptionsMuteOpenHelpAndLogOut()
        {
            using (var game = EnterLobby(server, "Optioner"))
            {
                // Kept to prove that the guest sign-in after log-out makes a different account.
                long uid = AccountManager.Instance.UID;
                Click(Lobby + "btnOption");
                const string option = "PanelPopupOption(Clone)/";
                Assert.True(game.Shows(option + "btnBgm", 5));
                Assert.Equal(1f, Host.Find(option + "sliderBgm").GetComponent<UISlider>().value);
                Host.Click(option + "btnBgm");
                Host.Click(option + "btnEffect");
                // Each button drops its slider from 1 to 0. The effect volume is stored in
                // LocalData as 0.
                Assert.Equal(0f, Host.Find(option + "sliderBgm").GetComponent<UISlider>().value);
                Assert.Equal(0f, Host.Find(option + "sliderEffect").GetComponent<UISlider>().value);
                Assert.Equal(0f, MonoSingleton<LocalData>.Instance.LoadFloat(LocalData.DataType.effectVolume));

                var output = new StringWriter();
                TextWriter console = Console.Out;
                // Console output is captured to read what the open-address call writes. The
                // finally block restores the console even if the click throws, so later output is
                // not lost.
                Console.SetOut(output);
                try { Host.Click(option + "btnHelpCenter"); }
                finally { Console.SetOut(console); }
                Assert.Contains("[OpenURL] http://helpcenter.example/", output.ToString());

                Host.Click(option + "btnLogOut");
                Click(MsgBoxOk);
                Assert.True(game.Shows("PanelPopupSelectType(Clone)/btnGuest"));
                // Log-out clears the stored guest id to an empty string.
                Assert.Equal("", MonoSingleton<LocalData>.Instance.LoadString(LocalData.DataType.Guest));
                // The guest id is gone: a guest sign-in now makes a new account.
                game.SignInAsGuest("Newcomer");
                Assert.True(game.Shows(Lobby + "labelUserName"));
                Assert.NotEqual(uid, AccountManager.Instance.UID);
            }
        }

        [Fact]
        public void BackKeyAsksThenQuits()
        {
            using (var game = EnterLobby(server, "Quitter"))
            {
                // A box with the single Ok shows that button, and it closes the box.
                bool ok = false;
                // Opens a box with only the Ok button. The callback sets ok when Ok is pressed.
                MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox("Head", "Text", PanelPopupMsgBox.BtnType.Ok, () => ok = true);
                Click(MsgBoxOk);
                Assert.True(ok);
                Assert.True(Gone(MsgBoxOk));

                // Host.Back acts as the device's back key. It raises a box with the
                // BackButton_data text, and its Ok sets Host.QuitRequested.
                Host.Back();
                Assert.True(game.Shows(MsgBoxOk, 5));
                Assert.Contains(Localization.Get("BackButton_data"), Host.Screen());
                Host.Click(MsgBoxOk);
                Assert.True(Host.QuitRequested);
            }
        }

        [Fact]
        public void ChatsAndChangesChannel()
        {
            using (var game = EnterLobby(server, "Talker"))
            {
                const string chat = Lobby + "panelChat/";
                Assert.Null(Host.Find(chat + "objChat"));
                Click(Lobby + "btnChat");
                Assert.NotNull(Host.Find(chat + "objChat"));
                // A draft is dropped on closing.
                game.Type(chat + "labelChat", "draft");
                Host.Click(chat + "btnClose");
                Click(Lobby + "btnChat");
                Assert.Equal("", game.Text(chat + "labelChat"));
                game.Type(chat + "labelChat", "hello all");
                Host.Click(chat + "btnChatMessage");
                Assert.Equal("", game.Text(chat + "labelChat"));
                Host.Click(chat + "btnClose");
                // After sending, the input is cleared, and the short message label later shows
                // "nick: text" once the chat is closed.
                Assert.True(Host.WaitUntil(() => game.Text(chat + "labelShotMessage") == "Talker: hello all", 10));

                // The channel is sent as the string "7" to the chat panel's handler, and the
                // account reports channel 7 after the server's reply.
                Assert.True(Host.Send(Lobby + "panelChat", "Req_ChanelChange", "7"));
                Assert.True(Host.WaitUntil(() => AccountManager.Instance.GetChannelNumber == 7, 10));
            }
        }

        [Fact]
        public void MusicPlaysAtTheStoredVolume()
        {
            // No sign-in first, so the title's music can be checked before the lobby.
            using (var game = new GamePlayer(server))
            {
                Assert.True(game.Shows("PanelPopupSelectType(Clone)/btnGuest", 60));
                AudioSource bgm = GamePlayer.Music();
                Assert.Same(UnityEngine.Object.FindObjectOfType<Title>().bgmAudio, bgm.clip);
                Assert.Equal(1f, bgm.volume);

                // The title's music goes on in the lobby, whose options mute it.
                game.SignInAsGuest("Listener");
                Click(Lobby + "btnOption");
                Assert.Same(bgm, GamePlayer.Music());
                Click("PanelPopupOption(Clone)/btnBgm");
                Assert.Equal(0f, bgm.volume);
                // The program is restarted on the same data folder, so the stored volume of 0
                // applies to the new title music.
                game.Start();
                Assert.True(game.Shows("PanelPopupSelectType(Clone)/btnGuest"));
                Assert.Equal(0f, GamePlayer.Music().volume);
            }
        }
    }
}

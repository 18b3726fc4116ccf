using System;
using System.Linq;
using AlphaCommon;
using UnityEngine;
using Xunit;

using static Tests.MatchPlay;

namespace Tests
{
    /// <summary>Matchmaking, mulligan, turns, summons, attacks, defence, battles, equip, instant and focus cards, the equip skill, the result, giving up and the music: a match against the server stand-in's own side, played from the lobby.</summary>
    [Collection("Game")]
    public class MatchJobTests : IDisposable
    {
        readonly ServerProcess server = new ServerProcess();
        public void Dispose()
        {
            server.Dispose();
        }

        /// <summary>The card keys the hand shows (a reused hand slot keeps its first card's name).</summary>
        static string[] Hand()
        {
            return Host.Find("CreateInGameCard/customGrid").GetComponentsInChildren<UIObjectHandCardSlot>().Select(s => s.GetCardInfo.CardKey.ToString()).ToArray();
        }

        [Fact]
        public void QuickPlayFindsAMatchAndOpensTheGame()
        {
            using (var game = QuickPlay(server, "Quick"))
            {
                Assert.True(game.Shows("PanelPopupSearching(Clone)", 10));
                Assert.True(game.Shows("PanelPopupMulligan(Clone)/btnMulligan", 30));
                Assert.NotNull(Host.Find("InGameManager"));
                Assert.Equal("Server", game.Text("PanelPopupMulligan(Clone)/labelRival"));
            }
        }

        /// <summary>Summons the first hand card onto slot 1, then plays to the player's next main phase.</summary>
        static void SummonAndPass()
        {
            Host.Drag("customGrid/210001", "SlotPlayer1");
            Assert.True(Host.WaitUntil(() => Game.listSlotPlayer[1].GetCardInfo != null, 10));
            EndTurn(CommonDefine.InGameStateType.PlayAttack);
            EndTurn(CommonDefine.InGameStateType.PlayMain);
        }

        [Fact]
        public void QuickMatchIsRefusedWithoutALeaderOrDeck()
        {
            using (var game = new GamePlayer(server))
            {
                game.SignInAsGuest("NoDeck");
                Assert.True(game.Shows("PanelPopupQuickRoom(Clone)/btnQuick"));
                Host.Click("PanelPopupQuickRoom(Clone)/btnQuick");
                Host.Wait(0.5f);
                Assert.Contains("\"" + Localization.Get("QuickStart") + "\"", Host.Screen());
                Assert.Null(Host.Find("PanelPopupSearching(Clone)"));
            }
        }

        [Fact]
        public void MulliganRedrawsTheHand()
        {
            using (var game = QuickPlay(server, "Redraw"))
            {
                // The opening hand shows before keep or redraw is chosen.
                Assert.True(Host.WaitUntil(() => game.Text("PanelPopupMulligan(Clone)/objMulligan/UIObjectDefaultCard/labelName") == "Ember Scout", 30));
                Assert.Equal(6, Host.Find("PanelPopupMulligan(Clone)/objMulligan").GetComponentsInChildren<UIObjectDefaultCard>().Length);
                Host.Click("PanelPopupMulligan(Clone)/btnMulligan");
                Assert.True(InPhase(CommonDefine.InGameStateType.PlayMain));
                Assert.Equal(new[] { "210007", "210008", "210009", "210010", "210011", "210012" }, Hand());
                Assert.Equal(6, AccountCardInfoManager.Instance.GetlistUserCard.Count);
            }
        }

        [Fact]
        public void TimerTurnsDrawAndHandPages()
        {
            using (var game = ToMain(server, "Turns"))
            {
                Assert.Equal(new[] { "210001", "210002", "210003", "210004", "210005", "210006" }, Hand());
                Assert.Equal("23", game.Text("PlayerUserInfo/labelDeckCount"));
                Assert.Equal("Main phase", game.Text("PlayerUserInfo/labelPhase"));
                Host.Wait(3);
                int remain = AccountManager.Instance.GetRemainTime;
                Assert.InRange(remain, 290, 298);
                EndTurn(CommonDefine.InGameStateType.PlayAttack);
                Assert.NotEqual("Main phase", game.Text("PlayerUserInfo/labelPhase"));
                PassTurnFromAttack();
                Assert.Equal(7, AccountCardInfoManager.Instance.GetlistUserCard.Count);
                Assert.Equal("22", game.Text("PlayerUserInfo/labelDeckCount"));
                Assert.DoesNotContain("210007", Hand());
                Host.Click("panelIngame/btnHandCardChange");
                Host.Step(2);
                Assert.Equal(new[] { "210007" }, Hand());
                Assert.Equal("2", game.Text("handCardChange/labelCurrentPage"));
            }
        }

        static bool Slot(int n, DragCardDropSlot.EquipslotState state)
        {
            return Host.WaitUntil(() => Game.listSlotPlayer[n].CurrentSlotState == state, 10);
        }

        [Fact]
        public void SummonAttackAndDefendWithCancelsBattlesAndMutedMusic()
        {
            using (var game = ToMain(server, "Guard"))
            {
                // The match's options mute the music that plays.
                Host.Click("panelIngame/btnOption");
                Assert.True(game.Shows("PanelInagmeOption(Clone)/btnBgm", 10));
                Host.Click("PanelInagmeOption(Clone)/btnBgm");
                Host.Click("PanelInagmeOption(Clone)/btnClose");
                Assert.Equal(0f, GamePlayer.Music().volume);

                SummonAndPass();
                Assert.Equal(DragCardDropSlot.EquipslotState.Active, Game.listSlotPlayer[1].CurrentSlotState);
                Summon(210002, 2);
                EndTurn(CommonDefine.InGameStateType.PlayAttack);
                SetCancelAndSetAgain("SlotPlayer1", DragCardDropSlot.EquipslotState.Attack);
                EndTurn(CommonDefine.InGameStateType.PlayDefend);
                // Ashen Pikeman (1500), summoned this turn, defends against the rival's Ember Scout (1000), after a cancel.
                SetCancelAndSetAgain("SlotPlayer2", DragCardDropSlot.EquipslotState.Defence);
                EndTurn(CommonDefine.InGameStateType.PlayMain);
                Assert.Equal("1900", game.Text("RivalUserInfo/labelHp"));
                Assert.Equal("2000", game.Text("PlayerUserInfo/labelHp"));
                Assert.Null(Game.listSlotRival[1].GetCardInfo);
                Assert.Equal("500", game.Text("SlotPlayer1/uiobjectCreature/labelPower"));
                // The next turn the damaged Pikeman (500 left), now in slot 2, keeps its power left and
                // dies defending against the rival's Pikeman (1500), which keeps 1000.
                EndTurn(CommonDefine.InGameStateType.PlayAttack);
                EndTurn(CommonDefine.InGameStateType.PlayDefend);
                Host.Drag("SlotPlayer1", "SlotRival2");
                Assert.True(Slot(2, DragCardDropSlot.EquipslotState.Defence));
                Assert.Equal("500", game.Text("SlotPlayer2/uiobjectCreature/labelPower"));
                EndTurn(CommonDefine.InGameStateType.PlayMain);
                Assert.Equal("1", game.Text("PlayerUserInfo/labelGrave"));
                Assert.Equal(1000, Game.listSlotRival[2].GetCardInfo.Power);
            }
        }

        /// <summary>
        /// Drags a creature onto the rival's slot 1 (it then stands in slot 1, facing it), cancels by
        /// dragging slot 1 onto itself, and sets it again.
        /// </summary>
        static void SetCancelAndSetAgain(string from, DragCardDropSlot.EquipslotState state)
        {
            Host.Drag(from, "SlotRival1");
            Assert.True(Slot(1, state));
            Host.Drag("SlotPlayer1", "SlotPlayer1");
            Assert.True(Slot(1, DragCardDropSlot.EquipslotState.Active));
            Host.Drag("SlotPlayer1", "SlotRival1");
            Assert.True(Slot(1, state));
        }

        static bool Power(int slot, int power)
        {
            return Host.WaitUntil(() => Game.listSlotPlayer[slot].GetCardInfo != null && Game.listSlotPlayer[slot].GetCardInfo.Power == power && Game.GetqueueUpdateGameCount == 0 && !Game.IsupdateEvent, 10);
        }

        [Fact]
        public void EquipInstantAndFocusCardsChangeThePowerAndTheEquipSkillTaps()
        {
            using (var game = ToMain(server, "Caster", redraw: true))
            {
                // Redrawn hand: Smoke Rider, Forge Adept (4500), Pyre Keeper (5000), Tempered Blade, Lantern Shield,
                // Sudden Spark; draws: Heat Haze, Rally Cry. The second turn's recovery discards Smoke Rider.
                // Forge Adept on the third turn faces the rival's creature summoned that round, untapped on the fourth.
                PassTurn();
                PassTurn();
                Play(210008, "SlotPlayer3");
                Assert.True(Power(3, 4500));
                PassTurn();
                Play(210011, "SlotPlayer3");
                Assert.True(Power(3, 6500), "power " + Game.listSlotPlayer[3].GetCardInfo.Power);
                // Lantern Shield's skill taps the equipped creature's foe.
                Assert.NotEqual(DragCardDropSlot.EquipSlotSubState.Tap, Game.listSlotRival[3].CurrentSlotSubState);
                Host.Click("SlotPlayer3/btnSlot");
                Assert.True(game.Shows("PanelPopupDetail(Clone)/btnSkill", 10));
                Host.Click("PanelPopupDetail(Clone)/btnSkill");
                Assert.True(Host.WaitUntil(() => Host.Find("PanelPopupDetail(Clone)") == null, 10));
                Assert.True(Host.WaitUntil(() => Game.listSlotRival[3].CurrentSlotSubState == DragCardDropSlot.EquipSlotSubState.Tap, 10), "state " + Game.listSlotRival[3].CurrentSlotSubState);
                EndTurn(CommonDefine.InGameStateType.PlayAttack);
                // Sudden Spark: +1000 to any creature, the rival's Ember Scout (1000) too.
                Play(210012, "SlotRival1");
                Assert.True(Host.WaitUntil(() => Game.listSlotRival[1].GetCardInfo?.Power == 2000, 10), string.Join("; ", Host.Exceptions.Select(e => e.ToString())));
                PassTurnFromAttack();
                Play(210009, "SlotPlayer2");
                Assert.True(Power(2, 5000));
                // Rally Cry: +500 to each of the player's creatures.
                Play(300001, "SlotPlayer3");
                Assert.True(Power(3, 7000), "power " + Game.listSlotPlayer[3].GetCardInfo.Power);
                Assert.True(Power(2, 5500));
            }
        }

        [Fact]
        public void TheRivalLeaderFallsTheLobbyComesBackAndAGiveUpKeepsItsScore()
        {
            using (var game = ToMain(server, "Winner"))
            {
                // Each turn: summon a creature the soul pays for, attack with every creature from an
                // earlier turn; undefended attacks take 100 each off the rival leader's 2000.
                var ready = new System.Collections.Generic.List<int>();
                for (int turn = 0; turn < 15 && Host.Find("PanelPopupResult(Clone)/btnTouch") == null; turn++)
                {
                    int slot = Enumerable.Range(1, 5).FirstOrDefault(i => Game.listSlotPlayer[i].GetCardInfo == null);
                    CardInfo card = Host.Find("CreateInGameCard/customGrid").GetComponentsInChildren<UIObjectHandCardSlot>().Select(h => h.GetCardInfo).FirstOrDefault(c => c.CardType == Common.CardType.Solider && c.Cost <= AccountManager.Instance.GetSoul);
                    if (slot > 0 && card != null)
                    {
                        Play(card.CardKey, "SlotPlayer" + slot);
                        Assert.True(Host.WaitUntil(() => Game.listSlotPlayer[slot].GetCardInfo != null && Settled(CommonDefine.InGameStateType.PlayMain), 10));
                    }
                    EndTurn(CommonDefine.InGameStateType.PlayAttack);
                    foreach (int attacker in ready)
                    {
                        Host.Drag("SlotPlayer" + attacker, "SlotRival0");
                        Assert.True(Slot(attacker, DragCardDropSlot.EquipslotState.Attack));
                    }
                    if (slot > 0 && card != null)
                        ready.Add(slot);
                    Host.Click("panelIngame/btnTurn");
                    Assert.True(Host.WaitUntil(() => Settled(CommonDefine.InGameStateType.PlayMain) || Settled(CommonDefine.InGameStateType.PlayDefend) || Host.Find("PanelPopupResult(Clone)/btnTouch") != null, 40), "state " + Game.CurrentInGameState);
                    if (Settled(CommonDefine.InGameStateType.PlayDefend))
                        EndTurn(CommonDefine.InGameStateType.PlayMain);
                }
                Assert.True(game.Shows("PanelPopupResult(Clone)/btnTouch", 20));
                Assert.Equal("0", game.Text("RivalUserInfo/labelHp"));
                Assert.NotNull(Host.Find("PanelPopupResult(Clone)/objWin"));
                Host.Click("PanelPopupResult(Clone)/btnTouch");
                Assert.True(game.Shows("PanelPopupQuickRoom(Clone)/labelUserName", 30));
                Assert.Equal("10", game.Text("PanelPopupQuickRoom(Clone)/labelTierScore"));
                // The lobby plays the out-of-game music.
                Assert.Equal("audioOutGame", GamePlayer.Music().clip.name);
                // The next match is given up; the lobby and the next sign-in show the same score.
                Host.Click("PanelPopupQuickRoom(Clone)/btnQuickPlay");
                Assert.True(game.Shows("PanelPopupMulligan(Clone)/btnCancel", 30));
                Host.Click("PanelPopupMulligan(Clone)/btnCancel");
                Assert.True(InPhase(CommonDefine.InGameStateType.PlayMain));
                Host.Click("panelIngame/btnOption");
                Assert.True(game.Shows("PanelInagmeOption(Clone)/btnGiveUp", 10));
                Host.Click("PanelInagmeOption(Clone)/btnGiveUp");
                Assert.True(game.Shows("PanelPopupQuickRoom(Clone)/labelUserName", 30));
                Assert.Equal("10", game.Text("PanelPopupQuickRoom(Clone)/labelTierScore"));
                game.Start();
                game.SignInAsGuest();
                Assert.True(game.Shows("PanelPopupQuickRoom(Clone)/labelUserName"));
                Assert.Equal("10", game.Text("PanelPopupQuickRoom(Clone)/labelTierScore"));
            }
        }
    }
}

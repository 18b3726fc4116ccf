using System;
using System.Linq;
using UnityEngine;
using Xunit;

using static Tests.MatchPlay;

namespace Tests
{
    /// <summary>Trigger choices, tap and leader skills, recovery discard, card detail and quick chat in a match against the server stand-in's own side.</summary>
    [Collection("Game")]
    public class MatchSkillJobTests : IDisposable
    {
        readonly ServerProcess server = new ServerProcess();
        public void Dispose()
        {
            server.Dispose();
        }

        /// <summary>Waits for the choice popup a reply opens (the game waits on it) and picks that button.</summary>
        static void Choose(string button)
        {
            Assert.True(Host.WaitUntil(() => Game.IsupdateEvent && Host.Find("PanelPopupTriggerChoice(Clone)/" + button) != null, 10), "no choice " + string.Join("; ", Host.Exceptions.Select(e => e.Message)));
            Host.Click("PanelPopupTriggerChoice(Clone)/" + button);
        }

        [Fact]
        public void QuickChatShowsTheLeadersLineInTheSpeechBubble()
        {
            using (var game = ToMain(server, "Chatter"))
            {
                Host.Click("PlayerUserInfo/btnLeader");
                Assert.True(game.Shows("PanelPopupLeader(Clone)/btnChat2", 10));
                string line = MonoSingleton<XtsDataManager>.Instance.GetBaseTextKey(MonoSingleton<XtsDataManager>.Instance.GetQuickChetKey(AccountManager.Instance.GetMasterKey).Find(c => c.Number == 2).Text);
                Assert.Equal(line, game.Text("PanelPopupLeader(Clone)/btnChat2"));
                Host.Click("PanelPopupLeader(Clone)/btnChat2");
                Assert.True(Host.WaitUntil(() => Game.panelIngame.PlayerUserInfo.labelQuickChat.text == line, 10));
                Assert.Equal(line, game.Text("PlayerUserInfo/labelQuickChat"));
                Assert.True(Host.WaitUntil(() => Host.Find("PanelPopupLeader(Clone)/btnChat2") == null, 10));
            }
        }

        [Fact]
        public void CardDetailShowsTheCreatureOnTheBoard()
        {
            using (var game = ToMain(server, "Viewer"))
            {
                Summon(210001, 1);
                Host.Click("SlotPlayer1/btnSlot");
                Assert.True(game.Shows("PanelPopupDetail(Clone)", 10));
                UIObjectDefaultCard view = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupDetail>("PanelPopupDetail").listSingleDefaultCard[1];
                Assert.True(view.gameObject.activeInHierarchy);
                Assert.Equal("Ember Scout", view.labelName.text);
                Assert.Equal("1000", view.labelPower.text);
                Host.Click("PanelPopupDetail(Clone)/backSelect");
                Assert.True(Host.WaitUntil(() => Host.Find("PanelPopupDetail(Clone)") == null, 10));
            }
        }

        [Fact]
        public void LeaderSkillDamagesTheChosenRivalCreature()
        {
            using (var game = ToMain(server, "Leader"))
            {
                void LeaderSkillOnRivalSlot1()
                {
                    Host.Click("PlayerUserInfo/btnLeader");
                    Assert.True(game.Shows("PanelPopupLeader(Clone)/btnLeaderTap", 10));
                    Host.Click("PanelPopupLeader(Clone)/btnLeaderTap");
                    Assert.True(game.Shows("PanelPopupTriggerChoice(Clone)/btnRivalSlot1", 10));
                    Host.Click("PanelPopupTriggerChoice(Clone)/btnRivalSlot1");
                    Choose("btnRivalSlot1");
                }

                PassTurn();
                Assert.NotNull(Game.listSlotRival[1].GetCardInfo);
                // The skill asks for a choice. Ember Scout (1000) takes 1000 and is destroyed; the skill costs the leader's TapCost (2).
                LeaderSkillOnRivalSlot1();
                Assert.True(Host.WaitUntil(() => Game.listSlotRival[1].GetCardInfo == null, 10), string.Join("; ", Host.Exceptions.Select(e => e.Message)));
                Assert.True(Host.WaitUntil(() => game.Text("PlayerUserInfo/labelSoul") == "0", 10), "soul " + game.Text("PlayerUserInfo/labelSoul"));
                // Next turn the leader taps again, on the Ashen Pikeman (1500) the rival summoned into slot 1.
                PassTurn();
                LeaderSkillOnRivalSlot1();
                Assert.True(Host.WaitUntil(() => Game.listSlotRival[1].GetCardInfo?.Power == 500, 10));
            }
        }

        [Fact]
        public void RecoveryDiscardsDownToSixCards()
        {
            using (var game = ToMain(server, "Hoarder"))
            {
                // Six opening cards and the second turn's draw make seven.
                PassTurn();
                Assert.Equal(7, AccountCardInfoManager.Instance.GetlistUserCard.Count);
                // The discard comes while the hand's second page shows.
                Host.Click("panelIngame/btnHandCardChange");
                Assert.Equal("2", game.Text("handCardChange/labelCurrentPage"));
                EndTurn(CommonDefine.InGameStateType.PlayAttack);
                Host.Click("panelIngame/btnTurn");
                DiscardFirstCard();
                Assert.True(Host.WaitUntil(() => Host.Find("PanelPopupCardGrave(Clone)") == null, 10));
                Assert.Equal(6, AccountCardInfoManager.Instance.GetlistUserCard.Count);
                // The rival's turn follows and the player's next main phase comes back.
                Assert.True(InPhase(CommonDefine.InGameStateType.PlayDefend) || InPhase(CommonDefine.InGameStateType.PlayMain), "state " + Game.CurrentInGameState);
                if (Game.CurrentInGameState == CommonDefine.InGameStateType.PlayDefend)
                    EndTurn(CommonDefine.InGameStateType.PlayMain);
                // Its draw makes two pages again, and the page button turns to the second.
                Assert.Equal(7, AccountCardInfoManager.Instance.GetlistUserCard.Count);
                Host.Click("panelIngame/btnHandCardChange");
                Assert.Equal("2", game.Text("handCardChange/labelCurrentPage"));
            }
        }

        [Fact]
        public void TapSkillDiscardsAndTheTriggerChoiceBoostsTheChosenCreature()
        {
            using (var game = ToMain(server, "Tapper", redraw: true))
            {
                // Two turns bring the soul to 3 for Forge Adept (tap, discard 1: +1000 to a creature of yours), which taps on the next.
                PassTurn();
                PassTurn();
                Summon(210008, 1);
                PassTurn();
                int hand = AccountCardInfoManager.Instance.GetlistUserCard.Count;
                Host.Click("SlotPlayer1/btnSlot");
                Assert.True(game.Shows("PanelPopupDetail(Clone)/btnTap", 10));
                Host.Click("PanelPopupDetail(Clone)/btnTap");
                DiscardFirstCard();
                Assert.True(game.Shows("PanelPopupTriggerChoice(Clone)/btnPlayerSlot1", 10), string.Join("; ", Host.Exceptions.Select(e => e.Message)));
                Host.Click("PanelPopupTriggerChoice(Clone)/btnPlayerSlot1");
                Assert.True(Host.WaitUntil(() => Game.listSlotPlayer[1].GetCardInfo.Power == 5500, 10), "power " + Game.listSlotPlayer[1].GetCardInfo.Power + string.Join("; ", Host.Exceptions.Select(e => e.Message)));
                Assert.True(Host.WaitUntil(() => Host.Find("PanelPopupTriggerChoice(Clone)/btnPlayerSlot1") == null, 10));
                Assert.True(Host.WaitUntil(() => AccountCardInfoManager.Instance.GetlistUserCard.Count == hand - 1, 10), "hand " + AccountCardInfoManager.Instance.GetlistUserCard.Count);
                // Heat Haze (-1000) asks for a choice: the chosen Ashen Pikeman (1500) takes it, not the Ember Scout it is played on.
                EndTurn(CommonDefine.InGameStateType.PlayAttack);
                Play(210013, "SlotRival1");
                Choose("btnRivalSlot2");
                Assert.True(Host.WaitUntil(() => Game.listSlotRival[2].GetCardInfo?.Power == 500, 10));
                Assert.Equal(1000, Game.listSlotRival[1].GetCardInfo.Power);
            }
        }
    }
}

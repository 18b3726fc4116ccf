using System;
using System.IO;
using Common;
using SelleRia.Client.BaseDatas;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>Touches the engine stand-in's global state (data folder), so it runs alone.</summary>
    [CollectionDefinition("GameData", DisableParallelization = true)]
    public class GameDataCollection { }

    [Collection("GameData")]
    public class GameDataTests
    {
        const string Cards = "<BT_Card><BaseCard CardKey=\"100\" CardName=\"Knight\" CardType=\"Solider\" SkillType=\"1\" Clan=\"Rodella\" Cost=\"2\" TapCost=\"1\" Power=\"3000\" Properly1=\"Guard\" Properly2=\"None\" CardImage=\"CardImg_1\" Effect1=\"3\" /></BT_Card>";
        const string Nfcs = "<BT_NFC><BaseNFC CardKey=\"900\" CardName=\"Arma\" CardType=\"Leader\" Clan=\"Codysia\" Nfc=\"n1\" /><BaseNFC CardKey=\"901\" CardType=\"Solider\" Clan=\"Codysia\" /></BT_NFC>";
        const string Texts = "<BT_Text><BaseText TextKey=\"10001\" Kr=\"Hello\" /></BT_Text>";
        const string Classes = "<BT_Class><BaseClass Class=\"Silver\" Text=\"S\" Value=\"100\" /><BaseClass Class=\"Bronze\" Text=\"B\" Value=\"0\" /><BaseClass Class=\"Gold\" Text=\"G\" Value=\"300\" /></BT_Class>";
        const string Chats = "<BT_QuickChat><BaseQuickChat GroupKey=\"900\" Number=\"1\" Text=\"10001\" /><BaseQuickChat GroupKey=\"901\" Number=\"1\" Text=\"5\" /></BT_QuickChat>";
        const string Slangs = "<BT_SlangTable><BaseSlangTable Slang=\"badword\" /></BT_SlangTable>";
        const string Skills = "<BT_SKill><BaseSKill CardKey=\"100\" Goods=\"3\" Team=\"2\" /></BT_SKill>";

        /// <summary>Writes the tables into a fresh data folder the way the data patch does, then reads them.</summary>
        static XtsDataManager LoadPatchedTables()
        {
            string folder = Path.Combine(Path.GetTempPath(), "gamedata-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("UNITY_DATA_PATH", folder);
            Host.Reset();
            global::ResourceManager.SetTargetDirectoryType(global::ResourceManager.PathType.Persistent);
            var patch = new BaseDataManager(global::ResourceManager.GetTargetDirectory());
            string[,] tables = { { "BT_Card", Cards }, { "BT_NFC", Nfcs }, { "BT_Text", Texts }, { "BT_Class", Classes }, { "BT_QuickChat", Chats }, { "BT_SlangTable", Slangs }, { "BT_SKill", Skills } };
            for (int i = 0; i < tables.GetLength(0); i++)
                patch.DataPatch(new VersionData { Name = tables[i, 0], Version = 1 }, tables[i, 1]);

            XtsDataManager data = MonoSingleton<XtsDataManager>.Instance;
            data.Initialize();
            Directory.Delete(folder, true);
            return data;
        }

        [Fact]
        public void AccountManagerTakesALoginExNotify()
        {
            LoadPatchedTables();
            string json = "{\"A\":7,\"B\":\"Nick\",\"C\":\"\",\"D\":[{\"A\":11,\"F\":900},{\"A\":12,\"F\":901}],"
                + "\"E\":[{\"A\":2,\"B\":\"Deck\",\"C\":2,\"D\":[12]}],\"F\":{\"A\":1,\"B\":0,\"C\":0,\"D\":150},\"G\":true,\"H\":{\"A\":3,\"B\":\"Ch 3\"},\"X\":0}";
            var notify = (AlphaCommon.LoginExNotify)new AlphaCommon.AlphaServer_NotifyHandler().DeserializeObject(json, typeof(AlphaCommon.LoginExNotify));

            AccountManager account = AccountManager.Instance;
            account.Clear();
            account.LogIn(notify);

            Assert.Equal(7, account.UID);
            Assert.Equal("Nick", account.NickName);
            Assert.Equal(150, account.GetScore);
            Assert.Equal(2, account.UserCardlist.Count);
            Assert.Equal(11, Assert.Single(account.UserLeaderCardList).CardCode);
            System.Collections.Generic.List<AccountUserDeck> decks;
            Assert.True(account.TryGetListClan(2, out decks));
            Assert.False(account.TryGetListClan(1, out decks));
        }

        [Fact]
        public void XtsDataManagerReadsPatchedTables()
        {
            XtsDataManager data = LoadPatchedTables();

            BaseCard card = data.GetBaseCardKey(100);
            Assert.Equal("Knight", card.CardName);
            Assert.Equal(CardType.Solider, card.CardType);
            Assert.Equal(CardPropertyType.Guard, card.Properly1);
            Assert.Single(data.listBaseCard());
            Assert.Null(data.GetBaseCardKey(999));

            Assert.Equal(2, data.listBaseNFC().Count);
            BaseNFC leader;
            Assert.True(data.TryGetBaseLeaderNFCId(900, out leader));
            Assert.Equal("n1", leader.Nfc);
            Assert.False(data.TryGetBaseLeaderNFCId(901, out leader));

            Assert.Equal("Hello", data.GetBaseTextKey(10001));
            Assert.Equal(string.Empty, data.GetBaseTextKey(1));

            Assert.Equal(ClassType.Bronze, data.GetTierScore(-5).Class);
            Assert.Equal(ClassType.Bronze, data.GetTierScore(99).Class);
            Assert.Equal(ClassType.Silver, data.GetTierScore(100).Class);
            Assert.Equal(ClassType.Gold, data.GetTierScore(5000).Class);

            Assert.Equal(10001, Assert.Single(data.GetQuickChetKey(900)).Text);
            Assert.Equal(3, data.GetBaseSkillKey(100).Goods);
            Assert.Null(data.GetBaseSkillKey(901));
        }

        [Fact]
        public void SlangFilterRefusesOnlyAListedWord()
        {
            LoadPatchedTables();

            Assert.True(SlangFilter.FilterSlang("badword"));
            Assert.False(SlangFilter.FilterSlang("bad"));
            Assert.False(SlangFilter.FilterSlang("a badword"));
        }

        static CardInfo Knight()
        {
            var row = new BaseCard { CardKey = 100, CardName = "Knight", CardType = CardType.Solider, SkillType = 1, Clan = ClanType.Rodella, Cost = 2, TapCost = 1, Power = 3000, Effect1 = 3, Properly1 = CardPropertyType.Guard, Properly3 = CardPropertyType.Guard, CardImage = "CardImg_1" };
            return new CardInfo(row, 7);
        }

        [Fact]
        public void CardInfoTakesTheRowAndItsProperties()
        {
            CardInfo card = Knight();

            Assert.Equal(7, card.CardNumber);
            Assert.Equal(100, card.CardKey);
            Assert.Equal(2, card.Cost);
            Assert.Equal(1, card.TapCost);
            Assert.Equal(3000, card.Power);
            Assert.Equal(3, card.effectActive);
            Assert.Equal(ClanType.Rodella, card.ClanType);
            Assert.Equal("CardImg_1", card.CardImageid);
            Assert.Equal(CommonDefine.SkillType.Tap, card.skillType);
            Assert.Equal(new[] { (int)CardPropertyType.Guard }, card.listProperty);
            Assert.Equal(0, card.equipbuff);
            Assert.Equal(0, new CardInfo(new BaseNFC { CardKey = 900, CardType = CardType.Leader }).CardNumber);
        }

        [Fact]
        public void CardInfoPropertiesAttachOnceAndRemove()
        {
            CardInfo card = Knight();
            int shield = (int)CardPropertyType.Shield;

            card.UpdateEquipProperty(shield);
            card.UpdateEquipProperty(shield);
            Assert.Equal(new[] { (int)CardPropertyType.Guard, shield }, card.listProperty);

            card.UpdateRemoveProperty((int)CardPropertyType.Guard);
            Assert.Equal(new[] { shield }, card.listProperty);
            card.UpdateRemoveProperty(shield);
            Assert.Empty(card.listProperty);
        }

        [Fact]
        public void CardInfoEquipNumberAttachesThenRemoves()
        {
            CardInfo card = Knight();

            card.UpdateEquipbuff(12);
            card.UpdateEquipdebuff(30);
            Assert.Equal(12, card.equipbuff);
            Assert.Equal(30, card.equipdebuff);

            card.UpdateEquipbuff(14);
            Assert.Equal(14, card.equipbuff);

            card.UpdateEquipbuff(14);
            card.UpdateEquipdebuff(30);
            Assert.Equal(0, card.equipbuff);
            Assert.Equal(0, card.equipdebuff);
        }
    }
}

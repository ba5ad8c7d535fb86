/*
 * Exercises xmlHelp's parsers and writers on literal XML and on files under config and games,
 * checking what they store in the static Config and HallConfig fields or return. The constructor's
 * Reset empties those folders so each test starts without leftover files, but static fields carry
 * over, so a test clears the ones it asserts.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Raldavan.Tests
{
    public class XmlHelpTests
    {
        public XmlHelpTests()
        {
            TestServer.Reset();
        }

        [Fact]
        public void ReadHallVer_FillsConfig_AndKeepsSpWhenItIsNotANumber()
        {
            // The assertion below expects exactly the two URLs from this call, so the list is
            // emptied first.
            Config.URL_HALL_CONFIG.Clear();
            xmlHelp.ReadHallVer("<root><ver v='7' tip='版本号:7'/><url><u u='http://a/hall.xml'/><u u='http://b/hall.xml'/></url><sp u='12'/></root>");
            Assert.Equal(7, Config.HALL_VER);
            Assert.Equal("版本号:7", Config.Hall_VER_Tip);
            Assert.Equal(new[] { "http://a/hall.xml", "http://b/hall.xml" }, Config.URL_HALL_CONFIG);
            Assert.Equal(12, Config.Default_SP);

            // sp 'x' is not a number, so Default_SP keeps 12 from the previous call.
            xmlHelp.ReadHallVer("<root><ver v='8' tip=''/><url/><sp u='x'/></root>");
            Assert.Equal(12, Config.Default_SP);
        }

        [Fact]
        public void ReadHallConfig_ReadsBlocks_AndAnAdWithoutUrlKeepsItsImage()
        {
            // Preset to null so the assertions show what ReadHallConfig sets and what it leaves.
            HallConfig.LoginAd_URL = null;
            HallConfig.URL_Notice = null;
            HallConfig.m_update_url.Clear();
            xmlHelp.ReadHallConfig("<root><hall min='3' max='5'><u u='http://h/setup.exe'/></hall><ad src='http://h/ad/a1.png'/>"
                + "<gameconfig ver='20'><u u='http://h/gamelist.xml'/></gameconfig>"
                + "<Url><inputURL url='http://h/in'/><prizeURL url='http://h/prize'/><mainURL url='http://h/main'/></Url></root>");
            Assert.Equal(3, HallConfig.m_minVer);
            Assert.Equal(5, HallConfig.m_maxVer);
            Assert.Equal(new[] { "http://h/setup.exe" }, HallConfig.m_update_url);
            // The file name is the last segment of src, and LoginAd_URL stays null because the ad
            // has no url attribute.
            Assert.Equal("a1.png", HallConfig.Login_Ad_FileName);
            Assert.Null(HallConfig.LoginAd_URL);
            Assert.Equal(20, HallConfig.m_gameconfig_ver);
            // Only the last entry of m_gconfig_down_url is checked, since the list can already
            // hold earlier URLs.
            Assert.Equal("http://h/gamelist.xml", HallConfig.m_gconfig_down_url[HallConfig.m_gconfig_down_url.Count - 1]);
            Assert.Equal("http://h/prize", HallConfig.URL_Prize);
            Assert.Equal("http://h/main", HallConfig.URL_Main);
            // The Url block has no notice entry, so URL_Notice stays null.
            Assert.Null(HallConfig.URL_Notice);
        }

        [Fact]
        public void LoadGameList_OrdersCategoriesAndGames_AndDropsGamesOutsideTheGamesFolder()
        {
            List<GameTypeList> types = null;
            // A missing file gives null and leaves types as it was.
            Assert.Null(xmlHelp.LoadGameList("config/none.xml", ref types));
            Assert.Null(types);

            File.WriteAllText("config/gamelist.xml", TestServer.GameList(20, "http://h/"));
            List<Gameinfo> games = xmlHelp.LoadGameList("config/gamelist.xml", ref types);
            // Games come in gsum order 1, 2, 3; game 4, with path "..", is left out.
            Assert.Equal(new[] { 1, 2, 3 }, games.ConvertAll(g => g.GameID));
            // File and icon names are the last segments of the download and pic URLs.
            Assert.Equal("g1.zip", games[0].GameFileName);
            Assert.Equal("g1.png", games[0].IcoName);
            Assert.Null(games[1].GameRule_URL);
            // 休闲 (order 5) comes before 棋牌 (order 1); in 棋牌, game 2 (serial 5) precedes game 1
            // (serial 1), and the unknown game 9 is missing from 休闲.
            Assert.Equal(new[] { "休闲", "棋牌" }, types.ConvertAll(t => t.TypeName));
            Assert.Equal(new[] { 3 }, types[0].gamelist.ConvertAll(g => g.GameID));
            Assert.Equal(new[] { 2, 1 }, types[1].gamelist.ConvertAll(g => g.GameID));
            // The root's time attribute is read back as the config version, and a missing file
            // reads as 0.
            Assert.Equal(20, xmlHelp.ReadGameConfig_ver("config/gamelist.xml"));
            Assert.Equal(0, xmlHelp.ReadGameConfig_ver("config/none.xml"));
        }

        [Fact]
        public void ReadUserInfo_ReturnsStateOrNegatedMessage_AndFillsThePlayerOnlyForState1()
        {
            PlayerInfo play = null;
            // A cmd other than login returns -100, and a nonzero msg returns its negation, so msg
            // 3 gives -3.
            Assert.Equal(-100, xmlHelp.ReadUserInfo("<root cmd='other' msg='0'/>", ref play));
            Assert.Equal(-3, xmlHelp.ReadUserInfo("<root cmd='login' msg='3'/>", ref play));
            // State 0 is returned as is and no player is created.
            Assert.Equal(0, xmlHelp.ReadUserInfo("<root cmd='login' msg='0'><user state='0'/></root>", ref play));
            Assert.Null(play);
            Assert.Equal(1, xmlHelp.ReadUserInfo("<root cmd='login' msg='0'><user state='1' token='5' nick='小明' id='9' grade='2' sex='1' head='3'"
                + " tel='123' coin1='1000' money='7' coin2='20' credit='1' dhk='0' dsk='0' jfen='4'/></root>", ref play));
            Assert.Equal("小明", play.nick);
            Assert.Equal(1000, play.coin1);
            Assert.Equal(3, play.head);
        }

        [Fact]
        public void CollectGame_RoundTrips_SkipsUnknownIds_AndAnEmptyListWritesNothing()
        {
            List<Gameinfo> games = new List<Gameinfo> { new Gameinfo { GameID = 1 }, new Gameinfo { GameID = 2 } };
            Assert.Empty(xmlHelp.ReadCollectGame("config/collect.xml", games));
            // Game 7 is not in games, so reading back skips it, while the written order 2 then 1
            // is kept.
            xmlHelp.WriteCollectGame("config/collect.xml", new List<Gameinfo> { games[1], new Gameinfo { GameID = 7 }, games[0] });
            // Writing an empty list leaves the previous file as it was, as the next read shows.
            xmlHelp.WriteCollectGame("config/collect.xml", new List<Gameinfo>());
            Assert.Equal(new[] { games[1], games[0] }, xmlHelp.ReadCollectGame("config/collect.xml", games));
        }

        [Fact]
        public void Read_GameVer_IsZeroWithoutFileOrVer()
        {
            // Reads 0 for a missing file and for a file without a ver element.
            Assert.Equal(0, xmlHelp.Read_GameVer("games/ver.xml"));
            File.WriteAllText("games/ver.xml", "<root/>");
            Assert.Equal(0, xmlHelp.Read_GameVer("games/ver.xml"));
            File.WriteAllText("games/ver.xml", "<root><ver v='4'/></root>");
            Assert.Equal(4, xmlHelp.Read_GameVer("games/ver.xml"));
        }
    }
}

/*
 * Drives the main lobby window against a local TestServer. The constructor resets shared state,
 * writes a game list whose URLs point at that server, fills the static login fields in Config and
 * HallConfig, routes g1.zip to an in-memory archive and opens FrmMain. Each test then clicks
 * category buttons and tiles through LoginTests.Click, and waits with TestServer.Pump for
 * downloads, file writes or message boxes. Dispose closes every open form before stopping the
 * server, so no window outlives its test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Raldavan.Tests
{
    /// <summary>FrmMain after a login, against a lobby server of the test's own.</summary>
    public class MainTests : IDisposable
    {
        /// <summary>
        /// Each test gets its own listener on a fresh port, and the constructor uses its Url before
        /// the form opens.
        /// </summary>
        private readonly TestServer server = new TestServer();
        private FrmMain form;

        public MainTests()
        {
            // Reset must run first: it empties config, so gamelist.xml can only be written after
            // it, and it installs the window synchronization context the form relies on.
            TestServer.Reset();
            // Time 20 and the server's Url make every download, icon and info link in the list
            // resolve to this server.
            File.WriteAllText("config/gamelist.xml", TestServer.GameList(20, server.Url));
            Config.Player = new PlayerInfo { nick = "玩家", coin1 = 500 };
            Config.m_Userid = "player1";
            Config.m_md5Pwd = "abc";
            HallConfig.URL_Input = server.Url + "in";
            HallConfig.URL_Notice = server.Url + "notice";
            // Only URL_Input and URL_Notice are set, and the first test expects exactly two
            // entries in panLink.
            HallConfig.URL_Prize = HallConfig.URL_Main = HallConfig.URL_Head = HallConfig.URL_GameMatch = null;
            // Only g1.zip is served; g2.zip has no route and answers 404, which AFailedDownload
            // relies on.
            server.Routes["/g1.zip"] = r => Zip();
            Open();
        }

        public void Dispose()
        {
            // The list is copied first, because disposing a form removes it from
            // Application.OpenForms while that collection is being walked.
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                open.Dispose();
            server.Dispose();
        }

        /// <summary>
        /// The game list is reloaded from disk into Config before the form is built, so a reopened
        /// form sees what the previous one wrote.
        /// </summary>
        private void Open()
        {
            Config.GameList = xmlHelp.LoadGameList(Application.StartupPath + "/config/gamelist.xml", ref Config.GameTypeList);
            form = new FrmMain();
            form.Show();
        }

        /// <summary>
        /// Builds a zip holding game.exe, taken from TestServer.StandInExe, and a ver.xml of
        /// version 3, inside the list's minv 2 to maxv 3.
        /// </summary>
        private static byte[] Zip()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // With leaveOpen true, ms stays usable after the archive is disposed, and
                // disposing the archive finishes writing it, so ToArray comes after this block.
                using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                {
                    using (Stream exe = zip.CreateEntry("game.exe").Open())
                        exe.Write(TestServer.StandInExe(), 0, TestServer.StandInExe().Length);
                    using (StreamWriter ver = new StreamWriter(zip.CreateEntry("ver.xml").Open()))
                        ver.Write("<root><ver v='3'/></root>");
                }
                return ms.ToArray();
            }
        }

        private List<Control> Items(string panel)
        {
            return form.Controls[panel].Controls.Cast<Control>().ToList();
        }

        private Gameinfo Game(int id)
        {
            return Gameinfo.GetGmeInfoByGameID(id, Config.GameList);
        }

        private static void Start(Gameinfo game)
        {
            LoginTests.Click(game.gameControl.Controls["labGameName"]);
        }

        [Fact]
        public void Open_ShowsThePlayerCategoriesAndLinks_AndClosingEndsTheProgram()
        {
            // A hidden extra form; closing the main form is expected to dispose it too.
            Form login = new Form();
            login.Show();
            login.Visible = false;
            Assert.Equal("昵称: 玩家", form.Controls["labNick"].Text);
            Assert.Equal("金币: 500", form.Controls["labCoin"].Text);
            // 休闲 has order 5 and 棋牌 order 1, yet 休闲 comes first, followed by 我的游戏.
            Assert.Equal(new[] { "休闲", "棋牌", "我的游戏" }, Items("panType").ConvertAll(b => ((GameBtn)b).btn_Text));
            Assert.Equal(new[] { "充值", "公告" }, Items("panLink").ConvertAll(l => l.Text));
            // The first category is shown on open; its unknown game 9 is dropped, leaving only
            // game 3.
            Assert.Equal(new Control[] { Game(3).gameControl }, Items("panGame"));
            form.Close();
            Assert.True(TestServer.Pump(() => login.IsDisposed));
        }

        [Fact]
        public void ChoosingACategory_ShowsItsTiles_WithIconsDownloadedIntoPic()
        {
            server.Routes["/pic/g1.png"] = r => LoginTests.Png();
            LoginTests.Click(Items("panType")[1]);
            // In 棋牌, game 2 (serial 5) precedes game 1 (serial 1), and game 4, whose path is "..",
            // is absent.
            Assert.Equal(new Control[] { Game(2).gameControl, Game(1).gameControl }, Items("panGame"));
            string icon = Application.StartupPath + "/pic/g1.png";
            // Icons arrive asynchronously, and only g1.png has a route, so only game 1's icon is
            // awaited.
            Assert.True(TestServer.Pump(() => Game(1).gameControl.picGameIco.ImageLocation == icon && File.Exists(icon)));
        }

        [Fact]
        public void StartingAGame_ReplacesAnOlderInstall_ThenLaunchesIt_AndKeepsItInMyGames()
        {
            // Installs version 1 with an extra file; 1 is below minv 2, which gives state 2.
            Directory.CreateDirectory("games/g1");
            File.WriteAllText("games/g1/game.exe", "");
            File.WriteAllText("games/g1/old.txt", "");
            File.WriteAllText("games/g1/ver.xml", "<root><ver v='1'/></root>");
            LoginTests.Click(Items("panType")[1]);
            Gameinfo game = Game(1);
            Assert.Equal(2, game.GameState);
            Start(game);
            // State 100 marks a playable install, and the missing old.txt shows the download
            // replaced the folder rather than unpacking over it.
            Assert.True(TestServer.Pump(() => game.GameState == 100));
            Assert.False(File.Exists("games/g1/old.txt"));

            // A second start launches game.exe, which records its arguments: the user id and
            // password hash set in the constructor.
            Start(game);
            Assert.True(TestServer.Pump(() => File.Exists("games/g1/args.txt")));
            // The file can exist before its text is written, hence a second wait on its content.
            Assert.True(TestServer.Pump(() => File.ReadAllText("games/g1/args.txt") == "player1 abc"));
            // After reopening, category 2 (我的游戏) lists the game just started.
            form.Dispose();
            Open();
            LoginTests.Click(Items("panType")[2]);
            Assert.Equal(new Control[] { Game(1).gameControl }, Items("panGame"));
        }

        [Fact]
        public void AFailedDownload_SaysSo()
        {
            LoginTests.Click(Items("panType")[1]);
            // g2.zip has no route, so this download gets a 404.
            Start(Game(2));
            Assert.True(TestServer.Pump(() => TestServer.Messages.Count > 0));
            Assert.Equal(new[] { "下载游戏失败,请确保您的网络畅通" }, TestServer.Messages);
            // The state stays 1 after the failure, since game 2 has no install.
            Assert.Equal(1, Game(2).GameState);
        }

        [Fact]
        public void IconClick_ShowsTheDescription_AndARuleLinkOnlyWhenTheGameHasOne()
        {
            LoginTests.Click(Items("panType")[1]);
            // Game 1 has a rule attribute in the list; game 2 has none.
            LoginTests.Click(Game(1).gameControl.picGameIco);
            Assert.Equal("说明1", form.Controls["labDesc"].Text);
            Assert.True(form.Controls["linkRule"].Visible);
            LoginTests.Click(Game(2).gameControl.picGameIco);
            Assert.Equal("说明2", form.Controls["labDesc"].Text);
            Assert.False(form.Controls["linkRule"].Visible);
        }
    }
}

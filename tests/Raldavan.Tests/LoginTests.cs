/*
 * Drives FrmLogin end to end against a local TestServer that serves the hall config, game list, ad
 * image, installer and login replies. Each test writes cfg.xml, opens the form, and waits with
 * TestServer.Pump for the asynchronous version check before clicking or typing. Config, HallConfig
 * and two private FrmLogin statics outlive a test, so the constructor puts them back to a known
 * start, and Dispose closes every open form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Raldavan.Tests
{
    /// <summary>FrmLogin against a lobby server of the test's own.</summary>
    public class LoginTests : IDisposable
    {
        private readonly TestServer server = new TestServer();
        private FrmLogin form;

        public LoginTests()
        {
            TestServer.Reset();
            TestServer.Clean(false);
            Config.URL_HALL_CONFIG.Clear();
            HallConfig.m_update_url.Clear();
            HallConfig.m_gconfig_down_url.Clear();
            Config.userList = new LocalUser();
            Config.URL_Login = new[] { server.Url + "login" };
            // These private statics are set through reflection so each test begins with the hall
            // unchecked and no login in progress.
            typeof(FrmLogin).GetField("Hall_CanUse", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            typeof(FrmLogin).GetField("LoginState", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
            // Hall config: min 2, max 3, one installer URL, an ad, and a game list at version 20.
            server.Text("/hall.xml", "<root><hall min='2' max='3'><u u='" + server.Url + "setup.exe'/></hall><ad src='" + server.Url + "ad1.png' url='"
                + server.Url + "ad'/><gameconfig ver='20'><u u='" + server.Url + "gamelist.xml'/></gameconfig></root>");
            server.Text("/gamelist.xml", TestServer.GameList(20, server.Url));
            server.Routes["/ad1.png"] = r => Png();
            server.Routes["/setup.exe"] = r => TestServer.StandInExe();
            // The reply depends on the query: uname busy gives msg 2, a pwd other than the MD5 of
            // 123456 plus Config.key gives user state 0, and anything else gives a full user
            // record with coin1 500.
            server.Routes["/login"] = r => Encoding.UTF8.GetBytes(r.QueryString["uname"] == "busy" ? "<root cmd='login' msg='2'/>"
                : r.QueryString["pwd"] != GameSDK.getMd5Hash("123456" + Config.key) ? "<root cmd='login' msg='0'><user state='0'/></root>"
                : "<root cmd='login' msg='0'><user state='1' token='1' nick='玩家' id='1' grade='1' sex='0' head='1' tel='' coin1='500' money='0'"
                + " coin2='0' credit='0' dhk='0' dsk='0' jfen='0'/></root>");
        }

        public void Dispose()
        {
            // The forms are copied to a list first, because disposing a form changes
            // Application.OpenForms during the loop.
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                open.Dispose();
            server.Dispose();
        }

        internal static byte[] Png()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // A real 4x4 PNG, so the form can load the ad image.
                new Bitmap(4, 4).Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        private void Start(int ver)
        {
            // sp u='3' is expected to override Config.Default_SP; ver is compared with the hall's
            // min of 2, so 1 is below it and 2 is equal.
            File.WriteAllText("cfg.xml", "<root><ver v='" + ver + "' tip='版本号:" + ver + "'/><url><u u='" + server.Url + "hall.xml'/></url><sp u='3'/></root>");
            form = new FrmLogin();
            form.Show();
        }

        private T Ctl<T>(string name) where T : Control
        {
            // The indexer looks only at direct children by Name, and a control of the wrong type
            // throws InvalidCastException.
            return (T)form.Controls[name];
        }

        internal static void Click(Control c)
        {
            // Calls the protected OnClick so the Click event fires without real mouse input.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
        }

        private bool Ready()
        {
            // An enabled login button is taken as the sign that the version check has finished.
            return TestServer.Pump(() => Ctl<GameBtn>("btnLogin").Enabled);
        }

        private void Login(string userid, string pwd)
        {
            Ctl<ComboBox>("cmbUserid").Text = userid;
            Ctl<TextBox>("TxtPwd").Text = pwd;
            Click(Ctl<PictureBox>("PicLogin"));
        }

        [Fact]
        public void Start_MakesTheFolders_ChecksTheVersion_AndRefusesLoginUntilThen()
        {
            Start(2);
            Assert.True(new[] { "config", "games", "pic", "tmp", "ad" }.All(d => Directory.Exists(Path.Combine(Application.StartupPath, d))));
            Click(Ctl<PictureBox>("PicLogin"));
            // A click before the check ends only shows the waiting message.
            Assert.Equal("正在检查当前大厅版本", Ctl<Label>("labErr").Text);
            Assert.True(Ready());
            Assert.Equal("版本号:2", Ctl<Label>("labVerTip").Text);
            Assert.Equal(3, Config.Default_SP);
            Assert.False(Ctl<Label>("labCheck").Visible);
        }

        [Fact]
        public void Start_WithoutCfgXml_SaysSoAndCloses()
        {
            form = new FrmLogin();
            form.Show();
            // Without cfg.xml the form reports a broken hall through a message box.
            Assert.True(TestServer.Pump(() => TestServer.Messages.Count > 0));
            Assert.Equal(new[] { "您的大厅程序被破坏,请重新下载!" }, TestServer.Messages);
        }

        [Fact]
        public void VersionCheck_ReplacesAnOlderGameList_AndShowsTheAd()
        {
            Directory.CreateDirectory(Path.Combine(Application.StartupPath, "config"));
            // A local list at version 10, below the server's 20, must be replaced by the
            // downloaded one.
            File.WriteAllText(Path.Combine(Application.StartupPath, "config/gamelist.xml"), TestServer.GameList(10, server.Url));
            Start(2);
            Assert.True(Ready());
            Assert.Equal(20, xmlHelp.ReadGameConfig_ver(Path.Combine(Application.StartupPath, "config/gamelist.xml")));
            PictureBox ad = Ctl<PictureBox>("picAD");
            Assert.True(TestServer.Pump(() => ad.Visible));
            Assert.Equal(Application.StartupPath + "/ad/ad1.png", ad.ImageLocation);
            Assert.Equal(server.Url + "ad", ad.Tag);
        }

        [Fact]
        public void SelfUpdate_DownloadsAndStartsTheInstaller_WhenTheHallIsBelowMin()
        {
            Start(1);
            string args = Path.Combine(Application.StartupPath, "tmp/args.txt");
            Assert.True(TestServer.Pump(() => File.Exists(args)));
            // The installer is expected to start with these silent-install arguments, after which
            // every form closes.
            Assert.True(TestServer.Pump(() => File.ReadAllText(args) == "/sp- /silent /norestart"));
            Assert.True(TestServer.Pump(() => Application.OpenForms.Count == 0));
        }

        [Fact]
        public void Login_ChecksFormat_AndTellsWrongPasswordBusyAndNetworkFailure()
        {
            Start(2);
            Assert.True(Ready());
            Label err = Ctl<Label>("labErr");
            Login("ab", "123456");
            // Bad formats are rejected at once, without pumping, so no request is made.
            Assert.Equal("账号格式不正确", err.Text);
            Login("player1", "12345");
            Assert.Equal("密码格式不正确", err.Text);
            Login("player1", "654321");
            Assert.True(TestServer.Pump(() => err.Text == "用户名或密码不正确"));
            Login("busy", "123456");
            Assert.True(TestServer.Pump(() => err.Text == "系统繁忙,请稍后再试"));
            // An address with no route forces the network-failure path.
            Config.URL_Login = new[] { server.Url + "none" };
            Login("player1", "123456");
            Assert.True(TestServer.Pump(() => TestServer.Messages.Count > 0));
            Assert.StartsWith("登陆失败!", TestServer.Messages[0]);
        }

        [Fact]
        public void Login_WithEnter_OpensTheMainWindow_AndRemembersTheAccount()
        {
            Start(2);
            Assert.True(Ready());
            Ctl<ComboBox>("cmbUserid").Text = "player1";
            Ctl<TextBox>("TxtPwd").Text = "123456";
            Ctl<CheckBox>("ChkRmb").Checked = true;
            // Pressing Enter in the password box logs in the same way a click would.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Ctl<TextBox>("TxtPwd"), new object[] { new KeyEventArgs(Keys.Return) });
            Assert.True(TestServer.Pump(() => Application.OpenForms.OfType<FrmMain>().Any()));
            Assert.False(form.Visible);
            Assert.Equal(GameSDK.getMd5Hash("123456" + Config.key), Config.m_md5Pwd);
            // The second game type is expected to list game 2 and then game 1.
            Assert.Equal(new[] { 2, 1 }, Config.GameTypeList[1].gamelist.ConvertAll(g => g.GameID));
            string saved = File.ReadAllText("uinfo.xml");
            Assert.DoesNotContain("123456", saved);
            Assert.Contains(GameSDK.EncryptDES("123456"), saved);

            form.Dispose();
            // Reset so the second form runs the version check again.
            typeof(FrmLogin).GetField("Hall_CanUse", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            Start(2);
            Assert.True(Ready());
            ComboBox user = Ctl<ComboBox>("cmbUserid");
            Assert.Equal(new object[] { "player1" }, user.Items.Cast<object>());
            Assert.Equal("123456", Ctl<TextBox>("TxtPwd").Text);
            user.Text = "player2";
            // Typing another account clears the remembered password and unticks the remember box.
            Assert.Equal("", Ctl<TextBox>("TxtPwd").Text);
            Assert.False(Ctl<CheckBox>("ChkRmb").Checked);
        }
    }
}

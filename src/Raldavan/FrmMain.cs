/*
 * Builds the main lobby window from the shared Config and HallConfig state: a button per game type
 * plus a 我的游戏 button, links to hall pages, and a panel of game tiles for the chosen type. Tiles
 * are cached on each Gameinfo and raise start and picture-click events back here. Starting a game
 * either downloads its package through HttpDown and unpacks it, with callbacks on this window's
 * thread, or launches the installed executable with the account and hashed password and moves the
 * game to the front of the saved 我的游戏 list.
 */
namespace Raldavan
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.IO.Compression;
    using System.Windows.Forms;

    /// <summary>
    /// 大厅主界面：玩家信息、游戏分类、游戏列表和大厅链接
    /// </summary>
    public class FrmMain : Form
    {
        /// <summary>
        /// The 我的游戏 button captures this same list object, so reordering in Start_Game shows up the
        /// next time that button is clicked.
        /// </summary>
        private List<Gameinfo> collectGames;    //我的游戏
        private IContainer components;
        private GameBtn btnMin;
        private GameBtn btnClose;
        private Label labNick;
        private Label labCoin;
        private FlowLayoutPanel panType;
        private FlowLayoutPanel panGame;
        private FlowLayoutPanel panLink;
        private Label labDesc;
        private LinkLabel linkRule;

        public FrmMain()
        {
            // Init_Control needs the controls created first, and it reads Config.Player, GameList
            // and GameTypeList, so those must already be set or a null throws here.
            InitializeComponent();
            Init_Control();
        }

        //游戏启动文件的路径
        public static string GetGameLuachPath(Gameinfo game)
        {
            // The path is joined with '/', which Windows accepts alongside backslashes.
            return Application.StartupPath + "/" + game.GetEXE_Path();
        }

        //本地已安装游戏的版本
        public static int GetLocalGameVer(Gameinfo game)
        {
            return xmlHelp.Read_GameVer(Application.StartupPath + "/" + game.GetVer_Path());
        }

        private static string CollectPath()
        {
            return Application.StartupPath + "/config/collect.xml";
        }

        private void Init_Control()
        {
            this.labNick.Text = "昵称: " + Config.Player.nick;
            this.labCoin.Text = "金币: " + Config.Player.coin1;
            this.collectGames = xmlHelp.ReadCollectGame(CollectPath(), Config.GameList);
            // Type buttons follow GameTypeList order and 我的游戏 always comes last; the first type's
            // games are shown at start, and nothing is shown when the list is empty.
            for (int i = 0; i < Config.GameTypeList.Count; i++)
            {
                this.AddTypeBtn(Config.GameTypeList[i].TypeName, Config.GameTypeList[i].gamelist);
            }
            this.AddTypeBtn("我的游戏", this.collectGames);
            this.AddLink("充值", HallConfig.URL_Input);
            this.AddLink("兑奖", HallConfig.URL_Prize);
            this.AddLink("公告", HallConfig.URL_Notice);
            this.AddLink("官网", HallConfig.URL_Main);
            this.AddLink("头像", HallConfig.URL_Head);
            this.AddLink("比赛", HallConfig.URL_GameMatch);
            if (Config.GameTypeList.Count > 0)
            {
                this.ShowGames(Config.GameTypeList[0].gamelist);
            }
        }

        //游戏分类按钮
        private void AddTypeBtn(string text, List<Gameinfo> games)
        {
            GameBtn btn = new GameBtn();
            btn.BackgroundImage = Raldavan.Properties.Resources.big_btn_back;
            btn.BackgroundImageLayout = ImageLayout.Stretch;
            btn.ImgNomal = Raldavan.Properties.Resources.big_btn_back;
            btn.ImgOver = Raldavan.Properties.Resources.big1_btn_back;
            btn.ImgDown = Raldavan.Properties.Resources.big2_btn_back;
            btn.btn_Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            btn.btn_Text = text;
            btn.ForeColor = Color.White;
            btn.Cursor = Cursors.Hand;
            btn.Size = new Size(130, 36);
            // The lambda captures this call's games list, so each button keeps showing its own
            // type.
            btn.Click += delegate(object sender, EventArgs e) { this.ShowGames(games); };
            this.panType.Controls.Add(btn);
        }

        //大厅链接，带上账号和密码
        private void AddLink(string text, string url)
        {
            // A null or empty URL gets no link at all, so a missing hall setting just leaves a gap
            // in panLink.
            if ((url != null) && (url.Length > 0))
            {
                LinkLabel link = new LinkLabel();
                link.AutoSize = true;
                link.LinkColor = Color.White;
                link.Text = text;
                link.LinkClicked += delegate(object sender, LinkLabelLinkClickedEventArgs e)
                {
                    Process.Start(url + "?uname=" + Config.m_Userid + "&pwd=" + Config.m_md5Pwd);
                };
                this.panLink.Controls.Add(link);
            }
        }

        //显示一类游戏
        private void ShowGames(List<Gameinfo> games)
        {
            // Clear only detaches the tiles without disposing them, so the cached controls can be
            // added again later.
            this.panGame.Controls.Clear();
            for (int i = 0; i < games.Count; i++)
            {
                Gameinfo game = games[i];
                // Each game's tile is made once and its handlers are hooked once, so download
                // progress stays visible when switching types. A Control has one parent, so adding
                // it here takes it out of any previous panel.
                if (game.gameControl == null)
                {
                    game.gameControl = new GameControl();
                    game.gameControl.Event_btnStart_Click += new GameControl_Event(this.Game_Start);
                    game.gameControl.Event_PicClick += new GameControl_Event(this.Game_PicClick);
                    game.gameControl.ShowGameControl(game);
                }
                this.panGame.Controls.Add(game.gameControl);
            }
        }

        private void Game_Start(object sender, EventArgs e, Gameinfo game)
        {
            // States 1 and 2 download and 100 launches; any other value, including the 0 set after
            // unpacking, does nothing here.
            switch (game.GameState)
            {
                case 1:
                case 2:
                    this.Down_Game(game);
                    break;

                case 100:
                    this.Start_Game(game);
                    break;
            }
        }

        //下载游戏安装包
        private void Down_Game(Gameinfo game)
        {
            // Stops a second click from starting a parallel download of the same game;
            // GameDown_finish clears the flag.
            if (game.IsInstalling)
            {
                return;
            }
            game.IsInstalling = true;
            SynFileInfo finfo = new SynFileInfo();
            finfo.DownType = 3;
            finfo.DownPath = game.URL;
            finfo.tmpPath = Application.StartupPath + "/tmp/" + game.GameFileName + ".tmp";
            finfo.SavePath = Application.StartupPath + "/tmp/" + game.GameFileName;
            finfo.FileName = game.GameFileName;
            finfo.o = game;
            finfo.DownloadProgressChanged = new DownFileCallBack(this.GameDown_ProgressChanged);
            finfo.callBack = new DownFileCallBack(this.GameDown_finish);
            finfo.Async = true;
            // Returns at once; progress and completion arrive later through the two callbacks,
            // which carry the game in finfo.o.
            HttpDown.StartDownLoad(finfo);
        }

        private void GameDown_ProgressChanged(SynFileInfo finfo)
        {
            ((Gameinfo) finfo.o).gameControl.SetProgress(finfo.ProgressPercentage);
        }

        //解压到 games 目录，替换旧版本
        private void GameDown_finish(SynFileInfo finfo)
        {
            Gameinfo game = (Gameinfo) finfo.o;
            // The flag is cleared before the error check, so a failed download can be retried.
            game.IsInstalling = false;
            game.gameControl.SetProgress(100);
            if (finfo.ErrCode != null)
            {
                MessageBox.Show("下载游戏失败,请确保您的网络畅通");
                return;
            }
            string gamePath = Application.StartupPath + "/games/" + game.LuachPath;
            // The old folder is removed first because ExtractToDirectory throws when a file it
            // would write already exists.
            if (Directory.Exists(gamePath))
            {
                Directory.Delete(gamePath, true);
            }
            ZipFile.ExtractToDirectory(finfo.SavePath, gamePath);
            game.GameState = 0;
        }

        //启动游戏，并放到我的游戏最前面
        private void Start_Game(Gameinfo game)
        {
            string path = GetGameLuachPath(game);
            // The game receives the account and the hashed password as two space-separated
            // arguments.
            ProcessStartInfo info = new ProcessStartInfo(path, Config.m_Userid + " " + Config.m_md5Pwd);
            // The working directory is set to the executable's folder so the game's relative paths
            // resolve there.
            info.WorkingDirectory = Path.GetDirectoryName(path);
            Process.Start(info);
            // Removing and then inserting at 0 keeps one entry per game; e.g. starting C in
            // [A,B,C] gives [C,A,B], and a game not yet listed is simply added at the front.
            this.collectGames.Remove(game);
            this.collectGames.Insert(0, game);
            xmlHelp.WriteCollectGame(CollectPath(), this.collectGames);
        }

        private void Game_PicClick(object sender, EventArgs e, Gameinfo game)
        {
            this.labDesc.Text = game.Desc;
            this.linkRule.Tag = game.GameRule_URL;
            // The link is hidden when there is no rule URL, so linkRule_LinkClicked only runs with
            // a non-empty Tag.
            this.linkRule.Visible = (game.GameRule_URL != null) && (game.GameRule_URL.Length > 0);
        }

        private void linkRule_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start((string) this.linkRule.Tag);
        }

        private void btnMin_Click(object sender, EventArgs e)
        {
            base.WindowState = FormWindowState.Minimized;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The login form stays hidden behind this window and owns the message loop, so closing
            // this window has to end the whole application.
            Application.Exit();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the fixed 800x560 borderless window; the type, game and link panels start empty
        /// and Init_Control fills them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnMin = new Raldavan.GameBtn();
            this.btnClose = new Raldavan.GameBtn();
            this.labNick = new System.Windows.Forms.Label();
            this.labCoin = new System.Windows.Forms.Label();
            this.panType = new System.Windows.Forms.FlowLayoutPanel();
            this.panGame = new System.Windows.Forms.FlowLayoutPanel();
            this.panLink = new System.Windows.Forms.FlowLayoutPanel();
            this.labDesc = new System.Windows.Forms.Label();
            this.linkRule = new System.Windows.Forms.LinkLabel();
            base.SuspendLayout();
            this.btnMin.BackColor = System.Drawing.Color.Transparent;
            this.btnMin.BackgroundImage = Raldavan.Properties.Resources.btn_MainMin0;
            this.btnMin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnMin.ImgDown = Raldavan.Properties.Resources.btn_MainMin0;
            this.btnMin.ImgNomal = Raldavan.Properties.Resources.btn_MainMin0;
            this.btnMin.ImgOver = Raldavan.Properties.Resources.btn_MainMin1;
            this.btnMin.Location = new System.Drawing.Point(0x2e4, 2);
            this.btnMin.Name = "btnMin";
            this.btnMin.Size = new System.Drawing.Size(0x1c, 0x15);
            this.btnMin.Click += new System.EventHandler(this.btnMin_Click);
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BackgroundImage = Raldavan.Properties.Resources.btn_MainClose0;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnClose.ImgDown = Raldavan.Properties.Resources.btn_MainClose0;
            this.btnClose.ImgNomal = Raldavan.Properties.Resources.btn_MainClose0;
            this.btnClose.ImgOver = Raldavan.Properties.Resources.btn_MainClose1;
            this.btnClose.Location = new System.Drawing.Point(0x307, 2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(0x1c, 0x15);
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.labNick.AutoSize = true;
            this.labNick.BackColor = System.Drawing.Color.Transparent;
            this.labNick.ForeColor = System.Drawing.Color.White;
            this.labNick.Location = new System.Drawing.Point(12, 12);
            this.labNick.Name = "labNick";
            this.labCoin.AutoSize = true;
            this.labCoin.BackColor = System.Drawing.Color.Transparent;
            this.labCoin.ForeColor = System.Drawing.Color.Yellow;
            this.labCoin.Location = new System.Drawing.Point(12, 40);
            this.labCoin.Name = "labCoin";
            this.panLink.BackColor = System.Drawing.Color.Transparent;
            this.panLink.Location = new System.Drawing.Point(200, 12);
            this.panLink.Name = "panLink";
            this.panLink.Size = new System.Drawing.Size(500, 30);
            this.panType.BackColor = System.Drawing.Color.Transparent;
            this.panType.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.panType.Location = new System.Drawing.Point(12, 80);
            this.panType.Name = "panType";
            this.panType.Size = new System.Drawing.Size(140, 400);
            this.panGame.AutoScroll = true;
            this.panGame.BackColor = System.Drawing.Color.Transparent;
            this.panGame.Location = new System.Drawing.Point(160, 80);
            this.panGame.Name = "panGame";
            this.panGame.Size = new System.Drawing.Size(628, 400);
            this.labDesc.BackColor = System.Drawing.Color.Transparent;
            this.labDesc.ForeColor = System.Drawing.Color.White;
            this.labDesc.Location = new System.Drawing.Point(160, 490);
            this.labDesc.Name = "labDesc";
            this.labDesc.Size = new System.Drawing.Size(520, 50);
            this.linkRule.AutoSize = true;
            this.linkRule.BackColor = System.Drawing.Color.Transparent;
            this.linkRule.LinkColor = System.Drawing.Color.White;
            this.linkRule.Location = new System.Drawing.Point(690, 490);
            this.linkRule.Name = "linkRule";
            this.linkRule.Text = "游戏规则";
            this.linkRule.Visible = false;
            this.linkRule.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkRule_LinkClicked);
            this.BackgroundImage = Raldavan.Properties.Resources.Main_back;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            base.ClientSize = new System.Drawing.Size(800, 560);
            base.Controls.Add(this.btnMin);
            base.Controls.Add(this.btnClose);
            base.Controls.Add(this.labNick);
            base.Controls.Add(this.labCoin);
            base.Controls.Add(this.panLink);
            base.Controls.Add(this.panType);
            base.Controls.Add(this.panGame);
            base.Controls.Add(this.labDesc);
            base.Controls.Add(this.linkRule);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0x86);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            base.Name = "FrmMain";
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "游戏大厅";
            base.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMain_FormClosed);
            base.Paint += new System.Windows.Forms.PaintEventHandler(RoundFormPainter.Paint);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}

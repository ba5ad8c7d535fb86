using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace Raldavan
{
    /// <summary>
    /// 游戏图标按钮类（显示游戏图标 游戏名，点击进入游戏）
    /// </summary>
    public class GameControl : UserControl
    {
        private IContainer components = null;

        private Label labGameName;
        public PictureBox picGameIco;
        public ProgressBar progressBar;
        private Label labHot;
        public Gameinfo gameinfo;     //房间游戏列表信息

        public event GameControl_Event Event_btnStart_Click; // 点击开始按钮事件
        public event GameControl_Event Event_PicClick; //点击事件

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.picGameIco = new System.Windows.Forms.PictureBox();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.labGameName = new System.Windows.Forms.Label();
            this.labHot = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picGameIco)).BeginInit();
            this.SuspendLayout();
            // 
            // picGameIco
            // 
            this.picGameIco.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.picGameIco.ErrorImage = null;
            this.picGameIco.InitialImage = null;
            this.picGameIco.Location = new System.Drawing.Point(0, 19);
            this.picGameIco.Name = "picGameIco";
            this.picGameIco.Size = new System.Drawing.Size(125, 70);
            this.picGameIco.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picGameIco.TabIndex = 0;
            this.picGameIco.TabStop = false;
            this.picGameIco.Click += new System.EventHandler(this.picGameIco_Click);
            this.picGameIco.DoubleClick += new System.EventHandler(this.picGameIco_DoubleClick);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(0, 74);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(125, 16);
            this.progressBar.TabIndex = 1;
            this.progressBar.Visible = false;
            // 
            // labGameName
            // 
            this.labGameName.AutoSize = true;
            this.labGameName.BackColor = System.Drawing.Color.Transparent;
            this.labGameName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labGameName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.labGameName.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labGameName.Location = new System.Drawing.Point(0, -2);
            this.labGameName.Margin = new System.Windows.Forms.Padding(0);
            this.labGameName.Name = "labGameName";
            this.labGameName.Size = new System.Drawing.Size(72, 22);
            this.labGameName.TabIndex = 3;
            this.labGameName.Text = "红中赖子杠";
            this.labGameName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labGameName.UseCompatibleTextRendering = true;
            this.labGameName.Click += new System.EventHandler(this.labGameName_Click);
            // 
            // labHot
            // 
            this.labHot.AutoSize = true;
            this.labHot.Dock = System.Windows.Forms.DockStyle.Right;
            this.labHot.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.labHot.ForeColor = System.Drawing.Color.Yellow;
            this.labHot.Location = new System.Drawing.Point(61, 0);
            this.labHot.Margin = new System.Windows.Forms.Padding(0);
            this.labHot.Name = "labHot";
            this.labHot.Size = new System.Drawing.Size(64, 20);
            this.labHot.TabIndex = 4;
            this.labHot.Text = "★★★★★";
            this.labHot.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // GameControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.picGameIco);
            this.Controls.Add(this.labGameName);
            this.Controls.Add(this.labHot);
            this.Name = "GameControl";
            this.Size = new System.Drawing.Size(125, 90);
            ((System.ComponentModel.ISupportInitialize)(this.picGameIco)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region 游戏按钮初始化创建相关函数

        ToolTip tip;
        ToolTip StartTip;
        /// <summary>
        /// 构造函数
        /// </summary>
        public GameControl()
        {
            this.InitializeComponent();
            this.labGameName.BackColor = Color.Transparent;
            // 简单提示框初始化
            this.components = new Container();
            this.tip = new ToolTip(this.components);
            this.tip.ShowAlways = true;

            this.StartTip = new ToolTip(this.components);
            this.StartTip.ShowAlways = true;
            this.StartTip.SetToolTip(this.labGameName, "立即游戏");
        }

        /// <summary>
        /// 根据游戏列表信息显示初始化游戏列表控件
        /// </summary>
        /// <param name="game"></param>
        public void ShowGameControl(Gameinfo game)
        {
            this.gameinfo = game;

            this.labGameName.Text = game.GameName;

            // 显示简单提示条
            if (game != null)
            {
                tip.SetToolTip(this.picGameIco, game.GameName);
            }

            String icoPath = Application.StartupPath + "/pic/" + game.IcoName;

            // 检查图片是否存在
            if (IsInsideFolder(Application.StartupPath + "/pic/", icoPath) && File.Exists(icoPath))
            {
                this.picGameIco.ImageLocation = icoPath;
            }
            else
            {
                // 游戏ico图片不存在
                DownLoaGameICO(game);
            }

            String hot = "";
            for (int i = 0; i < game.hot; i++)
            {
                hot += "★";
            }
            this.labHot.Text = hot;  //显示游戏推荐星级

            picGameIco.SizeMode = PictureBoxSizeMode.StretchImage;
            this.progressBar.Visible = false;
            this.labGameName.Visible = true;
            this.Visible = true;
        }

        /// <summary>
        /// 设置进度条
        /// </summary>
        /// <param name="val"></param>
        public void SetProgress(int val)
        {
            if (!progressBar.Visible)
            {
                progressBar.Visible = true;
            }
            progressBar.Value = val;
            if (val >= 100) { progressBar.Visible = false; }
        }

        #endregion

        #region 下载游戏图标并显示
        // 下载游戏图标
        private void DownLoaGameICO(Gameinfo game)
        {
            String SavePath = Application.StartupPath + "/pic/" + game.IcoName;
            String tmpPath = Application.StartupPath + "/tmp/" + game.IcoName + ".tmp";

            if (!IsInsideFolder(Application.StartupPath + "/pic/", SavePath) ||
                !IsInsideFolder(Application.StartupPath + "/tmp/", tmpPath))
            {
                return;
            }

            if (!File.Exists(SavePath))
            {
                // 添加下载任务到下载队列
                SynFileInfo fileInfo = new SynFileInfo
                {
                    DownType = 2,
                    callBack = new DownFileCallBack(DownICOOver),
                    DownPath = game.IcoURL,
                    tmpPath = tmpPath,
                    SavePath = SavePath,
                    FileName = game.IcoName,
                    o = game,
                    Async = true
                };
                HttpDown.StartDownLoad(fileInfo);
            }
        }

        // 检查路径是否位于指定目录内
        private static bool IsInsideFolder(String folder, String path)
        {
            try
            {
                String baseDir = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                String fullPath = Path.GetFullPath(path);
                return fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }
        // 游戏图标下载完成

        private void DownICOOver(SynFileInfo fileInfo)
        {
            if (fileInfo.DownType == 2 && fileInfo.ErrCode == null)
            {
                Gameinfo game = (Gameinfo)fileInfo.o;
                try
                {
                    if (game == gameinfo)
                    {
                        this.picGameIco.ImageLocation = fileInfo.SavePath;
                    }
                }
                catch (Exception) { }
            }
        }
        #endregion


        //事件处理函数

        void btnStart_Click(object sender, EventArgs e)
        {
            if (gameinfo != null && Event_btnStart_Click != null)
            {
                Event_btnStart_Click(this, e, gameinfo);
            }
        }

        void picGameIco_Click(object sender, EventArgs e)
        {
            if (gameinfo != null && Event_PicClick != null)
            {
                Event_PicClick(this, e, gameinfo);
            }
        }

        private void labGameName_Click(object sender, EventArgs e)
        {
            if (gameinfo != null && Event_btnStart_Click != null)
            {
                Event_btnStart_Click(this, e, gameinfo);
            }
        }

        private void picGameIco_DoubleClick(object sender, EventArgs e)
        {
            if (gameinfo != null && Event_btnStart_Click != null)
            {
                Event_btnStart_Click(this, e, gameinfo);
            }
        }

        
    }
}

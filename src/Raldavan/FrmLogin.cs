/*
 * Runs the game hall's startup check and login screen. When the form is first shown, timer1 hands
 * off to Load_Hall_Config, which reads the local cfg.xml and fetches a remote hall config. check()
 * then compares versions: a newer hall downloads and silently runs an installer, a newer game list
 * is downloaded and checked again, and otherwise login is enabled, an ad is shown and remembered
 * users are loaded from uinfo.xml. Login sends MD5-signed parameters to a randomly chosen login
 * URL; on success it saves the user list, loads the game list and opens FrmMain. The static
 * Hall_CanUse and LoginState flags gate login, and timer2 animates the waiting labels for both
 * stages.
 */
namespace Raldavan
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Management;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Windows.Forms;

    public class FrmLogin : Form
    {
        /// <summary>
        /// Signature used by timer1_Tick to queue Load_Hall_Config through BeginInvoke.
        /// </summary>
        public delegate void LoadHallInfo();

        /// <summary>
        /// The user32 imports and the two constants below let the borderless form be dragged by its
        /// title label and logo (see labTitle_MouseDown).
        /// </summary>
        [DllImport("user32.dll", EntryPoint="SendMessageA")]
        private static extern int SendMessage(int hwnd, int wMsg, int wParam, int lParam);
        [DllImport("user32.dll", EntryPoint="ReleaseCapture")]
        private static extern int ReleaseCapture();
        private const int WM_NCLBUTTONDOWN = 0xa1;
        private const int HTCAPTION = 2;
        /// <summary>
        /// Becomes true only in check() once the hall and game list versions pass. btnLogin_Click
        /// refuses to log in until then.
        /// </summary>
        private static bool Hall_CanUse;
        /// <summary>
        /// 0 means idle and ready to log in, 1 means a request is in flight, and 100 means login
        /// succeeded. btnLogin_Click acts only at 0, so repeated clicks or Enter presses send one
        /// request at a time.
        /// </summary>
        private static int LoginState;
        /// <summary>
        /// Dot counters for the animated "logging in" and "checking" labels. Each runs 1..6 and
        /// then wraps to 0 in timer2_Tick.
        /// </summary>
        private int LoginTimeCount;
        private int CheckTimeCount;
        private bool isInit;
        /// <summary>
        /// Frame index into imgs for the PicLogin hover animation. Values 0..6 show a frame, and 7
        /// restores DefaultImage and stops timer3.
        /// </summary>
        private int CurrIndex;
        private System.Drawing.Image[] imgs;
        private System.Drawing.Image DefaultImage;
        private IContainer components;
        private Label labCheck;
        private LinkLabel linkLabel1;
        private CheckBox ChkRmb;
        private TextBox TxtPwd;
        private Label label2;
        private System.Windows.Forms.Timer timer1;
        private Label label1;
        private ComboBox cmbUserid;
        private GameBtn btnMin;
        private GameBtn btnClose;
        private ProgressBar progressUpdate;
        private PictureBox picAD;
        private Label labVerTip;
        private Label labErr;
        private LinkLabel linkLabel2;
        private Label labTitle;
        private Label labLoginTip;
        private System.Windows.Forms.Timer timer2;
        private Label label3;
        private PictureBox pictureBox1;
        private System.Windows.Forms.Timer timer3;
        private GameBtn btnLogin;
        private PictureBox PicLogin;

        public FrmLogin()
        {
            // Seven frame slots, filled lazily by Init_Image on the first hover.
            imgs = new System.Drawing.Image[7];
            // The same resource PicLogin starts with, so the image can be put back when the
            // animation ends.
            DefaultImage= Raldavan.Properties.Resources.btn_Login;

            InitializeComponent();
            // Any unhandled exception on the UI thread closes the whole application (see
            // Application_ThreadException).
            Application.ThreadException += new ThreadExceptionEventHandler(this.Application_ThreadException);
            base.Load += new EventHandler(FrmLogin_Load);
            base.Shown += new EventHandler(FrmLogin_Shown);
            Init_Control();
        }

        /// <summary>
        /// Hides the error, progress, ad and login-tip widgets and disables btnLogin until check()
        /// succeeds.
        /// </summary>
        private void Init_Control()
        {
            this.progressUpdate.Visible = false;
            this.labErr.Text = "";
            this.labErr.Visible = false;
            this.labVerTip.Text = "";
            this.btnLogin.Enabled = false;
            this.picAD.Visible = false;
            this.labLoginTip.Visible = false;
            this.timer2.Enabled = false;
            this.picAD.Click += new EventHandler(this.picAD_Click);
        }

        /// <summary>
        /// Opens the ad target that ShowAD or DownLoad_AD_finish stored in Tag. A click before
        /// either has set it does nothing.
        /// </summary>
        private void picAD_Click(object sender, EventArgs e)
        {
            if (this.picAD.Tag != null)
            {
                Process.Start((string) this.picAD.Tag);
            }
        }

        /// <summary>
        /// PicLogin's Click and the Enter key in TxtPwd both route here as well. PicLogin is never
        /// disabled, so Hall_CanUse, not btnLogin.Enabled, is what blocks login before the version
        /// check passes.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            if (Hall_CanUse)
            {
                if (LoginState == 0)
                {
                    string userid = this.cmbUserid.Text.Trim();
                    string pwd = this.TxtPwd.Text;
                    if (!CheckUserid(userid))
                    {
                        this.labErr.Text = "账号格式不正确";
                        this.labErr.Visible = true;
                    }
                    else if (!CheckPwd(pwd))
                    {
                        this.labErr.Text = "密码格式不正确";
                        this.labErr.Visible = true;
                    }
                    else
                    {
                        // The state is set before the request starts, so a second click while
                        // waiting falls through the LoginState == 0 test.
                        LoginState = 1;
                        this.timer2.Enabled = true;
 
                        this.labLoginTip.Visible = true;
                        LoginTimeCount = 0;
                        // The request is asynchronous. Its outcome arrives in LoginResultCallBack,
                        // which is wired inside Do_Login.
                        Do_Login(userid, pwd, new Callback(this.LoginResult));
                        this.labErr.Visible = false;
                        this.labLoginTip.Visible = true;

                    }
                }
            }
            else
            {
                this.labErr.Text = "正在检查当前大厅版本";
                this.labErr.Visible = true;
            }
        }

        /// <summary>
        /// Queries WMI for network adapters. When several are IP-enabled, the last one enumerated
        /// wins. Any WMI failure is swallowed, and whatever was found so far, possibly "", is
        /// returned.
        /// </summary>
        public string GetNetCardMacAddress()
        {
            string str = "";
            try
            {
                foreach (ManagementObject obj2 in new ManagementClass("Win32_NetworkAdapterConfiguration").GetInstances())
                {
                    if ((bool) obj2["IPEnabled"])
                    {
                        str = obj2["MacAddress"].ToString();
                    }
                }
            }
            catch (Exception)
            {
            }
            return str;
        }

        /// <summary>
        /// Builds the login query and fires an asynchronous HTTP request. Plain credentials are
        /// kept in Config for Save_UserInfo and LoginResult.
        /// </summary>
        private void Do_Login(string userid, string pwd, Callback callback)
        {
            Config.m_Userid = userid;
            Config.m_Pwd = pwd;
            
            string imei = "";
            imei = this.GetNetCardMacAddress();
            // The MAC address is sent as imei with its colons removed. It stays empty when no
            // IP-enabled adapter was found.
            imei = imei.Replace(":", "");
            // The password itself is never sent. pwd is concatenated with Config.key, trimmed,
            // MD5-hashed and lowercased, and that value becomes the pwd parameter.
            string tmpstr = pwd + Config.key;
            string newpwd = GameSDK.getMd5Hash(tmpstr.Trim()).ToString().ToLower();
            // The ckey signature hashes userid, SP, hashed password, machine ID and screen
            // together with Config.key. The key is not a query parameter, so it only appears
            // inside the hash.
            tmpstr = userid + Config.Default_SP + newpwd + Config.MachineID + Config.screen + Config.key;
            string sign = GameSDK.getMd5Hash(tmpstr.Trim()).ToString().ToLower();
            string URLParam = "?uname=" + userid;
            URLParam = URLParam + "&sp=" + Config.Default_SP;
            URLParam = URLParam + "&pwd=" + newpwd;
            URLParam = URLParam + "&mach=" + Config.MachineID;
            URLParam = URLParam + "&screen=" + Config.screen;
            URLParam = URLParam + "&ckey=" + sign;
            URLParam = URLParam + "&imei=" + imei;
            SynStringInfo data = new SynStringInfo();
            Random rd = new Random();
            // rd.Next(0, Length) returns 0..Length-1, picking one login server at random for each
            // attempt.
            int index = rd.Next(0, Config.URL_Login.Length);
            data.url = Config.URL_Login[index] + URLParam;
            data.Finishcallback = new DownStringCallBack(this.LoginResultCallBack);
            HttpDown.Down_String(data);
        }

        /// <summary>
        /// Called when the login request completes. It stops the dot animation and branches on
        /// transport success, then on the code returned by xmlHelp.ReadUserInfo.
        /// </summary>
        private void LoginResultCallBack(SynStringInfo synString)
        {
            this.labLoginTip.Visible = false;
            this.timer2.Enabled = false;
            LoginTimeCount = 0;
            // Success requires no ErrCode and a non-empty body. Anything else is treated as a
            // network failure and re-enables login by resetting LoginState.
            if (((synString.ErrCode == null) && (synString.result != null)) && (synString.result.Length > 0))
            {
                // ReadUserInfo fills Config.Player. A code of 1 means success, other non-negative
                // codes mean wrong credentials, and negative codes mean the server is busy.
                int code = xmlHelp.ReadUserInfo(synString.result, ref Config.Player);
                if (code == 1)
                {
                    this.LoginResult(1, "sucessce");
                }
                else
                {
                    LoginState = 0;
                    if (code >= 0)
                    {
                        this.labErr.Text = "用户名或密码不正确";
                        this.labErr.Visible = true;
                    }
                    else
                    {
                        this.labErr.Text = "系统繁忙,请稍后再试";
                        this.labErr.Visible = true;
                    }
                }
            }
            else
            {
                LoginState = 0;
                MessageBox.Show("登陆失败! 请检查您的网络是否正常");
            }
        }

        /// <summary>
        /// Completes a successful login: marks the state as done, persists the user list, loads the
        /// game list, hides this form and opens FrmMain. The form is hidden, not closed.
        /// </summary>
        private void LoginResult(int type, string result)
        {
            LoginState = 100;
            this.Save_UserInfo(Config.m_Userid, Config.m_Pwd, this.ChkRmb.Checked);
            // Stores a hash of the trimmed password plus Config.key in Config.m_md5Pwd.
            Config.m_md5Pwd = GameSDK.getMd5Hash(Config.m_Pwd.Trim() + Config.key).ToString().ToLower();
            this.InitGameList();
            base.Visible = false;
            new FrmMain().Show();
        }

        /// <summary>
        /// Reads config/gamelist.xml, the same file Down_GameConfig overwrites, into
        /// Config.GameList and Config.GameTypeList.
        /// </summary>
        private void InitGameList()
        {
            string url = Application.StartupPath + "/config/gamelist.xml";
            Config.GameList = xmlHelp.LoadGameList(url, ref  Config.GameTypeList);
        }

        /// <summary>
        /// Keeps a most-recent-first list of users in uinfo.xml, resolved against the current
        /// working directory. Passwords are stored only for entries with isCheck set, and as
        /// DES-encrypted text.
        /// </summary>
        private void Save_UserInfo(string userid, string pwd, bool ispwd)
        {
            string filePath = "uinfo.xml";
            string tmpPath = filePath + ".tmp";
            if (Config.userList.userlist == null)
            {
                Config.userList.userlist = new List<UserInfo>();
            }
            // Removes any existing entry for this user, so re-inserting at the front moves them to
            // the top without creating a duplicate.
            for (int i = 0; i < Config.userList.userlist.Count; i++)
            {
                if (Config.userList.userlist[i].userid.Equals(userid))
                {
                    Config.userList.userlist.RemoveAt(i);
                    break;
                }
            }
            UserInfo finfo = new UserInfo();
            finfo.userid = userid;
            if (ispwd)
            {
                finfo.pwd = pwd;
            }
            else
            {
                finfo.pwd = "";
            }
            finfo.isCheck = ispwd;
            Config.userList.userlist.Insert(0, finfo);
            // Caps the list. For example, with Max_SavaUser = 5, a sixth entry after the insert
            // sits at index 5 and is dropped, losing the oldest user.
            if (Config.userList.userlist.Count > Config.Max_SavaUser)
            {
                Config.userList.userlist.RemoveAt(Config.Max_SavaUser);
            }
            // Entries are encrypted in place. After this call the checked entries in
            // Config.userList hold ciphertext, the same form Load_Userinfo decrypts.
            for (int j = 0; j < Config.userList.userlist.Count; j++)
            {
                if (Config.userList.userlist[j].isCheck)
                {
                    Config.userList.userlist[j].pwd = GameSDK.EncryptDES(Config.userList.userlist[j].pwd);
                }
            }
            if (Config.userList != null)
            {
                string data = XMlDesSer.XmlSerialize<LocalUser>(Config.userList);
                // Writes to uinfo.xml.tmp first, as UTF-8 with a BOM, then replaces the real file.
                // A failed write therefore leaves the previous uinfo.xml untouched.
                FileStream fs = new FileStream(tmpPath, FileMode.Create);
                UTF8Encoding encoding = new UTF8Encoding(true);
                byte[] bytes = encoding.GetBytes(data);
                fs.Write(bytes, 0, bytes.Length);
                fs.Close();
                if (System.IO.File.Exists(filePath))
                {
                    System.IO.File.Delete(filePath);
                }
                System.IO.File.Move(tmpPath, filePath);
            }
        }

        /// <summary>
        /// Loads uinfo.xml into Config.userList, decrypts the saved passwords and fills the user
        /// combo box. It runs only after check() passes.
        /// </summary>
        private void Load_Userinfo()
        {
            string filePath = "uinfo.xml";
            if (System.IO.File.Exists(filePath))
            {
                StreamReader Reader = new StreamReader(filePath);
                string info = Reader.ReadToEnd();
                LocalUser loadinfo = XMlDesSer.XmlDeserialize<LocalUser>(info);
                Reader.Close();
                if (loadinfo != null)
                {
                    Config.userList = loadinfo;
                    if (loadinfo.userlist.Count > 0)
                    {
                        this.cmbUserid.Items.Clear();
                        for (int i = 0; i < loadinfo.userlist.Count; i++)
                        {
                            if (loadinfo.userlist[i].isCheck)
                            {
                                loadinfo.userlist[i].pwd = GameSDK.DecryptDES(loadinfo.userlist[i].pwd);
                            }
                            this.cmbUserid.Items.Add(loadinfo.userlist[i].userid);
                        }
                        // Setting Text to the first (most recent) user fires
                        // cmbUserid_TextChanged, which calls Select_User(0) and fills the password
                        // and remember checkbox.
                        this.cmbUserid.Text = Config.userList.userlist[0].userid;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the saved password and remember flag of entry index into the form. Index 2, for
        /// example, needs Count &gt;= 3; an out-of-range index leaves the fields unchanged.
        /// </summary>
        private void Select_User(int index)
        {
            if (Config.userList.userlist.Count >= (index + 1))
            {
                if (Config.userList.userlist[index].pwd != null)
                {
                    this.TxtPwd.Text = Config.userList.userlist[index].pwd;
                }
                this.ChkRmb.Checked = Config.userList.userlist[index].isCheck;
            }
        }

        private void FrmLogin_Load(object sender, EventArgs e)
        {
            this.InitPath();
        }

        /// <summary>
        /// Handles every unhandled UI-thread exception by exiting the application rather than
        /// showing an error.
        /// </summary>
        private void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Acts on Check_config. 0 enables login and loads the ad and saved users, 1 starts the
        /// hall update, and 2 downloads a new game list, which calls back into check() when done.
        /// </summary>
        private void check()
        {
            switch (Check_config(0))
            {
                case 0:
                    this.labCheck.Visible = false;
                    // Stopping timer2 here is possible because labCheck is now hidden and no login
                    // is running yet.
                    this.timer2.Enabled = false;
                    Hall_CanUse = true;
                    this.btnLogin.Enabled = true;
                    this.ShowAD();
                    this.Load_Userinfo();
                    break;

                case 1:
                    this.Down_Hall();
                    break;

                case 2:
                    this.Down_GameConfig();
                    break;
            }
        }

        /// <summary>
        /// Runs on the UI thread, queued from timer1_Tick. A missing or unreadable cfg.xml ends the
        /// program. Otherwise the local hall version is read and the remote config is requested.
        /// </summary>
        public void Load_Hall_Config()
        {
            if (System.IO.File.Exists("cfg.xml"))
            {
                try
                {
                    StreamReader Reader = new StreamReader("cfg.xml");
                    string info = Reader.ReadToEnd();
                    Reader.Close();
                    xmlHelp.ReadHallVer(info);
                    this.labVerTip.Text = Config.Hall_VER_Tip;
                }
                catch (Exception)
                {
                    MessageBox.Show("您的大厅程序被破坏,请重新下载!");
                    Application.Exit();
                    return;
                }
                SynStringInfo data = new SynStringInfo();
                Random rd = new Random();
                // URL_HALL_CONFIG must be non-empty, because index 0 of an empty list would throw.
                int index = rd.Next(0, Config.URL_HALL_CONFIG.Count);
                data.url = Config.URL_HALL_CONFIG[index];
                data.Finishcallback = new DownStringCallBack(this.Hall_Config_CallBack);
                HttpDown.Down_String(data);
            }
            else
            {
                MessageBox.Show("您的大厅程序被破坏,请重新下载!");
                Application.Exit();
            }
        }

        /// <summary>
        /// Parses the remote hall config into HallConfig and then runs the version check. A failed
        /// download exits the program.
        /// </summary>
        private void Hall_Config_CallBack(SynStringInfo synString)
        {
            if (((synString.ErrCode == null) && (synString.result != null)) && (synString.result.Length > 0))
            {
                xmlHelp.ReadHallConfig(synString.result);
                this.check();
            }
            else
            {
                MessageBox.Show("读取大厅远程文件失败！");
                Application.Exit();
            }
        }

        /// <summary>
        /// Returns 1 when the hall version check is negative, without looking at the game list. It
        /// returns 2 when the hall passes but the game list version in config/gamelist.xml is
        /// negative, and 0 when both pass.
        /// </summary>
        private static int Check_config(int count)
        {
            int result = 1;
            if (HallConfig.Check_HallVer(Config.HALL_VER) >= 0)
            {
                int gconfigVer = xmlHelp.ReadGameConfig_ver(Application.StartupPath + "/config/gamelist.xml");
                if (HallConfig.Check_GameConfig(gconfigVer) >= 0)
                {
                    result = 0;
                }
                else
                {
                    return 2;
                }
            }
            return result;
        }

        /// <summary>
        /// Downloads the first update URL into the tmp folder. The file name is taken after the
        /// last '/': "a/b/setup.exe" gives tmp/setup.exe, staged as tmp/setup.exe.tmp. A URL
        /// without '/' uses the whole string.
        /// </summary>
        private void Down_Hall()
        {
            string url = HallConfig.m_update_url[0];
            int nPos = url.LastIndexOf("/");
            string fileName = url.Substring(nPos + 1);
            string tmpFilePath = Application.StartupPath + "/tmp/" + fileName + ".tmp";
            string saveFilePath = Application.StartupPath + "/tmp/" + fileName;
            SynFileInfo finfo = new SynFileInfo();
            finfo.DownType = 1;
            finfo.DownPath = url;
            finfo.tmpPath = tmpFilePath;
            finfo.SavePath = saveFilePath;
            finfo.FileName = url;
            finfo.DownloadProgressChanged = new DownFileCallBack(this.DownloadHallProgressChanged);
            finfo.callBack = new DownFileCallBack(this.HallDown_finish);
            finfo.Async = true;
            HttpDown.StartDownLoad(finfo);
        }

        /// <summary>
        /// At 100 percent or more the bar is hidden. Below that, it is shown on first use and set
        /// to the reported value.
        /// </summary>
        private void DownloadHallProgressChanged(SynFileInfo finfo)
        {
            if (finfo.ProgressPercentage < 100)
            {
                if (!this.progressUpdate.Visible)
                {
                    this.progressUpdate.Visible = true;
                }
                this.progressUpdate.Value = finfo.ProgressPercentage;
            }
            else
            {
                this.progressUpdate.Visible = false;
            }
        }

        /// <summary>
        /// On success it starts the downloaded file with silent, no-restart switches and exits the
        /// hall. On error it only shows a message and stays on the checking screen.
        /// </summary>
        private void HallDown_finish(SynFileInfo finfo)
        {
            if (finfo.ErrCode == null)
            {
                ProcessStartInfo info = new ProcessStartInfo(finfo.SavePath, "/sp- /silent /norestart");
                Process.Start(info);
                Application.Exit();
            }
            else
            {
                MessageBox.Show("更新大厅出错,请确保您的网络畅通");
            }
        }

        /// <summary>
        /// Overwrites config/gamelist.xml in place. Only the staging .tmp file lives in the tmp
        /// folder.
        /// </summary>
        private void Down_GameConfig()
        {
            string url = HallConfig.m_gconfig_down_url[0];
            int nPos = url.LastIndexOf("/");
            string fileName = url.Substring(nPos + 1);
            string tmpFilePath = Application.StartupPath + "/tmp/" + fileName + ".tmp";
            string saveFilePath = Application.StartupPath + "/config/gamelist.xml";
            SynFileInfo finfo = new SynFileInfo();
            finfo.DownType = 1;
            finfo.DownPath = url;
            finfo.tmpPath = tmpFilePath;
            finfo.SavePath = saveFilePath;
            finfo.FileName = fileName;
            finfo.callBack = new DownFileCallBack(this.GameConfigDown_finish);
            finfo.Async = true;
            HttpDown.StartDownLoad(finfo);
        }

        /// <summary>
        /// Re-runs check(), which reads the version of the new file. If that file still fails the
        /// check, another download follows.
        /// </summary>
        private void GameConfigDown_finish(SynFileInfo finfo)
        {
            if (finfo.ErrCode == null)
            {
                this.check();
            }
            else
            {
                MessageBox.Show("下载配置文件失败");
                Application.Exit();
            }
        }

        /// <summary>
        /// Shows the login ad only when an image URL is configured. A cached copy in the ad folder
        /// is used directly; otherwise DownLoad_AD fetches it.
        /// </summary>
        private void ShowAD()
        {
            if ((HallConfig.Login_Ad_img != null) && (HallConfig.Login_Ad_img.Length > 0))
            {
                string imgPath = Application.StartupPath + "/ad/" + HallConfig.Login_Ad_FileName;
                if (System.IO.File.Exists(imgPath))
                {
                    this.picAD.ImageLocation = imgPath;
                    this.picAD.Tag = HallConfig.LoginAd_URL;
                    this.picAD.Visible = true;
                }
                else
                {
                    this.DownLoad_AD();
                }
            }
        }

        /// <summary>
        /// Despite the local names, the download is staged in tmp/&lt;name&gt;.tmp and saved as
        /// ad/&lt;name&gt;. DownType 2 marks it as an ad download for DownLoad_AD_finish.
        /// </summary>
        private void DownLoad_AD()
        {
            string tmpFilePath = Application.StartupPath + "/ad/" + HallConfig.Login_Ad_FileName;
            string saveFilePath = Application.StartupPath + "/tmp/" + HallConfig.Login_Ad_FileName + ".tmp";
            if (!System.IO.File.Exists(tmpFilePath))
            {
                SynFileInfo finfo = new SynFileInfo();
                finfo.DownType = 2;
                finfo.callBack = new DownFileCallBack(this.DownLoad_AD_finish);
                finfo.DownPath = HallConfig.Login_Ad_img;
                finfo.tmpPath = saveFilePath;
                finfo.SavePath = tmpFilePath;
                finfo.FileName = HallConfig.Login_Ad_FileName;
                finfo.Async = true;
                HttpDown.StartDownLoad(finfo);
            }
        }

        /// <summary>
        /// Shows the saved ad image. Tag is set only when an ad link is configured, so picAD_Click
        /// does nothing without one. Exceptions while updating the picture are ignored.
        /// </summary>
        private void DownLoad_AD_finish(SynFileInfo fileInfo)
        {
            if ((fileInfo.DownType == 2) && (fileInfo.ErrCode == null))
            {
                try
                {
                    string path = fileInfo.SavePath;
                    this.picAD.ImageLocation = path;
                    if ((HallConfig.LoginAd_URL != null) && (HallConfig.LoginAd_URL.Length > 0))
                    {
                        this.picAD.Tag = HallConfig.LoginAd_URL;
                    }
                    this.picAD.Visible = true;
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Runs from the Load event, before Shown starts timer1, so these folders exist before any
        /// download or config read uses them.
        /// </summary>
        private void InitPath()
        {
            List<string> pathlist = new List<string>();
            pathlist.Add(Application.StartupPath + "/config");
            pathlist.Add(Application.StartupPath + "/games");
            pathlist.Add(Application.StartupPath + "/pic");
            pathlist.Add(Application.StartupPath + "/tmp");
            pathlist.Add(Application.StartupPath + "/ad");
            for (int i = 0; i < pathlist.Count; i++)
            {
                if (!Directory.Exists(pathlist[i]))
                {
                    Directory.CreateDirectory(pathlist[i]);
                }
            }
        }

        private void FrmLogin_Shown(object sender, EventArgs e)
        {
            this.timer1.Enabled = true;
        }

        /// <summary>
        /// A one-shot tick that stops itself, shows the checking label and starts its dot
        /// animation.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            this.timer1.Enabled = false;
            this.labCheck.Visible = true;
            CheckTimeCount = 0;
            this.timer2.Enabled = true;

            // BeginInvoke posts Load_Hall_Config to the form's message queue, so this handler
            // returns and the label can be drawn before the work begins.
            LoadHallInfo callback = new LoadHallInfo(this.Load_Hall_Config);
            this.BeginInvoke(callback);
            
        }

        /// <summary>
        /// Maps the chosen drop-down index to userlist. This relies on the combo items having been
        /// added in the same order by Load_Userinfo.
        /// </summary>
        private void cmbUserid_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox obj = (ComboBox) sender;
            if (obj.SelectedIndex >= 0)
            {
                this.cmbUserid.Text = Config.userList.userlist[obj.SelectedIndex].userid;
            }
        }

        /// <summary>
        /// Exact, case-sensitive match on the typed or selected user ID. A match fills the saved
        /// password via Select_User; anything else clears the password and unchecks remember.
        /// </summary>
        private void cmbUserid_TextChanged(object sender, EventArgs e)
        {
            ComboBox obj = (ComboBox) sender;
            string userid = obj.Text;
            if (Config.userList.userlist != null)
            {
                for (int i = 0; i < Config.userList.userlist.Count; i++)
                {
                    if (Config.userList.userlist[i].userid.Equals(userid))
                    {
                        this.Select_User(i);
                        return;
                    }
                }
            }
            this.TxtPwd.Text = "";
            this.ChkRmb.Checked = false;
        }

        private void TxtPwd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.btnLogin_Click(null, null);
            }
        }

        private void btnMin_Click(object sender, EventArgs e)
        {
            base.WindowState = FormWindowState.Minimized;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Releasing capture and sending WM_NCLBUTTONDOWN with HTCAPTION makes Windows treat the
        /// press as a click on a title bar, so the borderless form moves with the mouse.
        /// pictureBox1 is wired to this too.
        /// </summary>
        private void labTitle_MouseDown(object sender, MouseEventArgs e)
        {
            ReleaseCapture();
            SendMessage(base.Handle.ToInt32(), WM_NCLBUTTONDOWN, HTCAPTION, 0);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(Config.URL_Regist + "?sp=" + Config.Default_SP);
        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(Config.URL_FindPassword + "?sp=" + Config.Default_SP);
        }

        /// <summary>
        /// Ticks every 1000 ms. Each visible label gains one more dot, up to six, then drops back
        /// to none. For example, counts 1..6 show 1..6 dots, and the seventh tick shows zero.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            if (this.labLoginTip.Visible)
            {
                LoginTimeCount++;
                if (LoginTimeCount > 6)
                {
                    LoginTimeCount = 0;
                }
                string info = "正在登陆";
                for (int i = 0; i < LoginTimeCount; i++)
                {
                    info = info + ".";
                }
                this.labLoginTip.Text = info;
            }
            if (this.labCheck.Visible)
            {
                CheckTimeCount++;
                if (CheckTimeCount > 6)
                {
                    CheckTimeCount = 0;
                }
                string info = "正在检查新版本";
                for (int i = 0; i < CheckTimeCount; i++)
                {
                    info = info + ".";
                }
                this.labCheck.Text = info;
            }
        }

        /// <summary>
        /// Loads the seven frame resources only once per form instance.
        /// </summary>
        private void Init_Image()
        {
            if (!this.isInit)
            {
                this.imgs[0] = Raldavan.Properties.Resources.sg1;
                this.imgs[1] = Raldavan.Properties.Resources.sg2;
                this.imgs[2] = Raldavan.Properties.Resources.sg3;
                this.imgs[3] = Raldavan.Properties.Resources.sg4;
                this.imgs[4] = Raldavan.Properties.Resources.sg5;
                this.imgs[5] = Raldavan.Properties.Resources.sg6;
                this.imgs[6] = Raldavan.Properties.Resources.sg7;
                this.isInit = true;
            }
        }

        /// <summary>
        /// With seven frames, CurrIndex 0..6 shows sg1..sg7. At 7 the default image returns, the
        /// index resets and the timer stops, after about eight ticks.
        /// </summary>
        private void timer3_Tick(object sender, EventArgs e)
        {
            if (this.CurrIndex <= (this.imgs.Length - 1))
            {
                this.PicLogin.Image = this.imgs[this.CurrIndex];
            }
            else
            {
                this.CurrIndex = 0;
                this.PicLogin.Image = this.DefaultImage;
                this.timer3.Enabled = false;
            }
            this.CurrIndex++;
        }

        private void PicLogin_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Starts the animation only when it is not already running, so moving the mouse in and out
        /// does not restart it mid-way. The interval is set to 50 ms each time.
        /// </summary>
        private void PicLogin_MouseEnter(object sender, EventArgs e)
        {
            if (!this.timer3.Enabled)
            {
                this.Init_Image();
                this.CurrIndex = 0;
                this.timer3.Interval = 50;
                this.timer3.Enabled = true;
            }
        }

        private void PicLogin_MouseUp(object sender, MouseEventArgs e)
        {
        }

        public static bool CheckUserid(string userid)
        {
            string pattern = @"^[-_a-zA-Z0-9@.]{3,32}$";
            string input = userid.Trim();
            if ((input.Length < 3) || (input.Length > 0x20))
            {
                return false;
            }
            Match match = Regex.Match(input, pattern);
            return match.Success;
        }

        /// <summary>
        /// Only the length, 6 to 30 characters, is checked, and the password is not trimmed.
        /// </summary>
        public static bool CheckPwd(string pwd)
        {
            return ((pwd.Length >= 6) && (pwd.Length <= 30));
        }

        private void FrmLogin_Paint(object sender, PaintEventArgs e)
        {
        }

        private void cmbUserid_Leave(object sender, EventArgs e)
        {
        }

        private void cmbUserid_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Releases the timers held in components, then the form's own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the borderless 400x550 window. TransparencyKey makes the system control colour
        /// see-through, and both btnLogin and PicLogin trigger btnLogin_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmLogin));
            this.labCheck = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.ChkRmb = new System.Windows.Forms.CheckBox();
            this.TxtPwd = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.cmbUserid = new System.Windows.Forms.ComboBox();
            this.progressUpdate = new System.Windows.Forms.ProgressBar();
            this.picAD = new System.Windows.Forms.PictureBox();
            this.labVerTip = new System.Windows.Forms.Label();
            this.labErr = new System.Windows.Forms.Label();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.labTitle = new System.Windows.Forms.Label();
            this.labLoginTip = new System.Windows.Forms.Label();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            this.PicLogin = new System.Windows.Forms.PictureBox();
            this.btnLogin = new Raldavan.GameBtn();
            this.btnClose = new Raldavan.GameBtn();
            this.btnMin = new Raldavan.GameBtn();
            ((System.ComponentModel.ISupportInitialize) (this.picAD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.PicLogin)).BeginInit();
            base.SuspendLayout();
            this.labCheck.AutoSize = true;
            this.labCheck.BackColor = System.Drawing.Color.Transparent;
            this.labCheck.ForeColor = System.Drawing.Color.White;
            this.labCheck.Location = new System.Drawing.Point(0x7e, 0x1df);
            this.labCheck.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labCheck.Name = "labCheck";
            this.labCheck.Size = new System.Drawing.Size(0x7a, 0x15);
            this.labCheck.TabIndex = 0x11;
            this.labCheck.Text = "正在检查新版本";
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkLabel1.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0x86);
            this.linkLabel1.ForeColor = System.Drawing.Color.White;
            this.linkLabel1.LinkColor = System.Drawing.Color.White;
            this.linkLabel1.Location = new System.Drawing.Point(0x10b, 0xda);
            this.linkLabel1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(0x58, 0x19);
            this.linkLabel1.TabIndex = 0x10;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "注册账号";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            this.ChkRmb.AutoSize = true;
            this.ChkRmb.BackColor = System.Drawing.Color.Transparent;
            this.ChkRmb.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0x86);
            this.ChkRmb.ForeColor = System.Drawing.Color.White;
            this.ChkRmb.Location = new System.Drawing.Point(0x110, 0x114);
            this.ChkRmb.Margin = new System.Windows.Forms.Padding(5);
            this.ChkRmb.Name = "ChkRmb";
            this.ChkRmb.Size = new System.Drawing.Size(0x58, 0x18);
            this.ChkRmb.TabIndex = 3;
            this.ChkRmb.TabStop = false;
            this.ChkRmb.Text = "记住密码";
            this.ChkRmb.UseVisualStyleBackColor = false;
            this.TxtPwd.BackColor = System.Drawing.Color.White;
            this.TxtPwd.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0x86);
            this.TxtPwd.ForeColor = System.Drawing.Color.Black;
            this.TxtPwd.Location = new System.Drawing.Point(0x48, 0x111);
            this.TxtPwd.Margin = new System.Windows.Forms.Padding(5);
            this.TxtPwd.Name = "TxtPwd";
            this.TxtPwd.PasswordChar = '*';
            this.TxtPwd.ShortcutsEnabled = false;
            this.TxtPwd.Size = new System.Drawing.Size(0xb8, 0x19);
            this.TxtPwd.TabIndex = 1;
            this.TxtPwd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtPwd_KeyDown);
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(4, 0x110);
            this.label2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0x37, 0x19);
            this.label2.TabIndex = 11;
            this.label2.Text = "密码:";
            this.timer1.Interval = 50;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(5, 0xda);
            this.label1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0x37, 0x19);
            this.label1.TabIndex = 10;
            this.label1.Text = "账号:";
            this.cmbUserid.BackColor = System.Drawing.Color.White;
            this.cmbUserid.DropDownHeight = 100;
            this.cmbUserid.DropDownWidth = 0xb8;
            this.cmbUserid.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0x86);
            this.cmbUserid.ForeColor = System.Drawing.Color.Black;
            this.cmbUserid.FormattingEnabled = true;
            this.cmbUserid.IntegralHeight = false;
            this.cmbUserid.Location = new System.Drawing.Point(0x48, 0xda);
            this.cmbUserid.Margin = new System.Windows.Forms.Padding(5);
            this.cmbUserid.Name = "cmbUserid";
            this.cmbUserid.Size = new System.Drawing.Size(0xb8, 0x1b);
            this.cmbUserid.TabIndex = 0;
            this.cmbUserid.TabStop = false;
            this.cmbUserid.SelectionChangeCommitted += new System.EventHandler(this.cmbUserid_SelectionChangeCommitted);
            this.cmbUserid.TextChanged += new System.EventHandler(this.cmbUserid_TextChanged);
            this.progressUpdate.Location = new System.Drawing.Point(9, 0x1f9);
            this.progressUpdate.Name = "progressUpdate";
            this.progressUpdate.Size = new System.Drawing.Size(0x17e, 14);
            this.progressUpdate.TabIndex = 0x15;
            this.picAD.BackColor = System.Drawing.Color.Transparent;
            this.picAD.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picAD.InitialImage = null;
            this.picAD.Location = new System.Drawing.Point(15, 60);
            this.picAD.Name = "picAD";
            this.picAD.Size = new System.Drawing.Size(370, 130);
            this.picAD.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picAD.TabIndex = 0x16;
            this.picAD.TabStop = false;
            this.labVerTip.AutoSize = true;
            this.labVerTip.BackColor = System.Drawing.Color.Transparent;
            this.labVerTip.ForeColor = System.Drawing.Color.White;
            this.labVerTip.Location = new System.Drawing.Point(0x127, 0x20c);
            this.labVerTip.Name = "labVerTip";
            this.labVerTip.Size = new System.Drawing.Size(0x5d, 0x15);
            this.labVerTip.TabIndex = 0x17;
            this.labVerTip.Text = "版本号:1.20";
            this.labErr.AutoSize = true;
            this.labErr.BackColor = System.Drawing.Color.Transparent;
            this.labErr.ForeColor = System.Drawing.Color.Red;
            this.labErr.Location = new System.Drawing.Point(0x7e, 0x147);
            this.labErr.Name = "labErr";
            this.labErr.Size = new System.Drawing.Size(0x4a, 0x15);
            this.labErr.TabIndex = 0;
            this.labErr.Text = "错误提示";
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkLabel2.LinkColor = System.Drawing.Color.White;
            this.linkLabel2.Location = new System.Drawing.Point(0x137, 0x1b3);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(0x4a, 0x15);
            this.linkLabel2.TabIndex = 0x19;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "忘记密码";
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            this.labTitle.BackColor = System.Drawing.Color.Transparent;
            this.labTitle.Cursor = System.Windows.Forms.Cursors.Default;
            this.labTitle.Location = new System.Drawing.Point(6, 2);
            this.labTitle.Name = "labTitle";
            this.labTitle.Size = new System.Drawing.Size(0x13f, 0x2f);
            this.labTitle.TabIndex = 0x1a;
            this.labTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labTitle_MouseDown);
            this.labLoginTip.AutoSize = true;
            this.labLoginTip.BackColor = System.Drawing.Color.Transparent;
            this.labLoginTip.ForeColor = System.Drawing.Color.White;
            this.labLoginTip.Location = new System.Drawing.Point(0x73, 0x132);
            this.labLoginTip.Name = "labLoginTip";
            this.labLoginTip.Size = new System.Drawing.Size(0x4a, 0x15);
            this.labLoginTip.TabIndex = 0x1b;
            this.labLoginTip.Text = "正在登陆";
            this.timer2.Interval = 0x3e8;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0x86);
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(6, 0x20e);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(0x88, 0x13);
            this.label3.TabIndex = 0x29;
            this.label3.Text = "客服QQ: 100000000";
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.ErrorImage = null;
            this.pictureBox1.Image = Raldavan.Properties.Resources.Game_logo;
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(6, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(0xd0, 0x2f);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0x2a;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labTitle_MouseDown);
            this.timer3.Interval = 10;
            this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
            this.PicLogin.BackColor = System.Drawing.Color.Transparent;
            this.PicLogin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PicLogin.ErrorImage = null;
            this.PicLogin.Image = Raldavan.Properties.Resources.btn_Login;
            this.PicLogin.InitialImage = null;
            this.PicLogin.Location = new System.Drawing.Point(0x95, 0x16c);
            this.PicLogin.Name = "PicLogin";
            this.PicLogin.Size = new System.Drawing.Size(100, 100);
            this.PicLogin.TabIndex = 0x2b;
            this.PicLogin.TabStop = false;
            this.PicLogin.Click += new System.EventHandler(this.btnLogin_Click);
            this.PicLogin.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicLogin_MouseDown);
            this.PicLogin.MouseEnter += new System.EventHandler(this.PicLogin_MouseEnter);
            this.PicLogin.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PicLogin_MouseUp);
            this.btnLogin.BackColor = System.Drawing.Color.Transparent;
            this.btnLogin.BackgroundImage = Raldavan.Properties.Resources.btn_Login;
            this.btnLogin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnLogin.btn_Font = null;
            this.btnLogin.btn_Text = "";
            this.btnLogin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLogin.ImgDown = null;
            this.btnLogin.ImgNomal = null;
            this.btnLogin.ImgOver = null;
            this.btnLogin.Location = new System.Drawing.Point(0xfa, 0x27d);
            this.btnLogin.Margin = new System.Windows.Forms.Padding(8, 9, 8, 9);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(0xa7, 0xaf);
            this.btnLogin.TabIndex = 20;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BackgroundImage = Raldavan.Properties.Resources.btn_MainClose0;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnClose.btn_Font = null;
            this.btnClose.btn_Text = "";
            this.btnClose.ImgDown = Raldavan.Properties.Resources.btn_MainClose0;
            this.btnClose.ImgNomal = Raldavan.Properties.Resources.btn_MainClose0;
            this.btnClose.ImgOver = Raldavan.Properties.Resources.btn_MainClose1;
            this.btnClose.Location = new System.Drawing.Point(0x170, 2);
            this.btnClose.Margin = new System.Windows.Forms.Padding(5);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(0x1c, 0x15);
            this.btnClose.TabIndex = 19;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnMin.BackColor = System.Drawing.Color.Transparent;
            this.btnMin.BackgroundImage = Raldavan.Properties.Resources.btn_MainMin0;
            this.btnMin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnMin.btn_Font = null;
            this.btnMin.btn_Text = "";
            this.btnMin.ImgDown = Raldavan.Properties.Resources.btn_MainMin0;
            this.btnMin.ImgNomal = Raldavan.Properties.Resources.btn_MainMin0;
            this.btnMin.ImgOver = Raldavan.Properties.Resources.btn_MainMin1;
            this.btnMin.Location = new System.Drawing.Point(0x14d, 2);
            this.btnMin.Margin = new System.Windows.Forms.Padding(5);
            this.btnMin.Name = "btnMin";
            this.btnMin.Size = new System.Drawing.Size(0x1c, 0x15);
            this.btnMin.TabIndex = 18;
            this.btnMin.Click += new System.EventHandler(this.btnMin_Click);
            base.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = (System.Drawing.Image) resources.GetObject("$this.BackgroundImage");
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            base.ClientSize = new System.Drawing.Size(400, 550);
            base.Controls.Add(this.PicLogin);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.labLoginTip);
            base.Controls.Add(this.linkLabel2);
            base.Controls.Add(this.labErr);
            base.Controls.Add(this.labVerTip);
            base.Controls.Add(this.picAD);
            base.Controls.Add(this.progressUpdate);
            base.Controls.Add(this.btnLogin);
            base.Controls.Add(this.btnClose);
            base.Controls.Add(this.btnMin);
            base.Controls.Add(this.cmbUserid);
            base.Controls.Add(this.labCheck);
            base.Controls.Add(this.linkLabel1);
            base.Controls.Add(this.ChkRmb);
            base.Controls.Add(this.TxtPwd);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.pictureBox1);
            base.Controls.Add(this.labTitle);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0x86);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            base.Icon = (System.Drawing.Icon) resources.GetObject("$this.Icon");
            base.Margin = new System.Windows.Forms.Padding(5);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FrmLogin";
            base.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "登陆";
            base.TransparencyKey = System.Drawing.SystemColors.Control;
            base.Paint += new System.Windows.Forms.PaintEventHandler(this.FrmLogin_Paint);
            ((System.ComponentModel.ISupportInitialize) (this.picAD)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.PicLogin)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}

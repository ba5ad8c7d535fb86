/*
 * Holds the lobby's process-wide state in static fields: login credentials, channel and machine
 * data, server addresses from appSettings, the player, game and saved-account data, and the
 * server-sent hall settings in HallConfig. Other forms read and write these fields directly, so
 * Player, GameList and GameTypeList must be filled before FrmMain is built. Static initializers
 * run on first use of Config; a missing URL_Login key makes the Split call throw, which surfaces
 * as a TypeInitializationException.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Windows.Forms;

namespace Raldavan
{
    /// <summary>
    /// 大厅全局状态与设置；服务器地址来自 App.config 的 appSettings
    /// </summary>
    public static class Config
    {
        public static string m_Userid;                  //登陆账号
        public static string m_Pwd;                     //登陆密码
        public static string m_md5Pwd;                  //MD5(密码+key)
        public static string key = "Raldavan_Hall";     //与登陆服务器约定的校验串
        public static int Default_SP = 0;               //渠道号，cfg.xml 的 sp 可覆盖
        public static string MachineID = Environment.MachineName;
        /// <summary>
        /// Primary screen size as width x height, e.g. 1920x1080.
        /// </summary>
        public static string screen = Screen.PrimaryScreen.Bounds.Width + "x" + Screen.PrimaryScreen.Bounds.Height;
        /// <summary>
        /// Comma-separated list, so a single address becomes a one-element array and "a,b" gives
        /// two entries.
        /// </summary>
        public static string[] URL_Login = ConfigurationManager.AppSettings["URL_Login"].Split(',');   //登陆地址
        public static string URL_Regist = ConfigurationManager.AppSettings["URL_Regist"];
        public static string URL_FindPassword = ConfigurationManager.AppSettings["URL_FindPassword"];
        public static int HALL_VER;                     //本地大厅版本
        public static string Hall_VER_Tip;
        public static List<string> URL_HALL_CONFIG = new List<string>();
        public static PlayerInfo Player;
        public static LocalUser userList = new LocalUser();
        public static int Max_SavaUser = 5;             //uinfo.xml 保存的账号数
        public static List<Gameinfo> GameList;
        public static List<GameTypeList> GameTypeList;
    }

    /// <summary>
    /// 服务器下发的大厅配置
    /// </summary>
    public static class HallConfig
    {
        public static int m_minVer;
        public static int m_maxVer;
        public static List<string> m_update_url = new List<string>();
        public static string Login_Ad_img;
        public static string Login_Ad_FileName;
        public static string LoginAd_URL;
        public static int m_gameconfig_ver;
        public static List<string> m_gconfig_down_url = new List<string>();
        public static string URL_Input;
        public static string URL_Prize;
        public static string URL_Notice;
        public static string URL_Main;
        public static string URL_Head;
        public static string URL_GameMatch;

        //小于0 表示本地大厅版本低于最低版本，需要更新
        public static int Check_HallVer(int ver)
        {
            // CompareTo gives a negative, zero or positive result; e.g. ver 1 with m_minVer 2 is
            // negative, while ver 2 gives 0 and does not count as below.
            return ver.CompareTo(m_minVer);
        }

        //小于0 表示本地游戏列表过旧，需要下载
        public static int Check_GameConfig(int ver)
        {
            return ver.CompareTo(m_gameconfig_ver);
        }
    }

    public class PlayerInfo
    {
        public int token;
        public string nick;
        public int id;
        public int grade;
        public byte sex;
        public byte head;
        public string tel;
        public long coin1;
        public long money;
        public long coin2;
        public long credit;
        public long dhk;
        public long dsk;
        public long jfen;
    }

    public class GameTypeList
    {
        public int Gtype;
        public string TypeName;
        public int orderid;
        /// <summary>
        /// Starts empty, so a type with no games still shows an empty panel.
        /// </summary>
        public List<Gameinfo> gamelist = new List<Gameinfo>();
    }

    /// <summary>
    /// uinfo.xml 的内容，由 XmlSerializer 读写
    /// </summary>
    public class LocalUser
    {
        /// <summary>
        /// No initializer, so this stays null until the list is loaded or set.
        /// </summary>
        public List<UserInfo> userlist;
    }

    public class UserInfo
    {
        public string userid;
        /// <summary>
        /// In uinfo.xml this holds the EncryptDES Base64 form; the login test checks that the plain
        /// password never appears there.
        /// </summary>
        public string pwd;
        public bool isCheck;
    }
}

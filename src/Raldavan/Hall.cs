/*
 * Parses the XML sources the hall works from: the local game list and its categories, per-game
 * version files, hall configuration and version text, login replies, and the favourite-games file.
 * Loading builds the Gameinfo objects first and then groups them by category through
 * GetGmeInfoByGameID, so the list must exist before categories are built. Hall and version parsing
 * write straight into static HallConfig and Config fields and add to their URL lists on each call.
 * Every document is loaded with its XmlResolver cleared, and the favourites file goes through
 * XMlDesSer.
 */
using System;
using System.Xml;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;

namespace Raldavan
{
    public static class xmlHelp
    {
        //读取游戏列表文件
        private static List<Gameinfo> xml_GameList(XmlDocument xml)
        { 
            // Expects root/gsum, where each child element is one game. A missing required
            // attribute makes .Value throw, and so does a non-numeric number field; either one
            // aborts the whole load.
            XmlNode xn = xml.SelectSingleNode("root");
            XmlNode xn2 = xn.SelectSingleNode("gsum");
            XmlNodeList xnl = xn2.ChildNodes;
            List<Gameinfo> games=new List<Gameinfo>();
            for (int i = 0; i < xnl.Count; i++)
            {
                Gameinfo gameinfo = new Gameinfo();
                // GameIndex is the element's position in the XML, counted before any entries are
                // skipped, so the indices in the result can have gaps.
                gameinfo.GameIndex = i;
                gameinfo.GameName = xnl[i].Attributes["gname"].Value;
                gameinfo.Desc = xnl[i].Attributes["str"].Value;
                gameinfo.URL = xnl[i].Attributes["down"].Value;
                // The download file name is everything after the last '/', so
                // ".../files/poker.zip" gives "poker.zip". With no '/', LastIndexOf returns -1 and
                // the whole string is kept.
                int k = gameinfo.URL.LastIndexOf("/");
                gameinfo.GameFileName = gameinfo.URL.Substring(k + 1);
                gameinfo.luachName = xnl[i].Attributes["luach"].Value;
                gameinfo.LuachPath = xnl[i].Attributes["lpath"].Value;
                gameinfo.IcoURL = xnl[i].Attributes["pic"].Value;
                k = gameinfo.IcoURL.LastIndexOf("/");
                gameinfo.IcoName = gameinfo.IcoURL.Substring(k + 1);
                gameinfo.Min_ver = int.Parse(xnl[i].Attributes["minv"].Value);
                gameinfo.Max_ver = int.Parse(xnl[i].Attributes["maxv"].Value);
                gameinfo.GameURL = xnl[i].Attributes["gameinfo"].Value;
                // rule is the only optional attribute here; without it GameRule_URL stays null.
                if(xnl[i].Attributes["rule"]!=null)
                gameinfo.GameRule_URL = xnl[i].Attributes["rule"].Value;
                gameinfo.GameID = int.Parse(xnl[i].Attributes["gid"].Value);
                gameinfo.State = int.Parse(xnl[i].Attributes["start"].Value);
                gameinfo.hot = int.Parse(xnl[i].Attributes["hot"].Value);
                // Drops entries whose launch or version path resolves outside the games folder.
                // For example, lpath "../x" gives "games/../x/...", which resolves beside games
                // rather than inside it.
                if (!IsInsideGamesFolder(gameinfo.GetEXE_Path()) || !IsInsideGamesFolder(gameinfo.GetVer_Path()))
                    continue;
                games.Add(gameinfo);
            }
            return games;
        }
        //判断路径是否位于 games 目录之内
        private static bool IsInsideGamesFolder(string relativePath)
        {
            try
            {
                // Both paths resolve against the current working directory. Ending the root with
                // exactly one separator stops a sibling folder such as "games2" from matching the
                // prefix. The comparison ignores case.
                string root = Path.GetFullPath("games").TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string full = Path.GetFullPath(relativePath);
                return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // Path.GetFullPath throws on malformed paths, such as ones with invalid
                // characters, and those paths count as outside.
                return false;
            }
        }
        /// <summary>
        /// 读取游戏类别排序
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="games"></param>
        /// <returns></returns>
        private static List<GameTypeList> xml_GameTypeList(XmlDocument xml,List<Gameinfo> games)
        {
            List<GameTypeList> gametypelist = new List<GameTypeList>();
            XmlNode xn = xml.SelectSingleNode("root");
            // Reads root/gtype. Each child is a category with numeric t and order attributes, and
            // each of its own children pairs a gameid with a serial number.
            XmlNode xn2 = xn.SelectSingleNode("gtype");
            XmlNodeList xnl = xn2.ChildNodes;
            for (int i = 0; i < xnl.Count; i++)
            {
                GameTypeList type = new GameTypeList();
                type.Gtype =int.Parse(xnl[i].Attributes["t"].Value);
                type.TypeName = xnl[i].Attributes["name"].Value;
                type.orderid = int.Parse(xnl[i].Attributes["order"].Value);
                XmlNodeList xnl2 = xnl[i].ChildNodes;
                List<TmpTypeGame> tmp = new List<TmpTypeGame>();
                for (int j = 0; j < xnl2.Count; ++j)
                {
                    TmpTypeGame tgame = new TmpTypeGame();
                    tgame.gameid = int.Parse(xnl2[j].Attributes["gameid"].Value);
                    tgame.order = int.Parse(xnl2[j].Attributes["serial"].Value);
                    tmp.Add(tgame);
                }
                //排序
                tmp.Sort(delegate(TmpTypeGame a, TmpTypeGame b)
                {
                    // Sorts by descending serial, so serials 1, 5, 3 come out as 5, 3, 1.
                    // List.Sort is not stable, so equal serials may end up in any order.
                    return b.order - a.order;
                });
                //建立
                for (int n = 0; n < tmp.Count; n++)
                {
                    // IDs missing from games are silently left out of the category, including
                    // entries that xml_GameList dropped.
                    Gameinfo ginfo = Gameinfo.GetGmeInfoByGameID(tmp[n].gameid, games);
                    if(ginfo!=null)
                    type.gamelist.Add(ginfo);
                }
                //add
                gametypelist.Add(type);
            }
            // Orders categories by descending order attribute in the same way, with the same
            // instability on ties.
            gametypelist.Sort(delegate(GameTypeList aa, GameTypeList bb)
            {
                return bb.orderid - aa.orderid;
            });
            return gametypelist;
        }
        /// <summary>
        /// Returns null when the file is missing and leaves gametypeList unchanged. Otherwise it
        /// replaces gametypeList and returns the parsed games. XML or attribute errors propagate as
        /// exceptions.
        /// </summary>
        public static List<Gameinfo> LoadGameList(string path,ref List<GameTypeList> gametypeList)
        {
            if (File.Exists(path))
            {
                string xmlStr;
                StreamReader sr1 = new StreamReader(path);
                xmlStr = sr1.ReadToEnd();
                sr1.Close();

                XmlDocument game_xml = new XmlDocument();
                // With no resolver, external DTDs and entities are not fetched during loading.
                game_xml.XmlResolver = null;
                game_xml.LoadXml(xmlStr);

                // The game list must be parsed first, because category building looks games up by
                // ID in it.
                List<Gameinfo> gamelist=xml_GameList(game_xml);
                gametypeList = xml_GameTypeList(game_xml, gamelist);
                return gamelist;
            }
            return null;
        }
        /// <summary>
        /// Returns 0 when the file is missing. Otherwise it returns the integer in root's time
        /// attribute and throws if that attribute is absent or not numeric.
        /// </summary>
        public static int ReadGameConfig_ver(string path)
        { 
            int ver=0;
            XmlNode xn;
                if (File.Exists(path))
                {
                    XmlDocument game_verxml = new XmlDocument();
                    game_verxml.XmlResolver = null;
                    string xmlStr;
                    StreamReader sr1 = new StreamReader(path);
                    xmlStr = sr1.ReadToEnd();
                    sr1.Close();
                    game_verxml.LoadXml(xmlStr);
                    xn = game_verxml.SelectSingleNode("root");
                    ver = int.Parse(xn.Attributes["time"].Value);

                    game_verxml = null;
                }
            return ver;
        }
        /// <summary>
        /// Takes XML text, not a path. Each call appends to m_update_url and m_gconfig_down_url
        /// without clearing them, so a second call duplicates their entries.
        /// </summary>
        public static void ReadHallConfig(string hallinfo)
        {
            int index;
            string url;
            XmlNode xn,xn2,xn3;
            XmlNodeList xnl;
                XmlDocument hall_xml = new XmlDocument();
                hall_xml.XmlResolver = null;
                hall_xml.LoadXml(hallinfo);
                xn = hall_xml.SelectSingleNode("root");
                xn2 = xn.SelectSingleNode("hall");
                // root/hall with min and max attributes is required, and each of its children adds
                // its u attribute as an update URL.
                HallConfig.m_minVer = int.Parse(xn2.Attributes["min"].Value);
                HallConfig.m_maxVer = int.Parse(xn2.Attributes["max"].Value);
                xnl = xn2.ChildNodes;
                for (int i = 0; i < xnl.Count; i++)
                {
                    url = xnl[i].Attributes["u"].Value;
                    HallConfig.m_update_url.Add(url);
                }

                xn2 = xn.SelectSingleNode("ad");
                if (xn2 != null)
                {
                    // The ad block is optional and errors inside it are ignored. If src is present
                    // but url is missing, the image and file name are set while LoginAd_URL keeps
                    // its previous value.
                    try
                    {
                        HallConfig.Login_Ad_img = xn2.Attributes["src"].Value;
                        index = HallConfig.Login_Ad_img.LastIndexOf("/");
                        HallConfig.Login_Ad_FileName = HallConfig.Login_Ad_img.Substring(index + 1);
                        HallConfig.LoginAd_URL = xn2.Attributes["url"].Value;
                    }
                    catch (Exception)
                    {
                    }
                }

                xn2 = xn.SelectSingleNode("gameconfig");
                // gameconfig is required, and its ver becomes the game config version; each of its
                // children adds a download URL.
                HallConfig.m_gameconfig_ver = int.Parse(xn2.Attributes["ver"].Value);
                xnl = xn2.ChildNodes;
                for (int i = 0; i < xnl.Count; i++)
                {
                    url = xnl[i].Attributes["u"].Value;
                    HallConfig.m_gconfig_down_url.Add(url);
                }

                xn2 = xn.SelectSingleNode("Url");
                if (xn2 != null)
                {
                    // Inside the optional Url block, inputURL and prizeURL must exist with a url
                    // attribute. The remaining four entries are set only when present.
                    xn3 = xn2.SelectSingleNode("inputURL");
                    HallConfig.URL_Input = xn3.Attributes["url"].Value;
                    xn3 = xn2.SelectSingleNode("prizeURL");
                    HallConfig.URL_Prize = xn3.Attributes["url"].Value;
                    xn3 = xn2.SelectSingleNode("noticeURL");
                    if (xn3 != null && xn3.Attributes["url"] != null)
                        HallConfig.URL_Notice = xn3.Attributes["url"].Value;
                    xn3 = xn2.SelectSingleNode("mainURL");
                    if (xn3 != null && xn3.Attributes["url"] != null)
                        HallConfig.URL_Main = xn3.Attributes["url"].Value;
                    xn3 = xn2.SelectSingleNode("headURL");
                    if (xn3 != null && xn3.Attributes["url"] != null)
                        HallConfig.URL_Head = xn3.Attributes["url"].Value;
                    xn3 = xn2.SelectSingleNode("matcgURL");
                    if (xn3 != null && xn3.Attributes["url"] != null)
                        HallConfig.URL_GameMatch = xn3.Attributes["url"].Value;
                }
        }
        /// <summary>
        /// Parses hall version text. ver's v and tip attributes are required, and each child of url
        /// is appended to Config.URL_HALL_CONFIG on every call. An optional sp value sets
        /// Config.Default_SP, which keeps its previous value if sp does not parse.
        /// </summary>
        public static void ReadHallVer(string verinfo)
        {
            string url;
            XmlNode xn,xn2;
            XmlNodeList xnl;
                XmlDocument hall_verxml = new XmlDocument();
                hall_verxml.XmlResolver = null;

                hall_verxml.LoadXml(verinfo);
                xn = hall_verxml.SelectSingleNode("root");
                xn2 = xn.SelectSingleNode("ver");
                Config.HALL_VER = int.Parse(xn2.Attributes["v"].Value);
                Config.Hall_VER_Tip = xn2.Attributes["tip"].Value;
                xn2 = xn.SelectSingleNode("url");
                xnl = xn2.ChildNodes;
                for (int i = 0; i < xnl.Count; i++)
                {
                    url = xnl[i].Attributes["u"].Value;
                    Config.URL_HALL_CONFIG.Add(url);
                }
                xn2 = xn.SelectSingleNode("sp");
                if(xn2!=null)
                {
                    try
                    {
                        Config.Default_SP = int.Parse(xn2.Attributes["u"].Value);
                    }
                    catch(Exception)
                    {
                    }
                }
        }
        /// <summary>
        /// Returns -100 when the reply's cmd is not login. For msg "0" it returns the user
        /// element's state and builds a new PlayerInfo only when state is 1; any other state leaves
        /// play as it was passed in. A non-zero msg is returned negated, so msg "3" gives -3.
        /// </summary>
        public static int ReadUserInfo(string logResult,ref PlayerInfo play)
        {
            string cmd = "";
            string msg = "";
            Console.Write("ReadUserInfo");
            int ret = -100;
            XmlDocument play_xml = new XmlDocument();
            play_xml.XmlResolver = null;
            play_xml.LoadXml(logResult);
            XmlNode xn = play_xml.SelectSingleNode("root");
            cmd = xn.Attributes["cmd"].Value;
            msg = xn.Attributes["msg"].Value;
            if (cmd.Equals("login"))
            {
                if (msg.Equals("0"))
                {
                    //并读取信息 更新到玩家信息结构体中去
                    XmlNode xn2 = xn.SelectSingleNode("user");
                    ret = int.Parse(xn2.Attributes["state"].Value);
                    if (ret == 1)
                    {
                        // play is replaced rather than updated. Each attribute below must be
                        // present, or .Value throws. Non-numeric values make Convert throw, as do
                        // values out of byte range for sex and head.
                        play = new PlayerInfo();
                        play.token = Convert.ToInt32(xn2.Attributes["token"].Value);
                        play.nick = xn2.Attributes["nick"].Value;
                        play.id = Convert.ToInt32(xn2.Attributes["id"].Value);
                        play.grade = Convert.ToInt32(xn2.Attributes["grade"].Value);
                        play.sex = Convert.ToByte(xn2.Attributes["sex"].Value);
                        play.head = Convert.ToByte(xn2.Attributes["head"].Value);
                        play.tel = xn2.Attributes["tel"].Value;
                        play.coin1 = Convert.ToInt64(xn2.Attributes["coin1"].Value);
                        play.money = Convert.ToInt64(xn2.Attributes["money"].Value);
                        play.coin2 = Convert.ToInt64(xn2.Attributes["coin2"].Value);
                        play.credit = Convert.ToInt64(xn2.Attributes["credit"].Value);
                        play.dhk = Convert.ToInt64(xn2.Attributes["dhk"].Value);
                        play.dsk = Convert.ToInt64(xn2.Attributes["dsk"].Value);
                        play.jfen = Convert.ToInt64(xn2.Attributes["jfen"].Value);
                    }
                }
                else
                {
                    ret = -int.Parse(msg);//返回一个负数 表示错误
                }

            }
            return ret;
        }
        /// <summary>
        /// Always returns a list, which is empty when the file is missing or fails to deserialize,
        /// because XmlDeserialize then yields null. Saved IDs keep their order from the file, and
        /// IDs not found in games are skipped.
        /// </summary>
        public  static List<Gameinfo> ReadCollectGame(string path,List<Gameinfo> games)
        {
            List<Gameinfo> collect = new List<Gameinfo>();
            if (File.Exists(path))
            {
                string xmlStr;
                StreamReader sr1 = new StreamReader(path);
                xmlStr = sr1.ReadToEnd();
                CollectGame clt = XMlDesSer.XmlDeserialize<CollectGame>(xmlStr);
                sr1.Close();
                if (clt != null)
                {
                    Gameinfo temp;
                    for (int i = 0; i < clt.GameidList.Count; i++)
                    {
                        temp = Gameinfo.GetGmeInfoByGameID(clt.GameidList[i], games);
                        if (temp != null)
                            collect.Add(temp);
                    }
                }
            }
            return collect;
        }
        /// <summary>
        /// Writes the IDs to path.tmp, then deletes path and moves the temp file into place, so an
        /// exception during writing leaves the old file untouched. An empty list writes nothing and
        /// leaves any existing file as it was. Always returns 0.
        /// </summary>
        public  static int WriteCollectGame(string path ,List<Gameinfo> games)
        {
            string tmp_path = path + ".tmp";

            CollectGame clt = new CollectGame();


            if (games.Count > 0)
            {
                for (int i = 0; i < games.Count; i++)
                    clt.GameidList.Add(games[i].GameID);
                string clt_str = XMlDesSer.XmlSerialize(clt);
                FileStream file_stream = new FileStream(tmp_path, FileMode.Create);
                byte[] writer = new UTF8Encoding(true).GetBytes(clt_str);
                file_stream.Write(writer, 0, writer.Length);
                file_stream.Close();

                if (File.Exists(path))
                    File.Delete(path);
                File.Move(tmp_path, path);
            }
            return 0;
        }
        /// <summary>
        /// Returns 0 when the file is missing or root has no ver element. Unlike the readers above,
        /// it loads the file directly with XmlDocument.Load.
        /// </summary>
        public static int Read_GameVer(string path)
        {
            int ver = 0;
            XmlNode xn,xn2;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            if (File.Exists(path))
            {
                doc.Load(path);
                xn = doc.SelectSingleNode("root");
                xn2 = xn.SelectSingleNode("ver");
                if (xn2 != null)
                {
                    ver = int.Parse(xn2.Attributes["v"].Value);
                }
            }
            return ver;
        }
    }
    
    public delegate void Callback(int type,string result);
    public delegate void DownFileCallBack(SynFileInfo FileInfo);

    public delegate void DownStringCallBack(SynStringInfo StringInfo);

    public delegate void Event_Game(Gameinfo game);
    public delegate void GameControl_Event(object sender, EventArgs e, Gameinfo game);



    /// <summary>
    /// XmlSerializer reads and writes this public list field as the saved game IDs.
    /// </summary>
    public class CollectGame
    {
        public List<int> GameidList = new List<int>();
    }

    /// <summary>
    /// Pairs a category member's game ID with its serial, used only for sorting inside
    /// xml_GameTypeList.
    /// </summary>
    internal class TmpTypeGame
    {
        public int gameid;
        public int order;
    }
  
}

/*
 * Holds one game's catalogue entry as read from the game list XML, along with its install state,
 * which is worked out on first read. The first read of GameState checks the local launch file and
 * version and stores a result code. Every assignment to GameState raises Event_GameInfoChange with
 * type 1. A static lookup finds an entry in a list by game ID.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;


namespace Raldavan
{
    public delegate void GameInfoChange(Gameinfo game,int type);//type 表示 差异
    public class Gameinfo
    {
        public int GameIndex;
        public int GameID;                  //游戏ID
        public string GameName;             //游戏名称
        public string URL;                  //游戏下载地址
        public string GameFileName;         //游戏下载文件名   
        public string LuachPath;            //游戏本地存放子路径
        public string luachName;            //游戏启动文件名
        public string IcoName;
        public string IcoURL;               //游戏图标下载地址
        public string GameURL;              //游戏网络地址
        public string GameRule_URL;         //游戏规则地址
        public string Desc;
        public int Max_ver;
        public int Min_ver;
        public int Curr_ver;
        public int hot;
        private int m_GameState;            //游戏状态
        public int State;                   //游戏状态数据库的字段 游戏状态
        public bool isDowned;               //是否需要下载
        public bool IsInstalling;           //是否已经获得游戏安装文件
        public GameControl gameControl;
        public int GameState
        {
            get 
            {
                // 0 means the state is not yet worked out. A missing launch file gives 1, a local
                // version that passes check_ver gives 100, and any other version gives 2.
                // Assigning through the property raises the change event even from inside this
                // getter.
                if (m_GameState == 0)
                {
                    string luachpath = FrmMain.GetGameLuachPath(this);
                    if (File.Exists(luachpath))
                    {
                        int curr = FrmMain.GetLocalGameVer(this);
                        if (check_ver(curr))
                        {
                            GameState = 100;
                        }
                        else
                        {
                            GameState = 2;
                        }
                    }
                    else
                        GameState = 1;
                }
                return m_GameState;
            }
            set 
            {
                m_GameState = value;
                if (Event_GameInfoChange != null)
                {
                    Event_GameInfoChange(this, 1);
                }
            }
        }
        /// <summary>
        /// Accepts any version at or above Min_ver, because the second test means Max_ver sets no
        /// upper limit. With Min_ver 3 and Max_ver 5, version 2 fails, 4 passes and 7 passes.
        /// </summary>
        public bool check_ver(int ver)
        {
            bool ret = false;
            if (ver >= Min_ver && ver <= Max_ver)
                ret = true;
            if (ver > Max_ver)
                ret = true;
            return ret;
        }
        public event GameInfoChange Event_GameInfoChange;   //游戏状态改变事件
        /// <summary>
        /// The path is relative to the working directory, so LuachPath "poker" and luachName
        /// "run.exe" give "games/poker/run.exe".
        /// </summary>
        public string GetEXE_Path()
        { 
            return "games/"+LuachPath+"/"+ luachName;
        }
        public string GetVer_Path()
        {
            return "games/" + LuachPath + "/ver.xml";
        }
        /// <summary>
        /// Scans the list in order and returns the first entry whose ID matches, or null when none
        /// matches or the list is empty.
        /// </summary>
        public static Gameinfo GetGmeInfoByGameID(int gameid, List<Gameinfo> games)
        {
            Gameinfo game_info = null;
            for (int i = 0; i < games.Count; ++i)
            {
                if (games[i].GameID == gameid)
                {
                    game_info = games[i];
                    break;
                }
            }
            return game_info;
        }    
    }
}

using System;
using System.Windows.Forms;

namespace Raldavan
{
    public class FrmMain : Form
    {
        //游戏启动文件的路径
        public static string GetGameLuachPath(Gameinfo game)
        {
            return Application.StartupPath + "/" + game.GetEXE_Path();
        }

        //本地已安装游戏的版本
        public static int GetLocalGameVer(Gameinfo game)
        {
            return xmlHelp.Read_GameVer(Application.StartupPath + "/" + game.GetVer_Path());
        }
    }
}

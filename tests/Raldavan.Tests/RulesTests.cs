/*
 * Checks the static rules of the login form, HallConfig's version checks, GameSDK's DES and MD5
 * helpers, Gameinfo's install state and RoundFormPainter's window shapes, each called directly
 * without opening the lobby. Only the Gameinfo test touches disk, so it alone calls
 * TestServer.Reset.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Raldavan.Tests
{
    public class RulesTests
    {
        [Fact]
        public void CheckUserid_And_CheckPwd_BoundLengthAndCharacters()
        {
            // Surrounding spaces pass, as do letters, digits, underscore, hyphen, at sign and dot;
            // 2 characters is too short, 33 too long, and Chinese characters fail.
            Assert.True(FrmLogin.CheckUserid(" ab_c-1@x.y "));
            Assert.False(FrmLogin.CheckUserid("ab"));
            Assert.False(FrmLogin.CheckUserid(new string('a', 33)));
            Assert.False(FrmLogin.CheckUserid("张三abc"));
            // Passwords of 6 characters pass; 5 and 31 fail.
            Assert.True(FrmLogin.CheckPwd("123456"));
            Assert.False(FrmLogin.CheckPwd("12345"));
            Assert.False(FrmLogin.CheckPwd(new string('a', 31)));
        }

        [Fact]
        public void HallConfig_Checks_AreNegativeOnlyBelowWhatTheServerAsks()
        {
            HallConfig.m_minVer = 3;
            HallConfig.m_gameconfig_ver = 20;
            // Both checks compare with the values set just above: hall version 2 is below minimum
            // 3, and game config 0 is below 20.
            Assert.True(HallConfig.Check_HallVer(2) < 0);
            Assert.True(HallConfig.Check_HallVer(3) >= 0);
            Assert.True(HallConfig.Check_HallVer(9) >= 0);
            Assert.True(HallConfig.Check_GameConfig(0) < 0);
            Assert.True(HallConfig.Check_GameConfig(20) >= 0);
        }

        [Fact]
        public void GameSDK_DesRoundTrips_AndMd5IsLowerHex()
        {
            string secret = GameSDK.EncryptDES("密码pass123");
            Assert.NotEqual("密码pass123", secret);
            Assert.Equal("密码pass123", GameSDK.DecryptDES(secret));
            // The MD5 of "123456" is the standard 32-character lowercase hex digest.
            Assert.Equal("e10adc3949ba59abbe56e057f20f883e", GameSDK.getMd5Hash("123456"));
        }

        [Fact]
        public void Gameinfo_StateFollowsTheInstalledVersion()
        {
            TestServer.Reset();
            // With Min_ver 3 and Max_ver 5, check_ver rejects 2 but accepts 4 and also 9, so
            // Max_ver does not cap it here.
            Gameinfo game = new Gameinfo { LuachPath = "t1", luachName = "game.exe", Min_ver = 3, Max_ver = 5 };
            Assert.False(game.check_ver(2));
            Assert.True(game.check_ver(4));
            Assert.True(game.check_ver(9));

            List<int> changes = new List<int>();
            game.Event_GameInfoChange += (g, type) => changes.Add(type);
            // With no games/t1 folder, the state is 1.
            Assert.Equal(1, game.GameState);
            Directory.CreateDirectory("games/t1");
            File.WriteAllText("games/t1/game.exe", "");
            File.WriteAllText("games/t1/ver.xml", "<root><ver v='2'/></root>");
            // The state is kept: after version 2 is installed it still reads 1 until set to 0,
            // which makes it recompute from disk.
            Assert.Equal(1, game.GameState);
            game.GameState = 0;
            // Version 2 is below Min_ver 3, which gives 2; after version 4 is written and 0 is set
            // again, it gives 100.
            Assert.Equal(2, game.GameState);
            File.WriteAllText("games/t1/ver.xml", "<root><ver v='4'/></root>");
            game.GameState = 0;
            Assert.Equal(100, game.GameState);
            // Across these reads and sets, five change events are raised, each of type 1.
            Assert.Equal(new[] { 1, 1, 1, 1, 1 }, changes);
        }

        [Fact]
        public void RoundFormPainter_CutsEveryCorner_AndTakesOnlyItsOwnSender()
        {
            Form main = new Form { FormBorderStyle = FormBorderStyle.None, Size = new Size(800, 560) };
            GameBtn btn = new GameBtn { Size = new Size(130, 36) };
            Form small = new Form { FormBorderStyle = FormBorderStyle.None, Size = new Size(200, 100) };
            // The painters are called directly with null event args and use only the sender.
            RoundFormPainter.Paint(main, null);
            RoundFormPainter.PaintBtn(btn, null);
            RoundFormPainter.Paint2(small, null);
            // Down the left and right edges, each corner is cut 5 pixels deep for the main window, 3 for the others.
            foreach (Tuple<Control, int> cut in new[] { Tuple.Create<Control, int>(main, 5), Tuple.Create<Control, int>(btn, 3), Tuple.Create<Control, int>(small, 3) })
            {
                Region region = cut.Item1.Region;
                int w = cut.Item1.Width, h = cut.Item1.Height;
                foreach (int x in new[] { 0, w - 1 })
                {
                    // For cut depth n, pixels 0 to n-1 from the top and bottom of each side edge
                    // lie outside the region and pixel n lies inside; for the 800x560 main window,
                    // rows 0 to 4 at x 0 and 799 are cut and row 5 is kept.
                    for (int d = 0; d <= cut.Item2; d++)
                    {
                        Assert.Equal(d == cut.Item2, region.IsVisible(x, d));
                        Assert.Equal(d == cut.Item2, region.IsVisible(x, h - 1 - d));
                    }
                }
                // Along the top row the second pixel from each end is cut too.
                Assert.False(region.IsVisible(1, 0) || region.IsVisible(w - 2, 0));
                // The centre stays inside the shape.
                Assert.True(region.IsVisible(w / 2, h / 2));
            }
            // Each painter casts its sender to its own type, so Paint rejects a GameBtn and
            // PaintBtn rejects a Form.
            Assert.Throws<InvalidCastException>(() => RoundFormPainter.Paint(btn, null));
            Assert.Throws<InvalidCastException>(() => RoundFormPainter.PaintBtn(main, null));
        }
    }
}

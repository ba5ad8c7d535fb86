/*
 * Shared fixtures for the lobby tests: an HttpListener serving per-test routes, a message pump
 * with a timeout, a reset of the working folders with message-box capture, a compiled program that
 * records its arguments, and the XML game list the tests load. Reset prepares the thread and the
 * disk, and must run before anything writes beside the program. Each server instance answers
 * requests on a background thread while the test thread pumps window messages. Parallel tests are
 * turned off for the assembly, because this state is static and on disk.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.CSharp;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Raldavan.Tests
{
    /// <summary>
    /// An HttpListener on 127.0.0.1 that answers each path from Routes, and 404 otherwise.
    /// </summary>
    public class TestServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// Routes are keyed by absolute path, such as "/g1.zip"; a route that returns null is
        /// answered with 404, like an unknown path.
        /// </summary>
        public readonly Dictionary<string, Func<HttpListenerRequest, byte[]>> Routes = new Dictionary<string, Func<HttpListenerRequest, byte[]>>();
        public readonly string Url;

        public TestServer()
        {
            // Binding port 0 lets the system pick a free port, which is read and released so the
            // listener can claim it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            listener.Prefixes.Add(Url);
            listener.Start();
            // A background thread, so a blocked GetContext does not keep the test process alive.
            new Thread(Loop) { IsBackground = true }.Start();
        }

        public void Text(string path, string body)
        {
            // Serves body as UTF-8 bytes.
            Routes[path] = r => Encoding.UTF8.GetBytes(body);
        }

        private void Loop()
        {
            while (true)
            {
                HttpListenerContext ctx;
                // GetContext throws once Dispose closes the listener, and that ends the loop.
                try { ctx = listener.GetContext(); } catch (Exception) { return; }
                Func<HttpListenerRequest, byte[]> route;
                byte[] body = Routes.TryGetValue(ctx.Request.Url.AbsolutePath, out route) ? route(ctx.Request) : null;
                ctx.Response.StatusCode = body == null ? 404 : 200;
                // An empty body on 404 lets the same length and write steps run.
                body = body ?? new byte[0];
                ctx.Response.ContentLength64 = body.Length;
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }

        /// <summary>Runs the window thread's messages until cond holds or the time is up.</summary>
        public static bool Pump(Func<bool> cond, int ms = 15000)
        {
            // cond is checked before each pump and once more at the end, so a condition met during
            // the last sleep still counts; the default limit is 15 seconds.
            Stopwatch sw = Stopwatch.StartNew();
            while (!cond() && sw.ElapsedMilliseconds < ms)
            {
                // DoEvents runs timers and posted callbacks, including the box closer and async
                // completions.
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return cond();
        }

        /// <summary>
        /// cleanAtExit makes the DomainUnload handler register only once across Resets.
        /// </summary>
        private static bool cleanAtExit;
        private static System.Windows.Forms.Timer boxCloser;
        /// <summary>
        /// standIn keeps the compiled bytes for the rest of the domain's life.
        /// </summary>
        private static byte[] standIn;

        /// <summary>The text of each message box shown since Reset; each is closed as it shows.</summary>
        public static readonly List<string> Messages = new List<string>();

        /// <summary>
        /// Makes the test's thread a window thread, and empties the folders and files beside the
        /// program (the test host's folder), which are removed again when the test domain unloads.
        /// </summary>
        public static void Reset()
        {
            // Continuations posted by async work then come back to this thread when Pump runs
            // DoEvents.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // Relative paths such as "config/gamelist.xml" then resolve beside the program.
            Directory.SetCurrentDirectory(Application.StartupPath);
            Clean(true);
            Messages.Clear();
            // Each Reset replaces the previous timer, so only one closer runs.
            if (boxCloser != null)
                boxCloser.Dispose();
            boxCloser = new System.Windows.Forms.Timer { Interval = 50, Enabled = true };
            boxCloser.Tick += delegate
            {
                foreach (Form box in new List<Form>(Application.OpenForms.Cast<Form>()))
                {
                    // Boxes are matched by type name, and their text is read from the private
                    // field msgbox_text by reflection.
                    if (box.GetType().Name != "MessageBoxForm")
                        continue;
                    Messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.Close();
                }
            };
            // At unload, Clean(false) deletes the folders without recreating them.
            if (!cleanAtExit)
                AppDomain.CurrentDomain.DomainUnload += (s, e) => Clean(false);
            cleanAtExit = true;
        }

        /// <summary>A program that writes the arguments it was started with to args.txt beside itself.</summary>
        public static byte[] StandInExe()
        {
            if (standIn == null)
            {
                // The unique temp name keeps separate builds apart, and the file is deleted once
                // its bytes are read.
                string path = Path.Combine(Path.GetTempPath(), "standin-" + Guid.NewGuid() + ".exe");
                CompilerParameters options = new CompilerParameters { GenerateExecutable = true, OutputAssembly = path };
                // The compiled program joins its arguments with single spaces into args.txt in its
                // own base directory, so arguments player1 and abc give "player1 abc".
                new CSharpCodeProvider().CompileAssemblyFromSource(options, "class P { static void Main(string[] a) { System.IO.File.WriteAllText("
                    + "System.AppDomain.CurrentDomain.BaseDirectory + \"/args.txt\", string.Join(\" \", a)); } }");
                standIn = File.ReadAllBytes(path);
                File.Delete(path);
            }
            return standIn;
        }

        public static void Clean(bool create)
        {
            // Each folder is deleted with its contents and, when create is true, recreated empty;
            // uinfo.xml and cfg.xml are removed as well.
            foreach (string dir in new[] { "config", "games", "pic", "tmp", "ad" })
            {
                string path = Path.Combine(Application.StartupPath, dir);
                if (Directory.Exists(path))
                    Directory.Delete(path, true);
                if (create)
                    Directory.CreateDirectory(path);
            }
            File.Delete(Path.Combine(Application.StartupPath, "uinfo.xml"));
            File.Delete(Path.Combine(Application.StartupPath, "cfg.xml"));
        }

        /// <summary>A game list with categories 1 (order 1: games 2, 1) and 2 (order 5: game 3, unknown 9).</summary>
        public static string GameList(int time, string url)
        {
            // Game 4's path "..", and game 9 with no gsum entry, let tests check that such entries
            // are dropped; only game 1 gets a rule URL.
            return "<root time='" + time + "'><gsum>" + Game(1, "g1", url, " rule='" + url + "rule1'") + Game(2, "g2", url, "")
                + Game(3, "g3", url, "") + Game(4, "..", url, "") + "</gsum><gtype>"
                + "<t t='1' name='棋牌' order='1'><g gameid='1' serial='1'/><g gameid='2' serial='5'/><g gameid='4' serial='3'/></t>"
                + "<t t='2' name='休闲' order='5'><g gameid='9' serial='9'/><g gameid='3' serial='1'/></t></gtype></root>";
        }

        private static string Game(int id, string path, string url, string rule)
        {
            // Every game has minv 2 and maxv 3, downloads from g{id}.zip and its icon from
            // pic/g{id}.png under url, and hot equal to its id.
            return "<g gid='" + id + "' gname='游戏" + id + "' str='说明" + id + "' down='" + url + "g" + id + ".zip' luach='game.exe' lpath='"
                + path + "' pic='" + url + "pic/g" + id + ".png' minv='2' maxv='3' gameinfo='" + url + "info' start='1' hot='" + id + "'" + rule + "/>";
        }
    }
}

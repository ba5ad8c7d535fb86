/*
 * Runs both HttpDown entry points against a local TestServer, pumping messages on the test thread
 * until the callbacks arrive, and checks the results, the callback thread, the file move and the
 * error reporting.
 */
using System.IO;
using System.Threading;
using Xunit;

namespace Raldavan.Tests
{
    public class HttpDownTests
    {
        public HttpDownTests()
        {
            TestServer.Reset();
        }

        [Fact]
        public void Down_String_GivesTheTextOnTheWindowThread_OrAnErrCode()
        {
            using (TestServer server = new TestServer())
            {
                server.Text("/a.xml", "<root>大厅</root>");
                SynStringInfo ok = new SynStringInfo { url = server.Url + "a.xml" };
                SynStringInfo bad = new SynStringInfo { url = server.Url + "none" };
                Thread seen = null;
                ok.Finishcallback = s => seen = Thread.CurrentThread;
                bad.Finishcallback = s => { };
                HttpDown.Down_String(ok);
                // Both requests run at the same time, and the wait ends only when both have
                // answered.
                HttpDown.Down_String(bad);
                Assert.True(TestServer.Pump(() => seen != null && bad.ErrCode != null));
                // Confirms the callback ran on the test thread and not on a WebClient worker.
                Assert.Same(Thread.CurrentThread, seen);
                Assert.Null(ok.ErrCode);
                Assert.Equal("<root>大厅</root>", ok.result);
            }
        }

        [Fact]
        public void StartDownLoad_ReportsProgress_MovesTheFile_OrSetsErrCode()
        {
            using (TestServer server = new TestServer())
            {
                // 300000 bytes produce several progress events, and the single non-zero last byte
                // makes a truncated or empty file fail the comparison.
                byte[] data = new byte[300000];
                data[299999] = 7;
                server.Routes["/big.zip"] = r => data;
                // An existing file at SavePath checks that DownFinish replaces it.
                File.WriteAllText("tmp/big.zip", "old");
                int progress = 0;
                SynFileInfo done = null;
                SynFileInfo info = new SynFileInfo { DownPath = server.Url + "big.zip", tmpPath = "tmp/big.zip.tmp", SavePath = "tmp/big.zip", Async = true };
                info.DownloadProgressChanged = f => progress = f.ProgressPercentage;
                info.callBack = f => done = f;
                HttpDown.StartDownLoad(info);
                Assert.True(TestServer.Pump(() => done != null));
                Assert.Null(done.ErrCode);
                Assert.Equal(100, progress);
                Assert.Equal(data, File.ReadAllBytes("tmp/big.zip"));
                Assert.False(File.Exists("tmp/big.zip.tmp"));

                done = null;
                // No progress callback is set here, which exercises the null check in
                // StartDownLoad.
                info = new SynFileInfo { DownPath = server.Url + "none.zip", tmpPath = "tmp/n.tmp", SavePath = "tmp/n.zip", Async = true, callBack = f => done = f };
                HttpDown.StartDownLoad(info);
                Assert.True(TestServer.Pump(() => done != null));
                Assert.NotNull(done.ErrCode);
                // A failed download must leave nothing at SavePath.
                Assert.False(File.Exists("tmp/n.zip"));
            }
        }
    }
}

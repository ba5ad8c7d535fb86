/*
 * Downloads text and files with WebClient's async methods and reports back through callbacks
 * stored on the info objects. WebClient raises its progress and completion events through the
 * SynchronizationContext of the calling thread, so when a download starts from a WinForms window
 * the callbacks run on that window's thread and may touch controls. A file is written to tmpPath
 * first and moved to SavePath only after it has downloaded completely.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace Raldavan
{
    public class SynStringInfo
    {
        public string url;
        public string result;
        public string ErrCode;                          //null 表示成功
        public DownStringCallBack Finishcallback;
    }

    public class SynFileInfo
    {
        public int DownType;
        public string DownPath;                         //下载地址
        public string tmpPath;                          //下载中的临时文件
        public string SavePath;                         //下载完成后的文件
        public string FileName;
        /// <summary>
        /// The caller's own object, handed back unchanged in the callbacks.
        /// </summary>
        public object o;
        public bool Async;                              //下载总是异步进行
        public int ProgressPercentage;
        public string ErrCode;                          //null 表示成功
        public DownFileCallBack DownloadProgressChanged;
        public DownFileCallBack callBack;
    }

    /// <summary>
    /// 下载文本和文件；异步回调在发起下载的窗口线程上执行
    /// </summary>
    public static class HttpDown
    {
        public static void Down_String(SynStringInfo info)
        {
            WebClient client = new WebClient();
            client.Encoding = Encoding.UTF8;
            client.DownloadStringCompleted += delegate(object sender, DownloadStringCompletedEventArgs e)
            {
                if (e.Error == null)
                    info.result = e.Result;
                else
                    info.ErrCode = e.Error.Message;
                // The client is disposed before the callback, so the callback must not reuse it;
                // Finishcallback is called without a null check, so it has to be set.
                client.Dispose();
                info.Finishcallback(info);
            };
            // The Uri constructor throws at once on a malformed url, before any callback runs.
            client.DownloadStringAsync(new Uri(info.url));
        }

        public static void StartDownLoad(SynFileInfo info)
        {
            WebClient client = new WebClient();
            client.DownloadProgressChanged += delegate(object sender, DownloadProgressChangedEventArgs e)
            {
                // The value is stored on the info before the optional callback, so the callback
                // reads the current percentage.
                info.ProgressPercentage = e.ProgressPercentage;
                if (info.DownloadProgressChanged != null)
                    info.DownloadProgressChanged(info);
            };
            client.DownloadFileCompleted += delegate(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
            {
                client.Dispose();
                DownFinish(info, e.Error);
            };
            client.DownloadFileAsync(new Uri(info.DownPath), info.tmpPath);
        }

        //把临时文件移到保存位置，再通知调用者
        private static void DownFinish(SynFileInfo info, Exception error)
        {
            if (error == null)
            {
                try
                {
                    // File.Move throws when the destination exists, so an older file is deleted
                    // first; a failure here is reported through ErrCode just like a network error.
                    if (File.Exists(info.SavePath))
                        File.Delete(info.SavePath);
                    File.Move(info.tmpPath, info.SavePath);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            }
            if (error != null)
                info.ErrCode = error.Message;
            // callBack is optional; ErrCode is set whether or not a callback is registered.
            if (info.callBack != null)
                info.callBack(info);
        }
    }
}

/*
 * Downloads files over HTTP synchronously on the calling thread and reports progress through one
 * static event. START carries the content length, DOWNLOADING the running byte total, END a fixed
 * success text and ERROR the exception message. GetNewestVersion uses DownloadFile to fetch the
 * version config into a file beside the executable, then parses that file and deletes it.
 * Exceptions inside the download and parse steps are caught and come back as the ERROR event or a
 * null result.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using IxsaRio.Utils;

namespace IxsaRio.Test
{
    public class ServiceAPI
    {
        /// <summary>
        /// 请求云端版本描述入口url
        /// </summary>
        private const string configUri = "http://updates.example:50800/index/config";

        public delegate void DownloadFileEvenHandler(DownloadFileState state, string info);
        /// <summary>
        /// The event is static, so every subscriber hears every download from any caller; info is a
        /// string, so handlers must parse the numeric totals.
        /// </summary>
        public static event DownloadFileEvenHandler DownloadFileEvent;

        private static void onDownloadFileEvent(DownloadFileState state, string info)
        {
            // The null check lets a download run when nothing is subscribed.
            if (DownloadFileEvent != null)
            {
                DownloadFileEvent(state, info);
            }
        }

        /// <summary>
        /// 获取最新的软件版本
        /// </summary>
        /// <returns></returns>
        public static SoftVersion GetNewestVersion()
        {
            try
            {
                // 将最新版本配置下载到本地
                string tempFilePath = "ver_info.json";
                string path = Application.StartupPath + "\\" + tempFilePath;

                // DownloadFile throws nothing, so this existence check is the only failure signal
                // used here.
                DownloadFile(configUri, path);
                if (!File.Exists(path))
                {
                    return null;
                }

                // 读取本地文件（其中保存着版本信息模板）
                string strFileContent;
                using (StreamReader fileReader = new StreamReader(path))
                {
                    // The text is parsed into a JObject and turned back into a string, so
                    // malformed JSON throws and ends in the null return below.
                    strFileContent = JObject.ReadFrom(new JsonTextReader(fileReader)).ToString();
                }

                // 获取完就删除
                File.Delete(path);

                return JsonHelper.Deserialize<SoftVersion>(strFileContent);
            }
            catch (Exception)
            {
                // Network, parse or delete errors all give null here instead of an exception.
                return null;
            }
        }

        /// <summary>
        /// Does the same transfer as DownloadFile, but reads the first chunk before raising START,
        /// pumps messages twice per chunk, closes both streams before END, and leaves any partial
        /// file in place on error.
        /// </summary>
        public static void DownloadFile2(string url, string filePath)
        {
            try
            {
                // 创建WebRequest对象
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);

                // 设置请求超时时间为10秒，可根据需要调整
                request.Timeout = 10000;
                request.ReadWriteTimeout = 10000;

                // 获取响应
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    long totalBytes = response.ContentLength;

                    // 打开本地文件流
                    using (Stream responseStream = response.GetResponseStream())
                    using (Stream fileStream = new FileStream(filePath, FileMode.Create))
                    {
                        long totalDownloadBytes = 0;
                        byte[] buffer = new byte[1024];
                        int bytesRead = responseStream.Read(buffer, 0, buffer.Length);
                        onDownloadFileEvent(DownloadFileState.START, totalBytes.ToString());
                        while (bytesRead > 0)
                        {
                            totalDownloadBytes = bytesRead + totalDownloadBytes;
                            Application.DoEvents();
                            fileStream.Write(buffer, 0, bytesRead);
                            onDownloadFileEvent(DownloadFileState.DOWNLOADING, totalDownloadBytes.ToString());
                            bytesRead = responseStream.Read(buffer, 0, buffer.Length);
                            Application.DoEvents();
                        }
                        fileStream.Close();
                        responseStream.Close();
                        onDownloadFileEvent(DownloadFileState.END, "Success");
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                onDownloadFileEvent(DownloadFileState.ERROR, ex.Message);
            }
        }

        public static void DownloadFile(string url, string filePath)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                // Timeout limits GetResponse and ReadWriteTimeout limits each stream read, both to
                // 10 seconds.
                request.Timeout = 10000;
                request.ReadWriteTimeout = 10000;

                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (Stream responseStream = response.GetResponseStream())
                using (FileStream fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    long totalBytes = response.ContentLength;
                    long totalDownloadBytes = 0;
                    byte[] buffer = new byte[1024];
                    int bytesRead;

                    // ContentLength is -1 when the server sends no length, and START passes that
                    // value on unchanged.
                    onDownloadFileEvent(DownloadFileState.START, totalBytes.ToString());

                    // Each read returns at most 1024 bytes, so a 2500-byte body usually reports
                    // running totals of 1024, 2048, then 2500; a read of zero bytes ends the loop.
                    while ((bytesRead = responseStream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        totalDownloadBytes += bytesRead;
                        fileStream.Write(buffer, 0, bytesRead);
                        onDownloadFileEvent(DownloadFileState.DOWNLOADING, totalDownloadBytes.ToString());
                        // Pumping messages after each chunk keeps a caller on the UI thread
                        // responsive, and it also lets other queued UI events run in the middle of
                        // the transfer.
                        Application.DoEvents();
                    }

                    // END is raised only after the whole body has been written; the using blocks
                    // then flush and close the file.
                    onDownloadFileEvent(DownloadFileState.END, "Success");
                    return;
                }
            }
            catch (Exception ex)
            {
                onDownloadFileEvent(DownloadFileState.ERROR, ex.Message);
                // 下载失败时不留旧的或不完整的文件，调用方据此判断失败
                if (File.Exists(filePath)) File.Delete(filePath);
            }
        }
    }
}

/*
 * Static helpers shared by the application's forms. They cover Base64 and string conversion, MD5
 * digests, Unicode escapes, folder clean-up, deep copies, batching, JSON loaded from a URL with a
 * local cache fallback, disk-space and write-permission checks, and opening files through
 * Explorer. They also set the visual state of the update buttons and handle DPI scaling and redraw
 * suspension. Most helpers are independent; SetAvatarImage and GetCacheFilePath share the cache
 * folder from GlobalConfig, and SuspendLayout and ResumeLayout must be called as a pair on the
 * same control.
 */
using AntdUI;
using ICSharpCode.SharpZipLib.Zip;
using System.Collections.Generic;
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using IxsaRio.Utils;
using IxsaRio.Test;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace IxsaRio
{
    public static class Global
    {
        #region WINAPI
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(IntPtr hWnd, int wMsg, Boolean wParam, int lParam);
        /// <summary>
        /// WM_SETREDRAW message id; a false wParam stops the window from repainting and a true
        /// wParam lets it repaint again.
        /// </summary>
        private const int WM_SETREDRAW = 11;
        #endregion

        public static string ImgToBase64String(Bitmap bmp)
        {
            try
            {
                MemoryStream memoryStream = new MemoryStream();
                // The bitmap is always re-encoded as JPEG, whatever its source format, before the
                // bytes are taken.
                bmp.Save(memoryStream, ImageFormat.Jpeg); //格式不变

                byte[] imageBytes = new byte[memoryStream.Length];
                memoryStream.Position = 0L;
                // The stream is rewound to position 0 first, because Save leaves the position at
                // the end and a read from there returns no bytes.
                memoryStream.Read(imageBytes, 0, (int)memoryStream.Length);
                memoryStream.Close();
                return Convert.ToBase64String(imageBytes);
            }
            catch (Exception)
            {
                // Any failure, such as a disposed bitmap or an encoder error, yields an empty
                // string rather than null.
                return "";

            }

        }

        public static string NullIfNullOrEmpty(this string value)
        {
            // Only null and "" become null; a whitespace-only string such as " " is returned
            // unchanged.
            return string.IsNullOrEmpty(value) == false ? value : null;
        }

        public static Bitmap Base64StringToImage(string strbaser64)
        {
            try
            {
                byte[] arr = Convert.FromBase64String(strbaser64);
                // GDI+ 在位图的整个生命周期内都要读这个流，所以不关闭它
                MemoryStream ms = new MemoryStream(arr);
                return new Bitmap(ms);
            }
            catch (Exception)
            {
                // Both a malformed Base64 string and bytes that are not a readable image end up
                // here.
                return null;
            }
        }

        public static string StringToBase64String(string str)
        {
            try
            {
                return Convert.ToBase64String(Encoding.UTF8.GetBytes(str));
            }
            catch (Exception)
            {
                // A null input makes GetBytes throw, so this also returns null for null.
                return null;
            }
        }

        public static string Base64StringToString(string base64String)
        {
            try
            {
                byte[] bytes = Convert.FromBase64String(base64String);
                return Encoding.UTF8.GetString(bytes);
            }
            catch (Exception)
            {
                // Returns null for a null or malformed Base64 input.
                return null;
            }
        }
        //自动化测试 md5 规则--默认2 两次
        public static string MD5Encryption(string str, int count = 2)
        {

            // Encoding.Default depends on the system, so non-ASCII input can give different
            // digests on different systems; later rounds hash the ASCII hex digest and are not
            // affected.
            byte[] data = Encoding.Default.GetBytes(str);
            MD5 md = new MD5CryptoServiceProvider();

            // The digest is written as 32 lowercase hex characters with the dashes from
            // BitConverter removed.
            string str2 = BitConverter.ToString(md.ComputeHash(data)).Replace("-", "").ToLower();

            // Each extra round hashes the previous hex text, so count = 2 gives
            // md5(hex(md5(str))). A count of 1 or less gives a single hash.
            for (int i = 1; i < count; i++)
            {
                data = Encoding.Default.GetBytes(str2);
                str2 = BitConverter.ToString(md.ComputeHash(data)).Replace("-", "").ToLower();
            }


            return str2;

        }

        /// <summary>
        /// 转成Unicode字符串
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string ToUnicode(string str)
        {
            StringBuilder sb = new StringBuilder();
            var bytes = Encoding.Unicode.GetBytes(str);

            for (var i = 0; i < bytes.Length; i += 2)
            {
                sb.AppendFormat("\\u{0}{1}",
                    bytes[i + 1].ToString("x").PadLeft(2, '0'),
                    bytes[i].ToString("x").PadLeft(2, '0')
                );
            }
            return sb.ToString();
        }


        /// <summary>
        /// Unicode 转 GB2312
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string ToGB2312(string str)
        {
            string outStr = ""; //转换后的字符串

            MatchCollection mc = Regex.Matches(str, @"\\u([\w]{2})([\w]{2})", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            byte[] bts = new byte[2];

            foreach (Match m in mc)
            {
                bts[0] = (byte)int.Parse(m.Groups[2].Value, System.Globalization.NumberStyles.HexNumber);
                bts[1] = (byte)int.Parse(m.Groups[1].Value, System.Globalization.NumberStyles.HexNumber);
                outStr += Encoding.Unicode.GetString(bts);
            }
            return outStr;


        }



        //删除指定文件夹及其子文件夹中的空文件夹
        public static void DeleteEmptyDirectories(string startLocation, List<string> errorList)
        {
            // The walk is depth-first, so children are cleaned before their parent is checked. A
            // parent that held only empty folders is therefore empty by the time it is tested.
            // startLocation itself is never deleted, and errors from listing a folder are not
            // caught here.
            foreach (var directory in Directory.GetDirectories(startLocation))
            {
                //递归删除子文件夹中的空文件夹
                DeleteEmptyDirectories(directory, errorList);
                //如果文件夹及其子文件夹中不包含文件，则删除文件夹
                if (Directory.GetFiles(directory).Length == 0 &&
                    Directory.GetDirectories(directory).Length == 0)
                {
                    try
                    {
                        // A non-recursive delete, so a file that appears between the check and the
                        // delete makes it fail and not remove content.
                        Directory.Delete(directory, false);
                    }
                    catch (Exception)
                    {
                        if (errorList != null) errorList.Add(directory);
                    }
                }
            }
        }


        public static T Clone<T>(T RealObject)
        {
            using (System.IO.Stream stream = new System.IO.MemoryStream())
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter =
                    new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // BinaryFormatter gives a deep copy but needs every type in the object graph to be
                // marked [Serializable], or Serialize throws.
                formatter.Serialize(stream, RealObject);
                stream.Seek(0, System.IO.SeekOrigin.Begin);
                return (T)formatter.Deserialize(stream);
            }
        }

        /// <summary>
        /// 按size为单位，将序列分批输出
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static IEnumerable<IEnumerable<T>> Batch<T>(
            this IEnumerable<T> source,
            int size)
        {
            // The iterator is lazy: no item is read until the result is enumerated. Each batch
            // gets a fresh array, so earlier batches are not overwritten. For 5 items with size 2
            // the batches are [a,b], [c,d], [e]. size must be positive; with 0 the first store
            // throws IndexOutOfRangeException.
            T[] bucket = null;
            var count = 0;

            foreach (var item in source)
            {
                if (bucket == null)
                    bucket = new T[size];

                bucket[count++] = item;
                if (count != size)
                    continue;

                // Select projects lazily over this array, which is never reused after bucket is
                // set to null.
                yield return bucket.Select(x => x);

                bucket = null;
                count = 0;
            }

            // Return the last bucket with all remaining elements
            if (bucket != null && count > 0)
                yield return bucket.Take(count);
        }

        //获取网络json格式文件
        public static T DecodeNetworkJsonFile<T>(string url)
        {
            // There is no try here, so an exception from the read reaches the caller. Unreadable
            // JSON falls back to default(T).
            string networkconfiginfo = NetworkFileHelper.ReadTextFromUrl(url);

            return JsonHelper.SafeDeserialize<T>(networkconfiginfo, default(T));
        }

        //获取网络JSON格式文件（失败时读取本地缓存）
        public static T DecodeNetworkJsonFile2<T>(string url)
        {
            // The cache path does not depend on url, so the file holds whichever response was last
            // fetched successfully by this method.
            string cacheFilePath = Path.Combine(GlobalConfig.AppDataPath, "NetFileConfig.json");
            string networkJsonInfo = null;

            try
            {
                networkJsonInfo = NetworkFileHelper.ReadTextFromUrl(url);
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog($"网络读取失败：{ex.Message}", "DecodeNetworkJsonFile.log");
            }

            // A successful download refreshes the cache, and the cache is read only when the
            // download failed or returned blank text.
            if (!string.IsNullOrWhiteSpace(networkJsonInfo))
            {
                try
                {
                    File.WriteAllText(cacheFilePath, networkJsonInfo, Encoding.UTF8);
                }
                catch (Exception ex)
                {
                    LogHelper.WriteLog($"写入缓存失败：{ex.Message}", "DecodeNetworkJsonFile.log");
                }
            }
            else if (File.Exists(cacheFilePath))
            {
                try
                {
                    networkJsonInfo = File.ReadAllText(cacheFilePath, Encoding.UTF8);
                }
                catch (Exception ex)
                {
                    LogHelper.WriteLog($"读取缓存失败：{ex.Message}", "DecodeNetworkJsonFile.log");
                }
            }

            if (!string.IsNullOrWhiteSpace(networkJsonInfo))
            {
                return JsonHelper.SafeDeserialize<T>(networkJsonInfo);
            }

            // default(T) is returned when both the network and the cache give nothing usable.
            return default(T);
        }

        /// <summary>
        /// 文件大小格式化
        /// </summary>
        public static string FormatFileSize(long bytes)
        {
            // Thresholds are binary (1024-based) and values are rounded to two decimals using the
            // current culture. For example, 1536 gives "1.5 KB" and 1073741824 gives "1 GB".
            // Anything below 1024, negatives included, is shown as "{bytes} B".
            if (bytes >= (1L << 30)) // 1073741824 bytes for GB
            {
                return $"{Math.Round(bytes / (double)(1L << 30), 2)} GB";
            }
            else if (bytes >= (1L << 20)) // 1048576 bytes for MB
            {
                return $"{Math.Round(bytes / (double)(1L << 20), 2)} MB";
            }
            else if (bytes >= (1L << 10)) // 1024 bytes for KB
            {
                return $"{Math.Round(bytes / (double)(1L << 10), 2)} KB";
            }
            return $"{bytes} B";
        }

        /// <summary>
        /// 检查磁盘剩余空间
        /// </summary>
        public static string CheckDiskSpace(string path)
        {
            try
            {
                var drive = new DriveInfo(Path.GetPathRoot(path));
                var bytes = drive.AvailableFreeSpace;
                var freeSpace = FormatFileSize(bytes); // 格式化磁盘剩余空间
                Console.WriteLine($"磁盘剩余空间 {freeSpace} ");
                // 500 * 1024 * 1024 = 524288000 still fits in int. An empty result means enough
                // space or a failed check; a non-empty one is the formatted free space when it is
                // low, for example "300 MB".
                return bytes >= 500 * 1024 * 1024 ? "" : freeSpace; // 500MB
            }
            catch (Exception ex)
            {
                Console.WriteLine($"磁盘空间检查失败: {ex.Message}");
            }
            return "";
        }

        /// <summary>
        /// 检查用户是否对指定文件夹是否有操作权限
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool HasWritePermission(string path)
        {
            try
            {

                // 检查用户是否对指定文件夹是否有操作权限 

                Directory.CreateDirectory(path);

                // A random empty file is written and then deleted, which checks the right by
                // trying it. The folder made by CreateDirectory stays even when the write fails.
                var sample = Path.Combine(path, Path.GetRandomFileName());
                File.WriteAllBytes(sample, new byte[0]);
                File.Delete(sample);
                return true;
            }
            catch
            {
                return false;
            }
        }

        // 增强文件打开功能
        public static void OpenFile(string filePath)
        {
            // 文件存在性检查
            if (!File.Exists(filePath))
            {
                // A missing file opens its parent folder, or the current directory when the path
                // has no folder part.
                var path = Path.GetDirectoryName(filePath);
                if (string.IsNullOrEmpty(path)) path = Environment.CurrentDirectory;

                Process.Start("explorer.exe", $"\"{path}\"");
                return;
            }

            try
            {
                // 基础打开方式（保持原有功能）
                Process process = Process.Start(filePath);

                // 捕获常见错误场景
                if (process != null)
                {
                    // 检查进程是否在预期时间内退出
                    if (process.WaitForExit(500) && process.ExitCode == 0)
                    {
                        // 可能的关联错误（部分系统返回0但未实际打开）
                        Process.Start("explorer.exe", $"/select,\"{filePath}\"");
                    }
                }
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // 处理无关联程序的常见情况
                Process.Start("explorer.exe", $"/select,\"{filePath}\"");
            }
        }


        /// <summary>
        /// 打开文件所在目录并选中文件
        /// </summary>
        /// <param name="filePath">完整文件路径</param>
        public static void OpenFileDir(string filePath)
        {
            // 处理文件存在的情况
            if (File.Exists(filePath))
            {
                Process.Start("explorer.exe", $"/select,\"{filePath}\"");
            }
            else
            {
                // 文件不存在时打开父目录
                var path = Path.GetDirectoryName(filePath);
                if (string.IsNullOrEmpty(path)) path = Environment.CurrentDirectory;

                Process.Start("explorer.exe", $"\"{path}\"");
            }
        }

        /// <summary>
        /// 设置第一次加载没有数据的显示panel
        /// </summary>
        public static void UpdatePanelVisibility(int count, AntdUI.Panel panel)
        {
            // Only a count of exactly 0 shows the empty-state panel; any other value, negative
            // included, hides it.
            if (count == 0)
            {
                panel.Visible = true;
            }
            else
            {
                panel.Visible = false;
            }
        }

        /// <summary>
        /// 设置图标（带缓存）
        /// </summary>
        /// <param name="avatar">图像或图标Avatar</param>
        /// <param name="localIconName">本地图标文件名</param>
        /// <param name="imageUrl">远程图标URL</param>
        public static async void SetAvatarImage(Avatar avatar, string localIconName, string imageUrl)
        {
            // The method is async void, so callers cannot await it, and the image appears on the
            // avatar later.
            if (string.IsNullOrEmpty(imageUrl))
                return;

            // 优先从缓存加载
            string cacheFile = GetCacheFilePath(imageUrl);
            if (File.Exists(cacheFile))
            {
                // Image.FromFile keeps the cache file locked while the image is alive.
                avatar.Image = Image.FromFile(cacheFile);
                return;
            }


            // 异步下载远程图片
            using (WebClient webClient = new WebClient())
            {
                // async void: errors here are not seen by the caller, so a failed download is
                // caught here and the avatar keeps its current image; write errors still surface
                // as unhandled exceptions.
                byte[] imageData;
                try
                {
                    imageData = await webClient.DownloadDataTaskAsync(new Uri(imageUrl));
                }
                catch (WebException)
                {
                    return;
                }

                // 转换到内存流并写入缓存；图像在整个生命周期内都要读这个流，所以不释放它
                MemoryStream ms = new MemoryStream(imageData);
                // The cache folder is created on demand, before the first write.
                Directory.CreateDirectory(Path.GetDirectoryName(cacheFile));
                File.WriteAllBytes(cacheFile, imageData);
                avatar.Image = Image.FromStream(ms);
            }
        }

        /// <summary>
        /// 生成缓存文件路径（使用URL的Base64编码防冲突）
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private static string GetCacheFilePath(string url)
        {
            // Base64 never produces '_', so swapping '/' for '_' keeps names for distinct URLs
            // distinct while making them legal file names. '+' and '=' are left as they are.
            string encodedName = Convert.ToBase64String(Encoding.UTF8.GetBytes(url))
                                       .Replace("/", "_");
            return Path.Combine(GlobalConfig.CachePath, encodedName + ".cache");
        }

        /// <summary>
        /// 版本号比较，version1 不低于 version2 时返回 true
        /// </summary>
        /// <param name="version1"></param>
        /// <param name="version2"></param>
        /// <returns></returns>
        public static bool VersionComparison(string version1, string version2)
        {
            var aVersion = version1.Split('.');
            var bVersion = version2.Split('.');
            // The shorter version is padded with zeros. For example, "1.2" against "1.2.0" ties on
            // every part and returns true, and "1.10" against "1.9" compares 10 with 9 and returns
            // true. A non-numeric or empty part makes Convert.ToInt32 throw FormatException.
            var count = aVersion.Length > bVersion.Length ? aVersion.Length : bVersion.Length;

            for (int i = 0; i < count; i++)
            {
                var ax = aVersion.Length > i ? Convert.ToInt32(aVersion[i]) : 0;
                var bx = bVersion.Length > i ? Convert.ToInt32(bVersion[i]) : 0;
                // The first differing part decides the result, so later parts are never read.
                if (ax != bx) return ax > bx;
            }

            return true;
        }


        /// <summary>
        /// 2024-09-10
        /// 一键更新
        ///状态：下载
        /// </summary>
        /// <param name="btnAction"></param>
        public static void setBtnStatusDownload(AntdUI.Button btnAction)
        {
            // Only Toggle and the text change here, so the colours stay as the previous state left
            // them.
            btnAction.Toggle = true;
            btnAction.Text = "下载";
        }//End setBtnStatusDownload.

        /// <summary>
        /// 2024-09-10
        /// 一键更新
        /// 状态：安装
        /// </summary>
        /// <param name="btnAction"></param>
        public static void setBtnStatusInstall(AntdUI.Button btnAction)
        {
            // Like the download state, only Toggle and the text change here.
            btnAction.Toggle = true;
            btnAction.Text = "安装";
        }//End setBtnStatusInstall.

        /// <summary>
        /// 2024-09-10
        /// 一键更新
        /// 状态：等待中
        /// </summary>
        /// <param name="btnAction"></param>
        public static void setBtnStatusWaitting(AntdUI.Button btnAction)
        {
            // The waiting state turns Toggle off and applies the full set of waiting colours.
            btnAction.DefaultBack = ColorUtils.BtnWaittingDefaultBack;
            btnAction.DefaultBorderColor = ColorUtils.BtnWaittingBorderColor;
            btnAction.ForeColor = ColorUtils.BtnWaittingForceColor;
            btnAction.BackHover = ColorUtils.BtnWaittingBackHover;
            btnAction.BackActive = ColorUtils.BtnWaittingBackActive;
            btnAction.Text = "等待中";
            btnAction.Toggle = false;
        }//End setBtnStatusWaitting

        /// <summary>
        /// 2024-09-10
        /// 一键更新
        /// 状态：升级
        /// </summary>
        /// <param name="btnAction"></param>
        public static void setBtnStatusUpgrade(AntdUI.Button btnAction)
        {
            // Toggle must be on for the ToggleBack colours set here to be the ones shown.
            btnAction.Toggle = true;
            btnAction.ToggleBack = ColorUtils.BtnUpgradeToggleBack;
            btnAction.ToggleBackHover = ColorUtils.BtnUpgradeToggleBackHover;
            btnAction.Text = "更新";
        }//End setBtnStatusUpgrade

        /// <summary>
        /// 2024-09-10
        /// 一键更新
        ///状态：运行
        /// </summary>
        /// <param name="btnAction"></param>
        public static void setBtnStatusRun(AntdUI.Button btnAction)
        {
            btnAction.Toggle = false;
            btnAction.DefaultBack = ColorUtils.BtnRunDefaultBack;
            btnAction.DefaultBorderColor = ColorUtils.BtnRunDefaultBorderColor;
            btnAction.ForeColor = ColorUtils.BtnRunForceColor;
            btnAction.BackHover = ColorUtils.BtnRunBackHover;
            btnAction.Text = "运行";
        }//End setBtnStatusRun.

        /// <summary>
        /// 2025-08-08
        /// 打开按钮
        ///状态：打开
        /// </summary>
        /// <param name="btnAction"></param>
        public static void setBtnStatusOpen(AntdUI.Button btnAction)
        {
            // Uses the same colours as the run state; only the text differs.
            btnAction.Toggle = false;
            btnAction.DefaultBack = ColorUtils.BtnRunDefaultBack;
            btnAction.DefaultBorderColor = ColorUtils.BtnRunDefaultBorderColor;
            btnAction.ForeColor = ColorUtils.BtnRunForceColor;
            btnAction.BackHover = ColorUtils.BtnRunBackHover;
            btnAction.Text = "打开";
        }//End setBtnStatusOpen.

        /// <summary>
        /// 2024-09-13
        /// 根据系统文本缩放调整文本
        /// </summary>
        /// <param name="ctrl"></param>
        public static void ScaleToCurrentDpi(this Control ctrl)
        {
            if (ctrl == null) return;

            // CreateGraphics forces the control's handle to be created if it does not exist yet.
            using (Graphics g = ctrl.CreateGraphics())
            {
                // 动态获取当前DPI缩放比例（按水平DPI统一缩放）
                float scale = g.DpiX / 96f;

                // 仅当系统DPI不等于百分之百（96 DPI）时缩放
                if (Math.Abs(scale - 1.0f) > 0.01f)
                {
                    ctrl.Scale(new SizeF(scale, scale));
                }
            }
        }

        /// <summary>
        /// 刷新界面函数，解决闪屏问题，2024-09-13
        /// </summary>
        /// <param name="ctrl"></param>
        public static void SuspendLayout(Control ctrl)
        {
            // Must be followed by ResumeLayout on the same control, or the control stays
            // unpainted.
            ctrl.SuspendLayout();
            // 禁用界面绘制
            SendMessage(ctrl.Handle, Global.WM_SETREDRAW, false, 0);
        }

        /// <summary>
        /// 补偿：刷新界面函数，解决闪屏问题
        /// </summary>
        /// <param name="ctrl"></param>
        public static void ResumeLayout(Control ctrl)
        {
            // Painting is re-enabled before layout resumes. Refresh forces a repaint because
            // changes made while redraw was off were not drawn.
            SendMessage(ctrl.Handle, Global.WM_SETREDRAW, true, 0);
            ctrl.ResumeLayout(true);
            ctrl.Refresh();
        }

        public static void StartProcess(string exePath)
        {
            // A missing file shows a modal notice and starts nothing.
            if (!File.Exists(exePath))
            {
                using var news = new CommonTipsDialog("文件不存在");
                news.ShowDialog();

                return;
            }
            // 显式指定工作目录
            var psi = new ProcessStartInfo
            {
                FileName = exePath,
                WorkingDirectory = Path.GetDirectoryName(exePath)
            };
            // The working directory is the exe's own folder, so relative paths used by that
            // program resolve next to it.
            Process.Start(psi);
        }
    }

}

using System;
using System.IO;
using System.Threading.Tasks;
using ICSharpCode.SharpZipLib.Zip;

namespace IxsaRio.Utils
{
    /// <summary>
    /// 解压进度参数
    /// </summary>
    public class ZipProgressEventArgs : EventArgs
    {
        public ZipProgressPhase Phase { get; set; }
        /// <summary>
        /// 整个压缩包的解压进度（0-100）
        /// </summary>
        public int ProgressPercentage { get; set; }
        public string CurrentFile { get; set; }
    }

    /// <summary>
    /// ZIP 解压帮助类（SharpZipLib）
    /// </summary>
    public class ZipHelper : IDisposable
    {
        public event EventHandler<ZipProgressEventArgs> ProgressChanged;

        /// <summary>
        /// 解压全部条目（保留目录结构）到目标目录
        /// </summary>
        public Task UnzipAsync(string zipPath, string targetFolder, string password, bool overwrite)
        {
            return Task.Run(() =>
            {
                using (ZipFile zip = new ZipFile(zipPath))
                {
                    if (!string.IsNullOrEmpty(password))
                    {
                        zip.Password = password;
                    }

                    // 按解压后的总字节数计算进度
                    long total = 0, done = 0;
                    foreach (ZipEntry entry in zip)
                    {
                        if (entry.IsFile) total += entry.Size;
                    }

                    byte[] buffer = new byte[81920];
                    foreach (ZipEntry entry in zip)
                    {
                        string path = Path.Combine(targetFolder, entry.Name);
                        if (entry.IsDirectory)
                        {
                            Directory.CreateDirectory(path);
                            continue;
                        }
                        if (!entry.IsFile) continue;
                        if (!overwrite && File.Exists(path))
                        {
                            done += entry.Size;
                            continue;
                        }

                        Directory.CreateDirectory(Path.GetDirectoryName(path));
                        OnProgress(ZipProgressPhase.FileStart, entry.Name, done, total);
                        using (Stream input = zip.GetInputStream(entry))
                        using (FileStream output = File.Create(path))
                        {
                            int read;
                            while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                output.Write(buffer, 0, read);
                                done += read;
                                OnProgress(ZipProgressPhase.DataRead, entry.Name, done, total);
                            }
                        }
                        OnProgress(ZipProgressPhase.FileComplete, entry.Name, done, total);
                    }
                }
            });
        }

        private void OnProgress(ZipProgressPhase phase, string file, long done, long total)
        {
            ProgressChanged?.Invoke(this, new ZipProgressEventArgs
            {
                Phase = phase,
                ProgressPercentage = total > 0 ? (int)(done * 100 / total) : 100,
                CurrentFile = file
            });
        }

        public void Dispose()
        {
            ProgressChanged = null;
        }
    }
}

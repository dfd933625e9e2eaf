/*
 * Appends timestamped text or exception entries to log files in one shared folder, and deletes old
 * .log files from it. Both WriteLog overloads end in the string overload, which formats the entry
 * and appends it under a static lock. DeleteExpiredLogs reads the same LogDirectory, so changing
 * that property moves both writing and cleanup.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace IxsaRio
{
    /// <summary>
    /// 静态日志类
    /// 使用方式：LogHelper.WriteLog(ex);
    /// </summary>
    public static class LogHelper
    {
        /// <summary>
        /// The default folder is Logs under the application's base directory. It is read through
        /// LogDirectory on every call, so a change applies to the next write.
        /// </summary>
        private static string logDirectory = AppDomain.CurrentDomain.BaseDirectory + @"Logs";

        // 日志文件夹路径（可由外部修改）
        public static string LogDirectory
        {
            get { return logDirectory; }
            set
            {
                // Null, empty or whitespace-only values are ignored, and the previous folder is
                // kept.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    logDirectory = value;
                }
            }
        }

        // 用于多线程写入安全的锁对象
        private static readonly object _lockObj = new object();

        /// <summary>
        /// 写入异常日志
        /// </summary>
        /// <param name="ex">异常对象</param>
        /// <param name="logFileName">日志文件名（默认 error.log）</param>
        public static void WriteLog(Exception ex, string logFileName = "error.log")
        {
            WriteLog(ex.ToString(), logFileName);
        }

        /// <summary>
        /// 写入日志内容
        /// </summary>
        /// <param name="content">要写入的文本</param>
        /// <param name="logFileName">日志文件名（默认 error.log）</param>
        public static void WriteLog(string content, string logFileName = "error.log")
        {
            // Every failure from folder creation to the append is swallowed, so this overload
            // never throws and a failed entry is silently lost.
            try
            {
                // 确保目录存在
                if (!Directory.Exists(LogDirectory))
                {
                    Directory.CreateDirectory(LogDirectory);
                }

                string fullPath = Path.Combine(LogDirectory, logFileName);

                // 追加日志（带时间 + 换行）
                string logEntry = FormatLogContent(content);

                // 多线程安全写入
                lock (_lockObj)
                {
                    // The lock serializes appends within this process, so entries from different
                    // threads do not interleave in one file.
                    File.AppendAllText(fullPath, logEntry, Encoding.UTF8);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 格式化日志内容
        /// </summary>
        private static string FormatLogContent(string content)
        {
            // An entry is a separator line, the local time with milliseconds, the managed thread
            // ID, a label, the content, and a blank line before the next entry.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("==========================================");
            sb.AppendLine($"时间: {DateTime.Now:yyyy-MM-dd HH:mm:ss.fff}");
            sb.AppendLine($"线程ID: {Thread.CurrentThread.ManagedThreadId}");
            sb.AppendLine("内容:");
            sb.AppendLine(content);
            sb.AppendLine();
            return sb.ToString();
        }
        /// <summary>
        /// 删除 N 天前的日志文件
        /// </summary>
        /// <param name="daysBefore">天数</param>
        public static void DeleteExpiredLogs(int daysBefore = 30)
        {
            try
            {
                if (!Directory.Exists(LogDirectory))
                    return;

                // With the default 30, any .log file last written more than 30 days before now is
                // deleted. A negative value puts the deadline in the future.
                DateTime deadline = DateTime.Now.AddDays(-daysBefore);
                string[] files = Directory.GetFiles(LogDirectory, "*.log");

                foreach (var file in files)
                {
                    FileInfo info = new FileInfo(file);
                    if (info.LastWriteTime < deadline)
                    {
                        try
                        {
                            info.Delete();
                        }
                        catch
                        {
                            // A failure on one file is reported to the console, and the loop goes
                            // on with the remaining files.
                            Console.WriteLine(" 删除日志失败");
                        }
                    }
                }
            }
            catch
            {
                Console.WriteLine(" 清理日志失败");
               
            }
        }
    }
}

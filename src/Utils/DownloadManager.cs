/*
 * Tracks download tasks by a generated ID and forwards their progress from a HybridDownloader as
 * StatusChanged events. AddDownload and the resume methods each give the downloader a task whose
 * progress callback maps the reported number to a DownloadStatus and calls UpdateTaskStatus. That
 * method updates the shared activeTasks entry, raises the event, and drops the entry once it
 * reaches Completed or Error. Reads and writes of activeTasks, apart from Dispose, take _lock, and
 * the DownloadTaskInfo objects handed out are the same instances the manager updates.
 */
using System;
using System.Collections.Generic;
using System.IO;


namespace IxsaRio.Utils
{
    /// <summary>
    /// 下载任务信息
    /// </summary>
    public class DownloadTaskInfo
    {
        public string TaskID { get; set; }
        public string Url { get; set; }
        public string SavePath { get; set; }
        /// <summary>
        /// Holds the last value passed to the callback, which can be one of the special values 1001
        /// or -1006 rather than a percentage.
        /// </summary>
        public double Progress { get; set; }
        public DownloadStatus Status { get; set; }
    }

    /// <summary>
    /// 下载状态变更事件参数
    /// </summary>
    public class DownloadStatusChangedEventArgs : EventArgs
    {
        public string TaskId { get; set; }
        public string Url { get; set; }
        public double Progress { get; set; }
        public DownloadStatus Status { get; set; }
        public Exception Error { get; set; }
        public string FilePath { get; set; }
        public string FileName { get; set; }

        public DownloadStatusChangedEventArgs() { }

        public DownloadStatusChangedEventArgs(string taskid, string url, double progress, DownloadStatus status, Exception error, string filePath, string fileName)
        {
            TaskId = taskid;
            Url = url;
            Progress = progress;
            Status = status;
            Error = error;
            FilePath = filePath;
            FileName = fileName;
        }
    }

    /// <summary>
    /// 下载管理器 - 对HybridDownloader的纯粹封装
    /// 仅发布下载状态变更事件，不处理任何业务逻辑
    /// </summary>
    public class DownloadManager : IDisposable
    {
        // 状态变更事件 - 外部唯一监听入口
        public event EventHandler<DownloadStatusChangedEventArgs> StatusChanged;
        private readonly HybridDownloader downloader;
        /// <summary>
        /// Keyed by task ID. An entry lives from AddDownload until its status becomes Completed or
        /// Error, and AddDownload also treats the URL as unique across entries.
        /// </summary>
        private readonly Dictionary<string, DownloadTaskInfo> activeTasks;
        private readonly object _lock = new object();

        public DownloadManager()
        {
            downloader = new HybridDownloader();
            activeTasks = new Dictionary<string, DownloadTaskInfo>();
        }

        /// <summary>
        /// 添加下载任务
        /// </summary>
        public string AddDownload(string url, string saveDirectory, int maxRetries = 3, string customFileName = null)
        {
            if (string.IsNullOrWhiteSpace(url))
                throw new ArgumentNullException(nameof(url));
            if (string.IsNullOrWhiteSpace(saveDirectory))
                throw new ArgumentNullException(nameof(saveDirectory));

            // The folder is created even when the URL later turns out to be a duplicate.
            string fileName = GenerateFileName(url, customFileName);
            Directory.CreateDirectory(saveDirectory);
            string savePath = Path.Combine(saveDirectory, fileName);
            string taskId = Guid.NewGuid().ToString();

            DownloadTaskInfo downloadTaskInfo = new DownloadTaskInfo
            {
                TaskID = taskId,
                Url    = url,
                SavePath = savePath,
                Status = DownloadStatus.Queued
            };

            lock (_lock)
            {
                // A URL already tracked, in any status, is refused with null instead of a task ID,
                // so callers must check the result. The scan is linear in the number of tasks.
                foreach (var taskInfo in activeTasks.Values)
                {
                    if (taskInfo.Url == url)
                        return null;
                }
                activeTasks.Add(taskId, downloadTaskInfo);
            }

            // The entry is added to the table before the task goes to the downloader, so an early
            // callback finds it.
            var task = new HybridDownloader.DownloadTask
            {
                Url = url,
                SavePath = savePath,
                MaxRetries = maxRetries,
                ProgressCallback = (downloadUrl, progress) =>
                {
                    // Example: 45 gives Downloading, and 100 or more gives Completed and removes
                    // the task. 1001 gives MoveCompleted and -1006 gives Error. 1001 is tested
                    // first because it would otherwise count as at least 100.
                    if(progress == 1001)
                        UpdateTaskStatus(taskId, downloadUrl, progress, DownloadStatus.MoveCompleted);
                    else if(progress == -1006)
                        UpdateTaskStatus(taskId, downloadUrl, progress, DownloadStatus.Error);
                    else
                        UpdateTaskStatus(taskId, downloadUrl, progress, progress >= 100 ? DownloadStatus.Completed : DownloadStatus.Downloading);
                }
            };

            downloader.AddDownload(task);
            return taskId;
        }

        /// <summary>
        /// 暂停下载
        /// </summary>
        public void PauseDownload(DownloadTaskInfo taskInfo)
        {
            // Only the TaskID is used for the lookup, and a task not in the table is ignored.
            // Unlike PauseAllDownload, no StatusChanged event is raised for this pause.
            if (string.IsNullOrWhiteSpace(taskInfo.Url))
                throw new ArgumentNullException(nameof(taskInfo));

            lock (_lock)
            {
                if(activeTasks.TryGetValue(taskInfo.TaskID, out var downloadTaskInfo))
                {
                    downloader.PauseDownload(downloadTaskInfo.Url);
                    downloadTaskInfo.Status = DownloadStatus.Paused;
                }
            }
        }

        public void PauseAllDownload()
        {
            lock (_lock)
            {
                // UpdateTaskStatus re-enters _lock, which Monitor allows on the same thread, so
                // StatusChanged handlers run while the lock is held. A Paused status never removes
                // an entry, so the dictionary is not modified during this enumeration.
                foreach (var task in activeTasks.Values)
                {
                    if (task.Status == DownloadStatus.Downloading || task.Status == DownloadStatus.Queued)
                    {
                        downloader.PauseDownload(task.Url);
                        UpdateTaskStatus(task.TaskID, task.Url, task.Progress, DownloadStatus.Paused);
                    }
                }
            }
        }


        public void ResumeAllDownloads()
        {
            // The downloader's own resume runs first. Then every Paused entry is re-queued as a
            // new downloader task with the same URL and path, but with a fixed MaxRetries of 3
            // rather than the value given to AddDownload.
            downloader.ResumeAllDownloads();
            lock (_lock)
            {
                foreach (var taskinfo in activeTasks.Values)
                {
                    if (taskinfo.Status == DownloadStatus.Paused)
                    {
                        // Setting Queued before re-adding means a later PauseAllDownload will pick
                        // this task up again.
                        taskinfo.Status = DownloadStatus.Queued;
                        var task = new HybridDownloader.DownloadTask
                        {
                            Url = taskinfo.Url,
                            SavePath = taskinfo.SavePath,
                            MaxRetries = 3,
                            ProgressCallback = (downloadUrl, progress) =>
                            {
                                if(progress == 1001)
                                    UpdateTaskStatus(taskinfo.TaskID, downloadUrl, progress, DownloadStatus.MoveCompleted);
                                else if(progress == -1006)
                                    UpdateTaskStatus(taskinfo.TaskID, downloadUrl, progress, DownloadStatus.Error);
                                else
                                    UpdateTaskStatus(taskinfo.TaskID, downloadUrl, progress, progress >= 100 ? DownloadStatus.Completed : DownloadStatus.Downloading);
                            }
                        };
                        downloader.AddDownload(task);
                    }
                }
            }
        }

        /// <summary>
        /// 恢复下载
        /// </summary>
        public void ResumeDownloads(DownloadTaskInfo taskinfo)
        {
            lock (_lock)
            {
                // Unlike ResumeAllDownloads, this checks and changes the passed object itself
                // instead of looking it up in activeTasks. It matches the tracked entry only when
                // it is the instance returned by GetActiveTask or GetActiveTasks.
                downloader.ResumeDownloads(taskinfo.Url);

                if (taskinfo.Status == DownloadStatus.Paused)
                {
                    taskinfo.Status = DownloadStatus.Queued;

                    var task = new HybridDownloader.DownloadTask
                    {
                        Url = taskinfo.Url,
                        SavePath = taskinfo.SavePath,
                        MaxRetries = 3,
                        ProgressCallback = (downloadUrl, progress) =>
                        {
                            if (progress == 1001)
                                UpdateTaskStatus(taskinfo.TaskID, downloadUrl, progress, DownloadStatus.MoveCompleted);
                            else if (progress == -1006)
                                UpdateTaskStatus(taskinfo.TaskID, downloadUrl, progress, DownloadStatus.Error);
                            else
                                UpdateTaskStatus(taskinfo.TaskID, downloadUrl, progress, progress >= 100 ? DownloadStatus.Completed : DownloadStatus.Downloading);
                        }
                    };
                    downloader.AddDownload(task);
                }

            }
        }


        /// <summary>
        /// 获取任务下载状态
        /// </summary>
        public DownloadStatus GetDownloadStatus(string taskId)
        {
            lock (_lock)
            {
                // An unknown ID, including one removed after Completed or Error, reports Queued,
                // so the result cannot tell a finished task from a waiting one.
                return activeTasks.TryGetValue(taskId, out var taskinfo) ? taskinfo.Status : DownloadStatus.Queued;
            }
        }

        /// <summary>
        /// 获取当前活跃任务信息
        /// </summary>
        public DownloadTaskInfo GetActiveTask(string taskId)
        {
            lock (_lock)
            {
                // Returns null for an unknown or already removed ID.
                activeTasks.TryGetValue(taskId, out var taskinfo);
                return taskinfo;
            }
        }

        /// <summary>
        /// 获取所有活跃任务
        /// </summary>
        public IEnumerable<DownloadTaskInfo> GetActiveTasks()
        {
            lock (_lock)
            {
                // The list is a snapshot, but its items are the live objects the callbacks keep
                // updating.
                return new List<DownloadTaskInfo>(activeTasks.Values);
            }
        }

        #region 私有方法
        /// <summary>
        /// Falls back to a new GUID string when Uri cannot parse the URL, for example a relative
        /// address.
        /// </summary>
        private string GenerateFileName(string url, string customFileName)
        {
            try
            {
                var uri = new Uri(url);

                // The extension always comes from the URL path. With a null custom name, "a/b.zip"
                // gives "b.zip", the name in the URL; a path with no file name and no custom name
                // falls back to a GUID.
                string fileName = string.IsNullOrWhiteSpace(customFileName)
                    ? Path.GetFileName(uri.LocalPath)
                    : customFileName + Path.GetExtension(uri.LocalPath);


                return string.IsNullOrWhiteSpace(fileName)
                    ? Guid.NewGuid().ToString()
                    : fileName;
            }
            catch
            {
                return Guid.NewGuid().ToString();
            }
        }

        private string GenerateFileName2(string url, string customFileName)
        {
            if (!string.IsNullOrWhiteSpace(customFileName))
            {
                return customFileName;
            }
            try
            {
                var uri = new Uri(url);
                string fileName = Path.GetFileName(uri.LocalPath);

                return string.IsNullOrWhiteSpace(fileName) 
                    ? Guid.NewGuid().ToString() 
                    : fileName;
            }
            catch
            {
                return Guid.NewGuid().ToString();
            }
        }

        private delegate void DownloadProgressCallback(string url, double progress);
        /// <summary>
        /// Runs on whatever thread invokes the callback. The table is updated under _lock, and the
        /// event is raised after that lock is released, unless the caller already holds it as
        /// PauseAllDownload does. The entry is removed only after handlers have seen the final
        /// state.
        /// </summary>
        private void UpdateTaskStatus(string taskId,string url, double progress, DownloadStatus status, Exception error = null)
        {
            // 任务已被移除（如重复的完成或迟到的回调）时路径为空
            string savePath = null;
            lock (_lock)
            {
                if (activeTasks.TryGetValue(taskId, out var taskinfo))
                {
                    taskinfo.Progress = progress;
                    taskinfo.Status = status;
                    savePath = taskinfo.SavePath;
                }
            }

            var args = new DownloadStatusChangedEventArgs
            {
                TaskId = taskId,
                Url = url,
                Progress = progress,
                Status = status,
                Error = error,
                FilePath = status == DownloadStatus.Completed ? savePath : null,
            };
            // FilePath is set only for Completed, and FileName only for Downloading or Error. For
            // example, a save path ending in b.zip gives FileName "b", and a missing entry leaves
            // both null.
            args.FileName = (status == DownloadStatus.Downloading || status == DownloadStatus.Error)
                              ? Path.GetFileNameWithoutExtension(savePath)
                              : null;

            StatusChanged?.Invoke(this, args);

            // 清理已完成/失败的任务
            if (status == DownloadStatus.Completed || status == DownloadStatus.Error)
            {
                lock (_lock)
                {
                    // After removal the same URL can be added again. Later callbacks for this ID
                    // still raise events but change nothing in the table.
                    activeTasks.Remove(taskId);
                }
            }
        }

        public void Dispose()
        {
            // The table is cleared without taking _lock, after the downloader has been disposed.
            downloader?.Dispose();
            activeTasks.Clear();
        }
        #endregion

    }
}

/*
 * Coordinates downloads, installs, uninstalls, update checks, deletion and file-extension
 * registration through one shared instance. DownloadFile checks the target folder, queues a task
 * and records it in taskList. Every downloader status passes through DownloadManager_StatusChanged
 * and is re-raised as StatusChanged. On Completed, the task becomes a typed FileItem that is saved
 * to the local database and parked in installFiles, because the task entry is dropped at that
 * point. On MoveCompleted, that item is taken back, and an Analysis or Tool file is installed,
 * handed to a custom installer, or uninstalled if already installed.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using IxsaRio.ServerFile;
using IxsaRio.Test;
using IxsaRio.Utils;

namespace IxsaRio
{
    internal class FileManager
    {
        private static FileManager _instance;
        private static readonly object _instanceLock = new object();

        /// <summary>
        /// Creates the object on first access using double-checked locking on _instanceLock, so
        /// concurrent first callers all receive the same object.
        /// </summary>
        public static FileManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_instanceLock)
                    {
                        if (_instance == null)
                        {
                            _instance = new FileManager();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// The constructor subscribes to this downloader's StatusChanged event, so all task
        /// progress reaches DownloadManager_StatusChanged.
        /// </summary>
        DownloadManager downloadManager = new DownloadManager();
        public event EventHandler<InstallProgressEventArgs> InstallStatusChanged;
        public event EventHandler<DownloadStatusChangedEventArgs> StatusChanged;
        /// <summary>
        /// Holds pending downloads keyed by the id that AddDownload returns. Entries are added in
        /// DownloadFile and removed after Completed or Error; IsFileInDownloadQueue reads the
        /// dictionary while holding a lock on it.
        /// </summary>
        Dictionary<string, FileDownLoadTask> taskList = new Dictionary<string, FileDownLoadTask>();
        // 下载完成时记下的文件，按任务号存放，移动完成时各取各的
        ConcurrentDictionary<string, FileItem> installFiles = new ConcurrentDictionary<string, FileItem>();

        public FileManager()
        {
            downloadManager.StatusChanged += DownloadManager_StatusChanged;
        }

        /// <summary>
        /// Queues a download only after two checks on saveDirectory. A failed check shows a modal
        /// tip and returns without queuing; once the tip is confirmed, a Failed install event with
        /// the fixed id "1" is raised.
        /// </summary>
        public void DownloadFile(FileType type, IDownloadableFile fileInfo, string saveDirectory)
        {
            if (!Global.HasWritePermission(saveDirectory))
            {
                using var msg = new CommonTipsDialog("无写入权限：\r\n请重新选择下载目录");
                msg.OnConfirm += () =>
                {
                    InstallStatusChanged?.Invoke(this,
                        new InstallProgressEventArgs("1", InstallStatus.Failed, fileInfo.FileName, 0, $"无写入权限"));
                };
                msg.ShowDialog();
                return;
            }

            // A null or empty result lets the download go ahead. Any other text is shown as the
            // remaining space, and the download is aborted.
            var spaceAvailable = Global.CheckDiskSpace(saveDirectory);
            if (!String.IsNullOrEmpty(spaceAvailable))
            {
                using var msg = new CommonTipsDialog($"空间仅剩余：{spaceAvailable}\r\n请重新选择下载目录");
                msg.OnConfirm += () =>
                {
                    InstallStatusChanged?.Invoke(this,
                        new InstallProgressEventArgs("1", InstallStatus.Failed, fileInfo.FileName, 0, $"空间仅剩余"));
                };
                msg.ShowDialog();
                return;
            }
            // This timestamp is stored only on the task; DownloadCompleted stamps the local item
            // with its own completion time instead.
            string download_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            var taskId = downloadManager.AddDownload(fileInfo.DownloadAddress, saveDirectory,
                3, fileInfo.FileName);
            // When AddDownload returns null, nothing is recorded in taskList for this file.
            if (taskId != null)
            {
                // Dictionary.Add throws if the same id is already present.
                taskList.Add(taskId, new FileDownLoadTask(taskId, download_time, type, fileInfo));
            }
        }

        public void PauseAllDownload()
        {
            downloadManager.PauseAllDownload();
        }

        public void ResumeAllDownloads()
        {
            downloadManager.ResumeAllDownloads();
        }

        /// <summary>
        /// 安装文件
        /// </summary>
        /// <param name="softwareFile">软件文件</param>
        /// <param name="installPath">安装路径，为空则使用默认路径.</param>
        public async Task InstallSoftware(SoftwareFile softwareFile, string installPath = null, bool register = false)
        {
            // A null or empty installPath falls back to the package root plus the software name;
            // for example, SoftwareName "Viewer" gives Path.Combine(AppPackagePath, "Viewer").
            installPath = installPath.NullIfNullOrEmpty() ??
                         Path.Combine(GlobalConfig.AppPackagePath, softwareFile.SoftwareName);
            // Becomes true only after the installer has finished and the database record has been
            // updated; the finally block uses it to decide whether to save and report Finished.
            bool inserted = false;
            string softwareId = softwareFile.SerialNumber;
            try
            {
                switch (softwareFile.FileType)
                {
                    case FileType.Analysis:
                        var analysis = softwareFile as AnalysisSoftwareFile;
                        // Progress<T> runs this handler on the synchronization context that is
                        // current when it is created, so installer reports reach
                        // InstallStatusChanged on the caller's context.
                        var progress = new Progress<InstallProgressEventArgs>(args =>
                                {
                                    InstallStatusChanged?.Invoke(this, args);
                                }
                                );
                        // 使用默认安装路径
                        softwareFile.InstallPath = installPath;
                        var softinstaller = new SoftwareInstaller(softwareFile, progress);
                        await softinstaller.InstallAsync(softwareFile.DownloadPath, installPath);

                        analysis.Installed = true;
                        // The record is addressed by software name and version number.
                        LocalFileDBHelper.Instance.UpdateAnalysisFile(analysis.SoftwareName, analysis.VersionNumber, analysis);
                        inserted = true;
                        // With register set, the software's extensions are associated with its
                        // executable. Only the Analysis and Tool branches do this; plugins never
                        // do.
                        if (register)
                        {
                            RegisterAnalysisFileType(analysis, true);
                        }
                        break;
                    case FileType.Tool:
                        var toolFile = softwareFile as ToolFile;
                        var progress2 = new Progress<InstallProgressEventArgs>(args =>
                                {
                                    InstallStatusChanged?.Invoke(this, args);
                                }
                                );
                        // 使用默认安装路径
                        softwareFile.InstallPath = installPath;
                        var softinstaller2 = new SoftwareInstaller(softwareFile, progress2);
                        await softinstaller2.InstallAsync(softwareFile.DownloadPath, installPath);
                        toolFile.Installed = true;
                        LocalFileDBHelper.Instance.UpdateToolFile(toolFile.SoftwareName, toolFile.VersionNumber, toolFile);
                        inserted = true;
                        if (register)
                        {
                            RegisterToolFileType(toolFile, true);
                        }
                        break;
                    case FileType.Plugin:
                        var plugin = softwareFile as PluginFile;
                        var progress1 = new Progress<InstallProgressEventArgs>(args =>
                                {
                                    InstallStatusChanged?.Invoke(this, args);
                                }
                                );
                        plugin.InstallPath = installPath;
                        var softinstaller1 = new SoftwareInstaller(softwareFile, progress1);
                        await softinstaller1.InstallAsync(softwareFile.DownloadPath, installPath);
                        plugin.Installed = true;
                        LocalFileDBHelper.Instance.UpdatePluginFile(softwareFile.SoftwareName, softwareFile.VersionNumber, plugin);
                        inserted = true;
                        break;
                    // Standard, Capture, Other and any unlisted type are rejected with an empty
                    // id. inserted stays false, so nothing is saved and no Finished event is
                    // raised.
                    case FileType.Standard:
                    case FileType.Capture:
                    case FileType.Other:
                    default:
                        InstallStatusChanged?.Invoke(this, new InstallProgressEventArgs("", InstallStatus.Failed,
                        softwareFile.SoftwareName, 0, "不支持的文件类型"));
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the installer, the database update or the registration all end
                // up here and are reported as Failed under the serial number.
                InstallStatusChanged?.Invoke(this, new InstallProgressEventArgs(softwareId, InstallStatus.Failed,
                        softwareFile.SoftwareName, 0, ex.Message));
                Console.WriteLine($"安装过程中出错: {ex}");
            }
            finally
            {
                // The database is written to disk only when this call has updated a record.
                if (inserted)
                {
                    LocalFileDBHelper.Instance.Save();
                    InstallStatusChanged?.Invoke(this,
                    new InstallProgressEventArgs(softwareId, InstallStatus.Finished, softwareFile.SoftwareName, 100, "安装完成!"));

                }
            }
        }

        public async Task UninstallSoftware(SoftwareFile softwareFile, string installPath = null, bool register = false)
        {
            // Custom installs skip this folder check. For other install types, the path is taken
            // from the argument, then the stored InstallPath, then the default. The path is used
            // only to test whether the folder exists; if it is missing, the method returns at once
            // with no event and no save.
            if (softwareFile.InstallType != InstallTypeEnum.Custom)
            {
                var finalInstallPath = installPath.NullIfNullOrEmpty() ??
                    softwareFile.InstallPath.NullIfNullOrEmpty() ??
                    Path.Combine(GlobalConfig.AppPackagePath, softwareFile.SoftwareName);
                if (!Directory.Exists(finalInstallPath))
                    return;
            }
            string softwareId = softwareFile.SerialNumber;
            bool uninstalled = false;
            try
            {
                // Each supported branch awaits the uninstaller and then clears Installed and
                // InstallPath before updating the record, so the stored entry no longer names an
                // install folder.
                switch (softwareFile.FileType)
                {
                    case FileType.Analysis:
                        // 实例化并卸载软件
                        var installer = new SoftwareInstaller(softwareFile);
                        await installer.UninstallAsync();
                        softwareFile.Installed = false;
                        softwareFile.InstallPath = null;
                        LocalFileDBHelper.Instance.UpdateAnalysisFile(softwareFile.SoftwareName, softwareFile.VersionNumber, softwareFile as AnalysisSoftwareFile);
                        uninstalled = true;
                        // With register set, the extension associations added at install time are
                        // removed for Analysis and Tool files.
                        if (register)
                        {
                            RegisterAnalysisFileType(softwareFile as AnalysisSoftwareFile, false);
                        }
                        break;
                    case FileType.Tool:
                        var installer2 = new SoftwareInstaller(softwareFile);
                        await installer2.UninstallAsync();
                        softwareFile.Installed = false;
                        softwareFile.InstallPath = null;
                        LocalFileDBHelper.Instance.UpdateToolFile(softwareFile.SoftwareName, softwareFile.VersionNumber, softwareFile as ToolFile);
                        uninstalled = true;
                        if (register)
                        {
                            RegisterToolFileType(softwareFile as ToolFile, false);
                        }
                        break;
                    case FileType.Plugin:
                        var installer1 = new SoftwareInstaller(softwareFile);
                        await installer1.UninstallAsync();
                        softwareFile.Installed = false;
                        softwareFile.InstallPath = null;
                        LocalFileDBHelper.Instance.UpdatePluginFile(softwareFile.SoftwareName, softwareFile.VersionNumber, softwareFile as PluginFile);
                        uninstalled = true;
                        break;
                    // Unsupported types fail here with an empty id, and uninstalled stays false.
                    default:
                        InstallStatusChanged?.Invoke(this, new InstallProgressEventArgs("", InstallStatus.Failed,
                        softwareFile.SoftwareName, 0, "不支持的文件类型"));
                        break;
                }

            }
            catch (Exception ex)
            {
                InstallStatusChanged?.Invoke(this, new InstallProgressEventArgs(softwareId, InstallStatus.Failed,
                    softwareFile.SoftwareName, 0, ex.Message));
                Console.WriteLine($"卸载过程中出错: {ex}");
            }
            finally
            {
                // Unlike InstallSoftware, this saves on every path that reaches the try block,
                // including failures and unsupported types.
                LocalFileDBHelper.Instance.Save();
                // 卸载出错或类型不支持时已报过失败，不再报完成
                if (uninstalled)
                {
                    InstallStatusChanged?.Invoke(this,
                        new InstallProgressEventArgs(softwareId, InstallStatus.Finished, softwareFile.SoftwareName, 100, "安装完成!"));
                }
            }
        }

        public UpdateType CheckUpdate(IxsaRio.ServerFile.ServerFileConfigData cfg, string softwareName)
        {
            // Runs the full comparison and returns the update type of the first entry whose Name
            // exactly equals softwareName, or NoUpdate when no entry matches.
            return CheckUpdate(cfg).FirstOrDefault(info => info.Name == softwareName)?.UpdateType ?? UpdateType.NoUpdate;
        }

        public List<UpdateInfo> CheckUpdate(IxsaRio.ServerFile.ServerFileConfigData cfg, FileType fileType)
        {

            // Filters the full comparison down to one file type.
            return CheckUpdate(cfg).Where(info => info.FileType == fileType).ToList();
        }

        public List<UpdateInfo> CheckUpdate(IxsaRio.ServerFile.ServerFileConfigData cfg)
        {
            // A new UpdateManager compares the local database with the server configuration on
            // every call, so results are never cached between calls.
            var manager = new UpdateManager(LocalFileDBHelper.Instance, cfg);
            return manager.GetFilesNeedingUpdate();
        }

        public async Task DeleteFile(FileItem file)
        {
            // Analysis and Plugin records are removed by name and version and then uninstalled;
            // only Analysis also drops its extension associations. Standard files are removed by
            // name alone, and other types keep their record. This method never calls Save itself;
            // the uninstall path saves in its finally block, unless it returned early because the
            // install folder was missing.
            switch (file.FileType)
            {
                case FileType.Analysis:
                    var analysis = file as AnalysisSoftwareFile;
                    LocalFileDBHelper.Instance.RemoveAnalysisFile(analysis.SoftwareName, analysis.VersionNumber);
                    await UninstallSoftware(analysis, null, true);
                    break;
                case FileType.Plugin:
                    var plugin = file as PluginFile;
                    LocalFileDBHelper.Instance.RemovePluginFile(plugin.SoftwareName, plugin.VersionNumber);
                    await UninstallSoftware(plugin, null, false);
                    break;
                case FileType.Standard:
                    var standard = file as StandardFile;
                    LocalFileDBHelper.Instance.RemoveStandardFile(standard.StatndrdName);
                    break;
                case FileType.Capture:
                case FileType.Manual:
                case FileType.Tool:
                case FileType.Other:
                case FileType.TestData:
                default:
                    break;
            }
            // Whatever the type, the downloaded package is deleted if it still exists; File.Exists
            // returns false for a null path, so items without one are skipped.
            if (File.Exists(file.DownloadPath))
            {
                File.Delete(file.DownloadPath);
            }
        }

        public List<FileItem> GetFilesByTag(string tagText = null, int? level = null)
        {
            // Passes the tag text and optional level filter straight to the database helper, null
            // values included.
            return LocalFileDBHelper.Instance.GetFilesByTag(tagText, level);
        }

        private bool HandleFileUpdate<TLocal, TRemote>(UpdateInfo update, List<TLocal> localFiles, Action<TLocal, TRemote> updateAction)
            where TLocal : SoftwareFile
            where TRemote : IDownloadableFile
        {
            // Logs one update entry. It returns true only for a VersionUpdate whose LocalFile is a
            // SoftwareFile, after setting that file's NeedUpdate flag; new installs and up-to-date
            // entries are only logged and return false.
            bool needUpdate = false;
            switch (update.UpdateType)
            {
                case UpdateType.NewInstall:
                    // 处理新安装情况
                    Console.WriteLine($"[新安装] {update.Name} ({update.FileType})");
                    break;

                case UpdateType.VersionUpdate:
                    // 处理版本更新情况
                    if (update.LocalFile is SoftwareFile sf)
                    {
                        sf.NeedUpdate = true;
                        needUpdate = true;
                        Console.WriteLine($"[需要更新] {update.Name} ({update.FileType}) v{update.CurrentVersion} → v{update.NewVersion}");
                    }
                    break;

                case UpdateType.NoUpdate:
                default:
                    // 处理无需更新情况
                    Console.WriteLine($"[无需更新] {update.Name} ({update.FileType})");
                    break;
            }
            return needUpdate;
        }

        private void InsertDB(FileType type, FileItem file)
        {
            // Adds the item to the database helper only; DownloadCompleted follows this call with
            // Save to persist it.
            LocalFileDBHelper.Instance.AddFileData(file);
        }

        private void DeleteDB(FileType type, string name, int vernum)
        {
            LocalFileDBHelper.Instance.RemoveFileData(type, name, vernum);
        }

        private string GetDownloadPath(FileType type)
        {
            // Builds the per-type download folder: a root of "C:\Down" with Plugin gives
            // "C:\Down\Plugin". Manual, TestData and unlisted types hit default, which yields the
            // root followed by a lone backslash.
            string filePath = GlobalConfig.DownloadPath;
            string fileType = @"\";
            switch (type)
            {
                case FileType.Analysis:
                    fileType += "Analysis";
                    break;
                case FileType.Plugin:
                    fileType += "Plugin";
                    break;
                case FileType.Standard:
                    fileType += "Standard";
                    break;
                case FileType.Capture:
                    fileType += "Capture";
                    break;
                case FileType.Tool:
                    fileType += "Tool";
                    break;
                case FileType.Other:
                    fileType += "Other";
                    break;
                default:
                    break;
            }
            filePath += fileType;
            return filePath;
        }

        /// <summary>
        /// 接受下载器状态改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DownloadManager_StatusChanged(object sender, DownloadStatusChangedEventArgs e)
        {
            // Handles each downloader event and then re-raises a copy of its fields. StatusChanged
            // listeners therefore run after the database work for Completed has finished.
            bool needRemoveTask = false;
            switch (e.Status)
            {
                case DownloadStatus.Downloading:
                    // This case only reads the task's file name; the dictionary indexer needs the
                    // task to still be in taskList.
                    string fileName = taskList[e.TaskId].FileInfo.FileName;
                    break;
                case DownloadStatus.Completed:
                    needRemoveTask = true;
                    // SavePath is stored first because DownloadCompleted reads it from the task;
                    // the task itself is removed only after the switch.
                    taskList[e.TaskId].SavePath = e.FilePath;
                    DownloadCompleted(e.TaskId);
                    break;
                case DownloadStatus.MoveCompleted:
                    // Does not use taskList, which no longer holds the task after Completed; the
                    // item comes from installFiles instead.
                    MovedCompleted(e.TaskId);
                    break;
                case DownloadStatus.Error:
                    needRemoveTask = true;
                    break;
                case DownloadStatus.Unknown:
                    break;
                case DownloadStatus.Queued:
                    break;
            }
            // Removal comes after the handling so that Completed can still read the entry, and the
            // Contains check keeps an unknown id from throwing.
            if (needRemoveTask && taskList.Keys.Contains(e.TaskId)) taskList.Remove(e.TaskId);
            StatusChanged?.Invoke(this, new DownloadStatusChangedEventArgs(e.TaskId, e.Url, e.Progress, e.Status, e.Error, e.FilePath, e.FileName));
        }

        private void DownloadCompleted(string taskId)
        {
            // Converts a finished task into a typed local item: the server file type selects the
            // FileItem subclass, and the three software kinds get a SoftwareConverterArg with the
            // executable name. Unlisted types keep a base FileItem and a plain argument object.
            FileDownLoadTask task = taskList[taskId];
            IDownloadableFile fileInfo = task.FileInfo;
            FileItemConverterArg arg = new FileItemConverterArg();
            FileItem file = new FileItem();
            switch (fileInfo.FileType)
            {
                case FileType.Analysis:
                    var analysis = fileInfo as ServerFile.AnalysisSoftware;
                    arg = new SoftwareConverterArg()
                    {
                        ExeName = analysis.ExeName
                    };
                    file = new AnalysisSoftwareFile();
                    break;
                case FileType.Tool:
                    var toolFile = fileInfo as ServerFile.ToolSoftware;
                    arg = new SoftwareConverterArg()
                    {
                        ExeName = toolFile.ExeName
                    };
                    file = new ToolFile();
                    break;
                case FileType.Plugin:
                    var plugin = fileInfo as ServerFile.Plugin;
                    arg = new SoftwareConverterArg()
                    {
                        ExeName = plugin.ExeName
                    };
                    file = new PluginFile();
                    break;
                case FileType.Capture:
                    file = new CaptureFile();
                    break;
                case FileType.Standard:
                    file = new StandardFile();
                    break;
                case FileType.Manual:
                    file = new ManualFile();
                    break;
                case FileType.TestData:
                    file = new TestDataFile();
                    break;
            }
            // Time and path are set after the switch because the switch may have replaced arg with
            // a SoftwareConverterArg.
            arg.DownloadTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            arg.DownloadPath = task.SavePath;
            file.ByDownloadFile(fileInfo, arg);
            // The item is stored under the task's requested type, then saved, then parked in
            // installFiles for MovedCompleted to pick up.
            InsertDB(task.Type, file);
            LocalFileDBHelper.Instance.Save();
            installFiles[taskId] = file;
        }

        private void MovedCompleted(string taskId)
        {
            // TryRemove hands each parked item out once; an unknown id leaves installFile null,
            // and nothing happens. Only Analysis and Tool items go on to install, so plugins and
            // documents stay downloaded but not installed.
            installFiles.TryRemove(taskId, out var installFile);
            if (installFile?.FileType == FileType.Analysis)
            {
                InstallOrUninstall(installFile as SoftwareFile);
            }
            else if (installFile?.FileType == FileType.Tool)
            {
                InstallOrUninstall(installFile as ToolFile);
            }

        }

        private async void InstallOrUninstall(SoftwareFile softwareFile)
        {
            // Called without being awaited by MovedCompleted. If the file is not installed: Auto
            // installs it to the default path with registration, Custom starts the interactive
            // installer, and other install types do nothing. If it is already installed, it is
            // uninstalled and its registrations are removed.
            if (!softwareFile.Installed)
            {
                if (softwareFile.InstallType == InstallTypeEnum.Auto)
                {
                    await InstallSoftware(softwareFile, null, true);
                }
                else if (softwareFile.InstallType == InstallTypeEnum.Custom)
                {
                    GotoCustomInstall(softwareFile);
                }
            }
            else
            {
                await UninstallSoftware(softwareFile, null, true);
            }
        }

        private void GotoCustomInstall(SoftwareFile softwareFile)
        {
            SoftwareManager.InstallSoftware(new SoftwareManager.SoftwareInfo
            {
                PackagePath = softwareFile.PackagePath,
                ExeName = softwareFile.ExeName,
                RegeditKeyword = softwareFile.RegeditKeyword
            }, async (success, uninstallPath) =>
            {
                if (success)
                {
                    // 安装成功，处理成功逻辑
                    string installPath = Path.GetDirectoryName(uninstallPath);
                    await InstallSoftware(softwareFile, installPath, true);
                }
                else
                {
                    // 安装失败，处理失败逻辑
                    InstallStatusChanged?.Invoke(this, new InstallProgressEventArgs("1", InstallStatus.Failed,
                    softwareFile.SoftwareName, 0, "用户取消安装"));
                }
            });
        }

        public bool IsFileInDownloadQueue(string fileName)
        {
            // Blank names never match. The task values are copied while the lock is held and then
            // compared ignoring case; a task with no file info never matches.
            if (string.IsNullOrWhiteSpace(fileName))
            {
                return false;
            }
            lock (taskList)
            {
                var snapshot = taskList.Values.ToList();
                return snapshot.Any(task =>
                    string.Equals(task.FileInfo?.FileName, fileName, StringComparison.OrdinalIgnoreCase));
            }
        }

        void RegisterAnalysisFileType(AnalysisSoftwareFile analysisFile, bool add)
        {
            // Extension is a '|'-separated list; for example, ".aaa|.bbb" yields two entries. Each
            // entry is registered to the executable with the software name as its description, or
            // has its association removed when add is false. An empty piece, such as one after a
            // trailing '|', is passed on as an empty extension.
            var extendList = analysisFile.Extension.Split('|');
            for (int i = 0; i < extendList.Length; i++)
            {
                FileTypeRegInfo regInfo = new FileTypeRegInfo();
                regInfo.ExtendName = extendList[i];
                regInfo.ExePath = analysisFile.ExePath;
                regInfo.Description = analysisFile.SoftwareName;
                if (add)
                {
                    FileTypeRegister.RegisterFileType(regInfo, 1);
                }
                else
                {
                    FileTypeRegister.DeleteRegister(regInfo.ExtendName);
                }
            }
        }

        void RegisterToolFileType(ToolFile toolFile, bool add)
        {
            // Same steps as the analysis variant, applied to a tool file's extensions and
            // executable.
            var extendList = toolFile.Extension.Split('|');
            for (int i = 0; i < extendList.Length; i++)
            {
                FileTypeRegInfo regInfo = new FileTypeRegInfo();
                regInfo.ExtendName = extendList[i];
                regInfo.ExePath = toolFile.ExePath;
                regInfo.Description = toolFile.SoftwareName;
                if (add)
                {
                    FileTypeRegister.RegisterFileType(regInfo, 1);
                }
                else
                {
                    FileTypeRegister.DeleteRegister(regInfo.ExtendName);
                }
            }
        }

    }

    /// <summary>
    /// One record per queued download in taskList; SavePath stays null until the Completed event
    /// fills it.
    /// </summary>
    internal class FileDownLoadTask
    {
        public string TaskID;
        public string DateTime;
        public IDownloadableFile FileInfo;
        public FileType Type;
        public string SavePath;

        public FileDownLoadTask(string taskID, string dateTime, FileType type, IDownloadableFile fileInfo)
        {
            TaskID = taskID;
            DateTime = dateTime;
            FileInfo = fileInfo;
            Type = type;
        }
    }
}

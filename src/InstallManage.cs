/*
 * Installs and uninstalls software packages while reporting progress. SoftwareInstaller wraps one
 * IInstallable and picks a strategy by its InstallType. Every stage is reported through an
 * optional IProgress as InstallProgressEventArgs stamped with the item's serial number and name.
 * Silent install unzips the package, and silent uninstall deletes the install tree while
 * collecting what could not be removed. MultiSoftwareInstaller runs one SoftwareInstaller per item
 * on the thread pool, keeps the latest report per serial number in a concurrent dictionary,
 * forwards each report to a global progress, and waits for all of them.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using IxsaRio.Utils;

namespace IxsaRio
{
    public class SoftwareInstaller
    {
        /// <summary>
        /// May be null; ReportProgress then sends nothing, so an installer built without progress
        /// runs silently.
        /// </summary>
        private readonly IProgress<InstallProgressEventArgs> progress;
        private readonly IInstallable installItem;
        
        public InstallTypeEnum InstallType => installItem.InstallType;
       
        /// <summary>
        /// Rejects a null item or an empty InstallPath up front, because SilentUninstallAsync works
        /// on InstallPath directly.
        /// </summary>
        public SoftwareInstaller(IInstallable installItem, IProgress<InstallProgressEventArgs> progress)
        {
            if (installItem == null)
            {
                throw new ArgumentNullException("installItem");
            }

            if (string.IsNullOrEmpty(installItem.InstallPath))
            {
                throw new ArgumentNullException("InstallPath is null");
            }

            this.installItem = installItem;
            this.progress = progress;
        }

        /// <summary>
        /// Same as the main constructor with no progress sink.
        /// </summary>
        public SoftwareInstaller(IInstallable software)
            : this(software, null)
        {
        }
        /// <summary>
        /// 安装软件
        /// </summary>
        public async Task InstallAsync(string sourcePath, string destinationPath)
        {
            // Reports 0/Preparing and dispatches on InstallType. It reports 100/Finished only if
            // the strategy returns normally. Any exception is first reported as Failed at 0 and
            // then rethrown, so callers see both the progress event and the exception.
            try
            {
                ReportProgress(0, InstallStatus.Preparing, "准备安装...");

                // 根据安装类型选择不同的安装策略
                switch (installItem.InstallType)
                {
                    case InstallTypeEnum.Silent:
                        await SilentInstallAsync(sourcePath, destinationPath);
                        break;

                    case InstallTypeEnum.Guided:
                        await GuidedInstallAsync(sourcePath, destinationPath);
                        break;

                    case InstallTypeEnum.Custom:
                        await CustomInstallAsync(sourcePath, destinationPath);
                        break;

                    default:
                        throw new NotSupportedException("不支持的安装类型");
                }

                ReportProgress(100, InstallStatus.Finished, "安装完成");
            }
            catch (Exception ex)
            {
                ReportProgress(0, InstallStatus.Failed, $"安装失败: {ex.Message}");
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
        }

        /// <summary>
        /// 卸载软件
        /// </summary>
        public async Task UninstallAsync()
        {
            // For the silent case the (success, failures) tuple is awaited but not returned, so
            // per-file deletion failures reach callers only through progress messages.
            try
            {
                switch (installItem.InstallType)
                {
                    case InstallTypeEnum.Silent:
                        await SilentUninstallAsync();
                        break;

                    case InstallTypeEnum.Guided:
                        await GuidedUninstallAsync();
                        break;

                    case InstallTypeEnum.Custom:
                        await CustomUninstallAsync();
                        break;

                    default:
                        throw new NotSupportedException("不支持的卸载类型");
                }
            }
            catch (Exception ex)
            {
                ReportProgress(0, InstallStatus.Failed, $"安装失败: {ex.Message}");
                throw;
            }

        }

        #region 静默安装实现
        /// <summary>
        /// Progress bands: 10 at start, 10–90 while extracting, 95 while configuring, and 100 when
        /// InstallAsync finishes.
        /// </summary>
        private async Task SilentInstallAsync(string sourcePath, string destinationPath)
        {

            // 1. 解压文件 (假设是ZIP格式)
            ReportProgress(10, InstallStatus.Extracting, "开始解压...");

            using (ZipHelper zipHelper = new ZipHelper())
            {
                zipHelper.ProgressChanged += (sender, e) =>
                {
                    // Maps the zip percentage into the 10–90 band. A percentage of 50 gives 10 +
                    // 50 × 0.8 = 50, and 100 gives 90.
                    int progress = (int)(10 + (e.ProgressPercentage * 0.8));
                    ReportProgress(progress, InstallStatus.Extracting, $"解压文件: {e.CurrentFile}");
                };

                // The using block disposes the helper, and with it the progress handler
                // subscription, once extraction completes or throws.
                await zipHelper.UnzipAsync(sourcePath, destinationPath, null, true);
            }

            // 2. 配置快捷方式、环境变量等 (静默安装通常不需要用户交互)
            ReportProgress(95, InstallStatus.Configuring, "配置软件...");
            // The configuring step is only a 500 ms delay before control returns to InstallAsync.
            await Task.Delay(500);
        }
        #endregion

        #region 引导式安装实现

        private Task GuidedInstallAsync(string sourcePath, string destinationPath)
        {
            throw new NotImplementedException("引导式安装尚未实现");
        }

        #endregion

        #region 定制化安装实现

        public async Task GuidedUninstallAsync()
        {
            throw new NotSupportedException("不支持的卸载类型");
        }

        public async Task CustomUninstallAsync()
        {
        }

        /// <summary>
        /// Works on installItem.InstallPath, not on any destination passed to InstallAsync. It
        /// returns (true, empty) when the directory is absent. Otherwise it deletes files, then
        /// empty subdirectories, then the root, and returns false plus every path that could not be
        /// removed. Exceptions are reported and turned into a false result instead of being
        /// rethrown.
        /// </summary>
        private async Task<Tuple<bool, List<string>>> SilentUninstallAsync()
        {
            var failedDeletions = new List<string>();
            bool isCompleteSuccess = true;

            try
            {
                // 检查安装路径是否存在
                if (!Directory.Exists(installItem.InstallPath))
                {
                    ReportProgress(100, InstallStatus.Finished, "软件未安装，无需卸载");
                    return Tuple.Create(true, failedDeletions);
                }

                // 获取安装目录
                var installDir = installItem.InstallPath;

                // 1. 删除文件 (批量处理)
                ReportProgress(0, InstallStatus.Preparing, "准备卸载...");

                // Every file in the whole subtree is listed once up front, so totalFiles stays
                // fixed as the denominator. With zero files the loop never runs, so there is no
                // division by zero.
                var allFiles = Directory.GetFiles(installDir, "*", SearchOption.AllDirectories);
                var totalFiles = allFiles.Length;
                var processedFiles = 0;

                ReportProgress(5, InstallStatus.Extracting, "开始删除文件...");

                // 分批删除文件 (每批50个文件)
                foreach (var batch in Global.Batch(allFiles, 50))
                {
                    foreach (var file in batch)
                    {
                        try
                        {
                            File.Delete(file);
                            processedFiles++;
                            // Only successful deletions advance the bar. With 200 files and 100
                            // deleted: 5 + 100 × 90 / 200 = 50. Failed files leave it below 95
                            // until the final report.
                            var progress = (int)(5d + processedFiles * 90d / totalFiles);
                            ReportProgress(progress, InstallStatus.Extracting,
                                $"删除文件中: {Path.GetFileName(file)}");
                        }
                        catch (Exception ex)
                        {
                            failedDeletions.Add(file);
                            isCompleteSuccess = false;
                            Console.WriteLine($"删除文件失败: {file}", ex);
                        }
                    }
                    // Pauses 100 ms after each batch from Global.Batch. At 50 per batch, 1000
                    // files add about 2 seconds.
                    await Task.Delay(100); // 批次间暂停
                }

                // 2. 删除空目录
                var emptyDirsFailed = new List<string>();
                // Directories that DeleteEmptyDirectories adds to emptyDirsFailed are merged into
                // the overall failure list.
                Global.DeleteEmptyDirectories(installDir, emptyDirsFailed);
                failedDeletions.AddRange(emptyDirsFailed);
                if (emptyDirsFailed.Count > 0) isCompleteSuccess = false;

                // 3. 尝试删除主安装目录 (如果为空)
                try
                {
                    // With recursive set to false this throws if anything remains, for example a
                    // file that failed to delete. That case is recorded as a failure of the root
                    // directory.
                    Directory.Delete(installDir, false);
                }
                catch (Exception ex)
                {
                    failedDeletions.Add(installDir);
                    isCompleteSuccess = false;
                    Console.WriteLine($"删除主目录失败: {installDir}", ex);
                }

                // 报告最终状态
                var finalStatus = isCompleteSuccess ? InstallStatus.Finished : InstallStatus.Failed;
                // A partial uninstall still reports 100, but with status Failed, so consumers must
                // check Status rather than Progress.
                var message = isCompleteSuccess ? "卸载完成" : "卸载完成，但部分文件未删除";
                ReportProgress(100, finalStatus, message);

                return Tuple.Create(isCompleteSuccess, failedDeletions);
            }
            catch (Exception ex)
            {
                // Reached for errors outside the per-item handlers, such as GetFiles failing.
                // Failures gathered up to that point are still returned.
                ReportProgress(0, InstallStatus.Failed, $"卸载失败: {ex.Message}");
                return Tuple.Create(false, failedDeletions);
            }
        }
        private Task CustomInstallAsync(string sourcePath, string destinationPath)
        {
            return Task.CompletedTask;
        }

        #endregion

        /// <summary>
        /// Builds a new event on each call from the item's current SerialNumber and SoftwareName.
        /// Argument order is id, status, name, percentage, message.
        /// </summary>
        private void ReportProgress(int percentage, InstallStatus status, string message)
        {
            progress?.Report(
                new InstallProgressEventArgs(
                    installItem.SerialNumber,
                    status,
                    installItem.SoftwareName,
                    percentage,
                    message
                )
            );
        }
    }
    

    public class MultiSoftwareInstaller
    {
        /// <summary>
        /// Holds the latest report per serial number. Writes come from Progress callbacks and
        /// cancellation handlers on different threads, hence the concurrent dictionary. Items
        /// sharing a serial number overwrite each other's entry.
        /// </summary>
        private readonly ConcurrentDictionary<string, InstallProgressEventArgs> progressDict;
        private readonly IProgress<InstallProgressEventArgs> globalProgress;
        private CancellationTokenSource cts;

        public MultiSoftwareInstaller(IProgress<InstallProgressEventArgs> globalProgress = null)
        {
            this.progressDict = new ConcurrentDictionary<string, InstallProgressEventArgs>();
            this.globalProgress = globalProgress;
            this.cts = new CancellationTokenSource();
        }

        public async Task InstallAllAsync(IEnumerable<IInstallable> softwareList, string baseInstallPath)
        {
            // Each call disposes the previous token source and creates a fresh one, so a token
            // left cancelled from an earlier run does not affect this run.
            cts?.Dispose();
            cts = new CancellationTokenSource();

            var tasks = new List<Task>();
            var cancellationToken = cts.Token;

            // 使用CancellationToken实现取消
            foreach (var software in softwareList)
            {
                // Checked before each item, so cancellation stops scheduling of the remaining
                // items.
                cancellationToken.ThrowIfCancellationRequested();

                // Progress<T> posts callbacks to the SynchronizationContext captured here, or to
                // the thread pool if there is none. The foreach variable is fresh per iteration,
                // so each callback records under its own item's serial number.
                var progress = new Progress<InstallProgressEventArgs>(p =>
                {
                    // 更新进度
                    progressDict[software.SerialNumber] = p;
                    globalProgress?.Report(p);
                });

                // Runs synchronously in the loop, so an item with an empty InstallPath throws
                // here. Tasks already started for earlier items keep running.
                var installer = new SoftwareInstaller(software, progress);
                // The destination is baseInstallPath combined with SoftwareName, independent of
                // the item's InstallPath.
                var destPath = Path.Combine(baseInstallPath, software.SoftwareName);

                // 创建任务但不立即await
                tasks.Add(Task.Run(async () =>
                {
                    try
                    {
                        await installer.InstallAsync(
                            GetSoftwarePackagePath(software),
                            destPath).ConfigureAwait(false);
                    }
                    catch (OperationCanceledException)
                    {
                        // Written directly rather than through progress, so globalProgress does
                        // not see this cancelled state.
                        progressDict[software.SerialNumber] = new InstallProgressEventArgs(
                                software.SerialNumber,
                                InstallStatus.Failed, software
                                .SoftwareName, 0, "安装已取消");
                    }
                }, cancellationToken));
            }

            // Awaiting WhenAll rethrows the first task exception. Only OperationCanceledException
            // is caught here; other failures propagate unchanged.
            try
            {
                // 并行等待所有任务完成
                await Task.WhenAll(tasks).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                // 标记所有任务为已取消
                foreach (var software in softwareList)
                {
                    // Overwrites every item as cancelled, including ones that had already
                    // finished, then rethrows.
                    progressDict[software.SerialNumber] = new InstallProgressEventArgs(
                        software.SerialNumber,
                        InstallStatus.Failed,
                        software.SoftwareName,
                        0,
                        "安装已取消");
                }
                throw;
            }
        }

        // 根据序列号获取进度
        public InstallProgressEventArgs GetProgress(string softwareId)
        {
            // An unknown id yields a placeholder (Preparing, 0, name "Unknown") instead of null,
            // so callers need no null check.
            return progressDict.TryGetValue(softwareId, out var progress)
                ? progress
                : new InstallProgressEventArgs(softwareId, InstallStatus.Preparing, "Unknown", 0, "软件未找到");
        }

        // 获取软件安装包路径
        private string GetSoftwarePackagePath(IInstallable software)
        {
            return software.PackagePath;
        }

        public IReadOnlyDictionary<string, InstallProgressEventArgs> GetAllProgress()
        {
            // Returns a copy, so the result neither changes under the caller nor lets the caller
            // alter the live dictionary.
            return new Dictionary<string, InstallProgressEventArgs>(progressDict);
        }
    }

    /// <summary>
    /// Immutable: every value is fixed in the constructor.
    /// </summary>
    public class InstallProgressEventArgs
    {
        public string SoftwareId { get; }
        public InstallStatus Status { get; }
        public string SoftwareName { get; }
        public int Progress { get; }
        public string Message { get; }

        public InstallProgressEventArgs(
            string id, InstallStatus status,
            string softwareName, int progress, string message)
        {
            SoftwareId = id;
            Status = status;
            SoftwareName = softwareName;
            Progress = progress;
            Message = message;
        }
    }
}

/*
 * Downloads URLs into temporary files on a background consumer and moves each finished file to its
 * save path, resuming partial data with HTTP Range requests. AddDownload creates or reuses a
 * per-URL DownloadState and queues the task. ProcessDownloadQueue, started by the constructor,
 * takes each task from the blocking queue and runs DownloadFileAsync, which streams the body,
 * reports progress, and on error either requeues the task or gives up. Pausing and resuming work
 * only through the shared RetryCount, and Dispose cancels the work and writes the states to a JSON
 * file that the next constructor reads back.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace IxsaRio.Utils
{
    public class HybridDownloader : IDisposable
    {
        /// <summary>
        /// Used for both the read buffer and the FileStream buffer, so progress is reported after
        /// each read of at most this many bytes.
        /// </summary>
        private const int BufferSize = 8192;
        private readonly string _stateFilePath;
        private readonly int maxParallel = Environment.ProcessorCount * 2;

        /// <summary>
        /// Keyed by URL, so every task for one URL shares a single state and temporary file.
        /// </summary>
        private readonly ConcurrentDictionary<string, DownloadState> downloadStates =
            new ConcurrentDictionary<string, DownloadState>();

        private readonly HttpClient httpClient = new HttpClient();
        private readonly BlockingCollection<DownloadTask> downloadQueue = new BlockingCollection<DownloadTask>();
        private readonly CancellationTokenSource _cts = new CancellationTokenSource();

        public HybridDownloader()
        {
            _stateFilePath = Path.Combine(Environment.CurrentDirectory, "DownloadStates.json");
            httpClient.DefaultRequestHeaders.Add("User-Agent", "HybridDownloader");
            httpClient.Timeout = TimeSpan.FromSeconds(20);
            // States are loaded before the consumer starts, so a task added later for a saved URL
            // continues from its recorded byte count.
            LoadDownloadStates();
            Task.Run(ProcessDownloadQueue, _cts.Token);
        }

        /// <summary>
        /// A known URL keeps its existing state, so a task re-added after a resume continues from
        /// DownloadedBytes. A new URL gets an empty file created by Path.GetTempFileName.
        /// </summary>
        public void AddDownload(DownloadTask task)
        {
            if (task == null) throw new ArgumentNullException(nameof(task));

            if (!downloadStates.TryGetValue(task.Url, out var state))
            {
                state = new DownloadState
                {
                    TempFile = Path.GetTempFileName(),
                    DownloadedBytes = 0
                };
                downloadStates[task.Url] = state;
            }

            downloadQueue.Add(task);
        }

        public void PauseDownload(string url)
        {
            if (string.IsNullOrEmpty(url)) throw new ArgumentNullException(nameof(url));

            if (downloadStates.TryGetValue(url, out var state))
            {
                state.RetryCount = -1; // 使用特殊值-1表示暂停状态
            }
        }

        /// <summary>
        /// Only clears the pause marker. A download stopped by PauseDownload has already returned,
        /// so it starts again only when its task is queued again through AddDownload.
        /// </summary>
        public void ResumeAllDownloads()
        {
            foreach (var state in downloadStates.Values)
            {
                if (state.RetryCount == -1)
                {
                    state.RetryCount = 0;
                }
            }
        }

        /// <summary>
        /// Sets RetryCount to 0 whether or not the state was paused, which also restores the full
        /// retry budget of an interrupted download.
        /// </summary>
        public void ResumeDownloads(string url)
        {
            if (string.IsNullOrEmpty(url)) throw new ArgumentNullException(nameof(url));

            if (downloadStates.TryGetValue(url, out var state))
            {
                state.RetryCount = 0; // 重置重试计数器
            }
        }

        public Dictionary<string, Tuple<long, long>> GetDownloadStatus()
        {
            // Calls GetFileSize synchronously, one HEAD request per entry, each up to the 20
            // second timeout; an unknown or failed size shows as 0. GetFileSize does not resume on
            // the caller's synchronization context, so waiting on it from the UI thread does not
            // deadlock.
            return downloadStates.ToDictionary(
                pair => pair.Key,
                pair => Tuple.Create(pair.Value.DownloadedBytes, GetFileSize(pair.Key).Result)
            );
        }

        // 获取文件大小
        private async Task<long> GetFileSize(string url)
        {
            // Sends a HEAD request and returns the Content-Length header, or 0 when the header is
            // absent or the request fails in any way.
            try
            {
                using (var request = new HttpRequestMessage(HttpMethod.Head, url))
                using (var response = await httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead).ConfigureAwait(false))
                {
                    return response.Content.Headers.ContentLength ?? 0;
                }
            }
            catch
            {
                return 0;
            }
        }

        // 处理下载队列
        private async Task ProcessDownloadQueue()
        {
            // Runs for the life of the object. GetConsumingEnumerable blocks until a task arrives
            // and ends by throwing OperationCanceledException once _cts is cancelled.
            var semaphore = new SemaphoreSlim(maxParallel);
            try
            {
                foreach (var task in downloadQueue.GetConsumingEnumerable(_cts.Token))
                {
                    await semaphore.WaitAsync(_cts.Token);
                    try
                    {
                        await Task.Run(() => DownloadFileAsync(task), _cts.Token);
                    }
                    finally
                    {
                        semaphore.Release();
                    }
                }
            }
            catch (OperationCanceledException)
            {
                // 预期的退出方式，安静处理
            }
        }

        /// <summary>
        /// Streams one URL into its temp file. On success it moves the file to SavePath and reports
        /// 1001. On failure it retries with growing delays, and once MaxRetries is used up it
        /// removes the temp file and state and reports -1006.
        /// </summary>
        private async Task DownloadFileAsync(DownloadTask task)
        {
            // 同一地址的前一个任务已完成或已放弃并清理了状态时，这个任务不再下载
            if (!downloadStates.TryGetValue(task.Url, out var state)) return;

            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(state.TempFile));

                // The bytes already written are kept and each write goes to the end of the file, so
                // together with the Range header below the new data continues the file.
                using (var fs = new FileStream(state.TempFile, FileMode.OpenOrCreate, FileAccess.Write,
                           FileShare.Read, BufferSize, true))
                {
                    var request = new HttpRequestMessage(HttpMethod.Get, task.Url);
                    if (state.DownloadedBytes > 0)
                    {
                        request.Headers.Range = new RangeHeaderValue(state.DownloadedBytes, null);
                    }

                    using (var response = await httpClient.SendAsync(request,
                        HttpCompletionOption.ResponseHeadersRead, _cts.Token))
                    using (var stream = await response.Content.ReadAsStreamAsync())
                    {
                        response.EnsureSuccessStatusCode();

                        // 服务器不支持Range、返回200和完整内容时，丢弃已保存的部分从头写
                        if (state.DownloadedBytes > 0 && response.StatusCode != HttpStatusCode.PartialContent)
                        {
                            fs.SetLength(0);
                            state.DownloadedBytes = 0;
                        }

                        var buffer = new byte[BufferSize];
                        long totalRead = state.DownloadedBytes;
                        // Content-Length of a range reply is only the remainder, so the saved byte
                        // count is added back to get the full size; an unknown length gives 0, and
                        // progress then stays at 0 until the body ends, when 100 is reported.
                        var contentLength = response.Content.Headers.ContentLength;
                        // For example, 4000 saved bytes and a 6000-byte remainder give a totalSize
                        // of 10000, so after another 1000 bytes the progress is 5000 / 10000 * 100
                        // = 50.
                        var totalSize = contentLength.HasValue ? totalRead + contentLength.Value : 0;

                        while (true)
                        {
                            _cts.Token.ThrowIfCancellationRequested();

                            // Checked before each read, so a pause takes effect within one buffer;
                            // the state and temp file are kept and the worker goes on to the next
                            // queued task.
                            if (state.RetryCount == -1)
                            {
                                // 暂停状态
                                await fs.FlushAsync();
                                return;
                            }

                            int bytesRead = await stream.ReadAsync(buffer, 0, buffer.Length, _cts.Token);
                            if (bytesRead == 0) break;

                            // 确保写入到文件末尾
                            if (fs.Position != fs.Length)
                            {
                                fs.Seek(0, SeekOrigin.End);
                            }

                            await fs.WriteAsync(buffer, 0, bytesRead, _cts.Token);
                            // Flushing after each chunk keeps the file length in step with
                            // DownloadedBytes, which a later resume sends as the Range start.
                            await fs.FlushAsync();

                            totalRead += bytesRead;
                            state.DownloadedBytes = totalRead;

                            task.ProgressCallback?.Invoke(task.Url,
                                totalSize > 0 ? (double)totalRead / totalSize * 100 : 0);
                        }
                        // 长度未知时读完才报100，下载管理器据此报告下载完成
                        if (totalSize == 0) task.ProgressCallback?.Invoke(task.Url, 100);
                    }
                }

                // 下载完成后的收尾工作
                if (File.Exists(task.SavePath)) File.Delete(task.SavePath);
                File.Move(state.TempFile, task.SavePath);

                // 清理下载状态
                downloadStates.TryRemove(task.Url, out _);
                task.ProgressCallback?.Invoke(task.Url, 1001);
            }
            catch (Exception) when (_cts.IsCancellationRequested)
            {
                // 释放时取消：保留临时文件和下载状态，下次续传
            }
            catch (Exception ex)
            {
                Console.WriteLine($"下载错误: {ex.Message}");
                // The post-increment compares the old count. With MaxRetries 3, counts 0, 1 and 2
                // retry after 1, 2 and 3 seconds, and the fourth failure, at count 3, gives up.
                if (state.RetryCount++ < task.MaxRetries)
                {
                    await Task.Delay(1000 * state.RetryCount);
                    // Requeued at the back of the queue with the same state, so the retry
                    // continues from the bytes already written.
                    downloadQueue.Add(task);
                }
                else
                {
                    // 清理临时文件
                    try
                    {
                        if (File.Exists(state.TempFile))
                            File.Delete(state.TempFile);
                    }
                    catch
                    {
                    }

                    downloadStates.TryRemove(task.Url, out _);
                    task.ProgressCallback?.Invoke(task.Url, -1006);
                }
            }
        }

        // 加载下载状态
        private void LoadDownloadStates()
        {
            // Entries whose temp file no longer exists are dropped, and any read or parse error is
            // swallowed, keeping only the entries added before it. Saved RetryCount values are
            // restored as well, so a download that was paused stays paused.
            if (!File.Exists(_stateFilePath)) return;

            try
            {
                var json = File.ReadAllText(_stateFilePath);
                var states = JsonConvert.DeserializeObject<Dictionary<string, DownloadState>>(json);
                foreach (var state in states)
                {
                    if (File.Exists(state.Value.TempFile))
                    {
                        downloadStates[state.Key] = state.Value;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        // 保存下载状态
        private void SaveDownloadStates()
        {
            try
            {
                // Copies the concurrent dictionary into a plain one before serializing; completed
                // and abandoned URLs were already removed, so only unfinished ones are written.
                string json = JsonConvert.SerializeObject(
                    downloadStates.ToDictionary(p => p.Key, p => p.Value));
                File.WriteAllText(_stateFilePath, json);
            }
            catch (Exception)
            {
            }
        }

        #region DownloadState 

        /// <summary>
        /// Mutable progress record for one URL. RetryCount also serves as the pause marker: -1
        /// means paused, and 0 or more counts failed attempts.
        /// </summary>
        private class DownloadState
        {
            public string TempFile { get; set; }
            public long DownloadedBytes { get; set; }
            public int RetryCount { get; set; }
        }

        public class DownloadTask
        {
            public string Url { get; set; }
            public string SavePath { get; set; }
            /// <summary>
            /// Called from the worker with the URL and either a percentage from 0 to 100, 1001 on
            /// completion, or -1006 after retries run out.
            /// </summary>
            public Action<string, double> ProgressCallback { get; set; }
            public int MaxRetries { get; set; } = 3;
        }

        #endregion

        #region 释放资源

        /// <summary>
        /// 执行与释放或重置非托管资源关联的应用程序定义的任务。
        /// </summary>
        public void Dispose()
        {
            // Cancelling first makes any running download end in the cancellation catch, which
            // keeps its state; the states are then saved so the next instance can resume them.
            _cts.Cancel();
            httpClient.Dispose();
            downloadQueue.CompleteAdding();
            SaveDownloadStates();
            _cts.Dispose();
        }

        #endregion
    }
}

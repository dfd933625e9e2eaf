/*
 * Tests of the rules the jobs depend on: version comparison, update classification, the local file
 * database with its persistence and thread safety, the settings fallback, file-type registration,
 * the download manager and the resumable downloader. Download tests run against the fixture
 * server, or against small HttpListener servers from Serve that answer each request with a
 * supplied delegate, for instance ignoring Range or failing resumed requests. Background outcomes
 * are collected from StatusChanged events or progress callbacks into concurrent queues and polled
 * with AppFixture.WaitUntil.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Collections.Generic;
using System.Threading.Tasks;
using IxsaRio;
using IxsaRio.ServerFile;
using IxsaRio.Utils;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

/// <summary>
/// 各项工作所依靠的规则
/// </summary>
public class RuleTests : AppTest
{
    public RuleTests(AppFixture fx) : base(fx) { }

    /// <summary>
    /// Each row compares part by part as integers. 1.10 against 1.9 compares 10 with 9, not
    /// decimals. 1.2 against 1.2.0 pads the missing part with 0, so they are equal and count as not
    /// lower. 2.0 wins against 1.99.99 at the first part.
    /// </summary>
    [Theory]
    [InlineData("1.2", "1.2.0", true)]
    [InlineData("1.10", "1.9", true)]
    [InlineData("1.9", "1.10", false)]
    [InlineData("2.0", "1.99.99", true)]
    [InlineData("3.2.6.6", "3.2.6.7", false)]
    public void VersionComparisonComparesNumberByNumberAndCountsMissingPartsAsZero(string version1, string version2, bool notLower)
    {
        // notLower is true when version1 is equal to or newer than version2.
        Assert.Equal(notLower, Global.VersionComparison(version1, version2));
    }

    [Fact]
    public void UpdateManagerTellsNewInstallVersionUpdateAndNoUpdateApart()
    {
        var local = new LocalFileDBHelper(Path.Combine(Dir, "local.dbs"));
        string installDir = Directory.CreateDirectory(Path.Combine(Dir, "install")).FullName;
        File.WriteAllText(Path.Combine(installDir, "a.exe"), "");
        // Adds a local record with the given name, version and installed flag. Every record shares
        // installDir, where only a.exe exists, so a different exe name points at a missing file.
        SoftwareFile Local(SoftwareFile file, string name, string version, bool installed, string exe = "a.exe")
        {
            file.SoftwareName = name;
            file.SoftwareVersion = version;
            file.Installed = installed;
            file.InstallPath = installDir;
            file.ExeName = exe;
            Assert.True(local.AddFileData(file));
            return file;
        }
        var older = Local(new AnalysisSoftwareFile(), "旧版", "1.9.0", true);
        Local(new AnalysisSoftwareFile(), "同版", "2.0", true);
        Local(new AnalysisSoftwareFile(), "未装", "2.0", false);
        Local(new AnalysisSoftwareFile(), "缺执行文件", "2.0", true, "gone.exe");
        Local(new AnalysisSoftwareFile(), "版本号无效", "v2", true);
        Local(new ToolFile(), "旧工具", "1.0", true);

        var net = new ServerFileConfigData();
        foreach (var name in new[] { "旧版", "同版", "未装", "缺执行文件", "版本号无效", "本地没有" })
            net.AnalysisSoftware.Add(new AnalysisSoftware { SoftwareName = name, FileName = name, Version = name == "旧版" ? "1.10.0" : "2.0" });
        net.Tools.Add(new ToolSoftware { SoftwareName = "旧工具", FileName = "旧工具", Version = "1.1" });

        // Dictionary equality also checks the key set. The entry with the invalid local version v2
        // must appear in no result, and the installed entry whose executable is missing counts as
        // a new install.
        var updates = new UpdateManager(local, net).GetFilesNeedingUpdate();
        Assert.Equal(new Dictionary<string, UpdateType>
        {
            ["旧版"] = UpdateType.VersionUpdate,
            ["同版"] = UpdateType.NoUpdate,
            ["未装"] = UpdateType.NewInstall,
            ["缺执行文件"] = UpdateType.NewInstall,
            ["本地没有"] = UpdateType.NewInstall,
            ["旧工具"] = UpdateType.VersionUpdate,
        }, updates.ToDictionary(u => u.Name, u => u.UpdateType));
        var upgrade = updates.Single(u => u.Name == "旧版");
        Assert.Same(older, upgrade.LocalFile);
        // The upgrade carries the local record itself, along with both the old and the new version
        // strings.
        Assert.Equal(new[] { "1.9.0", "1.10.0" }, new[] { upgrade.CurrentVersion, upgrade.NewVersion });
        Assert.Equal(FileType.Tool, updates.Single(u => u.Name == "旧工具").FileType);
    }

    [Fact]
    public void LocalDatabaseAddsReplacesUpdatesRemovesAndSurvivesSaveAndReload()
    {
        string path = Path.Combine(Dir, "local.dbs");
        var db = new LocalFileDBHelper(path);
        AnalysisSoftwareFile Analysis(int versionNumber) => new AnalysisSoftwareFile { SoftwareName = "甲", FileName = "甲", VersionNumber = versionNumber };
        PluginFile Plugin(int versionNumber) => new PluginFile { SoftwareName = "插件", FileName = "插件", VersionNumber = versionNumber, Installed = true, InstallPath = "装在这里" };

        // 分析软件按名称认重复，插件按名称和版本
        Assert.True(db.AddFileData(Analysis(1)));
        // Analysis software with the same name is refused, whatever its version, unless the
        // replace flag is passed as at the next add.
        Assert.False(db.AddFileData(Analysis(2)));
        var replacement = Analysis(2);
        Assert.True(db.AddFileData(replacement, true));
        Assert.Same(replacement, db.GetAnalysisList().Single());
        Assert.True(db.AddFileData(Plugin(1)));
        Assert.True(db.AddFileData(Plugin(2)));
        // Plugins are distinct by name and version, so only the repeat of version 2 is refused.
        Assert.False(db.AddFileData(Plugin(2)));
        Assert.True(db.AddFileData(new StandardFile { FileName = "规范", StatndrdName = "规范", Tags = new List<FileTag> { new FileTag { Level = 1, TagText = "行业标准" } } }));
        Assert.False(db.AddFileData(new StandardFile { FileName = "规范", StatndrdName = "规范" }));
        // Standards are matched by StatndrdName, so a different file name with the same standard
        // name is still a duplicate.
        Assert.False(db.AddFileData(new StandardFile { FileName = "规范.pdf", StatndrdName = "规范" }));

        var updated = Analysis(3);
        Assert.True(db.UpdateAnalysisFile("甲", 0, updated));
        // The update is found by name, and an unknown name leaves the database unchanged.
        Assert.False(db.UpdateAnalysisFile("乙", 0, Analysis(3)));
        Assert.Same(updated, db.GetAnalysisFile("甲"));

        // Plugin removal needs an existing version; 3 was never added.
        Assert.False(db.RemoveFileData(FileType.Plugin, "插件", 3));
        Assert.True(db.RemoveFileData(FileType.Plugin, "插件", 1));
        Assert.Equal(new[] { 2 }, db.GetPluginFileList().Select(p => p.VersionNumber));

        Assert.True(db.Save(path));
        var reloaded = new LocalFileDBHelper(path);
        string Dump(LocalFileDBHelper d) => JsonConvert.SerializeObject(new object[] { d.GetAnalysisList(), d.GetPluginFileList(), d.GetStatndrdFileList() });
        // A new instance loaded from the saved file must serialize to the same JSON as the one
        // that saved it.
        Assert.Equal(Dump(db), Dump(reloaded));
        Assert.Equal("行业标准", reloaded.GetStandardFile("规范").Tags.Single().TagText);
        Assert.True(reloaded.RemoveFileData(FileType.Standard, "规范", 0));
        Assert.True(reloaded.RemoveFileData(FileType.Analysis, "甲", 3));
        // 损坏的文件不加载，内存里的数据保留
        string broken = Path.Combine(Dir, "broken.dbs");
        File.WriteAllText(broken, "<损坏");
        // ReLoader reports false for a file it cannot parse and keeps the data already in memory,
        // as the single plugin checked below shows.
        Assert.False(reloaded.ReLoader(broken));
        // AutoSave refuses to overwrite an unreadable existing file; the file's content stays as
        // it was.
        Assert.Throws<InvalidDataException>(() => XmlHelper.AutoSave(new FileTag(), broken, null));
        Assert.Equal("<损坏", File.ReadAllText(broken));
        Assert.Single(reloaded.GetPluginFileList());
        // A missing file loads as an empty database, which counts as success and clears what was
        // in memory.
        Assert.True(reloaded.ReLoader(Path.Combine(Dir, "missing.dbs")));
        Assert.Empty(reloaded.GetPluginFileList());
    }

    [Fact]
    public void TagQueriesGiveWholeResultsWhileAnotherThreadChangesTheCatalogue()
    {
        var db = new LocalFileDBHelper(Path.Combine(Dir, "none.dbs"));
        PluginFile Tagged(string name) => new PluginFile { SoftwareName = name, Tags = new List<FileTag> { new FileTag { Level = 1, TagText = "标签" } } };
        // 500 tagged plugins give every query a floor of 500 results, whatever the changing thread
        // has added or removed at that moment.
        for (int i = 0; i < 500; i++) db.AddFileData(Tagged("插件" + i));
        var until = DateTime.Now.AddSeconds(1);
        var changes = new System.Threading.Thread(() =>
        {
            while (DateTime.Now < until) { db.AddFileData(Tagged("新插件")); db.RemoveFileData(FileType.Plugin, "新插件", 0); }
        });
        // 每次改动后下一次查询重建索引：几个线程同时查询，一个重建时别的正在读
        var errors = new ConcurrentQueue<Exception>();
        // Eight readers query by tag level and by tag for the same one-second window. Failed
        // assertions are caught and queued, so they reach the test thread instead of being lost on
        // a worker thread.
        var queries = Enumerable.Range(0, 8).Select(_ => new System.Threading.Thread(() =>
        {
            try
            {
                while (DateTime.Now < until)
                {
                    Assert.True(db.GetFilesByTagLevel(1).Count >= 500);
                    Assert.True(db.GetFilesByTag("标签", 1).Count >= 500);
                }
            }
            catch (Exception ex) { errors.Enqueue(ex); }
        })).ToList();
        changes.Start();
        queries.ForEach(t => t.Start());
        queries.ForEach(t => t.Join());
        changes.Join();
        Assert.Empty(errors);
    }

    [Fact]
    public void SettingsThatCannotBeReadFallBackToTheDefaultFolders()
    {
        // Reaches the private static config path by reflection, points it at an unreadable file,
        // and restores it in finally so other tests read the real settings.
        var configFile = typeof(GlobalConfig).GetField("configFilePath", BindingFlags.NonPublic | BindingFlags.Static);
        string saved = (string)configFile.GetValue(null), broken = Path.Combine(Dir, "config.xml");
        File.WriteAllText(broken, "<损坏");
        configFile.SetValue(null, broken);
        try
        {
            GlobalConfig.LoadSettings();
            // When the settings cannot be read, both folders fall back to subfolders of
            // AppDataPath.
            Assert.Equal(Path.Combine(GlobalConfig.AppDataPath, "下载"), GlobalConfig.DownloadPath);
            Assert.Equal(Path.Combine(GlobalConfig.AppDataPath, "软件安装包"), GlobalConfig.AppPackagePath);
        }
        finally
        {
            configFile.SetValue(null, saved);
        }
    }

    [Fact]
    public void RegisteringAFileTypeThatFailsIsNotReportedAsDone()
    {
        // The target executable does not exist, so the registration must report false rather than
        // success.
        Assert.False(FileTypeRegister.UpdateFileTypeRegInfo(new FileTypeRegInfo(".wfc") { ExePath = Path.Combine(Dir, "没有这个程序.exe") }));
    }

    [Fact]
    public void DownloadManagerRefusesAUrlThatIsStillQueued()
    {
        // 找不到的文件：第一次失败后等 1 秒重试，这段时间里地址一直在队列里
        string url = Fx.Base + "/files/missing.zip";
        var errors = new ConcurrentQueue<string>();
        using (var manager = new DownloadManager())
        {
            manager.StatusChanged += (s, e) => { if (e.Status == DownloadStatus.Error) errors.Enqueue(e.TaskId); };
            string first = manager.AddDownload(url, Dir, 1, "甲");
            Assert.NotNull(first);
            // The same URL cannot be added while the first task for it is still active, and the
            // refusal is shown by a null id.
            Assert.Null(manager.AddDownload(url, Dir, 1, "乙"));
            // After the first task has reported Error and left the active tasks, the URL is
            // accepted again and runs to its own Error.
            AppFixture.WaitUntil(() => errors.Contains(first) && manager.GetActiveTask(first) == null);

            string again = manager.AddDownload(url, Dir, 0, "乙");
            Assert.NotNull(again);
            AppFixture.WaitUntil(() => errors.Contains(again));
        }
    }

    [Fact]
    public void HybridDownloaderResumesAPartialDownloadWithRange()
    {
        // The URL of the first analysis software in the catalogue, served by the fixture server,
        // which honours Range.
        string url = (string)JObject.Parse(new WebClient { Encoding = Encoding.UTF8 }.DownloadString(Fx.InfoUrl))["分析软件"][0]["下载地址"];
        byte[] whole = new WebClient().DownloadData(url);
        // 另一台服务器不理会 Range，总是回整个文件，也不给长度
        using var server = Serve(context => { context.Response.SendChunked = true; Write(context, whole); }, out string ignoring);
        var urls = new[] { url, ignoring };
        // 上次运行留下的状态：两个地址的前一半都已经在临时文件里
        File.WriteAllText(Path.Combine(Dir, "DownloadStates.json"), JsonConvert.SerializeObject(urls.ToDictionary(u => u, u =>
        {
            string temp = Path.Combine(Dir, Guid.NewGuid() + ".tmp");
            File.WriteAllBytes(temp, whole.Take(whole.Length / 2).ToArray());
            return new { TempFile = temp, DownloadedBytes = whole.Length / 2, RetryCount = 0 };
        })));

        // The working directory is Dir, where the state file was written, only while the
        // downloader is constructed; it is set back right afterwards.
        Environment.CurrentDirectory = Dir;
        var downloader = new HybridDownloader();
        Environment.CurrentDirectory = Fx.Root;
        var progress = urls.ToDictionary(u => u, u => new ConcurrentQueue<double>());
        var targets = urls.ToDictionary(u => u, u => Path.Combine(Dir, Guid.NewGuid() + ".zip"));
        using (downloader)
        {
            // 在界面线程上查询状态（每个地址一个 HEAD）
            Assert.Equal(Tuple.Create((long)whole.Length / 2, (long)whole.Length), Fx.Ui(() => downloader.GetDownloadStatus())[url]);
            // 同一地址的第二个任务出队时第一个已完成：跳过它，之后的任务照常下载
            foreach (var u in new[] { url, url, ignoring })
                downloader.AddDownload(new HybridDownloader.DownloadTask { Url = u, SavePath = targets[u], ProgressCallback = (_, p) => progress[u].Enqueue(p) });
            // Waits until every URL's callback has received the value 1001.
            AppFixture.WaitUntil(() => progress.Values.All(p => p.Contains(1001)));
        }
        // Both targets must end up complete, including the one whose server ignores Range and
        // sends the whole file again.
        Assert.All(urls, u => Assert.Equal(whole, File.ReadAllBytes(targets[u])));
        // The resumed download starts above 50 percent because half the file was already on disk.
        Assert.True(progress[url].First() > 50);
        // 不知道长度时进度不超过 100，读完时报 100
        Assert.Equal(new double[] { 100, 1001 }, progress[ignoring].Where(p => p > 0));
    }

    [Fact]
    public void DownloadManagerNamesADownloadWithoutACustomNameAfterItsUrlAndReportsAFailedMoveAsError()
    {
        var json = JObject.Parse(new WebClient { Encoding = Encoding.UTF8 }.DownloadString(Fx.InfoUrl));
        var urls = json["分析软件"].Select(e => (string)e["下载地址"]).ToList();
        // 保存位置被同名文件夹占着：下载到 100% 报完成之后移动失败
        Directory.CreateDirectory(Path.Combine(Dir, "丙.zip"));
        var statuses = new ConcurrentQueue<(string, DownloadStatus)>();
        using (var manager = new DownloadManager())
        {
            manager.StatusChanged += (s, e) => statuses.Enqueue((e.TaskId, e.Status));
            string taken = manager.AddDownload((string)json["辅助工具"][0]["下载地址"], Dir, 0, "丙");
            var named = urls.Select(u => manager.AddDownload(u, Dir)).ToList();
            AppFixture.WaitUntil(() => statuses.Contains((taken, DownloadStatus.Error)) && named.All(id => statuses.Contains((id, DownloadStatus.MoveCompleted))));
        }
        Assert.All(urls, u => Assert.Equal(new WebClient().DownloadData(u), File.ReadAllBytes(Path.Combine(Dir, Path.GetFileName(new Uri(u).LocalPath)))));
    }

    [Fact]
    public void DownloadManagerReportsAResumedDownloadThatFailsAsError()
    {
        // 不带 Range 的请求回 64 KB，续传（带 Range）回 404
        using (Serve(context => { if (context.Request.Headers["Range"] == null) Write(context, new byte[65536]); else context.Response.StatusCode = 404; }, out string url))
        {
            // 两种恢复各用一个管理器同时进行（每个下载器依次下载，失败重试要等 6 秒）
            var resumes = new Action<DownloadManager, DownloadTaskInfo>[] { (m, task) => m.ResumeDownloads(task), (m, task) => m.ResumeAllDownloads() };
            Task.WaitAll(resumes.Select((resume, i) => Task.Run(() =>
            {
                // The server answers every path alike, so the suffixes give each parallel run its
                // own URLs.
                string paused = url + "paused" + i, next = url + "next" + i;
                var statuses = new ConcurrentQueue<(string, DownloadStatus)>();
                using (var manager = new DownloadManager())
                {
                    manager.StatusChanged += (s, e) =>
                    {
                        statuses.Enqueue((e.Url, e.Status));
                        // 第一段到达时暂停，下载器不再读下去
                        if (e.Url == paused && e.Status == DownloadStatus.Downloading && e.Progress > 0)
                            manager.PauseDownload(manager.GetActiveTask(e.TaskId));
                    };
                    string id = manager.AddDownload(paused, Dir, 3, "暂停" + i);
                    manager.AddDownload(next, Dir, 3, "其后" + i);
                    // 排在后面的下载完成时，暂停的那次已经停下
                    AppFixture.WaitUntil(() => statuses.Contains((next, DownloadStatus.MoveCompleted)));
                    // Resumes through the method under test for this run. The resumed request
                    // carries Range, gets 404, and must end in Error with the task removed.
                    resume(manager, manager.GetActiveTask(id));
                    AppFixture.WaitUntil(() => statuses.Contains((paused, DownloadStatus.Error)) && manager.GetActiveTask(id) == null);
                }
            })).ToArray());
        }
    }

    /// <summary>本机空闲端口上的小服务器，每个请求由 reply 回答</summary>
    static HttpListener Serve(Action<HttpListenerContext> reply, out string url)
    {
        // Listens on a free local port. A background loop accepts requests forever and handles
        // each one on its own task. Exceptions from reply are swallowed, and the response is then
        // left unclosed. Once the returned listener is disposed, GetContext throws and the loop
        // ends.
        var listener = new HttpListener();
        listener.Prefixes.Add(url = "http://127.0.0.1:" + AppFixture.FreePort() + "/");
        listener.Start();
        Task.Run(() =>
        {
            while (true)
            {
                var context = listener.GetContext();
                Task.Run(() => { try { reply(context); context.Response.Close(); } catch (Exception) { } });
            }
        });
        return listener;
    }

    static void Write(HttpListenerContext context, byte[] body)
    {
        // A chunked response gets no length. HEAD requests receive the headers, including the
        // length, but no body, which is what the status query's HEAD reads.
        if (!context.Response.SendChunked) context.Response.ContentLength64 = body.Length;
        if (context.Request.HttpMethod != "HEAD") context.Response.OutputStream.Write(body, 0, body.Length);
    }
}

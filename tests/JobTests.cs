/*
 * Integration tests that run whole jobs of the app against the fixture's test server at Fx.Base:
 * loading the catalogue, installing, upgrading, uninstalling, downloading resources, listing and
 * searching cards, showing details, checking for a newer version and handling a failed download.
 * Each test works through shared singletons such as ServerFileConfig, FileManager,
 * LocalFileDBHelper and RouterManager, and unsubscribes its event handlers in finally so later
 * tests see no stale handlers. UI objects are built and clicked through Fx.Ui, and background work
 * is awaited by polling a condition with AppFixture.WaitUntil. The Find and Card helpers locate
 * controls by name; a card is the child of flowLayoutPanel1 whose lbName text matches.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using IxsaRio;
using IxsaRio.Page;
using IxsaRio.ServerFile;
using IxsaRio.Test;
using IxsaRio.Utils;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

/// <summary>
/// 每个测试走程序的一项工作，经由程序自己把各部分接起来的方式（FileManager、ServerFileConfig、页面和卡片、RouterManager）
/// </summary>
public class JobTests : AppTest
{
    public JobTests(AppFixture fx) : base(fx) { }

    [Fact]
    public async Task CatalogueLoadsEveryCategoryAndFallsBackToTheCachedCopyWhenTheServerIsGone()
    {
        // The expected lists are read straight from the server's info JSON, the same source the
        // app loads, so the comparison does not depend on fixed test data.
        var json = JObject.Parse(new WebClient { Encoding = Encoding.UTF8 }.DownloadString(Fx.InfoUrl));
        int completed = 0;
        Action onCompleted = () => completed++;
        // Counts raises of the completed event, so each load, whether or not the server answers,
        // is shown to finish exactly once.
        ServerFileConfig.Instance.GetServerFileConfigCompleted += onCompleted;
        try
        {
            await Fx.LoadCatalogue();
            AssertCatalogue(json);
            Assert.Equal(1, completed);

            // Nothing listens on a fresh free port, so this load cannot reach a server. The
            // catalogue must still equal the earlier JSON, which means it comes from the cached
            // copy, and the completed event still fires, bringing the count to 2.
            await Fx.LoadCatalogue("http://127.0.0.1:" + AppFixture.FreePort() + "/index/info");
            AssertCatalogue(json);
            Assert.Equal(2, completed);
        }
        finally
        {
            // The ServerFileConfig instance is shared by all tests, so the handler must come off
            // even when an assertion fails.
            ServerFileConfig.Instance.GetServerFileConfigCompleted -= onCompleted;
        }
    }

    /// <summary>
    /// Compares every category list of the loaded catalogue with the JSON array under its key, in
    /// order, by file name and by download address. A key missing from the JSON counts as an empty
    /// array. Servers are compared by count only.
    /// </summary>
    static void AssertCatalogue(JObject json)
    {
        var db = Catalogue;
        var lists = new Dictionary<string, IEnumerable<IDownloadableFile>>
        {
            ["分析软件"] = db.AnalysisSoftware, ["辅助工具"] = db.Tools, ["插件"] = db.Plugins, ["采集软件"] = db.CaptureSoftware,
            ["检测标准"] = db.Standards, ["测试数据"] = db.TestData, ["操作手册"] = db.Manuals,
        };
        foreach (var pair in lists)
        {
            var entries = json[pair.Key] ?? new JArray();
            Assert.Equal(entries.Select(e => (string)e["文件名称"]), pair.Value.Select(f => f.FileName));
            Assert.Equal(entries.Select(e => (string)e["下载地址"]), pair.Value.Select(f => f.DownloadAddress));
        }
        Assert.Equal(json["服务器"]?.Count() ?? 0, db.Servers.Count);
    }

    [Fact]
    public async Task InstallingAnalysisSoftwareDownloadsRecordsUnzipsAndMarksItInstalled()
    {
        await Fx.LoadCatalogue();
        var sw = Catalogue.AnalysisSoftware[0];
        var downloads = new ConcurrentQueue<DownloadStatusChangedEventArgs>();
        var installs = new ConcurrentQueue<InstallProgressEventArgs>();
        EventHandler<DownloadStatusChangedEventArgs> onDownload = (s, e) => downloads.Enqueue(e);
        EventHandler<InstallProgressEventArgs> onInstall = (s, e) => installs.Enqueue(e);
        FileManager.Instance.StatusChanged += onDownload;
        FileManager.Instance.InstallStatusChanged += onInstall;
        try
        {
            // Only the start runs through Fx.Ui. Downloading, recording, unzipping and installing
            // continue in the background, so the test polls until an install Finished event has
            // arrived and the database record reports Installed.
            Fx.Ui(() => FileManager.Instance.DownloadFile(sw.FileType, sw, GlobalConfig.DownloadPath));
            AppFixture.WaitUntil(() => installs.Any(e => e.Status == InstallStatus.Finished)
                && LocalFileDBHelper.Instance.GetAnalysisFile(sw.SoftwareName)?.Installed == true);
        }
        finally
        {
            FileManager.Instance.StatusChanged -= onDownload;
            FileManager.Instance.InstallStatusChanged -= onInstall;
        }

        // Once Downloading progress events are filtered out, exactly Completed and then
        // MoveCompleted may remain, in that order. Any Error or repeated status fails the test.
        Assert.Equal(new List<DownloadStatus> { DownloadStatus.Completed, DownloadStatus.MoveCompleted },
            downloads.Select(e => e.Status).Where(s => s != DownloadStatus.Downloading).ToList());
        // Every status event, including the final ones, must carry a positive progress value.
        Assert.True(downloads.All(e => e.Progress > 0));
        Assert.DoesNotContain(installs, e => e.Status == InstallStatus.Failed);
        var file = LocalFileDBHelper.Instance.GetAnalysisFile(sw.SoftwareName);
        Assert.Equal(sw.Version, file.SoftwareVersion);
        Assert.True(File.Exists(file.DownloadPath));
        // The install folder is AppPackagePath joined with the software name, and the unpacked
        // folder must contain the executable named by the catalogue.
        Assert.Equal(Path.Combine(GlobalConfig.AppPackagePath, sw.SoftwareName), file.InstallPath);
        Assert.True(File.Exists(Path.Combine(file.InstallPath, sw.ExeName)));
        // With the catalogue's own version now recorded locally, CheckUpdate must report that no
        // update is needed.
        Assert.Equal(UpdateType.NoUpdate, FileManager.Instance.CheckUpdate(Catalogue, sw.FileName));
    }

    [Fact]
    public async Task NewerCatalogueVersionIsListedOnTheUpgradePageAndCountedOnTheBadge()
    {
        await Fx.LoadCatalogue();
        var sw = Catalogue.AnalysisSoftware[0];
        // A local record with version 0.1.0 makes the catalogue version count as newer.
        RecordInstalled(sw, "0.1.0");
        Assert.Equal(UpdateType.VersionUpdate, FileManager.Instance.CheckUpdate(Catalogue, sw.FileName));

        string badge = null;
        Action<string> onBadge = count => badge = count;
        RouterManager.Instance.UpgradeBadgeHander += onBadge;
        try
        {
            // The page is created before the load, so it is the load's completion that fills the
            // page and raises the badge.
            var page = Fx.Ui(() => new panelUpgrade());
            // 页面在目录加载完成时列出待升级的软件
            await Fx.LoadCatalogue();
            Assert.Equal(new[] { sw.FileName }, Fx.Ui(() => Cards(page)));
            // The badge handler receives the count of upgradable entries as a string.
            Assert.Equal("1", badge);
            // 刷新换下的旧卡片被释放
            var card = Fx.Ui(() => Card(page, sw.FileName));
            // RefreshData rebuilds the cards, so the card captured before the refresh must have
            // been disposed.
            Fx.Ui(() => page.RefreshData());
            Assert.True(card.IsDisposed);
        }
        finally
        {
            RouterManager.Instance.UpgradeBadgeHander -= onBadge;
        }
    }

    [Fact]
    public async Task UninstallingFromTheUninstallCardRemovesTheFilesAndClearsInstalled()
    {
        await Fx.LoadCatalogue();
        var sw = Catalogue.AnalysisSoftware[0];
        var file = RecordInstalled(sw, sw.Version);
        string dir = file.InstallPath;
        // A nested, non-empty data folder means the uninstall has to remove a whole directory
        // tree, not just an empty folder.
        File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(dir, "data")).FullName, "a.dat"), "");

        // Confirmation dialogs answer yes, so the click proceeds without anyone at the keyboard.
        Fx.ConfirmDialogs = true;
        Fx.Ui(() => AppFixture.Click(Card(new panelUninstall(), sw.SoftwareName).Controls.Find("btnAction", true)[0]));
        AppFixture.WaitUntil(() => !Directory.Exists(dir));

        var record = LocalFileDBHelper.Instance.GetAnalysisFile(sw.SoftwareName);
        // The record is fetched once and then polled, so the uninstall must clear Installed on
        // that same object.
        AppFixture.WaitUntil(() => !record.Installed);
        Assert.Null(record.InstallPath);
    }

    [Fact]
    public async Task UninstallingAToolClearsItAndAFailedUninstallIsNotReportedFinished()
    {
        await Fx.LoadCatalogue();
        // Builds a local tool record from the first catalogue tool and marks it installed in a new
        // folder under the test directory.
        var tool = (ToolFile)new ToolFile().ByDownloadFile(Catalogue.Tools[0], new SoftwareConverterArg());
        tool.Installed = true;
        string dir = tool.InstallPath = Directory.CreateDirectory(Path.Combine(Dir, "装好的", tool.SoftwareName)).FullName;
        LocalFileDBHelper.Instance.AddFileData(tool);
        var guided = RecordInstalled(Catalogue.AnalysisSoftware[0], "0.1.0");
        // The Guided install type marks this second record as one the uninstall must refuse.
        guided.InstallType = InstallTypeEnum.Guided;
        var installs = new ConcurrentQueue<InstallProgressEventArgs>();
        EventHandler<InstallProgressEventArgs> onInstall = (s, e) => installs.Enqueue(e);
        FileManager.Instance.InstallStatusChanged += onInstall;
        try
        {
            // UiAsync awaits the uninstall task, so the checks below run after it has finished.
            await Fx.UiAsync(() => FileManager.Instance.UninstallSoftware(tool));
            Assert.False(Directory.Exists(dir));
            Assert.False(LocalFileDBHelper.Instance.GetToolFile(tool.SoftwareName).Installed);
            Assert.DoesNotContain(installs, e => e.Status == InstallStatus.Failed);

            // 引导式安装不支持卸载：只报失败
            installs = new ConcurrentQueue<InstallProgressEventArgs>();
            await Fx.UiAsync(() => FileManager.Instance.UninstallSoftware(guided));
            Assert.Contains(installs, e => e.Status == InstallStatus.Failed);
            Assert.DoesNotContain(installs, e => e.Status == InstallStatus.Finished);
        }
        finally
        {
            FileManager.Instance.InstallStatusChanged -= onInstall;
        }
    }

    [Fact]
    public async Task DownloadingResourcesFromTheirCardsRecordsEachWithItsFile()
    {
        await Fx.LoadCatalogue();
        var types = new[] { FileType.Plugin, FileType.Standard, FileType.TestData, FileType.Manual };
        int moved = 0;
        // Status events arrive from background threads, hence the Interlocked counter.
        EventHandler<DownloadStatusChangedEventArgs> onDownload = (s, e) => { if (e.Status == DownloadStatus.MoveCompleted) Interlocked.Increment(ref moved); };
        FileManager.Instance.StatusChanged += onDownload;
        List<AssetsFilePage> pages;
        try
        {
            // For each type, builds an AssetsFilePage, loads it with an empty filter and clicks
            // the first action button found. That button belongs to the first entry of that type,
            // so one file per type is downloaded.
            pages = Fx.Ui(() => types.Select(type =>
            {
                var page = new AssetsFilePage { FileType = type };
                page.ReloadData("");
                AppFixture.Click(page.Controls.Find("btnAction", true)[0]);
                return page;
            }).ToList());
            // Waits until all four downloads have reached MoveCompleted.
            AppFixture.WaitUntil(() => moved == types.Length);
        }
        finally
        {
            FileManager.Instance.StatusChanged -= onDownload;
        }

        var db = LocalFileDBHelper.Instance;
        var served = new IDownloadableFile[] { Catalogue.Plugins[0], Catalogue.Standards[0], Catalogue.TestData[0], Catalogue.Manuals[0] };
        // Single requires each list to hold exactly one record, the file just downloaded.
        var recorded = new FileItem[] { db.GetPluginFileList().Single(), db.GetStatndrdFileList().Single(), db.GetTestDataFileList().Single(), db.GetManualFileList().Single() };
        for (int i = 0; i < types.Length; i++)
        {
            Assert.Equal(served[i].FileName, recorded[i].FileName);
            // The stored file must equal, byte for byte, a fresh download of the same address.
            Assert.Equal(new WebClient().DownloadData(served[i].DownloadAddress), File.ReadAllBytes(recorded[i].DownloadPath));
        }
        // 卡片认出已下载的文件，按钮从“下载”变成“打开”
        Fx.Ui(() => pages.ForEach(page => page.RefreshData()));
        Assert.All(pages, page => Assert.Equal("打开", Fx.Ui(() => page.Controls.Find("btnAction", true)[0].Text)));
    }

    [Fact]
    public async Task ListPagesAndTabsShowTheirEntriesAsCardsAndSearchNarrowsThem()
    {
        await Fx.LoadCatalogue();
        foreach (var sw in Catalogue.AnalysisSoftware) RecordInstalled(sw, sw.Version);
        var installed = Catalogue.AnalysisSoftware.Select(s => s.SoftwareName).ToList();
        Fx.Ui(() =>
        {
            var download = new panelSoftwareDownload();
            // Each list page must show its entries in catalogue order and narrow them when
            // searched. The installed pages list software names, while the download page lists
            // file names.
            Check(download, download.ReloadData, Catalogue.AnalysisSoftware.Select(s => s.FileName));
            var mine = new panelMySoftware();
            Check(mine, mine.ReloadData, installed);
            var uninstall = new panelUninstall();
            Check(uninstall, uninstall.ReloadData, installed);
            var tools = new PanelToolBox();
            Check(tools, tools.ReloadData, Catalogue.Tools.Select(s => s.SoftwareName));

            // The assets panel is shown inside a form. Each tab is selected in turn, and its page
            // is checked against the catalogue list at the same index.
            using (var form = new Form())
            {
                var assets = new panelAssetsDownload();
                form.Controls.Add(assets);
                form.Show();
                var tabs = (AntdUI.Tabs)assets.Controls.Find("tabControl", true)[0];
                var lists = new IEnumerable<IDownloadableFile>[] { Catalogue.CaptureSoftware, Catalogue.Plugins, Catalogue.Standards, Catalogue.TestData, Catalogue.Manuals };
                for (int i = 0; i < lists.Length; i++)
                {
                    tabs.SelectedIndex = i;
                    Check(tabs.Pages[i], assets.ReloadData, lists[i].Select(f => f.FileName));
                }
            }

            // 详情页的资源对话框只列所属软件是这个软件的资源
            foreach (var sw in installed)
            {
                var dialog = new PanelDetailResourceDialog(FileType.TestData, sw);
                // The dialog for a piece of software lists only the test data whose RelationConfig
                // holds a tag with that software's name.
                Assert.Equal(Catalogue.TestData.Where(f => f.RelationConfig.Any(t => t.TagText == sw)).Select(f => f.FileName), Cards(dialog));
            }
            var standards = new PanelDetailResourceDialog(FileType.Standard, installed[0]);
            Check(standards, standards.ReloadData, Catalogue.Standards.Where(f => f.RelationConfig.Any(t => t.TagText == installed[0])).Select(f => f.FileName));
        });
    }

    /// <summary>
    /// Reloads the page three times. An empty filter must show every entry in order. The first
    /// entry's name must show exactly the entries containing it; for example, entries A, AB and C
    /// filtered by A give A and AB. A name that matches nothing must show no cards. Entries must
    /// not be empty, because names[0] is read.
    /// </summary>
    static void Check(Control page, Action<string> reload, IEnumerable<string> entries)
    {
        var names = entries.ToList();
        reload("");
        Assert.Equal(names, Cards(page));
        reload(names[0]);
        Assert.Equal(names.Where(n => n.Contains(names[0])), Cards(page));
        reload("无此名称");
        Assert.Empty(Cards(page));
    }

    [Fact]
    public async Task DetailPageShowsTheChosenSoftwareItsHistoryAndItsActionState()
    {
        await Fx.LoadCatalogue();
        var sw = Catalogue.AnalysisSoftware[0];
        // Kept outside the UI block so finally can unsubscribe the same delegate.
        Action<string> show = null;
        try
        {
            Fx.Ui(() =>
            {
                var detail = new PanelDetail();
                // The detail page's loader is subscribed to RouterManager, so clicking a card on
                // the download list sends the chosen software to it.
                show = detail.LoadServerFilesToView;
                RouterManager.Instance.DetailPanelHandler += show;
                var list = new panelSoftwareDownload();
                list.ReloadData("");
                AppFixture.Click(Card(list, sw.FileName));

                Assert.Equal(sw.SoftwareName, Find(detail, "lbName").Text);
                // The version label is the update time and the version joined by two spaces, a bar
                // and two spaces.
                Assert.Equal(sw.UpdateTime + "  |  " + sw.Version, Find(detail, "lbVersion").Text);
                var table = (AntdUI.Table)Find(detail, "table1");
                Assert.NotEmpty(sw.HistoryVersionList);
                // The table must show the software's own history list instance, and every column
                // key must name a HistoryVersion property.
                Assert.Same(sw.HistoryVersionList, table.DataSource);
                Assert.All(table.Columns, column => Assert.NotNull(typeof(HistoryVersion).GetProperty(column.Key)));

                // The action text follows the local record: none gives 安装, an older version gives
                // 更新, and the same version gives 运行.
                Assert.Equal("安装", Find(detail, "btnAction").Text);
                var file = RecordInstalled(sw, "0.1.0");
                detail.ReloadData("");
                Assert.Equal("更新", Find(detail, "btnAction").Text);
                // The record is changed in place and then reloaded, which shows the page reads the
                // current record on each reload.
                file.SoftwareVersion = sw.Version;
                detail.ReloadData("");
                Assert.Equal("运行", Find(detail, "btnAction").Text);
            });
        }
        finally
        {
            RouterManager.Instance.DetailPanelHandler -= show;
        }
    }

    [Fact]
    public void VersionCheckReadsTheServersNewestVersion()
    {
        string newest = (string)JObject.Parse(new WebClient().DownloadString(Fx.Base + "/index/config"))["Version"];
        // 版本地址是程序里的常量（updates.example:50800）：登记这个前缀，把请求送到替身服务器，不靠 /etc/hosts
        var requests = new ConcurrentQueue<Uri>();
        WebRequest.RegisterPrefix("http://updates.example:50800/", new Redirect(Fx.Base, requests));
        Assert.Equal(newest, Fx.Ui(() => ServiceAPI.GetNewestVersion())?.Version);
        // Exactly one request was made, for /index/config under the registered prefix, which shows
        // the version is read only from that constant address.
        Assert.Equal(new[] { new Uri("http://updates.example:50800/index/config") }, requests);
    }

    class Redirect : IWebRequestCreate
    {
        readonly string target;
        readonly ConcurrentQueue<Uri> requests;
        public Redirect(string target, ConcurrentQueue<Uri> requests) { this.target = target; this.requests = requests; }

        public WebRequest Create(Uri uri)
        {
            requests.Enqueue(uri);
            return WebRequest.CreateDefault(new Uri(target + uri.PathAndQuery));
        }
    }

    [Fact]
    public async Task DownloadFailingAfterItsRetriesEndsInErrorAndLeavesTheDatabaseUnchanged()
    {
        await Fx.LoadCatalogue();
        // Records one installed entry so that the saved database being compared is not empty.
        RecordInstalled(Catalogue.AnalysisSoftware[1], "0.1.0");
        // A JSON round trip makes an independent copy, so changing its address leaves the
        // catalogue entry untouched.
        var sw = JsonConvert.DeserializeObject<AnalysisSoftware>(JsonConvert.SerializeObject(Catalogue.AnalysisSoftware[0]));
        sw.DownloadAddress = Fx.Base + "/files/missing.zip";
        string before = Path.Combine(Dir, "before.dbs"), after = Path.Combine(Dir, "after.dbs");
        // Snapshot of the database taken before the failing download, for a text comparison
        // afterwards.
        LocalFileDBHelper.Instance.Save(before);

        var statuses = new ConcurrentQueue<DownloadStatus>();
        EventHandler<DownloadStatusChangedEventArgs> onDownload = (s, e) => statuses.Enqueue(e.Status);
        FileManager.Instance.StatusChanged += onDownload;
        try
        {
            Fx.Ui(() => FileManager.Instance.DownloadFile(sw.FileType, sw, GlobalConfig.DownloadPath));
            // The file is queued as soon as DownloadFile returns, before any transfer happens.
            Assert.True(FileManager.Instance.IsFileInDownloadQueue(sw.FileName));
            AppFixture.WaitUntil(() => statuses.Contains(DownloadStatus.Error));
        }
        finally
        {
            FileManager.Instance.StatusChanged -= onDownload;
        }

        // The failed download must report a single Error, with no Downloading or Completed events
        // before it.
        Assert.Equal(new List<DownloadStatus> { DownloadStatus.Error }, statuses.ToList());
        Assert.False(FileManager.Instance.IsFileInDownloadQueue(sw.FileName));
        LocalFileDBHelper.Instance.Save(after);
        // Comparing the saved text shows that the failure neither added nor changed any record.
        Assert.Equal(File.ReadAllText(before), File.ReadAllText(after));
    }

    static Control Find(Control parent, string name) => parent.Controls.Find(name, true)[0];

    /// <summary>
    /// Single fails the test when no card, or more than one card, has the given name.
    /// </summary>
    static Control Card(Control page, string name) =>
        Find(page, "flowLayoutPanel1").Controls.Cast<Control>().Single(card => Find(card, "lbName").Text == name);
}

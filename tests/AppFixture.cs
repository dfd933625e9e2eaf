using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using IxsaRio;
using IxsaRio.ServerFile;
using IxsaRio.Test;
using Xunit;

// 程序的单例（ServerFileConfig、FileManager、LocalFileDBHelper）全进程共用，所有测试放进一个集合，依次运行
[CollectionDefinition("app")]
public class AppCollection : ICollectionFixture<AppFixture> { }

/// <summary>
/// 整个测试运行共用：临时工作目录、stubs/server 的替身服务器（127.0.0.1 的空闲端口）、
/// 一个带消息循环的界面线程（控件都在这里创建），以及替测试关掉模态提示框的定时器。
/// </summary>
public class AppFixture : IDisposable
{
    /// <summary>
    /// The GUID suffix gives each test run its own folder under the system temp path.
    /// </summary>
    public readonly string Root = Path.Combine(Path.GetTempPath(), "ixsario-tests-" + Guid.NewGuid().ToString("N"));
    public readonly int Port = FreePort();
    public string Base => "http://127.0.0.1:" + Port;
    public string InfoUrl => Base + "/index/info";
    /// <summary>为 true 时确认框点“确定”，否则关掉</summary>
    public volatile bool ConfirmDialogs;

    readonly Process server;
    Form host;

    public AppFixture()
    {
        Directory.CreateDirectory(Root);
        // 程序把状态文件（DownloadStates.json、默认路径的本地数据库）写在当前目录下
        Environment.CurrentDirectory = Root;
        LogHelper.LogDirectory = Path.Combine(Root, "Logs");

        // 测试程序集在 tests/bin/<配置>/net48，替身服务器在 stubs/server/bin/<配置>/net48
        var bin = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'));
        // Example: with a base of tests/bin/Debug/net48, bin.Parent.Name is Debug. The four ".."
        // steps climb from net48 to the repository root, giving
        // stubs/server/bin/Debug/net48/StubServer.exe.
        string exe = Path.GetFullPath(Path.Combine(bin.FullName, "../../../../stubs/server/bin", bin.Parent.Name, "net48/StubServer.exe"));
        bool mono = Type.GetType("Mono.Runtime") != null;
        // Under Mono the exe is run through the mono command, with its quoted path placed ahead of
        // the port argument.
        server = Process.Start(new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + Port)
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
        });
        // Redirected output has to be read, or the pipe fills up and the server blocks when it
        // writes its per-request log line. The empty handler just drains it.
        server.OutputDataReceived += (s, e) => { };
        server.BeginOutputReadLine();
        // Polls every 50 ms for up to 20 s. A WebException while the server is not yet listening
        // counts as "not ready", and a timeout throws out of the constructor.
        WaitUntil(() => { try { new WebClient().DownloadString(Base + "/index/config"); return true; } catch (WebException) { return false; } }, 20);

        var ready = new ManualResetEventSlim();
        var ui = new Thread(() =>
        {
            host = new Form();
            // Reading Handle creates the window handle on this thread, so Invoke and BeginInvoke
            // on host work even though the form is never shown.
            var handle = host.Handle;
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) => AnswerDialogs();
            timer.Start();
            ready.Set();
            // Runs with no main form until Dispose posts Application.ExitThread.
            Application.Run();
        });
        ui.SetApartmentState(ApartmentState.STA);
        // A background thread does not keep the test process alive after the tests end.
        ui.IsBackground = true;
        ui.Start();
        // Waits until host exists, so Ui can be called as soon as the constructor returns.
        ready.Wait();
    }

    void AnswerDialogs()
    {
        // ToList takes a copy, because Close removes forms from OpenForms while the loop is
        // running.
        foreach (var form in Application.OpenForms.OfType<Form>().Where(f => f is CommonTipsDialog || f is CommonConfirmDialog).ToList())
        {
            Console.WriteLine("提示框：" + form.Controls.Find("lbMessage", true).FirstOrDefault()?.Text);
            if (ConfirmDialogs && form is CommonConfirmDialog)
                Click(form.Controls.Find("btnConfirm", true)[0]);
            else
                form.Close();
        }
    }

    /// <summary>在界面线程上运行</summary>
    public T Ui<T>(Func<T> func) => (T)host.Invoke(func);
    public void Ui(Action action) => host.Invoke(action);

    /// <summary>在界面线程上运行异步操作，await 之后的部分也回到界面线程（如程序里一样）</summary>
    public Task UiAsync(Func<Task> func)
    {
        // RunContinuationsAsynchronously stops a test awaiting this task from running inline on
        // the UI thread when SetResult is called there.
        var done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        host.BeginInvoke(new Action(async () =>
        {
            // Failures are moved into the returned task, because an exception escaping this async
            // Action would never reach the caller.
            try { await func(); done.SetResult(true); }
            catch (Exception ex) { done.SetException(ex); }
        }));
        return done.Task;
    }

    public Task LoadCatalogue(string url = null) => UiAsync(() => ServerFileConfig.Instance.LoadNetworkConfig(url ?? InfoUrl));

    /// <summary>触发控件的 Click 事件，如同用户点击</summary>
    public static void Click(Control control) =>
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });

    /// <summary>
    /// Checks at once and then every 50 ms. It returns as soon as the condition holds and throws
    /// TimeoutException once the given number of seconds has passed.
    /// </summary>
    public static void WaitUntil(Func<bool> condition, int seconds = 30)
    {
        var watch = Stopwatch.StartNew();
        while (!condition())
        {
            if (watch.Elapsed.TotalSeconds > seconds) throw new TimeoutException("等待超时");
            Thread.Sleep(50);
        }
    }

    /// <summary>
    /// Binding port 0 lets the OS choose a free port. Reading LocalEndpoint reveals that port, and
    /// stopping the listener releases it so the server process can bind it.
    /// </summary>
    public static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public void Dispose()
    {
        // BeginInvoke posts the exit without waiting for the message loop to finish.
        host.BeginInvoke(new Action(Application.ExitThread));
        server.Kill();
        // 后台线程（安装收尾、下载状态）可能还在写，删不掉时稍等再删一次
        for (int i = 0; i < 2 && Directory.Exists(Root); i++)
        {
            try { Directory.Delete(Root, true); } catch (IOException) { Thread.Sleep(500); }
        }
    }
}

/// <summary>
/// 每个测试自己的下载、安装、数据目录和一个空的本地数据库
/// </summary>
[Collection("app")]
public abstract class AppTest
{
    protected readonly AppFixture Fx;
    protected readonly string Dir;

    protected AppTest(AppFixture fx)
    {
        Fx = fx;
        // Stops a confirm setting from an earlier test from carrying over into this one.
        fx.ConfirmDialogs = false;
        Dir = Path.Combine(fx.Root, Guid.NewGuid().ToString("N"));
        // Only the data folder is created here; the download and package paths are just assigned.
        GlobalConfig.AppDataPath = Directory.CreateDirectory(Path.Combine(Dir, "data")).FullName;
        GlobalConfig.DownloadPath = Path.Combine(Dir, "下载");
        GlobalConfig.AppPackagePath = Path.Combine(Dir, "软件安装包");
        LocalFileDBHelper.Instance.ReLoader(Path.Combine(Dir, "none.dbs"));
    }

    /// <summary>
    /// Reads whatever the last LoadCatalogue call put into the shared ServerFileConfig singleton.
    /// </summary>
    protected static ServerFileConfigData Catalogue => ServerFileConfig.Instance.Database;

    /// <summary>把目录里的分析软件记成已装好的某个版本（安装目录里放一个执行文件）</summary>
    protected AnalysisSoftwareFile RecordInstalled(AnalysisSoftware sw, string version)
    {
        // The record is built from the catalogue entry with a default SoftwareConverterArg. It is
        // then given the version, marked installed and pointed at Dir/装好的/<SoftwareName>, which
        // holds an empty file named after ExeName.
        var file = (AnalysisSoftwareFile)new AnalysisSoftwareFile().ByDownloadFile(sw, new SoftwareConverterArg());
        file.SoftwareVersion = version;
        file.Installed = true;
        file.InstallPath = Directory.CreateDirectory(Path.Combine(Dir, "装好的", sw.SoftwareName)).FullName;
        File.WriteAllText(Path.Combine(file.InstallPath, sw.ExeName), "");
        LocalFileDBHelper.Instance.AddFileData(file, true);
        return file;
    }

    /// <summary>列表页里的卡片名称（卡片上的 lbName）</summary>
    protected static List<string> Cards(Control page) =>
        page.Controls.Find("flowLayoutPanel1", true).Single().Controls.Cast<Control>()
            .Select(card => card.Controls.Find("lbName", true)[0].Text).ToList();
}

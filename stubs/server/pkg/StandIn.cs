// 代替软件包里的分析软件/工具程序：被“运行”启动后打印一行、在自己目录的 started.log 里记一行，并显示一个 5 秒后自动关闭的窗口。
using System;
using System.IO;
using System.Windows.Forms;

static class StandIn
{
    [STAThread]
    static void Main(string[] args)
    {
        string exe = typeof(StandIn).Assembly.Location;
        string line = Path.GetFileName(exe) + " 已启动 " + string.Join(" ", args);
        Console.WriteLine(line);
        File.AppendAllText(Path.Combine(Path.GetDirectoryName(exe), "started.log"), line + Environment.NewLine);
        var form = new Form { Text = line, Width = 420, Height = 120 };
        form.Controls.Add(new Label { Text = line, Dock = DockStyle.Fill });
        var timer = new Timer { Interval = 5000, Enabled = true };
        timer.Tick += (s, e) => form.Close();
        Application.Run(form);
    }
}

/*
 * Entry point: allows a single running instance through a named mutex, installs the bundled font,
 * shows the splash modally and then runs the main window.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using IxsaRio.Test;

namespace IxsaRio
{
    static class Program
    {
        /// <summary>
        /// The static field keeps the mutex alive for the whole process.
        /// </summary>
        static Mutex mutex = new Mutex(true, "{Global_IxsaRio_SingleInstance_2025}");

        [STAThread]
        static void Main()
        {
            // Another instance holding the mutex makes the zero-timeout wait fail at once.
            if (!mutex.WaitOne(TimeSpan.Zero, true))
            {
                MessageBox.Show("软件管家程序已运行");
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            string fontPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources\\Fonts\\HarmonyOS_Sans_SC_Regular.ttf");

            FontManager.InstallFont(fontPath);

            // 启动闪屏（弹窗）
            using (SplashForm splash = new SplashForm())
            {
                splash.ShowDialog();
            }

            Application.Run(new TORBEVELMain());
        }
        //下载进度输出，url为正在下载的文件
        static void ProgressReporter(string url, double progress)
        {
            // 提取文件名（可选，增强可读性）
            string fileName = Path.GetFileName(url);
            // progress is already a percentage; for example, 45.678 prints as "45.68%".
            Console.WriteLine($"[{DateTime.Now:HH:mm:ss}] {fileName} 进度: {progress:F2}%");
        }

    }

}

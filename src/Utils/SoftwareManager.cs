/*
 * Runs installers and uninstallers through the shell and judges their outcome by the machine-wide
 * Uninstall registry entries, which GetUninstallPath searches by display name. InstallSoftware
 * succeeds when an entry matching RegeditKeyword exists after the installer exits, and passes on
 * its uninstall command. UninstallSoftware runs that command and succeeds once the entry
 * disappears. Results arrive through callbacks, either from the process Exited event or at once if
 * starting the process throws.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace IxsaRio.Utils
{
    class SoftwareManager
    {
        public class SoftwareInfo
        {
            public string PackagePath { get; set; }
            public string ExeName { get; set; }
            public string RegeditKeyword { get; set; }
        }

        // 安装回调，附带卸载路径
        public delegate void InstallCallback(bool success, string uninstallPath);

        public delegate void UninstallCallback(bool success);

        public static void InstallSoftware(SoftwareInfo software, InstallCallback callback)
        {
            try
            {
                var psi = new ProcessStartInfo
                {
                    FileName = software.PackagePath,
                    UseShellExecute = true
                };

                // EnableRaisingEvents must be set for Exited to be raised; the method returns at
                // once and the callback comes later.
                var process = Process.Start(psi);
                process.EnableRaisingEvents = true;

                process.Exited += (sender, e) =>
                {
                    // The exit code is read before the process is disposed, because it cannot be
                    // read afterwards.
                    int code = process.ExitCode;
                    process.Dispose();
                    Console.WriteLine(" 安装器退出码:" + code);

                    // 明确处理退出码
                    if (code == 1 || code == 2) // 假设 1=用户取消 2=安装失败
                    {
                        callback?.Invoke(false, null);
                        return;
                    }


                    // 尝试获取卸载路径（无论退出码是否为0）
                    string uninstallPath = GetUninstallPath(software.RegeditKeyword);
                    // Any other exit code, including 0, counts as success only if a matching
                    // registry entry is found.
                    callback?.Invoke(!string.IsNullOrEmpty(uninstallPath), uninstallPath);
                };
            }
            catch
            {
                callback?.Invoke(false, null);
            }
        }

        public static void UninstallSoftware(SoftwareInfo software, UninstallCallback callback)
        {
            try
            {
                // 动态获取当前卸载路径
                string uninstallerPath = GetUninstallPath(software.RegeditKeyword);

                if (string.IsNullOrEmpty(uninstallerPath))
                {
                    callback?.Invoke(false);
                    return;
                }

                // 卸载命令可带参数（如 MsiExec.exe /X{…}，或带引号的路径加开关）：程序路径到下一个引号
                // （开头的引号已去掉）或 ".exe " 为止，其余作为参数
                int quote = uninstallerPath.IndexOf('"');
                // "MsiExec.exe /X{id}" has no quote and ".exe " at index 7, so end is 11, giving
                // FileName "MsiExec.exe" and Arguments "/X{id}". A quoted path with a switch, left
                // as uninst.exe" /S after trimming, splits at the quote. A bare path uses the
                // whole string.
                int exe = uninstallerPath.IndexOf(".exe ", StringComparison.OrdinalIgnoreCase);
                int end = quote >= 0 ? quote : exe >= 0 ? exe + 4 : uninstallerPath.Length;
                var psi = new ProcessStartInfo
                {
                    FileName = uninstallerPath.Substring(0, end),
                    Arguments = uninstallerPath.Substring(end).TrimStart('"').Trim(),
                    UseShellExecute = true
                };

                var process = Process.Start(psi);
                process.EnableRaisingEvents = true;

                // 在进程退出回调中添加检测逻辑
                process.Exited += (sender, e) =>
                {
                    process.Dispose();
                    // 最多等待120秒 (每0.5秒检查一次)
                    for (int i = 0; i < 240; i++) // 240 = 120秒 / 0.5秒
                    {
                        System.Threading.Thread.Sleep(500);
                        if (string.IsNullOrEmpty(GetUninstallPath(software.RegeditKeyword)))
                        {
                            callback?.Invoke(true);
                            return;
                        }
                    }

                    // 120秒后仍未检测到卸载完成
                    callback?.Invoke(false);
                };
            }
            catch
            {
                callback?.Invoke(false);
            }
        }

        /// <summary>
        /// Returns the UninstallString, with surrounding quotes removed, of a subkey whose
        /// DisplayName contains the keyword (ordinal, case-sensitive), or an empty string when none
        /// matches. regeditKeyword must not be null, since Contains would throw.
        /// </summary>
        public static string GetUninstallPath(string regeditKeyword)
        {
            string path = "";
            string[] uninstallPaths = new[]
            {
                @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall",
                @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall"
            };

            foreach (var uninstallPath in uninstallPaths)
            {
                using (var uninstallKey = Registry.LocalMachine.OpenSubKey(uninstallPath))
                {
                    if (uninstallKey == null) continue;

                    foreach (string subKeyName in uninstallKey.GetSubKeyNames())
                    {
                        using (var subKey = uninstallKey.OpenSubKey(subKeyName))
                        {
                            string displayName = subKey.GetValue("DisplayName") as string;
                            string uninstallString = subKey.GetValue("UninstallString") as string;

                            if (!string.IsNullOrEmpty(displayName) &&
                                !string.IsNullOrEmpty(uninstallString) &&
                                displayName.Contains(regeditKeyword))
                            {
                                // Removes the quotes around a path; arguments after a quoted path
                                // stay in the string, and UninstallSoftware splits them off.
                                path = uninstallString.Trim().Trim('"');
                                // The break ends only the subkey loop, so the WOW6432Node key is
                                // still searched and a match there replaces one found under the
                                // first key.
                                break;
                            }
                        }
                    }
                }
            }

            return path;
        }

        /// <summary>
        /// Compares only the file name without extension against process names, so any process with
        /// that name counts, whatever its path.
        /// </summary>
        public static bool IsProgramRunning(string exePath)
        {
            string processName = Path.GetFileNameWithoutExtension(exePath);
            Process[] processes = Process.GetProcessesByName(processName);
            return processes.Length > 0;
        }
    }
}

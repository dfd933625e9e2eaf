/*
 * Wraps Windows registry access. SetFileAssociation, GetAssociatedProgram and
 * RemoveFileAssociation use a two-key layout under HKEY_CLASSES_ROOT: the extension key's default
 * value names a ProgId, and the ProgId key holds the description, the shell open command and an
 * optional icon. Both writing methods finish with RefreshSystem, which tells the shell through
 * SHChangeNotify that associations changed. The general helpers take any base key; they throw only
 * when that key is null and turn every other failure into false, an empty list or the default
 * value.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace IxsaRio.Utils
{
    internal class RegistryHelper
    {
        // 关联操作相关常量
        private const string Command = @"shell\open\command";
        private const string DefaultIcon = "DefaultIcon";

        /// <summary>
        /// Used only by RefreshSystem. The nint parameters match the pointer-sized item arguments,
        /// which are passed as zero.
        /// </summary>
        [DllImport("Shell32.dll")]
        private static extern int SHChangeNotify(int eventId, int flags, nint item1, nint item2);

        // 文件关联管理方法
        public static bool SetFileAssociation(string extension, string programPath,
            string friendlyName = null, string description = null, string iconPath = null)
        {
            // 参数验证
            if (string.IsNullOrWhiteSpace(extension))
                throw new ArgumentException("文件扩展名不能为空", nameof(extension));

            // Validation runs before the try, so these three checks throw to the caller instead of
            // turning into a false result.
            if (string.IsNullOrWhiteSpace(programPath))
                throw new ArgumentException("程序路径不能为空", nameof(programPath));

            if (!System.IO.File.Exists(programPath))
                throw new System.IO.FileNotFoundException("指定的程序不存在", programPath);

            try
            {
                // Normalizing comes first because the ProgId and the default description are built
                // from the dotted form; "dat" becomes ".dat".
                extension = NormalizeExtension(extension);
                // For programPath C:\Tools\viewer.exe and extension .dat, the defaults are
                // friendlyName "viewer" and description "dat 文件", giving the ProgId "viewer.dat".
                friendlyName = friendlyName ?? System.IO.Path.GetFileNameWithoutExtension(programPath);
                description = description ?? $"{extension.TrimStart('.')} 文件";

                // 关联扩展名到程序
                using (var extKey = Registry.ClassesRoot.CreateSubKey(extension))
                {
                    // This default value must equal the key name created next, because
                    // GetAssociatedProgram and RemoveFileAssociation follow it to find the ProgId.
                    extKey.SetValue(null, $"{friendlyName}{extension}");

                    using (var appKey = Registry.ClassesRoot.CreateSubKey($"{friendlyName}{extension}"))
                    {
                        appKey.SetValue(null, description);

                        // 设置打开命令
                        using (var commandKey = appKey.CreateSubKey(Command))
                        {
                            // Quoting the path keeps spaces in it from splitting the command; the
                            // shell replaces %1 with the path of the file being opened.
                            commandKey.SetValue(null, $"\"{programPath}\" \"%1\"");
                        }

                        // 设置图标（可选）
                        if (!string.IsNullOrWhiteSpace(iconPath))
                        {
                            using (var iconKey = appKey.CreateSubKey(DefaultIcon))
                            {
                                iconKey.SetValue(null, iconPath);
                            }
                        }
                    }
                }

                // 刷新系统
                RefreshSystem();
                return true;
            }
            catch (Exception)
            {
                // Any registry failure, such as missing write rights, ends here. Keys written
                // before the failure stay in place.
                return false;
            }
        }

        /// <summary>
        /// 检查文件扩展名是否已关联
        /// </summary>
        public static bool IsFileExtensionAssociated(string extension)
        {
            if (string.IsNullOrWhiteSpace(extension))
                return false;

            extension = NormalizeExtension(extension);

            using (var key = Registry.ClassesRoot.OpenSubKey(extension))
            {
                // Only the key's existence counts; neither its default value nor any command is
                // checked.
                return key != null;
            }
        }

        /// <summary>
        /// 获取文件扩展名关联的程序路径
        /// </summary>
        public static string GetAssociatedProgram(string extension)
        {
            if (string.IsNullOrWhiteSpace(extension))
                return null;

            extension = NormalizeExtension(extension);

            try
            {
                string progId = null;
                using (var extKey = Registry.ClassesRoot.OpenSubKey(extension))
                {
                    // The ProgId is the extension key's default value. A missing key, or a value
                    // that is not a string, yields null.
                    progId = extKey?.GetValue(null) as string;
                }

                if (string.IsNullOrEmpty(progId))
                    return null;

                using (var commandKey = Registry.ClassesRoot.OpenSubKey($@"{progId}\{Command}"))
                {
                    var command = commandKey?.GetValue(null) as string;
                    if (command == null) return null;

                    // 解析命令字符串获取程序路径
                    var split = command.Split(new[] { '"' }, StringSplitOptions.RemoveEmptyEntries);
                    // Splits on quotes with empty parts removed. For the command "C:\a b\x.exe"
                    // "%1" the parts are C:\a b\x.exe, a space and %1, so the first part is the
                    // path. An unquoted command such as C:\x.exe %1 comes back whole, arguments
                    // included.
                    return split.Length > 0 ? split[0].Trim() : null;
                }
            }
            catch
            {
                // Access errors on either key also yield null.
                return null;
            }
        }

        /// <summary>
        /// 取消文件关联
        /// </summary>
        public static bool RemoveFileAssociation(string extension)
        {
            if (string.IsNullOrWhiteSpace(extension))
                return false;

            extension = NormalizeExtension(extension);

            try
            {
                // The ProgId must be read before the extension key is deleted, since it lives in
                // that key's default value.
                string progId = null;
                using (var extKey = Registry.ClassesRoot.OpenSubKey(extension))
                {
                    progId = extKey?.GetValue(null) as string;
                }

                // 删除扩展名关联
                Registry.ClassesRoot.DeleteSubKeyTree(extension, false);

                // 删除程序键
                if (!string.IsNullOrEmpty(progId))
                {
                    // Passing false ignores a missing tree. The ProgId key is removed no matter
                    // which program created it.
                    Registry.ClassesRoot.DeleteSubKeyTree(progId, false);
                }

                RefreshSystem();
                // Returns true even when nothing existed to delete.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 规范文件扩展名格式
        /// </summary>
        private static string NormalizeExtension(string extension)
        {
            // Only a leading dot is checked: "txt" gives ".txt", ".txt" is kept, and surrounding
            // whitespace is not trimmed.
            return extension.StartsWith(".") ? extension : $".{extension}";
        }

        // 注册表路径常量
        public static class RegistryPaths
        {
            /// <summary>
            /// Paths relative to a hive such as CurrentUser or LocalMachine, for use with the
            /// general helpers below.
            /// </summary>
            public const string Run = @"Software\Microsoft\Windows\CurrentVersion\Run";
            public const string RunOnce = @"Software\Microsoft\Windows\CurrentVersion\RunOnce";
            public const string Uninstall = @"Software\Microsoft\Windows\CurrentVersion\Uninstall";
            public const string Startup = @"Software\Microsoft\Windows\CurrentVersion\Explorer\StartupApproved\Run";

            /// <summary>
            /// Aliases of the Registry root keys, for passing as baseKey.
            /// </summary>
            public static readonly RegistryKey CurrentUser = Registry.CurrentUser;
            public static readonly RegistryKey LocalMachine = Registry.LocalMachine;
            public static readonly RegistryKey ClassesRoot = Registry.ClassesRoot;
            public static readonly RegistryKey Users = Registry.Users;
            public static readonly RegistryKey CurrentConfig = Registry.CurrentConfig;
        }

        // 通用注册表操作方法
        #region 通用操作

        /// <summary>
        /// 读取注册表值
        /// </summary>
        public static object ReadValue(RegistryKey baseKey, string subKeyPath, string valueName, object defaultValue = null)
        {
            // Only a null baseKey throws. A missing subkey, a missing value or an access error
            // returns defaultValue.
            if (baseKey == null) throw new ArgumentNullException(nameof(baseKey));

            try
            {
                using (var key = baseKey.OpenSubKey(subKeyPath))
                {
                    return key?.GetValue(valueName, defaultValue) ?? defaultValue;
                }
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// 写入注册表值
        /// </summary>
        public static bool WriteValue(RegistryKey baseKey, string subKeyPath,
            string valueName, object value,
            RegistryValueKind valueKind = RegistryValueKind.String)
        {
            if (baseKey == null) throw new ArgumentNullException(nameof(baseKey));

            try
            {
                // CreateSubKey opens the path for writing and creates any missing part of it.
                using (var key = baseKey.CreateSubKey(subKeyPath))
                {
                    // A value whose type does not fit valueKind makes SetValue throw, which ends
                    // in false.
                    key.SetValue(valueName, value, valueKind);
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 删除注册表值
        /// </summary>
        public static bool DeleteValue(RegistryKey baseKey, string subKeyPath, string valueName)
        {
            if (baseKey == null) throw new ArgumentNullException(nameof(baseKey));

            try
            {
                // Opened writable, since deleting a value needs write access.
                using (var key = baseKey.OpenSubKey(subKeyPath, true))
                {
                    if (key != null)
                    {
                        // With throwOnMissingValue set to false, a missing value still returns
                        // true; only a missing key gives false.
                        key.DeleteValue(valueName, false);
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 删除注册表键树
        /// </summary>
        public static bool DeleteSubKeyTree(RegistryKey baseKey, string subKeyPath)
        {
            if (baseKey == null) throw new ArgumentNullException(nameof(baseKey));

            try
            {
                // The single-argument overload throws when the path does not exist, so a missing
                // tree returns false here. RemoveFileAssociation instead uses the overload that
                // ignores a missing tree.
                baseKey.DeleteSubKeyTree(subKeyPath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 检查注册表键路径是否存在
        /// </summary>
        public static bool KeyExists(RegistryKey baseKey, string subKeyPath)
        {
            if (baseKey == null) throw new ArgumentNullException(nameof(baseKey));

            try
            {
                using (var key = baseKey.OpenSubKey(subKeyPath))
                {
                    // A path that exists but cannot be opened for reading also reports false,
                    // through the catch.
                    return key != null;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 获取子键名称列表
        /// </summary>
        public static IEnumerable<string> GetSubKeyNames(RegistryKey baseKey, string subKeyPath)
        {
            if (baseKey == null) throw new ArgumentNullException(nameof(baseKey));

            try
            {
                using (var key = baseKey.OpenSubKey(subKeyPath))
                {
                    // The names array is read before the key is disposed, so callers can enumerate
                    // the result after return. A missing key gives an empty sequence.
                    return key?.GetSubKeyNames() ?? Enumerable.Empty<string>();
                }
            }
            catch
            {
                return Enumerable.Empty<string>();
            }
        }

        /// <summary>
        /// 获取值名称列表
        /// </summary>
        public static IEnumerable<string> GetValueNames(RegistryKey baseKey, string subKeyPath)
        {
            if (baseKey == null) throw new ArgumentNullException(nameof(baseKey));

            try
            {
                using (var key = baseKey.OpenSubKey(subKeyPath))
                {
                    // Follows the same pattern as GetSubKeyNames, but returns the value names of
                    // the key.
                    return key?.GetValueNames() ?? Enumerable.Empty<string>();
                }
            }
            catch
            {
                return Enumerable.Empty<string>();
            }
        }

        #endregion

        /// <summary>
        /// 通知系统刷新文件关联
        /// </summary>
        public static void RefreshSystem()
        {
            // 0x08000000 = SHCNE_ASSOCCHANGED
            // 0x1000 = SHCNF_FLUSH
            SHChangeNotify(0x08000000, 0x1000, System.IntPtr.Zero, System.IntPtr.Zero);
        }
    }
}

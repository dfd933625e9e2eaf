/*
 * Reads and writes file-extension associations through RegistryHelper and the registry's classes
 * root. Extensions are upper-cased before use, and entries in GlobalConfig.ignoreExetenName are
 * skipped. Failures are logged to error.log and returned as false, null or -1 rather than thrown.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Linq;
using IxsaRio.Utils;

namespace IxsaRio
{
    // 文件类型注册器
    public class FileTypeRegister
    {
        //是否注册
        public static int FileTypeRegistered(string extendName)
        {
            // Returns -1 when the extension is not associated or any call throws. It returns 0
            // when the extension is associated but has no program, or the program path is not an
            // existing file, and 1 when the program file exists.
            try
            {
                extendName = extendName.ToUpper();
                // 调用API检查文件类型
                // 首先检查后缀是否已关联
                if (!RegistryHelper.IsFileExtensionAssociated(extendName))
                {
                    return -1; // 未注册过
                }

                // 获取关联的程序
                string associatedProgram = RegistryHelper.GetAssociatedProgram(extendName);

                // 如果没有关联程序，返回0（表示已注册但无默认程序）
                if (string.IsNullOrEmpty(associatedProgram))
                {
                    return 0;
                }

                // 检查是否是自定义程序（只要有关联就算是自定义的，除非是系统预定义的）
                bool isCustomProgram = File.Exists(associatedProgram);

                return isCustomProgram ? 1 : 0;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        private static string GetFileTypeName(string extendName)
        {
            // Drops the first character, so ".ABC" becomes "ABC"; an empty string throws, and the
            // caller's catch handles it.
            return extendName.Substring(1, extendName.Length - 1);
        }

        // 返回是否注册成功（忽略的后缀不注册，返回 false）
        public static bool RegisterFileType(FileTypeRegInfo regInfo, int result)
        {
            // Upper-cases ExtendName in place on the caller's object before the ignore check, so
            // ignore entries match only in upper case. A result of 0 deletes the association; any
            // other value sets it from ExePath, FriendlyName, Description and IconPath.
            try
            {
                regInfo.ExtendName = regInfo.ExtendName.ToUpper();
                if (GlobalConfig.ignoreExetenName.Contains(regInfo.ExtendName))
                    return false;
                if (result == 0)
                {
                    return DeleteRegister(regInfo.ExtendName);
                }
                return RegistryHelper.SetFileAssociation(regInfo.ExtendName, regInfo.ExePath, regInfo.FriendlyName, regInfo.Description, regInfo.IconPath);
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(ex, "error.log");
                return false;
            }
        }

        // 删除文件类型注册
        public static bool DeleteRegister(string extendName)
        {
            try
            {
                if (GlobalConfig.ignoreExetenName.Contains(extendName.ToUpper()))
                    return false;

                extendName = extendName.ToUpper();

                return RegistryHelper.RemoveFileAssociation(extendName);
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(ex, "error.log");
                return false;
            }
        }

        // 更新文件类型注册信息
        public static bool UpdateFileTypeRegInfo(FileTypeRegInfo regInfo)
        {
            try
            {
                regInfo.ExtendName = regInfo.ExtendName.ToUpper();
                // RegisterFileType upper-cases again and is always called with result 1 here, so
                // this sets the association rather than deleting it.
                return RegisterFileType(regInfo, 1);
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(ex, "error.log");
                return false;
            }
        }

        // 获取文件类型注册信息
        public static FileTypeRegInfo GetFileTypeRegInfo(string extendName)
        {
            // Returns null when the extension is unregistered, has no program, or reading fails.
            // The class key name is the extension without its dot followed by the extension
            // itself; for example, ".ABC" opens "ABC.ABC". Its default value becomes the
            // description and its DefaultIcon value the icon path; if the key is absent, only
            // ExePath is filled.
            try
            {
                extendName = extendName.ToUpper();
                if (FileTypeRegistered(extendName) == -1)
                    return null;

                string exePath = RegistryHelper.GetAssociatedProgram(extendName);
                if (string.IsNullOrEmpty(exePath))
                    return null;

                FileTypeRegInfo regInfo = new FileTypeRegInfo(extendName)
                {
                    ExePath = exePath
                };
                string fileType = GetFileTypeName(extendName);
                using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(fileType + extendName))
                {
                    if (key != null)
                    {
                        regInfo.Description = key.GetValue("")?.ToString();
                        using (RegistryKey iconKey = key.OpenSubKey(@"DefaultIcon"))
                        {
                            regInfo.IconPath = iconKey?.GetValue("")?.ToString();
                        }
                    }
                }
                return regInfo;
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(ex, "error.log");
            }
            return null;
        }
    }

    /// <summary>
    /// Plain carrier for one extension's association; FileManager's register methods leave
    /// FriendlyName and IconPath unset.
    /// </summary>
    public class FileTypeRegInfo
    {
        public string ExtendName { get; set; }
        public string Description { get; set; }
        public string IconPath { get; set; }
        public string ExePath { get; set; }
        public string FriendlyName { get; set; }

        public FileTypeRegInfo()
        {
        }

        public FileTypeRegInfo(string extendName)
        {
            ExtendName = extendName;
        }
    }
}

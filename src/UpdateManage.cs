/*
 * Builds the update list by comparing server entries for analysis software and tools against the
 * local file database by SoftwareName. Each server entry becomes an UpdateInfo marked NewInstall
 * if no usable local installation exists, VersionUpdate if the server version is higher, or
 * NoUpdate otherwise. Entries whose version strings cannot be parsed are left out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxsaRio.ServerFile;
using File = System.IO.File;
using Path = System.IO.Path;

namespace IxsaRio
{
    /// <summary>
    /// 读取本地文件库，和网络文件库（服务器serverfile.xml）进行对比
    /// 得出结论那些文件需要更新
    /// </summary>
    public class UpdateManager
    {
        private readonly LocalFileDBHelper localDB;
        private readonly ServerFileConfigData netConfig;
        public UpdateManager(LocalFileDBHelper local, ServerFileConfigData netcfg)
        {
            localDB = local;
            netConfig = netcfg;
        }

        /// <summary>
        /// Analysis entries come first, then tools, all appended to one shared list.
        /// </summary>
        public List<UpdateInfo> GetFilesNeedingUpdate()
        {
            var updateList = new List<UpdateInfo>();

            CheckSoftwareUpdates(netConfig.AnalysisSoftware, localDB.GetAnalysisList(), FileType.Analysis, updateList);
            CheckSoftwareUpdates(netConfig.Tools, localDB.GetToolList(), FileType.Tool, updateList);

            return updateList;
        }

        /// <summary>
        /// Iterates only server entries, so software that exists only locally never appears in the
        /// result.
        /// </summary>
        private void CheckSoftwareUpdates<TNet, TLocal>(List<TNet> netFiles, List<TLocal> localFiles, FileType fileType, List<UpdateInfo> updateList)
            where TNet : Software
            where TLocal : SoftwareFile
        {
            foreach (var netFile in netFiles)
            {
                // Matching is by exact, case-sensitive name. If several local entries share a
                // name, only the first is used.
                var localFile = localFiles.FirstOrDefault(f => f.SoftwareName == netFile.SoftwareName);

                // 文件不存在或未安装
                if (localFile == null || (localFile != null && !localFile.Installed) || (localFile != null && localFile.Installed && !File.Exists(Path.Combine(localFile.InstallPath, localFile.ExeName))))
                {
                    updateList.Add(new UpdateInfo
                    {
                        SerialNumber = netFile.SerialNumber,
                        FileType = fileType,
                        Name = netFile.FileName,
                        CurrentVersion = null,// 本地不存在或没有安装时，赋值为null
                        NewVersion = netFile.Version,
                        UpdateType = UpdateType.NewInstall,
                        LocalFile = null, //本地不存在时，赋值为null
                        NetFile = netFile
                    });
                    continue;
                }

                // 使用版本比较逻辑
                Version netVersion;
                Version localVersion;

                // System.Version needs two to four numeric parts. "1.2" parses, but "1", "v1.2" or
                // null throws, and the entry is then skipped entirely.
                try
                {
                    netVersion = new Version(netFile.Version);
                    localVersion = new Version(localFile.SoftwareVersion);
                }
                catch (Exception)
                {
                    // 版本号格式无效，跳过该文件
                    continue;
                }

                // Comparison goes part by part, so 1.10 is greater than 1.9, and "1.2.0" counts as
                // newer than "1.2". An equal or older server version, including a local build that
                // is ahead of the server, yields NoUpdate.
                if (netVersion > localVersion)
                {
                    updateList.Add(new UpdateInfo
                    {
                        SerialNumber = netFile.SerialNumber,
                        FileType = fileType,
                        Name = netFile.FileName,
                        CurrentVersion = localFile.SoftwareVersion,
                        NewVersion = netFile.Version,
                        UpdateType = UpdateType.VersionUpdate,
                        LocalFile = localFile,
                        NetFile = netFile
                    });
                }
                else
                    updateList.Add(new UpdateInfo
                    {
                        SerialNumber = netFile.SerialNumber,
                        FileType = fileType,
                        Name = netFile.FileName,
                        CurrentVersion = localFile.SoftwareVersion,
                        NewVersion = netFile.Version,
                        UpdateType = UpdateType.NoUpdate,
                        LocalFile = localFile,
                        NetFile = netFile
                    });
            }
        }
    }
    /// <summary>
    /// LocalFile and NetFile are typed as object, so consumers must cast them back to the concrete
    /// SoftwareFile or Software types.
    /// </summary>
    public class UpdateInfo
    {
        public string SerialNumber { get; set; }// 用于匹配的唯一标识符
        public FileType FileType { get; set; }// 文件类型，根据传入的类型赋值
        public string Name { get; set; }// 文件名称或软件名称
        public string CurrentVersion { get; set; }// 当前版本，对于新安装的文件赋值为null
        public string NewVersion { get; set; }// 新版本
        public UpdateType UpdateType { get; set; }// 更新类型
        public object LocalFile { get; set; }// 本地文件对象，新安装的文件时赋值为null
        public object NetFile { get; set; }// 网络文件对象
    }
}

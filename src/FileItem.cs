/*
 * Models downloaded files as they are recorded locally, plus an in-memory container that holds
 * such records grouped by kind. FileItem carries the shared metadata, and its subclasses supply
 * FileType. ByDownloadFile fills an item from a server-side downloadable entry and the local
 * download details, then returns the same instance. LocalFileDatabase keeps one list per file
 * kind.
 */
using System.Collections.Generic;
using IxsaRio.ServerFile;

namespace IxsaRio
{
    /// <summary>
    /// 软件基类文件数据
    /// </summary>
    public class FileItem 
    {
        /// <summary>
        /// FileManager uses this serial number as the software id in its install and uninstall
        /// progress events.
        /// </summary>
        public string SerialNumber { get; set; } // 序列号
        public int VersionNumber { get; set; } // 版本号
        public string FileName { get; set; } // 文件名
        public string FileSize { get; set; } // 文件大小（单位为B）
        /// <summary>
        /// FileManager fills this with the pattern "yyyy-MM-dd HH:mm:ss", so the stored value
        /// includes seconds.
        /// </summary>
        public string DownloadTime { get; set; } // 下载时间（格式示例：2023-10-07 12:05）
        public string UpdateTime { get; set; } // 更新时间（格式示例：2023-10-07 12:05）
        private List<FileTag> _tags = new List<FileTag>(); //文件标记
        /// <summary>
        /// Read-only and virtual: the base class returns the enum's default value. FileManager
        /// switches on this value to choose how to install, uninstall or delete the item.
        /// </summary>
        public virtual FileType FileType { get; }//本地文件类型（由子类重写）
        public string VersionLog { get; set; } // 版本更新日志
        public string DownloadPath { get; set; } // 下载地址
        public string Description { get; set; }// 描述
        public string IconPath { get; set; } //图标路径
        public List<FileTag> Tags { get => _tags; set => _tags = value; }
        public FileItem() { }
        /// <summary>
        /// Copies every field of another item. Tags is assigned the same list instance, so adding
        /// or removing a tag on either item shows on both.
        /// </summary>
        public FileItem(FileItem fileBase)
        {
            this.SerialNumber = fileBase.SerialNumber;
            this.VersionNumber = fileBase.VersionNumber;
            this.FileName = fileBase.FileName;
            this.FileSize = fileBase.FileSize;
            this.DownloadTime = fileBase.DownloadTime;
            this.UpdateTime = fileBase.UpdateTime;
            this.DownloadPath = fileBase.DownloadPath;
            this.Description = fileBase.Description;
            this.VersionLog = fileBase.VersionLog;
            this.IconPath = fileBase.IconPath;
            this._tags = fileBase.Tags;
        }
        /// <summary>
        /// Overwrites the metadata from the server entry and the download details from arguments,
        /// and takes the server's TagConfig list by reference as Tags. The base method reads only
        /// the three common argument fields, so extras such as ExeName matter only to overrides.
        /// Returning this lets a new subclass instance be filled in one expression.
        /// </summary>
        public virtual FileItem ByDownloadFile(IDownloadableFile downloadable,FileItemConverterArg arguments)
        {
            this.SerialNumber = downloadable.SerialNumber;
            this.FileName = downloadable.FileName;
            this.FileSize = downloadable.FileSize;
            this.VersionNumber = downloadable.VersionNumber;
            this.UpdateTime = downloadable.UpdateTime;
            this.Description = downloadable.Description;
            this.VersionLog = downloadable.VersionLog;
            this.Tags = downloadable.TagConfig;
            this.IconPath = arguments.IconPath;
            this.DownloadPath = arguments.DownloadPath;
            this.DownloadTime = arguments.DownloadTime;
            return this;
        }
    }
    /// <summary>
    /// 本地数据库对象
    /// </summary>
    public class LocalFileDatabase
    {
        /// <summary>
        /// Each list starts empty, so a newly constructed database has no null collections.
        /// </summary>
        public List<AnalysisSoftwareFile> AlalysisFile = new List<AnalysisSoftwareFile>();//分析软件数据
        public List<ToolFile> ToolFile = new List<ToolFile>();//工具软件
        public List<PluginFile> PluginFile = new List<PluginFile>();//插件文件
        public List<StandardFile> StatndrdFile = new List<StandardFile>(); //标准文件
        public List<ManualFile> ManualFile = new List<ManualFile>();//操作手册
        public List<TestDataFile> TestDataFile = new List<TestDataFile>();//测试数据文件
        public List<CaptureFile> CaptureFile = new List<CaptureFile>();// 抓包文件
    }
}

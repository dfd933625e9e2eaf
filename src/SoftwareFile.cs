/*
 * Defines the software-type catalogue entries: an abstract base that adds name, version,
 * executable, registry keyword and install details to FileItem, an analysis-software entry that
 * adds an extension, and a tool entry that reuses all of it but reports FileType.Tool. The
 * analysis entry can fill itself from a downloaded AnalysisSoftware description after the base
 * class copies the common fields.
 */
using System;
using static System.Net.Mime.MediaTypeNames;
using IxsaRio;
using IxsaRio.ServerFile;


namespace IxsaRio
{
    ///<summary>
    ///软件类型的文件基类
    ///
    /// </summary>
    public abstract class SoftwareFile : FileItem, IInstallable
    {
        /// <summary>
        /// 软件版本
        /// </summary>
        public string SoftwareVersion { get; set; }

        /// <summary>
        /// 软件名称
        /// </summary>
        public string SoftwareName { get; set; } 

   
        /// <summary>
        /// 可执行文件名
        /// </summary>
        public string ExeName { get; set; }

        /// <summary>
        /// 存储于注册表中的关键字
        /// </summary>
        public string RegeditKeyword { get; set; }

        /// <summary>
        /// 安装路径
        /// </summary>
        public string InstallPath { get; set; }

        /// <summary>
        /// 安装类型
        /// </summary>
        public InstallTypeEnum InstallType { get; set; }

        /// <summary>
        /// 需要更新
        /// </summary>
        public bool NeedUpdate { get;   set; }

        /// <summary>
        /// 已经安装
        /// </summary>
        public bool Installed { get;   set; }

        /// <summary>
        /// 可执行程序完整路径
        /// </summary>

        public string ExePath
        {
            // Joins the two parts with a single backslash, so InstallPath "D:\A" and ExeName
            // "a.exe" give "D:\A\a.exe".
            get => $"{this.InstallPath}\\{this.ExeName}";
            
        }
        /// <summary>
        /// 压缩包下载路径
        /// </summary>
        public string PackagePath
        {
            // Same value as DownloadPath from the base class.
            get => this.DownloadPath;
            
        }

        public SoftwareFile() : base()
        {
            // New entries default to a custom install type; the copying constructor below does not
            // set it.
            InstallType = InstallTypeEnum.Custom;
        }
        public SoftwareFile(FileItem fileBase ) : base(fileBase)
        {
        }
    }
    /// <summary>
    /// 工具类，与分析软件规格一致
    /// </summary>
    public class ToolFile : AnalysisSoftwareFile
    {

        /// <summary>
        /// 文件类型，常量，不可更改
        /// </summary>
        public override FileType FileType => FileType.Tool;
        /// <summary>
        /// Inherits every field and the download mapping from AnalysisSoftwareFile; only the
        /// reported FileType differs.
        /// </summary>
        public ToolFile() : base()
        {
        }
    }

    /// <summary>
    /// 分析软件子类
    /// 表示一个可下载和安装的分析软件及其相关信息（如工具）
    /// 继承自 <see cref="SoftwareFile"/>，增加了扩展名属性。
    /// 通常用于管理软件的下载、安装与更新。
    /// </summary>
    public class AnalysisSoftwareFile : SoftwareFile
    {
        /// <summary>
        /// 文件类型，常量，不可更改
        /// </summary>
        public override FileType FileType => FileType.Analysis;
        /// <summary>
        /// 文件扩展名（如：.pac）
        /// </summary>
        public string Extension { get; set; }

        public AnalysisSoftwareFile() : base()
        {
        }

        public AnalysisSoftwareFile(FileItem fileBase ) : base(fileBase)
        {
        }

        /// <summary>
        /// Lets the base class copy the common fields first, then overlays the software-specific
        /// ones.
        /// </summary>
        public override FileItem ByDownloadFile(IDownloadableFile downloadable, FileItemConverterArg arguments)
        {
            base.ByDownloadFile(downloadable, arguments);
            

            if (downloadable is AnalysisSoftware analysisSoftware)
            {
                this.SoftwareVersion = analysisSoftware.Version;
                this.SoftwareName = analysisSoftware.SoftwareName;
                this.Extension = analysisSoftware.Extension;
                // Only the exact string "Custom" maps to Custom; any other value, including null
                // or "custom", gives Default.
                this.InstallType = analysisSoftware.InstallType == "Custom" ? InstallTypeEnum.Custom : InstallTypeEnum.Default;
                // A freshly described download is treated as not installed, whatever this entry
                // held before.
                this.Installed = false;
                this.ExeName= analysisSoftware.ExeName;
                this.RegeditKeyword = analysisSoftware.RegeditKeyword;
                this.IconPath = analysisSoftware.ImageUrl;
            }
            else
            {
              // Any other downloadable type throws, after the base call has already run.
              throw new ArgumentException("Invalid file type");
            }
            

            return this;
        }
       
    }
}

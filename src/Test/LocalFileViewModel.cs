using ICSharpCode.SharpZipLib.Zip;
using System;
using System.ComponentModel;

namespace IxsaRio.Test
{
    /// <summary>
    /// 本地文件视图模型
    /// </summary>
    public class LocalFileViewModel
    {
        /// <summary>
        /// 类型
        /// </summary>
        [DisplayName("类型")]
        public string Type { get; set; }
        /// <summary>
        /// 名称，即资源名称
        /// </summary>
        [DisplayName("名称")]
        public string Name { get; set; }
        /// <summary>
        /// 文件序列号
        /// </summary>
        [DisplayName("文件序列号")]
        public string SerialNumber { get; set; }
        /// <summary>
        /// 版本号
        /// </summary>
        [DisplayName("版本")]
        public string Version { get; set; }
        /// <summary>
        /// 版本序号
        /// </summary>
        [DisplayName("版本序号")]
        public int VersionNumber { get; set; }
        /// <summary>
        /// 是否安装
        /// </summary>
        [DisplayName("是否安装")]
        public bool Installed { get; set; }
        /// <summary>
        /// 需更新
        /// </summary>
        [DisplayName("需更新")]
        public bool NeedUpdate { get; set; }
        /// <summary>
        /// 文件大小
        /// </summary>
        [DisplayName("文件大小")]
        public string FileSize { get; set; }
        /// <summary>
        /// 下载时间
        /// </summary>
        [DisplayName("下载时间")]
        public string DownloadTime { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        [DisplayName("更新时间")]
        public string UpdateTime { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        [DisplayName("描述")]
        public string Description { get; set; }
        /// <summary>
        /// 标签
        /// </summary>
        [DisplayName("标签")]
        public string Tags { get; set; }
        /// <summary>
        /// 执行路径
        /// </summary>
        [DisplayName("执行路径")]
        public string ExePath { get; set; }
        /// <summary>
        /// 安装类型
        /// </summary>
        [DisplayName("安装类型")]
        public string InstallType { get; set; }
        /// <summary>
        /// 注册表关键字
        /// </summary>
        [DisplayName("注册表关键字")]
        public string RegeditKeyword { get; set; }
        /// <summary>
        /// 扩展名
        /// </summary>
        [DisplayName("扩展名")]
        public string Extension { get; set; }
        /// <summary>
        /// 下载路径
        /// </summary>
        [Browsable(false)]
        public string DownloadPath { get; set; }
        /// <summary>
        /// 图标路径
        /// </summary>
        [Browsable(false)]
        public string IconPath { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        [Browsable(false)]
        public FileType FileType { get; set; }

        /// <summary>
        /// 备用对象
        /// </summary>
        [Browsable(false)]
        public object DownloadObj { get; set; }
    }
}

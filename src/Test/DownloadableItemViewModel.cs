using System;
using System.ComponentModel;

namespace IxsaRio.Test
{
    /// <summary>
    /// 可下载项视图模型
    /// </summary>
    public class DownloadableItemViewModel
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
        /// 文件大小
        /// </summary>
        [DisplayName("文件大小")]
        public string FileSize { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        [DisplayName("更新时间")]
        public string UpdateDate { get; set; }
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
        /// 执行文件
        /// </summary>
        [DisplayName("执行文件")]
        public string ExeName { get; set; }
        /// <summary>
        /// 扩展名
        /// </summary>
        [DisplayName("扩展名")]
        public string Extension { get; set; }
        /// <summary>
        /// Hidden from bound views like the members below; of the members shown, only the ones
        /// above appear as columns.
        /// </summary>
        [Browsable(false)]
        public string HistoryAddress { get; set; }
        /// <summary>
        /// 下载地址，用于映射一个或多个版本文件地址
        /// </summary>
        [Browsable(false)]
        public string DownloadAddress { get; set; }
        /// <summary>
        /// 版本日志
        /// </summary>
        [Browsable(false)]
        public string VersionLog { get; set; }

        /// <summary>
        /// 备用对象
        /// </summary>
        [Browsable(false)]
        public object DownloadObj { get; set; }
    }
}

using System;
using System.ComponentModel;

namespace IxsaRio.Test
{
    /// <summary>
    /// 历史记录视图模型
    /// </summary>
    public class HistoryViewModel
    {
        /// <summary> 
        ///文件名称
        /// </summary>
        [DisplayName("文件名称")]
        public string Name { get; set; }
        /// <summary>
        /// 版本序号
        /// </summary>
        [DisplayName("版本序号")]
        public int VersionNumber { get; set; }
        /// <summary>
        /// 版本号
        /// </summary>
        [DisplayName("版本号")]
        public string Version { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        [DisplayName("更新时间")]
        public string UpdateTime { get; set; }
        /// <summary>
        /// 版本日志
        /// </summary>
        [DisplayName("版本日志")]
        public string VersionLog { get; set; }
        /// <summary>
        /// 下载地址，用于映射一个或多个版本文件地址
        /// </summary>
        [DisplayName("下载地址")]
        public string DownloadAddress { get; set; }
    }
}

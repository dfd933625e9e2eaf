using System;
using System.ComponentModel;

namespace IxsaRio.Test
{
    /// <summary>
    /// 定义分析软件视图模型，用于展示软件的详细信息
    /// </summary>
    public class AnalysisSoftwareItemViewModel
    {
        /// <summary>
        /// 软件类型，如“必须下载”或“可选下载”
        /// </summary>
        [DisplayName("类型")]
        public string Type { get; set; }
        /// <summary>
        /// 软件名称
        /// </summary>
        [DisplayName("名称")]
        public string Name { get; set; }
        /// <summary>
        /// 文件大小
        /// </summary>
        [DisplayName("文件大小")]
        public string FileSize { get; set; }
        /// <summary>
        /// 软件版本号
        /// </summary>
        [DisplayName("版本")]
        public string Version { get; set; }
        /// <summary>
        /// 版本日志，记录当前版本的更新内容或改动
        /// </summary>
        [DisplayName("版本日志")]
        public string VersionLog { get; set; }
        /// <summary>
        /// 更新日期，记录软件最后一次更新的时间
        /// </summary>
        [DisplayName("更新时间")]
        public string UpdateDate { get; set; }
        /// <summary>
        /// 软件描述，简要说明软件的功能和用途
        /// </summary>
        [DisplayName("描述")]
        public string Description { get; set; }
        /// <summary>
        /// 图标文件路径
        /// </summary>
        [Browsable(false)]
        public string IconPath { get; set; }
        /// <summary>
        /// 更新类型，指示当前软件是否为更新包
        /// </summary>
        [Browsable(false)]
        public UpdateType UpdateType { get; set; }
        /// <summary>
        /// 序列号，用于唯一标识软件的序列号
        /// </summary>
        [Browsable(false)]
        public string SerialNumber { get; set; }
        /// <summary>
        /// 复选框选中状态
        /// </summary>
        [Browsable(false)]
        public bool isChecked { get; set; }
    }
}

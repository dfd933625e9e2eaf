using System;
using System.ComponentModel;

namespace IxsaRio.Test
{
    /// <summary>
    /// 定义资源项视图模型，用于展示资源的详细信息
    /// </summary>
    public class AssetsItemViewModel
    {
        /// <summary>
        /// 资源类型
        /// </summary>
        [DisplayName("类型")]
        public string Type { get; set; }
        /// <summary>
        /// 资源名称
        /// </summary>
        [DisplayName("名称")]
        public string Name { get; set; }
        /// <summary>
        /// 资源版本号
        /// </summary>
        [DisplayName("版本")]
        public string Version { get; set; }
        /// <summary>
        /// 资源更新时间
        /// </summary>
        [DisplayName("更新时间")]
        public string UpdateDate { get; set; }
        /// <summary>
        /// 资源大小
        /// </summary>
        [DisplayName("大小")]
        public string Size { get; set; }
        /// <summary>
        /// 资源描述
        /// </summary>
        [DisplayName("描述")]
        public string Description { get; set; }
        /// <summary>
        /// Browsable(false) hides this and the members below from bound grids, and DisplayName
        /// gives the column headers above.
        /// </summary>
        [Browsable(false)]
        public FileType FileType { get; set; }
        /// <summary>
        /// 资源图标路径
        /// </summary>
        [Browsable(false)]
        public string IconPath { get; set; }
        /// <summary>
        /// 序列号
        /// </summary>
        [Browsable(false)]
        public string SerialNumber { get; set; }
        /// <summary>
        /// 下载地址
        /// </summary>
        [Browsable(false)]
        public string DownloadAddress { get; set; }
        /// <summary>
        /// 下载对象,可以是图片，可以是素材
        /// </summary>
        [Browsable(false)]
        public object DownloadObj { get; set; }
    }
}

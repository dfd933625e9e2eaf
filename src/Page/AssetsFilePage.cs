/*
 * Builds a card list for one category of downloadable resources from the shared server catalogue,
 * filtered by a search keyword and optionally by software name. GetServerFiles picks the catalogue
 * list from FileType. LoadServerFilesToView filters that list, disposes the old cards, adds one
 * card per item through the overridable CreateItemView, and then sets the empty-state panel from
 * the count. ReloadData stores a new keyword before rebuilding, while RefreshData rebuilds with
 * the stored one. UpdateProgress forwards download progress to cards whose name matches. The
 * subclasses only fix FileType in their constructors, and the capture-software page also swaps the
 * card type.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IxsaRio.ServerFile;
using IxsaRio.Test;

namespace IxsaRio.Page
{
    /// <summary>
    /// 资源下载的标签页：目录中某一类资源的卡片列表，没有数据时显示 panelNoData。
    /// 插件、规范、典型数据、操作手册只差列表和文件类型，共用这一个实现；采集软件只换了卡片。
    /// </summary>
    public partial class AssetsFilePage : UserControl
    {
        /// <summary>
        /// Only ReloadData writes this, so RefreshData reuses the last keyword given.
        /// </summary>
        string currentSearchText = string.Empty;

        /// <summary>
        /// 列出的资源类型，决定取目录中的哪个列表
        /// </summary>
        public FileType FileType { get; set; }

        /// <summary>
        /// 非空时只列出所属软件（RelationConfig）中有这个名称的资源，供详情页的资源对话框使用
        /// </summary>
        public string SoftwareName { get; set; }

        /// <summary>
        /// No list is built here. FileType, and SoftwareName if wanted, must be set before
        /// ReloadData or RefreshData is called, or no cards appear.
        /// </summary>
        public AssetsFilePage()
        {
            InitializeComponent();
        }

        private IEnumerable<IDownloadableFile> GetServerFiles()
        {
            var database = ServerFileConfig.Instance.Database;
            switch (FileType)
            {
                case FileType.Capture: return database.CaptureSoftware;
                case FileType.Plugin: return database.Plugins;
                case FileType.Standard: return database.Standards;
                case FileType.TestData: return database.TestData;
                // Any value not matched above, including Manual, falls through to the manuals
                // list.
                default: return database.Manuals;
            }
        }

        /// <summary>
        /// UpdateProgress only recognises ItemViewDetailDialogAssetsFile and ItemViewAssetsSample,
        /// so an override that returns another control type gets no progress updates.
        /// </summary>
        protected virtual Control CreateItemView(IDownloadableFile item)
        {
            return new ItemViewDetailDialogAssetsFile(new AssetsItemViewModel
            {
                Name = item.FileName,
                Version = item.Version,
                UpdateDate = item.UpdateTime,
                Size = item.FileSize,
                Description = item.Description,
                FileType = item.FileType,
                IconPath = item.ImageUrl
            });
        }

        /// <summary>
        /// An item passes when its name contains the keyword (case-sensitive) and, if SoftwareName
        /// is set, one of its RelationConfig tags has exactly that text. A null RelationConfig
        /// counts as no match, because of the ?? false.
        /// </summary>
        private void LoadServerFilesToView()
        {
            // 名称用 Contains 过滤，搜索文本为空时保留全部
            var dataList = GetServerFiles().Where(item => (string.IsNullOrEmpty(currentSearchText) || item.FileName.Contains(currentSearchText))
                && (SoftwareName == null || (item.RelationConfig?.Any(tag => tag.TagText == SoftwareName) ?? false))).ToList();

            // 移除的旧卡片要释放，否则句柄随每次刷新累积
            flowLayoutPanel1.Controls.Cast<Control>().ToList().ForEach(view => view.Dispose());
            flowLayoutPanel1.Controls.Clear();
            flowLayoutPanel1.AutoScroll = true;
            foreach (var item in dataList)
            {
                var itemView = CreateItemView(item);
                Global.ScaleToCurrentDpi(itemView);
                flowLayoutPanel1.Controls.Add(itemView);
            }
            // The count is taken after filtering, so a search that matches nothing is treated the
            // same as an empty catalogue.
            Global.UpdatePanelVisibility(dataList.Count, panelNoData);
        }

        public void ReloadData(string keyWord = "")
        {
            currentSearchText = keyWord;
            LoadServerFilesToView();
        }

        public void RefreshData()
        {
            LoadServerFilesToView();
        }

        /// <summary>
        /// The loop does not stop at the first hit, so every card with that name is updated.
        /// </summary>
        public void UpdateProgress(string fileName, double progress)
        {
            foreach (Control control in flowLayoutPanel1.Controls)
            {
                if (control is ItemViewDetailDialogAssetsFile fileView && fileView._viewModel.Name == fileName)
                {
                    fileView.UpdateProgress(progress);
                }
                else if (control is ItemViewAssetsSample sampleView && sampleView._viewModel.Name == fileName)
                {
                    sampleView.UpdateProgress(progress);
                }
            }
        }
    }

    /// <summary>
    /// 采集软件
    /// </summary>
    public class AssetsSampleSoftware : AssetsFilePage
    {
        public AssetsSampleSoftware()
        {
            FileType = FileType.Capture;
        }

        protected override Control CreateItemView(IDownloadableFile item)
        {
            // Type is fixed to the capture-software label, and FileType is not passed on as it is
            // in the base card.
            return new ItemViewAssetsSample(new AnalysisSoftwareItemViewModel
            {
                Type = "采集软件",
                Name = item.FileName,
                FileSize = item.FileSize,
                UpdateDate = item.UpdateTime,
                Version = item.Version,
                Description = item.Description,
                IconPath = item.ImageUrl
            });
        }
    }

    /// <summary>
    /// 插件
    /// </summary>
    public class AssetsPlugin : AssetsFilePage
    {
        public AssetsPlugin() { FileType = FileType.Plugin; }
    }

    /// <summary>
    /// 规范
    /// </summary>
    public class AssetsStandard : AssetsFilePage
    {
        public AssetsStandard() { FileType = FileType.Standard; }
    }

    /// <summary>
    /// 典型数据
    /// </summary>
    public class AssetsSampleData : AssetsFilePage
    {
        public AssetsSampleData() { FileType = FileType.TestData; }
    }

    /// <summary>
    /// 操作手册
    /// </summary>
    public class AssetsManual : AssetsFilePage
    {
        public AssetsManual() { FileType = FileType.Manual; }
    }
}

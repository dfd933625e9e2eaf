/*
 * Lists analysis software from the server catalogue as download cards, each tagged with an update
 * state from FileManager.CheckUpdate. The list is rebuilt whenever the server configuration
 * finishes loading, and also on ReloadData or RefreshData using the stored keyword. UpdateProgress
 * forwards download progress to the card with a matching name.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using IxsaRio.ServerFile;
using IxsaRio.Test;

namespace IxsaRio.Page
{
    /// <summary>
    /// 软件下载：服务器目录中的分析软件
    /// </summary>
    public partial class panelSoftwareDownload : UserControl
    {
        string currentSearchText = string.Empty;

        /// <summary>
        /// Nothing is listed at construction. The first cards appear when the configuration event
        /// fires or a reload is requested.
        /// </summary>
        public panelSoftwareDownload()
        {
            InitializeComponent();
            // 服务器配置加载完成后按当前搜索文本重建列表；控件释放时退订
            ServerFileConfig.Instance.GetServerFileConfigCompleted += LoadServerFilesToView;
            Disposed += (s, e) => ServerFileConfig.Instance.GetServerFileConfigCompleted -= LoadServerFilesToView;
        }

        private void LoadServerFilesToView()
        {
            var netcfg = ServerFileConfig.Instance;
            // The name filter is case-sensitive, and an empty keyword keeps all entries.
            // CheckUpdate is called once per listed item on every rebuild, so update states
            // reflect the catalogue at rebuild time.
            var dataList = netcfg.Database.AnalysisSoftware.Where(item => string.IsNullOrEmpty(currentSearchText) || item.FileName.Contains(currentSearchText))
                .Select(item => new AnalysisSoftwareItemViewModel
                {
                    Type = "分析软件",
                    Name = item.FileName,
                    FileSize = item.FileSize,
                    SerialNumber = item.SerialNumber,
                    UpdateDate = item.UpdateTime,
                    Version = item.Version,
                    Description = item.Description,
                    IconPath = item.ImageUrl,
                    UpdateType = FileManager.Instance.CheckUpdate(netcfg.Database, item.FileName)
                }).ToList();

            // 移除的旧卡片要释放，否则句柄随每次刷新累积
            flowLayoutPanel1.Controls.Cast<Control>().ToList().ForEach(view => view.Dispose());
            flowLayoutPanel1.Controls.Clear();
            flowLayoutPanel1.AutoScroll = true;
            foreach (var item in dataList)
            {
                var itemView = new ItemViewAnalysisServer(item);
                // Cards dock to the top and keep their own height.
                itemView.Dock = DockStyle.Top;
                Global.ScaleToCurrentDpi(itemView);
                flowLayoutPanel1.Controls.Add(itemView);
            }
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

        public void UpdateProgress(string fileName, double progress)
        {
            foreach (Control control in flowLayoutPanel1.Controls)
            {
                if (control is ItemViewAnalysisServer downloadItem && downloadItem._viewModel.Name == fileName)
                {
                    downloadItem.UpdateProgress(progress);
                    // Stops at the first matching card, so a second card with the same name gets
                    // no progress update.
                    return;
                }
            }
        }
    }
}

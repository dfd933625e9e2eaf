/*
 * Builds a searchable list of tool entries from the server config as item views in a flow panel,
 * with a placeholder panel shown by item count. The list is rebuilt when the config-completed
 * event fires or when ReloadData stores a new keyword in currentSearchText, which every rebuild
 * reads. UpdateProgress later finds a built item view by name and passes progress to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IxsaRio.ServerFile;

namespace IxsaRio.Test
{
    public partial class PanelToolBox : UserControl
    {
        string currentSearchText = string.Empty;
        string currentTagName = string.Empty;
        public PanelToolBox()
        {
            InitializeComponent();
            initUI();
        }

        private void initUI()
        {
            // Each time the server config finishes loading, the list is rebuilt with the current
            // search text. The handler is removed when the control is disposed.
            ServerFileConfig.Instance.GetServerFileConfigCompleted += LoadServerFilesToView;
            Disposed += (s, e) => ServerFileConfig.Instance.GetServerFileConfigCompleted -= LoadServerFilesToView;
        }

        private void LoadServerFilesToView()
        {
            var dataList = new List<IxsaRio.Test.AnalysisSoftwareItemViewModel>();
            var netcfg = ServerFileConfig.Instance;

            // Empty or null search text keeps every tool; otherwise it is a case-sensitive
            // substring match, so "Zip" matches "7-Zip" but not "zip tool". The query is deferred,
            // so CheckUpdate runs once per matching tool only when AddRange enumerates it.
            var otherSoftItemViewModels = netcfg.Database.Tools.Where(item => string.IsNullOrEmpty(currentSearchText) || item.SoftwareName.Contains(currentSearchText)) // 添加过滤条件
                .Select(item => new IxsaRio.Test.AnalysisSoftwareItemViewModel
                {
                    Type = "辅助工具",
                    Name = item.SoftwareName,
                    FileSize = item.FileSize,
                    SerialNumber = item.SerialNumber,
                    UpdateDate = item.UpdateTime,
                    Version = item.Version,
                    Description = item.Description,
                    IconPath = item.ImageUrl,
                    UpdateType = FileManager.Instance.CheckUpdate(netcfg.Database, item.FileName)
                });


            dataList.AddRange(otherSoftItemViewModels);

            // 移除的旧项要释放，否则句柄随每次刷新累积
            var oldViews = flowLayoutPanel1.Controls.Cast<Control>().ToList();
            // The snapshot is taken before Clear because afterwards the collection no longer holds
            // the old views to dispose.
            flowLayoutPanel1.Controls.Clear();
            oldViews.ForEach(view => view.Dispose());
            flowLayoutPanel1.AutoScroll = true;
            foreach (var item in dataList)
            {
                var itemView = new ItemViewAnalysisServer(item);
                itemView.Dock = DockStyle.Top;
                Global.ScaleToCurrentDpi(itemView);
                flowLayoutPanel1.Controls.Add(itemView);
            }
            Global.UpdatePanelVisibility(dataList.Count, panelNoData);
        }

        /// <summary>
        /// The default empty keyword clears the filter, and the rebuild runs at once on the calling
        /// thread.
        /// </summary>
        public void ReloadData(string keyWord = "")
        {
            currentSearchText = keyWord;
            LoadServerFilesToView();
        }

        public void UpdateProgress(string fileName, double progress)
        {
            foreach (Control control in flowLayoutPanel1.Controls)
            {
                // Matching is against the view model Name, which holds SoftwareName rather than
                // FileName; only the first match is updated, and no match does nothing.
                if (control is ItemViewAnalysisServer downloadItem && downloadItem._viewModel.Name == fileName)
                {
                    downloadItem.UpdateProgress(progress);
                    return; // 找到対应的项后退出循环
                }
            }
        }
    }
}

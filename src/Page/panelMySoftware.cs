/*
 * Lists the locally installed analysis software and plugins as cards, filtered by a search
 * keyword. GetInstalledFiles merges both database lists into view models and is shared with the
 * uninstall page. The load disposes the old cards, adds new ones and sets the empty-state panel
 * from the count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IxsaRio.Test;

namespace IxsaRio.Page
{
    /// <summary>
    /// 我的软件：本地已安装的分析软件和插件
    /// </summary>
    public partial class panelMySoftware : UserControl
    {
        string currentSearchText = string.Empty;

        public panelMySoftware()
        {
            InitializeComponent();
            // Unlike the server pages, this page loads at construction with an empty keyword, so
            // all installed items show at once.
            LoadLocalFilesToView();
        }

        private void LoadLocalFilesToView()
        {
            var dataList = GetInstalledFiles(currentSearchText);

            // 移除的旧卡片要释放，否则句柄随每次刷新累积
            flowLayoutPanel1.Controls.Cast<Control>().ToList().ForEach(view => view.Dispose());
            flowLayoutPanel1.Controls.Clear();
            flowLayoutPanel1.AutoScroll = true;
            foreach (var item in dataList)
            {
                var itemView = new ItemViewAnalysisLocal(item);
                itemView.Dock = DockStyle.Top;
                Global.ScaleToCurrentDpi(itemView);
                flowLayoutPanel1.Controls.Add(itemView);
            }
            Global.UpdatePanelVisibility(dataList.Count, panelNoData);
        }

        /// <summary>
        /// 本地数据库中已安装、名称包含关键字的分析软件和插件（卸载页也用）
        /// </summary>
        internal static List<LocalFileViewModel> GetInstalledFiles(string keyWord)
        {
            var db = LocalFileDBHelper.Instance;
            // The analysis entries are cast to SoftwareFile so that both lists join into one
            // sequence, with analysis software first and then plugins. Entries not marked
            // Installed are dropped, and the keyword match is case-sensitive. DownloadObj keeps
            // the source entry for the card.
            return db.GetAnalysisList().Cast<SoftwareFile>().Concat(db.GetPluginFileList())
                .Where(item => item.Installed && (string.IsNullOrEmpty(keyWord) || item.SoftwareName.Contains(keyWord)))
                .Select(item => new LocalFileViewModel
                {
                    Name = item.SoftwareName,
                    Version = item.SoftwareVersion,
                    FileSize = item.FileSize,
                    UpdateTime = item.UpdateTime,
                    Description = item.Description,
                    IconPath = item.IconPath,
                    FileType = item.FileType,
                    ExePath = item.ExePath,
                    DownloadObj = item
                }).ToList();
        }

        /// <summary>
        /// Stores the keyword for later RefreshData calls and rebuilds the list.
        /// </summary>
        public void ReloadData(string keyWord = "")
        {
            currentSearchText = keyWord;
            LoadLocalFilesToView();
        }

        public void RefreshData()
        {
            LoadLocalFilesToView();
        }
    }
}

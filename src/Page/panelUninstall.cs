/*
 * Lists installed analysis software and plugins as uninstall cards, using the same query as the My
 * Software page. After each rebuild, and on every size change of the page, each card's width is
 * set from the list's client width.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using IxsaRio.Test;

namespace IxsaRio.Page
{
    /// <summary>
    /// 卸载：本地已安装的分析软件和插件
    /// </summary>
    public partial class panelUninstall : UserControl
    {
        string currentSearchText = string.Empty;

        public panelUninstall()
        {
            InitializeComponent();
            LoadLocalFilesToView();
        }

        private void LoadLocalFilesToView()
        {
            // Uses the shared query, so the filtering and ordering match the My Software page.
            var dataList = panelMySoftware.GetInstalledFiles(currentSearchText);

            // 移除的旧卡片要释放，否则句柄随每次刷新累积
            flowLayoutPanel1.Controls.Cast<Control>().ToList().ForEach(view => view.Dispose());
            flowLayoutPanel1.Controls.Clear();
            flowLayoutPanel1.AutoScroll = true;
            foreach (var item in dataList)
            {
                var itemView = new ItemViewUninstall(item);
                Global.ScaleToCurrentDpi(itemView);
                flowLayoutPanel1.Controls.Add(itemView);
            }
            // Runs after all cards are added so that every new card gets the current width.
            AdjustItemWidth();
            Global.UpdatePanelVisibility(dataList.Count, panelNoData);
        }

        /// <summary>
        /// 子项宽度随列表宽度变化，同 panelUpgrade
        /// </summary>
        private void AdjustItemWidth()
        {
            foreach (Control itemView in flowLayoutPanel1.Controls)
            {
                // For example, a client width of 1104 gives cards 1054 wide.
                itemView.Width = flowLayoutPanel1.ClientSize.Width - 50;
            }
        }

        /// <summary>
        /// The list fills this page, so resizing the page resizes the list and the cards are
        /// stretched to match.
        /// </summary>
        private void panelUninstall_SizeChanged(object sender, EventArgs e)
        {
            AdjustItemWidth();
        }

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

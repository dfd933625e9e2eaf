/*
 * Shows the server's analysis-software files that have a version update, optionally filtered by
 * search text, as one ItemViewUpgrade per file in a flow panel. LoadServerFilesToView is the
 * single rebuild path, reached from the config-loaded event, ReloadData and RefreshData; it
 * snapshots check marks, discards the old views, builds new ones with the remembered marks, then
 * updates widths, the empty-state panel and the badge. The select-all box and the item check
 * events update each other, and resizing recomputes item widths while keeping the scroll offset.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using IxsaRio.ServerFile;

namespace IxsaRio.Test
{
    public partial class panelUpgrade : UserControl
    {
        /// <summary>
        /// Scroll offset captured on every resize, as a positive point, then reapplied after the
        /// width adjustment.
        /// </summary>
        private Point _scrollPos;

        /// <summary>
        /// Empty means no filter; matching uses string.Contains, which is case-sensitive.
        /// </summary>
        private string currentSearchText = string.Empty;

        // 组件状态持久化：记录每个文件的勾选状态，在刷新/搜索时复用
        private readonly Dictionary<string, bool> _checkedState = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);

        public panelUpgrade()
        {
            InitializeComponent();
            initUI();
        }

        private void initUI()
        {
            // 绑定全局配置加载完成事件，保证在数据就绪时刷新界面；控件释放时退订
            ServerFileConfig.Instance.GetServerFileConfigCompleted += LoadServerFilesToView;
            // The config is a shared instance, so without this it would keep a reference to the
            // disposed control and keep calling into it.
            Disposed += (s, e) => ServerFileConfig.Instance.GetServerFileConfigCompleted -= LoadServerFilesToView;
        }

        private void SnapshotCheckedState()
        {
            // 在重建 UI 之前，先把当前每项的勾选状态写入字典，避免刷新后丢失选择
            foreach (var iv in flowLayoutPanel1.Controls.OfType<ItemViewUpgrade>())
            {
                // Only the views currently shown are recorded; entries for files hidden by a
                // search stay in the dictionary, so a file checked before filtering is checked
                // again when the filter is cleared.
                _checkedState[iv._viewModel.Name] = iv.IsChecked;
            }
        }

        private void LoadServerFilesToView()
        {
            // 先持久化当前选择
            SnapshotCheckedState();

            // The netItemVms query below is deferred, so it runs again for the badge count,
            // rebuilding view models and calling CheckUpdate a second time.
            List<AnalysisSoftwareItemViewModel> toUpdateVms = new List<AnalysisSoftwareItemViewModel>();

            // 获取配置文件
            ServerFileConfig netcfg = ServerFileConfig.Instance;

            // 转换为界面序列
            var netItemVms = netcfg.Database.AnalysisSoftware.Select(item => new AnalysisSoftwareItemViewModel
            {
                Type = "分析软件",
                Name = item.FileName,
                FileSize = item.FileSize,
                Version = item.Version,
                VersionLog = item.VersionLog,
                UpdateDate = item.UpdateTime,
                Description = item.Description,
                SerialNumber = item.SerialNumber,
                isChecked = false, // 默认不勾选，状态由 _checkedState 补全
                UpdateType = FileManager.Instance.CheckUpdate(netcfg.Database, item.FileName)
            });

            // 添加更新项
            toUpdateVms.AddRange(netItemVms.Where(item => item.UpdateType == UpdateType.VersionUpdate &&
                (string.IsNullOrEmpty(currentSearchText) || item.Name.Contains(currentSearchText))));

            // 更新统计
            lbTotal.Text = $"共有{toUpdateVms.Count}项可升级";

            Global.SuspendLayout(flowLayoutPanel1);
            // 移除的旧项要释放，否则句柄和事件订阅随每次刷新累积
            var oldViews = flowLayoutPanel1.Controls.Cast<Control>().ToList();
            flowLayoutPanel1.Controls.Clear();
            oldViews.ForEach(view => view.Dispose());
            // Re-enabled here because the resize handler switches it off temporarily.
            flowLayoutPanel1.AutoScroll = true;

            foreach (var vm in toUpdateVms)
            {
                // 复用历史勾选状态
                bool oldChk;
                // Files with no entry keep the default false.
                if (_checkedState.TryGetValue(vm.Name, out oldChk))
                {
                    vm.isChecked = oldChk;
                }

                var itemView = new ItemViewUpgrade(vm);
                // 订阅勾选变化事件，用于同步"全选"复选框状态
                itemView.CheckStateChanged += ItemView_CheckStateChanged;
                Global.ScaleToCurrentDpi(itemView);
                flowLayoutPanel1.Controls.Add(itemView);
            }

            // 后置统一对齐宽度
            AdjustItemWidth();

            Global.ResumeLayout(flowLayoutPanel1);

            // 基于过滤后的待升级数量更新无数据面板
            Global.UpdatePanelVisibility(toUpdateVms.Count, panelNoData);

            // 角标数量取全部可升级项，不受搜索过滤影响
            RouterManager.Instance.ShowUpgradeBadge(netItemVms.Count(item => item.UpdateType == UpdateType.VersionUpdate)+"");

        }

        /// <summary>
        /// The arguments are ignored; the state is recomputed from every shown item. The handler is
        /// detached so setting Checked does not push the value back onto all items: with three
        /// items and one unchecked, select-all turns off without unchecking the other two. With no
        /// items, All returns true, so the box becomes checked.
        /// </summary>
        private void ItemView_CheckStateChanged(string name, bool chk)
        {
            cbSelectAll.CheckedChanged -= cbSelectAll_CheckedChanged;
            // 基于全部已加载的项同步全选状态
            bool allChecked = flowLayoutPanel1.Controls
                .OfType<ItemViewUpgrade>()
                .All(iv => iv.IsChecked);
            cbSelectAll.Checked = allChecked;
            cbSelectAll.CheckedChanged += cbSelectAll_CheckedChanged;
        }


        private void cbSelectAll_CheckedChanged(object sender, AntdUI.BoolEventArgs e)
        {
            // 统一设置所有项的勾选状态
            foreach (var itemView in flowLayoutPanel1.Controls.OfType<ItemViewUpgrade>())
            {
                itemView.IsChecked = e.Value;
                // 同步字典
                _checkedState[itemView._viewModel.Name] = e.Value;
            }
        }

        /// <summary>
        /// Only the shown items count, so checked files hidden by the current search are not
        /// upgraded.
        /// </summary>
        private void btnUpgradeAll_Click(object sender, EventArgs e)
        {
            foreach (var itemView in flowLayoutPanel1.Controls.OfType<ItemViewUpgrade>())
            {
                if (itemView.IsChecked)
                {
                    itemView.PerformUpgrade();
                }
            }
        }

        public void ReloadData(string keyWord)
        {
            currentSearchText = keyWord;
            LoadServerFilesToView();
        }

        public void RefreshData()
        {
            LoadServerFilesToView();
        }

        /// <summary>
        /// Uses the first view whose name equals fileName exactly; if the file is not shown, for
        /// example filtered out, nothing happens.
        /// </summary>
        public void UpdateProgress(string fileName, double progress)
        {
            // 查找对应的项并更新
            foreach (Control control in flowLayoutPanel1.Controls)
            {
                if (control is ItemViewUpgrade itemView && 
                    itemView._viewModel.Name == fileName)
                {
                    itemView.UpdateProgress(progress);
                    break;
                }
            }
        }

        /// <summary>
        /// 窗口/控件尺寸改变时，自动重新计算子项宽度
        /// </summary>
        private void panelUpgrade_SizeChanged(object sender, EventArgs e)
        {
            // The getter returns negated offsets while the setter expects positive ones, so the
            // values are flipped here to restore the same position later.
            _scrollPos = new Point(-flowLayoutPanel1.AutoScrollPosition.X, -flowLayoutPanel1.AutoScrollPosition.Y);

            // 临时禁用布局时禁用自动滚动，防止 Width 变化触发 ScrollControlIntoView 跳转
            flowLayoutPanel1.AutoScroll = false;
            AdjustItemWidth();
            flowLayoutPanel1.AutoScroll = true;

            // With no items there is nothing to scroll back to.
            if (flowLayoutPanel1.Controls.Count > 0)
            {
                flowLayoutPanel1.AutoScrollPosition = _scrollPos;
            }
        }

        private void AdjustItemWidth()
        {
            // Every child must be an ItemViewUpgrade, since the foreach casts each control to that
            // type.
            foreach (ItemViewUpgrade itemView in flowLayoutPanel1.Controls)
            {
                // For example, a client width of 1080 gives items 1030 wide.
                itemView.Width = flowLayoutPanel1.ClientSize.Width - 50;
            }
        }

        private void flowLayoutPanel1_MouseEnter(object sender, EventArgs e)
        {
            // Mouse-wheel input goes to the focused control, so focusing on hover lets the wheel
            // scroll the list.
            flowLayoutPanel1.Focus();
        }
    }
}

/*
 * A row for one software item that can be upgraded. It shows the view model's name, version, date,
 * size and description, and sets the action button from whether the item is already in
 * FileManager's download queue; clicking the button starts the download. The checkbox state is
 * copied into the view model's isChecked and reported through CheckStateChanged, and outside code
 * calls UpdateProgress to show the download percentage on the same button.
 */
using AntdUI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IxsaRio.ServerFile;

namespace IxsaRio.Test
{
    public partial class ItemViewUpgrade : UserControl
    {
        public AnalysisSoftwareItemViewModel _viewModel;
        public ItemViewUpgrade(AnalysisSoftwareItemViewModel viewModel)
        {
            _viewModel = viewModel;
            InitializeComponent();
            InitData();
        }

        private void InitData()
        {
            Global.SetAvatarImage(pbIcon, _viewModel.Name, _viewModel.IconPath);
            lbName.Text = _viewModel.Name;
            lbVersion.Text = $"版本号：{_viewModel.Version}";
            lbTime.Text = $"更新时间：{_viewModel.UpdateDate}";
            lbSize.Text = $"大小：{_viewModel.FileSize}";
            lbDescription.Text = _viewModel.Description;
            // Setting Checked may raise checkBox1_CheckedChanged, which writes the same value
            // back; CheckStateChanged can have no subscribers yet while the constructor is still
            // running.
            checkBox1.Checked = _viewModel.isChecked;

            // Every row starts in the version-update state, so the button shows waiting if the
            // item is queued and upgrade otherwise.
            setBtnStatus(UpdateType.VersionUpdate);
        }

        private void setBtnStatus(UpdateType updateType)
        {
            // The queue is checked by name, not by serial number. NoUpdate ignores it and always
            // shows run, and any other UpdateType leaves the button unchanged.
            var exist = FileManager.Instance.IsFileInDownloadQueue(_viewModel.Name);
            switch (updateType)
            {
                case UpdateType.NewInstall:
                    {
                        if (exist)
                        {
                            Global.setBtnStatusWaitting(btnAction);
                        }
                        else
                        {
                            Global.setBtnStatusInstall(btnAction);
                        }
                    }
                    break;
                case UpdateType.VersionUpdate:
                    {
                        if (exist)
                        {
                            Global.setBtnStatusWaitting(btnAction);
                        }
                        else
                        {
                            Global.setBtnStatusUpgrade(btnAction);
                        }
                    }
                    break;
                case UpdateType.NoUpdate:
                    {
                        Global.setBtnStatusRun(btnAction);
                    }
                    break;
            }
        }

        private void btbUpgrade_Click(object sender, EventArgs e)
        {
            PerformUpgrade();
        }

        /// <summary>
        /// 下载升级
        /// </summary>
        public void PerformUpgrade()
        {
            // The server record is matched by serial number and the first match is used; if
            // nothing matches, the method does nothing.
            var analysisSoftware = ServerFileConfig.Instance.Database.AnalysisSoftware.FirstOrDefault(f => f.SerialNumber == _viewModel.SerialNumber);
            if (analysisSoftware != null)
            {
                var exePath = LocalFileDBHelper.Instance.GetAnalysisExePath(analysisSoftware.SoftwareName);
                // If the local executable is running, a modal dialog asks the user to close it and
                // the method returns before any download is requested.
                if (!string.IsNullOrEmpty(exePath) && Utils.SoftwareManager.IsProgramRunning(exePath))
                {
                    using CommonTipsDialog dialog = new CommonTipsDialog($"{analysisSoftware.SoftwareName}运行中，\r\n请先关闭");
                    dialog.ShowDialog();
                    return;
                }
                // The button switches to waiting only when it shows exactly this label; any other
                // label is left as it is before the download call.
                if (btnAction.Text == "更新")
                {
                    Global.setBtnStatusWaitting(btnAction);
                }
                FileManager.Instance.DownloadFile(analysisSoftware.FileType, analysisSoftware, GlobalConfig.DownloadPath);
            }
        }

        /// <summary>
        /// 点击checkbox
        /// </summary>
        public event Action<string, bool> CheckStateChanged;
        private void checkBox1_CheckedChanged(object sender, BoolEventArgs e)
        {
            _viewModel.isChecked = checkBox1.Checked;
            CheckStateChanged?.Invoke(_viewModel.Name, checkBox1.Checked);
        }

        /// <summary>
        /// 获取或设置复选框是否选中状态
        /// </summary>
        public bool IsChecked
        {
            get => checkBox1.Checked;
            // Setting this may raise CheckedChanged, which updates the view model and notifies
            // CheckStateChanged listeners.
            set => checkBox1.Checked = value;
        }

        /// <summary>
        /// 更新进度条
        /// </summary>
        public void UpdateProgress(double downloadProgress)
        {
            btnAction.ForeColor = Color.White;
            btnAction.Loading = true;
            // downloadProgress is read as a percentage: 42.37 shows as "42.4%" and sets the wave
            // value to 0.4237.
            btnAction.Text = $"{downloadProgress.ToString("0.0")}%";
            btnAction.LoadingWaveValue = (float)downloadProgress / 100f;
        }
    }
}

/*
 * Shows one installed software entry as a row and uninstalls it on request. The constructor keeps
 * the LocalFileViewModel, builds the controls, then fills them from it. Clicking the button asks
 * for confirmation. On confirm, GoToUninstall refuses while the program at ExePath is running;
 * otherwise uninstall acts on the SoftwareFile in DownloadObj according to its install type.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using IxsaRio.Utils;

namespace IxsaRio.Test
{
    public partial class ItemViewUninstall : UserControl
    {
        private LocalFileViewModel _viewModel;
        public ItemViewUninstall(LocalFileViewModel viewModel)
        {
            _viewModel = viewModel;
            InitializeComponent();

            // Must follow InitializeComponent, because the labels and avatar it writes to are
            // created there.
            InitData();
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            Global.SetAvatarImage(pbIcon, _viewModel.Name, _viewModel.IconPath);
            lbName.Text = _viewModel.Name;
            lbVersion.Text = "版本号：" + _viewModel.Version;
            lbTime.Text = "更新时间：" + _viewModel.UpdateTime;
            lbSize.Text = "大小：" + _viewModel.FileSize;
            lbDescription.Text = _viewModel.Description;
        }

        private void btnUninstall_Click(object sender, EventArgs e)
        {
            using var dialog = new CommonConfirmDialog("是否确认卸载此软件？");
            dialog.OnConfirm += () =>
            {
                GoToUninstall();
            };
            dialog.ShowDialog(this);
        }
        private async void uninstall()
        {
            // If DownloadObj is not a SoftwareFile, or the file is not marked installed, nothing
            // happens.
            var softwareFile = _viewModel.DownloadObj as SoftwareFile;
            if (softwareFile != null && softwareFile.Installed)
            {
                // Custom installs are removed through SoftwareManager first, and FileManager is
                // told only when that callback reports success. Self-service installs go straight
                // to FileManager. Any other install type is left untouched.
                if (softwareFile.InstallType == InstallTypeEnum.Custom)
                {
                    SoftwareManager.UninstallSoftware(new SoftwareManager.SoftwareInfo
                    {
                        PackagePath = softwareFile.PackagePath,
                        ExeName = softwareFile.ExeName,
                        RegeditKeyword = softwareFile.RegeditKeyword
                    }, async (success) =>
                    {
                        if (success)
                        {
                            await FileManager.Instance.UninstallSoftware(softwareFile);
                        }
                    });
                }
                else if (softwareFile.InstallType == InstallTypeEnum.Selfservice)
                {
                    await FileManager.Instance.UninstallSoftware(softwareFile);
                }
            }
        }
        private void GoToUninstall()
        {
            // A running program is not uninstalled; the user is asked to close it instead.
            var running = SoftwareManager.IsProgramRunning(_viewModel.ExePath);
            if (running)
            {
                using var dialog = new CommonTipsDialog(_viewModel.Name + "运行中，\r\n请先关闭");
                dialog.ShowDialog();
            }
            else
            {
                uninstall();
            }

        }

        private void lbSize_Click(object sender, EventArgs e)
        {

        }
    }
}

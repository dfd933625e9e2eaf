/*
 * Settings page that shows and edits the download and install folders, shows the running assembly
 * version, and checks for upgrades. The constructor builds the designer layout and then fills it
 * from GlobalConfig. Each folder button checks a picked folder for write permission and then free
 * space, and only then writes it to both its input box and GlobalConfig. The upgrade button
 * queries the server and opens either a version window or a confirmation dialog.
 */
using AntdUI;
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IxsaRio.Test;

namespace IxsaRio.Page
{
    public partial class panelSetting : UserControl
    {
        public panelSetting()
        {
            InitializeComponent();
            initUI();
        }

        /// <summary>
        /// Must run after InitializeComponent, because it writes into the input boxes and version
        /// label that the designer creates.
        /// </summary>
        private void initUI()
        {
            inputDownload.Text = GlobalConfig.DownloadPath;
            inputInstall.Text = GlobalConfig.AppPackagePath;
            labelVersion.Text = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        private void btnDownLoadDir_Click(object sender, EventArgs e)
        {
            using FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.Description = "请选择下载目录";
            DialogResult result = folderBrowserDialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                string selectedFolder = folderBrowserDialog.SelectedPath;

                // A folder without write permission is rejected before the space check, so neither
                // the textbox nor GlobalConfig changes.
                if (!Global.HasWritePermission(selectedFolder))
                {
                    using (var tips = new CommonTipsDialog("无写入权限：\r\n请重新选择下载目录")) tips.ShowDialog();
                    return;
                }

                // An empty or null result means there is enough space. Any other text is shown as
                // the remaining space, and the choice is dropped.
                string spaceTips = Global.CheckDiskSpace(selectedFolder);
                if (string.IsNullOrEmpty(spaceTips))
                {
                    // The textbox and the setting change together only on success, so a rejected
                    // folder never reaches GlobalConfig.
                    inputDownload.Text = selectedFolder;
                    GlobalConfig.DownloadPath = selectedFolder;
                } else
                {
                    using (var tips = new CommonTipsDialog($"空间仅剩余：{spaceTips}\r\n请重新选择下载目录")) tips.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Same flow as btnDownLoadDir_Click, but for the install folder, which is stored as
        /// GlobalConfig.AppPackagePath.
        /// </summary>
        private void btnChoose_Click(object sender, EventArgs e)
        {
            using FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.Description = "请选择安装目录";
            DialogResult result = folderBrowserDialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                string selectedFolder = folderBrowserDialog.SelectedPath;

                if (!Global.HasWritePermission(selectedFolder))
                {
                    using (var tips = new CommonTipsDialog("无写入权限：\r\n请重新选择安装目录")) tips.ShowDialog();
                    return;
                }

                string spaceTips = Global.CheckDiskSpace(selectedFolder);
                if (string.IsNullOrEmpty(spaceTips))
                {
                    inputInstall.Text = selectedFolder;
                    GlobalConfig.AppPackagePath = selectedFolder;
                } else
                {
                    using (var tips = new CommonTipsDialog($"空间仅剩余：{spaceTips}\r\n请重新选择安装目录")) tips.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Shows a spinner over the parent form for about 800 ms, then opens the dialog with
        /// newVersion false.
        /// </summary>
        private void btnCheckUpgrade_Click2(object sender, EventArgs e)
        {
            Spin.open(ParentForm, Localization.Get("Loading2", "处理中..."), config =>
            {
                Thread.Sleep(800);
            }, () =>
            {
                // BeginInvoke needs a created window handle, so the dialog is skipped if the
                // handle is gone by the time the spinner ends.
                if (IsHandleCreated)
                {
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        ShowUpgradeDialog(false);
                    }));
                }
            });
        }

        /// <summary>
        /// Asks the server for the newest version. A null result or an exception reports failure; a
        /// newer version opens the version window.
        /// </summary>
        private void btnCheckUpgrade_Click(object sender, EventArgs e)
        {
            try
            {
                // This call runs on the UI thread, so the page waits until it returns or throws.
                // An exception gives the same failure message as a null result.
                SoftVersion softVersion = ServiceAPI.GetNewestVersion();
                if (softVersion != null)
                {
                    // The local version goes first and the trimmed server version second. A false
                    // result is treated as an update being available.
                    bool isNewest = Global.VersionComparison(Assembly.GetExecutingAssembly().GetName().Version.ToString(), softVersion.Version.Trim());
                    if (!isNewest)
                    {
                        using YLFrmVersion win = new YLFrmVersion(softVersion);  //实例化弹出框  
                        win.ShowDialog();
                    }
                    else
                    {
                        // Already current, so the confirmation dialog opens with newVersion false.
                        ShowUpgradeDialog(false);
                    }
                }
                else
                {
                    MessageBox.Show("检查更新失败");
                }
            }
            catch (Exception)
            {
                MessageBox.Show("检查更新失败");
            }
        }

        /// <summary>
        /// ShowDialog(this) makes this control the dialog's owner, and the using disposes the
        /// dialog once it closes.
        /// </summary>
        private void ShowUpgradeDialog(bool newVersion)
        {
            using var form = new ConfirmUpgradeDialog(newVersion);
            form.OnConfirm += () =>
            {
            };
            form.ShowDialog(this);
        }
    }
}

/*
 * Shows one downloadable resource (plugin, standard, manual or test data) as a row with its
 * version, update time, size and description. The constructor fills the labels and sets the button
 * to open or download, depending on whether a local record points to an existing file. isFileExist
 * stores the matched record in fileItem, and the open branch of the click later reuses that
 * record. DownloadFile picks the server collection for the view model's FileType, finds the entry
 * by name and queues it. UpdateProgress shows the percentage on the button.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IxsaRio.ServerFile;

namespace IxsaRio.Test
{
    public partial class ItemViewDetailDialogAssetsFile : UserControl
    {
        /// <summary>
        /// Replaced by the lookup in isFileExist. It can become null when no record matches, so
        /// every later read uses the null-conditional operator.
        /// </summary>
        FileItem fileItem = new FileItem();

        public AssetsItemViewModel _viewModel;

        public ItemViewDetailDialogAssetsFile(AssetsItemViewModel viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            InitData();
        }

        private void InitData()
        {
            Global.SetAvatarImage(pbIcon, _viewModel.Name, _viewModel.IconPath);
            lbName.Text = _viewModel.Name;
            // A null, empty or "0" version is shown as "-". For example, "0" becomes "版本号：-".
            var version = string.IsNullOrEmpty(_viewModel.Version) || _viewModel.Version == "0" ? "-" : _viewModel.Version;
            lbVersion.Text = "版本号：" + version;
            lbTime.Text = "更新时间：" + _viewModel.UpdateDate;
            lbSize.Text = "大小：" + _viewModel.Size;
            lbDescription.Text = _viewModel.Description;
            btnAction.Text = isFileExist() ? "打开" : "下载";
        }

        private bool isFileExist()
        {
            // A FileType with no case here leaves fileItem as it was before the call. The check
            // then runs on that value.
            switch (_viewModel.FileType)
            {
                case FileType.Plugin:
                    {
                        fileItem = LocalFileDBHelper.Instance.GetPluginFileList().FirstOrDefault(f => f.FileName == _viewModel.Name);
                        break;
                    }
                case FileType.Standard:
                    {
                        fileItem = LocalFileDBHelper.Instance.GetStatndrdFileList().FirstOrDefault(f => f.FileName == _viewModel.Name);
                        break;
                    }
                case FileType.Manual:
                    {
                        fileItem = LocalFileDBHelper.Instance.GetManualFileList().FirstOrDefault(f => f.FileName == _viewModel.Name);
                        break;
                    }
                case FileType.TestData:
                    {
                        fileItem = LocalFileDBHelper.Instance.GetTestDataFileList().FirstOrDefault(f => f.FileName == _viewModel.Name);
                        break;
                    }
            }
            // File.Exists returns false for a null path, so a missing record reports the file as
            // absent.
            if (System.IO.File.Exists(fileItem?.DownloadPath))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private void btnAction_Click(object sender, EventArgs e)
        {
            if (btnAction.Text == "下载")
            {
                Global.setBtnStatusWaitting(btnAction);
                DownloadFile();
            }
            // Opens the path that isFileExist cached when the control was built. It is not looked
            // up again at click time.
            if (btnAction.Text == "打开")
            {
                Global.OpenFile(fileItem?.DownloadPath);
            }
        }

        private void DownloadFile()
        {
            // The default returns null for types with no case. The later "?." turns that into no
            // download.
            Func<IEnumerable<IDownloadableFile>> func = () => { return null; };

            switch (_viewModel.FileType)
            {
                case FileType.Plugin:
                    {
                        func = () => ServerFileConfig.Instance.Database.Plugins.Cast<IDownloadableFile>();
                        break;
                    }
                case FileType.Standard:
                    {
                        func = () => ServerFileConfig.Instance.Database.Standards.Cast<IDownloadableFile>();
                        break;
                    }
                case FileType.Manual:
                    {
                        func = () => ServerFileConfig.Instance.Database.Manuals.Cast<IDownloadableFile>();
                        break;
                    }
                case FileType.TestData:
                    {
                        func = () => ServerFileConfig.Instance.Database.TestData.Cast<IDownloadableFile>();
                        break;
                    }
            }

            // 获取资源文件
            var file = func()?.FirstOrDefault(f => f.FileName == _viewModel.Name);

            // Only a name found in the selected server collection is queued. Otherwise the button
            // stays in its waiting state.
            if (file != null)
            {
                FileManager.Instance.DownloadFile(file.FileType, file, GlobalConfig.DownloadPath);
            }
        }

        /// <summary>
        /// 0–100 input. For example, 7.25 gives "7.3%" (one decimal place) and a wave value of
        /// 0.0725.
        /// </summary>
        public void UpdateProgress(double downloadProgress)
        {
            btnAction.ForeColor = Color.White;
            btnAction.Loading = true;
            btnAction.Text = downloadProgress.ToString("0.0") + "%";
            btnAction.LoadingWaveValue = (float)downloadProgress / 100;
        }
    }
}

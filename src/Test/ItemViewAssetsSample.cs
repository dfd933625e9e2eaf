/*
 * Shows one analysis-software entry as a card and lets the user download or open it. The
 * constructor stores the view model, fills the icon, name, date and version line, and description,
 * then chooses the button state. The state is open when a local capture record points to a file
 * that exists, waiting when the name is already in the download queue, and download otherwise.
 * Clicks branch on the button's current text. UpdateProgress replaces that text with a percentage
 * while a download runs.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using IxsaRio.ServerFile;

namespace IxsaRio.Test
{
    public partial class ItemViewAssetsSample : UserControl
    {
        public AnalysisSoftwareItemViewModel _viewModel;

        public ItemViewAssetsSample(AnalysisSoftwareItemViewModel viewModel)
        {
            InitializeComponent();
            // Assigned before InitData, which reads every field it shows from the view model.
            _viewModel = viewModel;
            InitData();
        }

        private void InitData()
        {
            Global.SetAvatarImage(pbIcon, _viewModel.Name, _viewModel.IconPath);
            lbName.Text = _viewModel.Name;
            lbVersion.Text = _viewModel.UpdateDate + "  |  " + _viewModel.Version;
            lbDescription.Text = _viewModel.Description;

            setBtnStatus(isFileExist());
        }

        private void setBtnStatus(bool fileExist)
        {
            if (!fileExist)
            {
                // Only checked when no local file exists, so an existing file always shows as open
                // even if it is also queued.
                bool isInDownloadTask = FileManager.Instance.IsFileInDownloadQueue(_viewModel.Name);
                if (!isInDownloadTask)
                {
                    Global.setBtnStatusDownload(btnAction);
                }
                else
                {
                    Global.setBtnStatusWaitting(btnAction);
                }
            }
            else
            {
                Global.setBtnStatusOpen(btnAction);
            }
        }

        private bool isFileExist()
        {
            // Matches by exact file name. A record whose DownloadPath no longer exists on disk
            // counts the same as having no record.
            var file = LocalFileDBHelper.Instance.GetCaptureFileList().FirstOrDefault(f => f.FileName == _viewModel.Name);
            if (file != null && System.IO.File.Exists(file.DownloadPath))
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
            // Compares with the literal button text, so a percentage or waiting label matches
            // neither branch and the click does nothing.
            if (btnAction.Text == "下载")
            {
                // If no server record has this name, nothing is queued and the button keeps its
                // download state.
                var file = ServerFileConfig.Instance.Database.CaptureSoftware.FirstOrDefault(f => f.FileName == _viewModel.Name);
                if (file != null)
                {
                    Global.setBtnStatusWaitting(btnAction);
                    FileManager.Instance.DownloadFile(file.FileType, file, GlobalConfig.DownloadPath);
                }
            }

            if (btnAction.Text == "打开")
            {
                var file = LocalFileDBHelper.Instance.GetCaptureFileList().FirstOrDefault(f => f.FileName == _viewModel.Name);
                Global.OpenFileDir(file?.DownloadPath);
            }
        }

        public void UpdateProgress(double downloadProgress)
        {
            btnAction.ForeColor = System.Drawing.Color.White;
            btnAction.Loading = true;
            // For example, 42.5 gives the text "42.5%" and a wave value of 0.425, so a 0–100 input
            // maps to 0–1.
            btnAction.Text = downloadProgress.ToString("0.0") + "%";
            btnAction.LoadingWaveValue = (float)downloadProgress / 100;
        }
    }
}

/*
 * A card for a local file: the constructor fills the icon and labels from a LocalFileViewModel.
 * The action button starts the file's executable, and a click anywhere else on the card opens the
 * detail page for that name.
 */
using AntdUI;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using IxsaRio.ServerFile;

namespace IxsaRio.Test
{
    public partial class ItemViewAnalysisLocal : UserControl
    {
        LocalFileViewModel _viewModel;

        public ItemViewAnalysisLocal(LocalFileViewModel viewModel)
        {
            _viewModel = viewModel;
            InitializeComponent();
            // Must come after InitializeComponent, because it writes into the controls that
            // InitializeComponent creates.
            InitData();
        }

        private void InitData()
        {
            Global.SetAvatarImage(pbIcon, _viewModel.Name, _viewModel.IconPath);
            lbName.Text = _viewModel.Name;
            lbVersion.Text = $"{_viewModel.UpdateTime}  |  {_viewModel.Version}";
            lbDescription.Text = _viewModel.Description;
            btnAction.Text = "运行";
        }

        private void btnAction_Click(object sender, EventArgs e)
        {
            var type = _viewModel.FileType;
            if (type == FileType.Analysis || type == FileType.Plugin)
            {
                // If DownloadObj is not a SoftwareFile this gives null, and an uninstalled file is
                // skipped, so the click then does nothing.
                SoftwareFile file = _viewModel.DownloadObj as SoftwareFile;
                if (file != null && file.Installed)
                {
                    Global.StartProcess(file.ExePath);
                }
            }
        }

        private void ItemViewAnalysisLocal_Click(object sender, EventArgs e)
        {
            RouterManager.Instance.GoToDetail(_viewModel.Name);
        }
    }
}

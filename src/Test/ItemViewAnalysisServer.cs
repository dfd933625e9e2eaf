/*
 * Renders one downloadable item as a card with icon, name, update date and version, description,
 * and one action button whose label and behavior follow the item's UpdateType. The constructor
 * copies the view model into the controls and picks the button state, checking FileManager's
 * download queue so that a queued install or upgrade shows the waiting state instead. A click on
 * the button either queues a download from the server catalog or launches the installed
 * executable. A click anywhere else on the card opens the item's detail page. UpdateProgress is
 * called repeatedly during a download to turn the button into a percentage indicator.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AntdUI;
using IxsaRio.ServerFile;
using IxsaRio.Utils;

namespace IxsaRio.Test
{
    public class ItemViewAnalysisServer : UserControl 
    {
        /// <summary>
        /// Public and read again on every click, so replacing it after construction changes what
        /// the button acts on but not the labels, which InitData sets only once.
        /// </summary>
        public AnalysisSoftwareItemViewModel _viewModel = null;

        private System.ComponentModel.IContainer components = null;
        private AntdUI.Panel panel1;
        private AntdUI.Label lbName;
        private AntdUI.Avatar pbIcon;
        private AntdUI.Label lbVersion;
        private AntdUI.Label lbDescription;
        private AntdUI.Button btnAction;
        
        public ItemViewAnalysisServer(AnalysisSoftwareItemViewModel viewModel)
        {
            // Must run first, because InitData writes into the labels and button created here.
            InitializeComponent();
            _viewModel = viewModel;
            this.InitData();
        }
        
        private void InitData()
        {
             Global.SetAvatarImage(pbIcon, _viewModel.Name, _viewModel.IconPath);
             lbName.Text = _viewModel.Name;
             lbVersion.Text = _viewModel.UpdateDate+"  |  "+_viewModel.Version;
             lbDescription.Text = _viewModel.Description;
             this.setBtnStatus(_viewModel.UpdateType);
        }
        
        /// <summary>
        /// Only the install and upgrade states defer to the download queue. NoUpdate shows the run
        /// state even if the name is queued, and an UpdateType outside the three cases leaves the
        /// button as it was.
        /// </summary>
        private void setBtnStatus(UpdateType updateType)
        {
            bool inDownloadQueue = FileManager.Instance.IsFileInDownloadQueue(_viewModel.Name);
            
            switch (updateType)
            {
                case UpdateType.NewInstall:
                    if (inDownloadQueue)
                    {
                        Global.setBtnStatusWaitting(btnAction);
                        return;
                    }
                    Global.setBtnStatusInstall(btnAction);
                    return;
                case UpdateType.VersionUpdate:
                    if (inDownloadQueue)
                    {
                        Global.setBtnStatusWaitting(btnAction);
                        return;
                    }
                    Global.setBtnStatusUpgrade(btnAction);
                    return;
                case UpdateType.NoUpdate:
                    Global.setBtnStatusRun(btnAction);
                    return;
            }
        }
        
        /// <summary>
        /// Dispatches on an exact match of the Type string; a Type equal to neither literal makes
        /// the button do nothing.
        /// </summary>
        private void btnAction_Click(object sender, EventArgs e)
        {
            if(_viewModel.Type=="辅助工具"){
                this.OnClickTool();
                return;
            }
            if(_viewModel.Type=="分析软件"){
                this.OnClickAnalysis();
                return;
            }
        }
        
        private void OnClickTool()
        {
            switch (_viewModel.UpdateType)
            {
                case UpdateType.NewInstall:
                case UpdateType.VersionUpdate:
                    // Server entries are matched by FileName against the view model's Name, and
                    // local entries below by SoftwareName. With no server match the click is
                    // ignored and the button keeps its current look.
                    var serverItem = ServerFileConfig.Instance.Database.Tools.FirstOrDefault(f => f.FileName == _viewModel.Name);
                    if (serverItem != null)
                    {
                        // The button switches to waiting before the download is queued, so the
                        // card shows the queued state at once.
                        Global.setBtnStatusWaitting(btnAction);
                        FileManager.Instance.DownloadFile(serverItem.FileType, serverItem, GlobalConfig.DownloadPath);
                    }
                    break;
                case UpdateType.NoUpdate:
                    var localItem =LocalFileDBHelper.Instance.GetToolList().FirstOrDefault(f => f.SoftwareName == _viewModel.Name);
                    // Launches only when a local record exists and is marked installed; otherwise
                    // the click does nothing.
                    if (localItem!=null&&localItem.Installed)
                    {
                        Global.StartProcess(localItem.ExePath);
                    }
                    break;
            }
        }
        
        private void OnClickAnalysis()
        {
            switch (_viewModel.UpdateType)
            {
                case UpdateType.NewInstall:
                case UpdateType.VersionUpdate:
                    var serverItem = ServerFileConfig.Instance.Database.AnalysisSoftware.FirstOrDefault(f => f.FileName == _viewModel.Name);
                    if (serverItem != null)
                    {
                        
                        // Unlike tools, analysis software is checked for a running instance first.
                        // An empty or null recorded path skips the check.
                        var exePath = LocalFileDBHelper.Instance.GetAnalysisExePath(serverItem.SoftwareName);
                        if (!string.IsNullOrEmpty(exePath))
                        {
                            if (SoftwareManager.IsProgramRunning(exePath))
                            {
                                // A running program blocks the download: the modal tip is shown
                                // and the method returns before the button state or the queue is
                                // touched.
                                using (var tips = new CommonTipsDialog(serverItem.SoftwareName+"运行中，\r\n请先关闭")) tips.ShowDialog();
                                return;
                            }
                        }
                        Global.setBtnStatusWaitting(btnAction);
                        FileManager.Instance.DownloadFile(serverItem.FileType, serverItem, GlobalConfig.DownloadPath);
                    }
                    break;
                case UpdateType.NoUpdate:
                    var localItem =LocalFileDBHelper.Instance.GetAnalysisList().FirstOrDefault(f => f.SoftwareName == _viewModel.Name);
                    if (localItem!=null&&localItem.Installed)
                    {
                        Global.StartProcess(localItem.ExePath);
                    }
                    break;
            }
        }
        
        /// <summary>
        /// Expects a percentage from 0 to 100. For 42.37 the text becomes "42.4%" and the wave
        /// value 0.4237. When Toggle is set the waiting style is applied first; foreground, loading
        /// flag, text and wave are then set on every call.
        /// </summary>
        public void UpdateProgress(double downloadProgress)
        {
            if (this.btnAction.Toggle)
            {
                Global.setBtnStatusWaitting(this.btnAction);
            }
            this.btnAction.ForeColor = System.Drawing.Color.White;
            this.btnAction.Loading = true;
            this.btnAction.Text = downloadProgress.ToString("0.0")+"%";
            this.btnAction.LoadingWaveValue = (float)downloadProgress/100;
        }
        

        private void ItemViewAnalysisServer_Click(object sender, EventArgs e)
        {
            // Wired to the card, the panel, each label and the avatar, so clicking anywhere except
            // the action button opens the detail view for this item's Name.
            RouterManager.Instance.GoToDetail(_viewModel.Name);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new AntdUI.Panel();
            this.btnAction = new AntdUI.Button();
            this.lbDescription = new AntdUI.Label();
            this.lbVersion = new AntdUI.Label();
            this.pbIcon = new AntdUI.Avatar();
            this.lbName = new AntdUI.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Back = System.Drawing.Color.FromArgb(243, 243, 243);
            this.panel1.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
            this.panel1.BorderWidth = 1F;
            this.panel1.Controls.Add(this.btnAction);
            this.panel1.Controls.Add(this.lbDescription);
            this.panel1.Controls.Add(this.lbVersion);
            this.panel1.Controls.Add(this.pbIcon);
            this.panel1.Controls.Add(this.lbName);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel1.Name = "panel1";
            this.panel1.Radius = 10;
            this.panel1.Size = new System.Drawing.Size(520, 128);
            this.panel1.TabIndex = 5;
            this.panel1.Text = "panel1";
            this.panel1.Click += new System.EventHandler(this.ItemViewAnalysisServer_Click);
            // 
            // btnAction
            // 
            this.btnAction.BackActive = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnAction.BackHover = System.Drawing.Color.FromArgb(233, 175, 132);
            this.btnAction.BorderWidth = 1F;
            this.btnAction.DefaultBack = System.Drawing.Color.FromArgb(243, 243, 243);
            this.btnAction.DefaultBorderColor = System.Drawing.Color.FromArgb(172, 172, 172);
            this.btnAction.Font = new System.Drawing.Font("HarmonyOS Sans SC", 15F);
            this.btnAction.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnAction.LoadingWaveColor = System.Drawing.Color.FromArgb(233, 88, 23);
            this.btnAction.LoadingWaveCount = 2;
            this.btnAction.LoadingWaveSize = 1;
            this.btnAction.Location = new System.Drawing.Point(391, 46);
            this.btnAction.Name = "btnAction";
            this.btnAction.Radius = 15;
            this.btnAction.Shape = AntdUI.TShape.Round;
            this.btnAction.Size = new System.Drawing.Size(108, 40);
            this.btnAction.TabIndex = 11;
            this.btnAction.Text = "运行";
            this.btnAction.ToggleBack = System.Drawing.Color.FromArgb(233, 88, 23);
            this.btnAction.ToggleBackActive = System.Drawing.Color.FromArgb(186, 70, 18);
            this.btnAction.ToggleBackHover = System.Drawing.Color.FromArgb(237, 121, 69);
            this.btnAction.ToggleFore = System.Drawing.Color.White;
            this.btnAction.ToggleType = AntdUI.TTypeMini.Primary;
            this.btnAction.WaveSize = 0;
            this.btnAction.Click += new System.EventHandler(this.btnAction_Click);
            // 
            // lbDescription
            // 
            this.lbDescription.AutoEllipsis = true;
            this.lbDescription.BackColor = System.Drawing.Color.Transparent;
            this.lbDescription.Location = new System.Drawing.Point(83, 72);
            this.lbDescription.Name = "lbDescription";
            this.lbDescription.Size = new System.Drawing.Size(289, 34);
            this.lbDescription.TabIndex = 10;
            this.lbDescription.Text = "用于剪切波试验数据分析，生成对应报告。用于剪切波试验数据分析，生成对应报告。用于剪切波试验数据分析，生成对应报告。用于剪切波试验数据分析，生成对应报告。用于剪切波试验数据分析，生成对应报告。用于剪切波试验数据分析，生成对应报告。";
            this.lbDescription.Click += new System.EventHandler(this.ItemViewAnalysisServer_Click);
            // 
            // lbVersion
            // 
            this.lbVersion.BackColor = System.Drawing.Color.Transparent;
            this.lbVersion.Location = new System.Drawing.Point(84, 47);
            this.lbVersion.Name = "lbVersion";
            this.lbVersion.Size = new System.Drawing.Size(202, 23);
            this.lbVersion.TabIndex = 9;
            this.lbVersion.Text = "2025-01-02  |    1.0.10";
            this.lbVersion.Click += new System.EventHandler(this.ItemViewAnalysisServer_Click);
            // 
            // pbIcon
            // 
            this.pbIcon.Image = IxsaRio.Properties.Resources.icon_type_software;
            this.pbIcon.Location = new System.Drawing.Point(10, 29);
            this.pbIcon.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Radius = 6;
            this.pbIcon.Size = new System.Drawing.Size(64, 64);
            this.pbIcon.TabIndex = 8;
            this.pbIcon.Text = "a";
            this.pbIcon.Click += new System.EventHandler(this.ItemViewAnalysisServer_Click);
            // 
            // lbName
            // 
            this.lbName.AutoEllipsis = true;
            this.lbName.BackColor = System.Drawing.Color.Transparent;
            this.lbName.Font = new System.Drawing.Font("HarmonyOS Sans SC", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbName.Location = new System.Drawing.Point(83, 16);
            this.lbName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(302, 33);
            this.lbName.TabIndex = 7;
            this.lbName.Text = "分析软件名称分析软件名称";
            this.lbName.TextMultiLine = false;
            this.lbName.Click += new System.EventHandler(this.ItemViewAnalysisServer_Click);
            // 
            // ItemViewAnalysisServer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("HarmonyOS Sans SC", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ItemViewAnalysisServer";
            this.Size = new System.Drawing.Size(520, 128);
            this.Click += new System.EventHandler(this.ItemViewAnalysisServer_Click);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

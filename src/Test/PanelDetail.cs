/*
 * Shows the details of one software entry from the server database: a header with icon, name,
 * size, version and log, a description box, a version-history table and buttons that open resource
 * dialogs. LoadServerFilesToView finds the entry, asks FileManager for its update state, then
 * fills the header, summary and table in that order. The stored update state sets how the action
 * button looks and what a click on it does, which is either queueing a download or launching the
 * installed program. Callers outside push download progress in through UpdateProgress and
 * ResourceDialogUpdateProgress, and ReloadData reruns the load.
 */
using AntdUI;
using System;
using System.Linq;
using System.Windows.Forms;
using IxsaRio.ServerFile;
using IxsaRio.Utils;

namespace IxsaRio.Test
{
    public class PanelDetail : UserControl
    {
        /// <summary>
        /// Overwritten on every load, including with null when no entry matches, so the click
        /// handlers and UpdateProgress rely on the last load having succeeded.
        /// </summary>
        private Software software;
        private UpdateType _updateType;
        /// <summary>
        /// Non-null only while one of the three resource dialogs is open modally, which is what
        /// ReloadData and ResourceDialogUpdateProgress test before forwarding.
        /// </summary>
        private PanelDetailResourceDialog resourceDialog;

        private System.ComponentModel.IContainer components = null;
        private AntdUI.Label label1;
        private AntdUI.Input inputSoftwareDes;
        private AntdUI.Panel panelDes;
        private AntdUI.Panel panelHeader;
        private AntdUI.Panel panelLog;
        private AntdUI.Table table1;
        private AntdUI.Label label2;
        private AntdUI.Input input1;
        private AntdUI.Panel panelResource;
        private AntdUI.Label label3;
        private AntdUI.Input input3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private AntdUI.Avatar pbIcon;
        private AntdUI.Label lbName;
        private AntdUI.Avatar avatar1;
        private AntdUI.Label lbVersion;
        private AntdUI.Label lbSize;
        private AntdUI.Label label4;
        private AntdUI.Divider divider1;
        private AntdUI.Label lbDescription;
        private AntdUI.Button btnManual;
        private AntdUI.Button btnTestData;
        private AntdUI.Button btnStandard;
        private AntdUI.Button btnAction;

        public PanelDetail()
        {
            this.InitializeComponent();
            ServerFile.ServerFileConfig.Instance.GetServerFileConfigCompleted += () =>
            {
            };
        }

        public void LoadServerFilesToView(string softwareName)
        {
            var database = ServerFile.ServerFileConfig.Instance.Database;
            // Searches analysis software, then tools, then capture software, and the first
            // FileName match wins, so a duplicate name in a later list is never shown; a null name
            // matches nothing.
            this.software = database.AnalysisSoftware.OfType<Software>()
                .Concat(database.Tools.OfType<Software>())
                .Concat(database.CaptureSoftware.OfType<Software>())
                .FirstOrDefault(f => f.FileName.Equals(softwareName));

            if (this.software == null)
            {
                return;
            }
            // The update check is keyed by the file name passed in, while the queue check and the
            // click handler use SoftwareName.
            this._updateType = FileManager.Instance.CheckUpdate(database, softwareName);
            this.initHeader(_updateType);
            this.initSummary();
            this.initTable();
        }

        private void initHeader(UpdateType updateType)
        {
            Global.SetAvatarImage(this.pbIcon, software.SoftwareName, software.ImageUrl);
            this.lbName.Text = this.software.SoftwareName;
            this.lbSize.Text = this.software.FileSize;
            // UpdateTime and Version are joined by two spaces, a bar and two spaces.
            this.lbVersion.Text = this.software.UpdateTime + "  |  " + this.software.Version;
            this.lbDescription.Text = this.software.VersionLog;

            this.setBtnStatus(updateType);
            this.btnAction.Loading = false;
        }

        private void setBtnStatus(UpdateType updateType)
        {
            // When an install or upgrade is already queued, the button shows the waiting state
            // instead. NoUpdate shows run whether or not the entry is queued, and any other value
            // leaves the button as it was.
            bool isFileInDownloadQueue = FileManager.Instance.IsFileInDownloadQueue(software.SoftwareName);
            switch (updateType)
            {
                case UpdateType.NewInstall:
                    if (isFileInDownloadQueue)
                    {
                        Global.setBtnStatusWaitting(this.btnAction);
                    }
                    else
                    {
                        Global.setBtnStatusInstall(this.btnAction);
                    }
                    break;
                case UpdateType.VersionUpdate:
                    if (isFileInDownloadQueue)
                    {
                        Global.setBtnStatusWaitting(this.btnAction);
                    }
                    else
                    {
                        Global.setBtnStatusUpgrade(this.btnAction);
                    }

                    break;
                case UpdateType.NoUpdate:
                    Global.setBtnStatusRun(this.btnAction);
                    break;
                default:
                    break;
            }
        }

        private void initSummary()
        {
            // The two leading newlines move the text below the title label, which sits at the top
            // of the same panel over this filled input.
            this.inputSoftwareDes.Text = "\n\n" + this.software.Description;
        }

        private void initTable()
        {
            if (software == null)
            {
                return;
            }

            // The column keys are what the table reads from each item in HistoryVersionList.
            this.table1.Columns = new AntdUI.ColumnCollection
            {
                 new AntdUI.Column("version", "版本号"),
                 new AntdUI.Column("date", "日期"),
                 new AntdUI.Column("desc", "版本描述")
            };
            this.table1.DataSource = this.software.HistoryVersionList;
        }

        private void btnStandard_Click(object sender, EventArgs e)
        {
            // The field is set for the length of the modal ShowDialog so that progress and reload
            // calls can reach the dialog; it is disposed and cleared afterwards, and those calls
            // stop forwarding.
            resourceDialog = new PanelDetailResourceDialog(FileType.Standard, software.SoftwareName);
            resourceDialog.ShowDialog();
            resourceDialog.Dispose();
            resourceDialog = null;
        }

        private void btnTestData_Click(object sender, EventArgs e)
        {
            resourceDialog = new PanelDetailResourceDialog(FileType.TestData, software.SoftwareName);
            resourceDialog.ShowDialog();
            resourceDialog.Dispose();
            resourceDialog = null;
        }

        private void btnManual_Click(object sender, EventArgs e)
        {
            resourceDialog = new PanelDetailResourceDialog(FileType.Manual, software.SoftwareName);
            resourceDialog.ShowDialog();
            resourceDialog.Dispose();
            resourceDialog = null;
        }

        /// <summary>
        /// Progress is passed on only while the dialog is open; it is released when it closes.
        /// </summary>
        public void ResourceDialogUpdateProgress(string fileName, double progress)
        {
            if (resourceDialog != null && resourceDialog.Visible)
            {
                resourceDialog.UpdateProgress(fileName, progress);
            }
        }

        private void btnAction_Click(object sender, EventArgs e)
        {
            this.OnClickAnalysis();
        }

        /// <summary>
        /// Installing or upgrading acts only on entries found in AnalysisSoftware, so a click on a
        /// tool or capture entry in those states does nothing.
        /// </summary>
        private void OnClickAnalysis()
        {
            switch (this._updateType)
            {
                case UpdateType.NewInstall:
                case UpdateType.VersionUpdate:
                    var analysisSoftware = ServerFile.ServerFileConfig.Instance.Database.AnalysisSoftware.FirstOrDefault(f => f.FileName == this.software.SoftwareName);
                    if (analysisSoftware != null)
                    {
                        var path = LocalFileDBHelper.Instance.GetAnalysisExePath(analysisSoftware.SoftwareName);
                        // If the program at the stored executable path is running, a tip is shown
                        // and no download is queued.
                        if (!string.IsNullOrEmpty(path) && SoftwareManager.IsProgramRunning(path))
                        {
                            using var dialog = new CommonTipsDialog(analysisSoftware.SoftwareName + "运行中，\r\n请先关闭");
                            dialog.ShowDialog();
                            return;
                        }

                        this.btnAction.Text = "等待中";
                        Global.setBtnStatusWaitting(this.btnAction);

                        FileManager.Instance.DownloadFile(analysisSoftware.FileType, analysisSoftware,
                            GlobalConfig.DownloadPath);

                    }
                    break;

                case UpdateType.NoUpdate:
                    // Launches only when the local list holds an installed record with the same
                    // SoftwareName.
                    var file = LocalFileDBHelper.Instance.GetAnalysisList().FirstOrDefault(f => f.SoftwareName == this.software.SoftwareName);
                    if (file != null && file.Installed)
                    {
                        Global.StartProcess(file.ExePath);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Forwards the keyword to an open dialog, then reloads by SoftwareName, which
        /// LoadServerFilesToView compares against FileName; with no current entry, null is passed
        /// and nothing matches.
        /// </summary>
        public void ReloadData(string keyWord = "")
        {
            if (resourceDialog != null)
            {
                resourceDialog.ReloadData(keyWord);
            }
            this.btnAction.Loading = false;

            this.LoadServerFilesToView(this.software?.SoftwareName);
        }

        /// <summary>
        /// Progress for other files is ignored. Progress is a percentage: 42.35 shows "42.4%" and
        /// sets the wave value to 0.4235.
        /// </summary>
        public void UpdateProgress(string fileName, double downloadProgress)
        {
            if (!fileName.Equals(this.software.SoftwareName))
            {
                return;
            }

            this.btnAction.ForeColor = System.Drawing.Color.White;
            this.btnAction.Loading = true;
            this.btnAction.Text = $"{downloadProgress.ToString("0.0")}%";
            this.btnAction.LoadingWaveValue = (float)downloadProgress / 100;

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout has four rows: a 128 px header, then the remaining height split 40/60 between
        /// the description and the log, then a 100 px resource row. Layout is suspended until every
        /// control is set up.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panelHeader = new AntdUI.Panel();
            this.btnAction = new AntdUI.Button();
            this.lbDescription = new AntdUI.Label();
            this.label4 = new AntdUI.Label();
            this.divider1 = new AntdUI.Divider();
            this.lbSize = new AntdUI.Label();
            this.avatar1 = new AntdUI.Avatar();
            this.lbVersion = new AntdUI.Label();
            this.lbName = new AntdUI.Label();
            this.pbIcon = new AntdUI.Avatar();
            this.panelDes = new AntdUI.Panel();
            this.label1 = new AntdUI.Label();
            this.inputSoftwareDes = new AntdUI.Input();
            this.panelLog = new AntdUI.Panel();
            this.label2 = new AntdUI.Label();
            this.table1 = new AntdUI.Table();
            this.input1 = new AntdUI.Input();
            this.panelResource = new AntdUI.Panel();
            this.btnStandard = new AntdUI.Button();
            this.btnManual = new AntdUI.Button();
            this.btnTestData = new AntdUI.Button();
            this.label3 = new AntdUI.Label();
            this.input3 = new AntdUI.Input();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelHeader.SuspendLayout();
            this.panelDes.SuspendLayout();
            this.panelLog.SuspendLayout();
            this.panelResource.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panelHeader, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelDes, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panelLog, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.panelResource, 0, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(10, 10);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 128F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1060, 628);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // panelHeader
            // 
            this.panelHeader.Back = System.Drawing.Color.White;
            this.panelHeader.Controls.Add(this.btnAction);
            this.panelHeader.Controls.Add(this.lbDescription);
            this.panelHeader.Controls.Add(this.label4);
            this.panelHeader.Controls.Add(this.divider1);
            this.panelHeader.Controls.Add(this.lbSize);
            this.panelHeader.Controls.Add(this.avatar1);
            this.panelHeader.Controls.Add(this.lbVersion);
            this.panelHeader.Controls.Add(this.lbName);
            this.panelHeader.Controls.Add(this.pbIcon);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelHeader.Location = new System.Drawing.Point(3, 3);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.RadiusAlign = AntdUI.TAlignRound.Top;
            this.panelHeader.Size = new System.Drawing.Size(1054, 122);
            this.panelHeader.TabIndex = 4;
            this.panelHeader.Text = "panel3";
            // 
            // btnAction
            // 
            this.btnAction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAction.BackActive = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnAction.BackgroundImageLayout = AntdUI.TFit.None;
            this.btnAction.BackHover = System.Drawing.Color.FromArgb(233, 175, 132);
            this.btnAction.BorderWidth = 1F;
            this.btnAction.DefaultBack = System.Drawing.Color.FromArgb(243, 243, 243);
            this.btnAction.DefaultBorderColor = System.Drawing.Color.FromArgb(172, 172, 172);
            this.btnAction.Font = new System.Drawing.Font("HarmonyOS Sans SC", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAction.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnAction.LoadingWaveColor = System.Drawing.Color.FromArgb(233, 88, 23);
            this.btnAction.LoadingWaveCount = 2;
            this.btnAction.LoadingWaveSize = 1;
            this.btnAction.Location = new System.Drawing.Point(891, 43);
            this.btnAction.Name = "btnAction";
            this.btnAction.Radius = 15;
            this.btnAction.Shape = AntdUI.TShape.Round;
            this.btnAction.Size = new System.Drawing.Size(128, 44);
            this.btnAction.TabIndex = 18;
            this.btnAction.Text = "运行";
            this.btnAction.ToggleBack = System.Drawing.Color.FromArgb(233, 88, 23);
            this.btnAction.ToggleBackActive = System.Drawing.Color.FromArgb(186, 70, 18);
            this.btnAction.ToggleBackHover = System.Drawing.Color.FromArgb(237, 121, 69);
            this.btnAction.ToggleFore = System.Drawing.Color.White;
            this.btnAction.ToggleType = AntdUI.TTypeMini.Primary;
            this.btnAction.Click += new System.EventHandler(this.btnAction_Click);
            // 
            // lbDescription
            // 
            this.lbDescription.AutoEllipsis = true;
            this.lbDescription.BackColor = System.Drawing.Color.Transparent;
            this.lbDescription.Location = new System.Drawing.Point(402, 56);
            this.lbDescription.Name = "lbDescription";
            this.lbDescription.Size = new System.Drawing.Size(442, 63);
            this.lbDescription.TabIndex = 16;
            this.lbDescription.Text = "生成对应报告。";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("HarmonyOS Sans SC", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(401, 22);
            this.label4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(268, 33);
            this.label4.TabIndex = 15;
            this.label4.Text = "版本描述：";
            this.label4.TextMultiLine = false;
            // 
            // divider1
            // 
            this.divider1.BackColor = System.Drawing.Color.FromArgb(166, 166, 166);
            this.divider1.Location = new System.Drawing.Point(381, 30);
            this.divider1.Name = "divider1";
            this.divider1.Size = new System.Drawing.Size(1, 80);
            this.divider1.TabIndex = 14;
            this.divider1.Text = "";
            this.divider1.Vertical = true;
            // 
            // lbSize
            // 
            this.lbSize.AutoSizeMode = AntdUI.TAutoSize.Auto;
            this.lbSize.BackColor = System.Drawing.Color.Transparent;
            this.lbSize.Location = new System.Drawing.Point(131, 58);
            this.lbSize.Name = "lbSize";
            this.lbSize.Size = new System.Drawing.Size(36, 16);
            this.lbSize.TabIndex = 13;
            this.lbSize.Text = "12 MB";
            // 
            // avatar1
            // 
            this.avatar1.Image = Properties.Resources.icon_folder;
            this.avatar1.Location = new System.Drawing.Point(102, 58);
            this.avatar1.Name = "avatar1";
            this.avatar1.Size = new System.Drawing.Size(16, 16);
            this.avatar1.TabIndex = 12;
            this.avatar1.Text = "";
            // 
            // lbVersion
            // 
            this.lbVersion.BackColor = System.Drawing.Color.Transparent;
            this.lbVersion.Location = new System.Drawing.Point(102, 82);
            this.lbVersion.Name = "lbVersion";
            this.lbVersion.Size = new System.Drawing.Size(202, 23);
            this.lbVersion.TabIndex = 11;
            this.lbVersion.Text = "2025-01-02  |    1.0.10";
            // 
            // lbName
            // 
            this.lbName.AutoEllipsis = true;
            this.lbName.BackColor = System.Drawing.Color.Transparent;
            this.lbName.Font = new System.Drawing.Font("HarmonyOS Sans SC", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbName.Location = new System.Drawing.Point(102, 22);
            this.lbName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(268, 33);
            this.lbName.TabIndex = 10;
            this.lbName.Text = "分析软件名称分析软件名称";
            this.lbName.TextMultiLine = false;
            // 
            // pbIcon
            // 
            this.pbIcon.Image = Properties.Resources.icon_type_software;
            this.pbIcon.Location = new System.Drawing.Point(21, 30);
            this.pbIcon.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Radius = 6;
            this.pbIcon.Size = new System.Drawing.Size(64, 64);
            this.pbIcon.TabIndex = 9;
            this.pbIcon.Text = "a";
            // 
            // panelDes
            // 
            this.panelDes.Back = System.Drawing.Color.White;
            this.panelDes.BackColor = System.Drawing.Color.White;
            this.panelDes.Controls.Add(this.label1);
            this.panelDes.Controls.Add(this.inputSoftwareDes);
            this.panelDes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDes.Location = new System.Drawing.Point(3, 131);
            this.panelDes.Name = "panelDes";
            this.panelDes.Size = new System.Drawing.Size(1054, 154);
            this.panelDes.TabIndex = 3;
            this.panelDes.Text = "panel2";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("HarmonyOS Sans SC", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.label1.Location = new System.Drawing.Point(46, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 32);
            this.label1.TabIndex = 2;
            this.label1.Text = "简介";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // inputSoftwareDes
            // 
            this.inputSoftwareDes.BackColor = System.Drawing.Color.White;
            this.inputSoftwareDes.BorderActive = System.Drawing.Color.FromArgb(179, 179, 179);
            this.inputSoftwareDes.BorderColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.inputSoftwareDes.BorderHover = System.Drawing.Color.FromArgb(179, 179, 179);
            this.inputSoftwareDes.CaretColor = System.Drawing.Color.White;
            this.inputSoftwareDes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inputSoftwareDes.Location = new System.Drawing.Point(0, 0);
            this.inputSoftwareDes.Margin = new System.Windows.Forms.Padding(0);
            this.inputSoftwareDes.Multiline = true;
            this.inputSoftwareDes.Name = "inputSoftwareDes";
            this.inputSoftwareDes.OriginalBackColor = System.Drawing.Color.White;
            this.inputSoftwareDes.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.inputSoftwareDes.PlaceholderText = "";
            this.inputSoftwareDes.ReadOnly = true;
            this.inputSoftwareDes.SelectionColor = System.Drawing.Color.White;
            this.inputSoftwareDes.Size = new System.Drawing.Size(1054, 154);
            this.inputSoftwareDes.TabIndex = 1;
            // 
            // panelLog
            // 
            this.panelLog.Back = System.Drawing.Color.White;
            this.panelLog.BackColor = System.Drawing.Color.White;
            this.panelLog.Controls.Add(this.label2);
            this.panelLog.Controls.Add(this.table1);
            this.panelLog.Controls.Add(this.input1);
            this.panelLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLog.Location = new System.Drawing.Point(3, 291);
            this.panelLog.Name = "panelLog";
            this.panelLog.Size = new System.Drawing.Size(1054, 234);
            this.panelLog.TabIndex = 4;
            this.panelLog.Text = "panel2";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("HarmonyOS Sans SC", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.label2.Location = new System.Drawing.Point(29, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 32);
            this.label2.TabIndex = 2;
            this.label2.Text = "更新日志";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // table1
            // 
            this.table1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.table1.BackColor = System.Drawing.Color.White;
            this.table1.EmptyHeader = true;
            this.table1.Gap = 12;
            this.table1.Location = new System.Drawing.Point(21, 44);
            this.table1.Margin = new System.Windows.Forms.Padding(20, 5, 20, 20);
            this.table1.Name = "table1";
            this.table1.RowHeight = 40;
            this.table1.Size = new System.Drawing.Size(1010, 178);
            this.table1.TabIndex = 3;
            this.table1.Text = "table1";
            // 
            // input1
            // 
            this.input1.BorderActive = System.Drawing.Color.FromArgb(179, 179, 179);
            this.input1.BorderColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.input1.BorderHover = System.Drawing.Color.FromArgb(179, 179, 179);
            this.input1.CaretColor = System.Drawing.Color.White;
            this.input1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.input1.Location = new System.Drawing.Point(0, 0);
            this.input1.Multiline = true;
            this.input1.Name = "input1";
            this.input1.Padding = new System.Windows.Forms.Padding(0, 14, 0, 0);
            this.input1.PlaceholderText = "";
            this.input1.ReadOnly = true;
            this.input1.SelectionColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.input1.Size = new System.Drawing.Size(1054, 234);
            this.input1.TabIndex = 1;
            // 
            // panelResource
            // 
            this.panelResource.Back = System.Drawing.Color.White;
            this.panelResource.BackColor = System.Drawing.Color.White;
            this.panelResource.Controls.Add(this.btnStandard);
            this.panelResource.Controls.Add(this.btnManual);
            this.panelResource.Controls.Add(this.btnTestData);
            this.panelResource.Controls.Add(this.label3);
            this.panelResource.Controls.Add(this.input3);
            this.panelResource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelResource.Location = new System.Drawing.Point(3, 531);
            this.panelResource.Name = "panelResource";
            this.panelResource.RadiusAlign = AntdUI.TAlignRound.Bottom;
            this.panelResource.Size = new System.Drawing.Size(1054, 94);
            this.panelResource.TabIndex = 4;
            this.panelResource.Text = "panel2";
            // 
            // btnStandard
            // 
            this.btnStandard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnStandard.BackActive = System.Drawing.Color.White;
            this.btnStandard.BackHover = System.Drawing.Color.White;
            this.btnStandard.BorderWidth = 1F;
            this.btnStandard.DefaultBack = System.Drawing.Color.FromArgb(233, 88, 23);
            this.btnStandard.DefaultBorderColor = System.Drawing.Color.FromArgb(233, 88, 23);
            this.btnStandard.Font = new System.Drawing.Font("HarmonyOS Sans SC", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnStandard.ForeColor = System.Drawing.Color.White;
            this.btnStandard.LoadingWaveCount = 2;
            this.btnStandard.LoadingWaveSize = 1;
            this.btnStandard.Location = new System.Drawing.Point(32, 35);
            this.btnStandard.Name = "btnStandard";
            this.btnStandard.Radius = 15;
            this.btnStandard.Shape = AntdUI.TShape.Round;
            this.btnStandard.Size = new System.Drawing.Size(138, 44);
            this.btnStandard.TabIndex = 20;
            this.btnStandard.Text = "规范下载";
            this.btnStandard.WaveSize = 0;
            this.btnStandard.Click += new System.EventHandler(this.btnStandard_Click);
            // 
            // btnManual
            // 
            this.btnManual.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnManual.BackActive = System.Drawing.Color.White;
            this.btnManual.BackHover = System.Drawing.Color.White;
            this.btnManual.BorderWidth = 1F;
            this.btnManual.DefaultBack = System.Drawing.Color.FromArgb(233, 88, 23);
            this.btnManual.DefaultBorderColor = System.Drawing.Color.FromArgb(233, 88, 23);
            this.btnManual.Font = new System.Drawing.Font("HarmonyOS Sans SC", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnManual.ForeColor = System.Drawing.Color.White;
            this.btnManual.LoadingWaveColor = System.Drawing.Color.FromArgb(233, 88, 23);
            this.btnManual.LoadingWaveCount = 2;
            this.btnManual.LoadingWaveSize = 1;
            this.btnManual.Location = new System.Drawing.Point(376, 35);
            this.btnManual.Name = "btnManual";
            this.btnManual.Radius = 15;
            this.btnManual.Shape = AntdUI.TShape.Round;
            this.btnManual.Size = new System.Drawing.Size(138, 44);
            this.btnManual.TabIndex = 19;
            this.btnManual.Text = "操作手册";
            this.btnManual.WaveSize = 0;
            this.btnManual.Click += new System.EventHandler(this.btnManual_Click);
            // 
            // btnTestData
            // 
            this.btnTestData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnTestData.BackActive = System.Drawing.Color.White;
            this.btnTestData.BackHover = System.Drawing.Color.White;
            this.btnTestData.BorderWidth = 1F;
            this.btnTestData.DefaultBack = System.Drawing.Color.FromArgb(233, 88, 23);
            this.btnTestData.DefaultBorderColor = System.Drawing.Color.FromArgb(233, 88, 23);
            this.btnTestData.Font = new System.Drawing.Font("HarmonyOS Sans SC", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTestData.ForeColor = System.Drawing.Color.White;
            this.btnTestData.LoadingWaveColor = System.Drawing.Color.FromArgb(233, 88, 23);
            this.btnTestData.LoadingWaveCount = 2;
            this.btnTestData.LoadingWaveSize = 1;
            this.btnTestData.Location = new System.Drawing.Point(204, 35);
            this.btnTestData.Name = "btnTestData";
            this.btnTestData.Radius = 15;
            this.btnTestData.Shape = AntdUI.TShape.Round;
            this.btnTestData.Size = new System.Drawing.Size(138, 44);
            this.btnTestData.TabIndex = 18;
            this.btnTestData.Text = "典型数据";
            this.btnTestData.WaveSize = 0;
            this.btnTestData.Click += new System.EventHandler(this.btnTestData_Click);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("HarmonyOS Sans SC", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.label3.Location = new System.Drawing.Point(44, 2);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(96, 32);
            this.label3.TabIndex = 2;
            this.label3.Text = "相关资源";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // input3
            // 
            this.input3.BorderActive = System.Drawing.Color.FromArgb(179, 179, 179);
            this.input3.BorderColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.input3.BorderHover = System.Drawing.Color.FromArgb(179, 179, 179);
            this.input3.CaretColor = System.Drawing.Color.White;
            this.input3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.input3.Location = new System.Drawing.Point(0, 0);
            this.input3.Multiline = true;
            this.input3.Name = "input3";
            this.input3.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.input3.PlaceholderText = "";
            this.input3.ReadOnly = true;
            this.input3.Size = new System.Drawing.Size(1054, 94);
            this.input3.TabIndex = 1;
            // 
            // PanelDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("HarmonyOS Sans SC", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PanelDetail";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(1080, 648);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            this.panelDes.ResumeLayout(false);
            this.panelLog.ResumeLayout(false);
            this.panelResource.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

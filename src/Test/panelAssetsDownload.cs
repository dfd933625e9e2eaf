/*
 * Hosts five asset pages in tabs and forwards progress and search calls only to the page on the
 * currently selected tab. The last search keyword is remembered, so showing the panel, resizing it
 * or switching tabs reloads the now-visible page with the same filter. RefreshData, by contrast,
 * reaches all five pages whatever the selection.
 */
using System;
using System.Windows.Forms;
using IxsaRio.Page;
using IxsaRio.ServerFile;

namespace IxsaRio.Test
{
    public class panelAssetsDownload : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private AntdUI.Tabs tabControl;
        private AntdUI.TabPage tabPage1;
        private AntdUI.TabPage tabPage2;
        private AntdUI.TabPage tabPage3;
        private AntdUI.TabPage tabPage4;
        private System.Windows.Forms.BindingSource bindingSource1;
        private IxsaRio.Page.AssetsSampleSoftware assetsSampleSoftware1;
        private IxsaRio.Page.AssetsPlugin assetsPlugin1;
        private IxsaRio.Page.AssetsStandard assetsStandard1;
        private IxsaRio.Page.AssetsSampleData assetsSampleData1;
        private AntdUI.TabPage tabPage5;
        private IxsaRio.Page.AssetsManual assetsManual1;

        public panelAssetsDownload()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Tab index maps to pages in the order they were added to Pages: 0 assetsSampleSoftware1,
        /// 1 assetsPlugin1, 2 assetsStandard1, 3 assetsSampleData1, 4 assetsManual1. Progress for a
        /// page on an unselected tab is dropped, and an index outside 0 to 4 does nothing.
        /// </summary>
        public void UpdateProgress(string fileName, double progress)
        {
            switch (this.tabControl.SelectedIndex)
            {
                case 0:
                   this.assetsSampleSoftware1.UpdateProgress(fileName, progress); 
                    break;
                case 1:
                    this.assetsPlugin1.UpdateProgress(fileName, progress); 
                    break;
                case 2:
                    this.assetsStandard1.UpdateProgress(fileName, progress); 
                    break;
                case 3:
                    this.assetsSampleData1.UpdateProgress(fileName, progress); 
                    break;
                case 4:
                    this.assetsManual1.UpdateProgress(fileName, progress); 
                    break;
            }
        }
        
        /// <summary>
        /// Starts empty, so a reload before any search passes an empty keyword. Each ReloadData
        /// call overwrites it, even when no tab is selected.
        /// </summary>
        private string currentSearchText = string.Empty;
        /// <summary>
        /// Only the selected page is reloaded. The others keep the filter they last received until
        /// their tab is selected, which reloads them with this stored keyword.
        /// </summary>
        public void ReloadData(string keyWord)
        {
            this.currentSearchText = keyWord;
            switch (this.tabControl.SelectedIndex)
            {
                case 0:
                   this.assetsSampleSoftware1.ReloadData(keyWord); 
                    break;
                case 1:
                    this.assetsPlugin1.ReloadData(keyWord); 
                    break;
                case 2:
                    this.assetsStandard1.ReloadData(keyWord); 
                    break;
                case 3:
                    this.assetsSampleData1.ReloadData(keyWord); 
                    break;
                case 4:
                    this.assetsManual1.ReloadData(keyWord);
                    break;
            }
        }

        /// <summary>
        /// Calls RefreshData on every page in a fixed order, shown or not, and leaves the stored
        /// keyword unchanged.
        /// </summary>
        public void RefreshData()
        {
            this.assetsSampleSoftware1.RefreshData();
            this.assetsPlugin1.RefreshData();
            this.assetsStandard1.RefreshData();
            this.assetsSampleData1.RefreshData();
            this.assetsManual1.RefreshData();
        }

        /// <summary>
        /// Hiding the panel also raises this event, but only becoming visible triggers a reload.
        /// </summary>
        private void panelAssetsDownload_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                this.ReloadData(this.currentSearchText);   
            }
        }

        /// <summary>
        /// Each size change while visible reloads the selected page, so continuous resizing causes
        /// repeated reloads.
        /// </summary>
        private void panelAssetsDownload_SizeChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
            this.ReloadData(this.currentSearchText);
            }
        }

        /// <summary>
        /// While hidden, switching tabs does not reload; the next VisibleChanged reloads the
        /// then-selected page.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, AntdUI.IntEventArgs e)
        {
            // Stops a reload when the selection changes while the control is being torn down.
            if (this.Disposing)
            {
                return;
            }
            if (this.Visible)
            {
                Console.WriteLine("SelectedIndexChanged:"+tabControl.SelectedIndex);
              this.ReloadData(this.currentSearchText);
            }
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
            this.components = new System.ComponentModel.Container();
            AntdUI.Tabs.StyleLine styleLine1 = new AntdUI.Tabs.StyleLine();
            this.tabControl = new AntdUI.Tabs();
            this.tabPage1 = new AntdUI.TabPage();
            this.tabPage2 = new AntdUI.TabPage();
            this.tabPage3 = new AntdUI.TabPage();
            this.tabPage4 = new AntdUI.TabPage();
            this.tabPage5 = new AntdUI.TabPage();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.assetsSampleSoftware1 = new IxsaRio.Page.AssetsSampleSoftware();
            this.assetsPlugin1 = new IxsaRio.Page.AssetsPlugin();
            this.assetsStandard1 = new IxsaRio.Page.AssetsStandard();
            this.assetsSampleData1 = new IxsaRio.Page.AssetsSampleData();
            this.assetsManual1 = new IxsaRio.Page.AssetsManual();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Controls.Add(this.tabPage3);
            this.tabControl.Controls.Add(this.tabPage4);
            this.tabControl.Controls.Add(this.tabPage5);
            this.tabControl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Fill = System.Drawing.Color.FromArgb(233, 88, 23);
            this.tabControl.FillActive = System.Drawing.Color.FromArgb(138, 96, 75);
            this.tabControl.FillHover = System.Drawing.Color.FromArgb(233, 88, 33);
            this.tabControl.Font = new System.Drawing.Font("HarmonyOS Sans SC", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabControl.ForeColor = System.Drawing.Color.FromArgb(38, 38, 39);
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabControl.Name = "tabControl";
            this.tabControl.Pages.Add(this.tabPage1);
            this.tabControl.Pages.Add(this.tabPage2);
            this.tabControl.Pages.Add(this.tabPage3);
            this.tabControl.Pages.Add(this.tabPage4);
            this.tabControl.Pages.Add(this.tabPage5);
            this.tabControl.Size = new System.Drawing.Size(1080, 648);
            this.tabControl.Style = styleLine1;
            this.tabControl.TabIndex = 0;
            this.tabControl.Text = "tabs1";
            this.tabControl.SelectedIndexChanged += new AntdUI.IntEventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.assetsSampleSoftware1);
            this.tabPage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPage1.ForeColor = System.Drawing.Color.Red;
            this.tabPage1.Location = new System.Drawing.Point(0, 46);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(1080, 602);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "采集软件";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.assetsPlugin1);
            this.tabPage2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPage2.Location = new System.Drawing.Point(0, 46);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(1080, 602);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "插件";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.assetsStandard1);
            this.tabPage3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPage3.Location = new System.Drawing.Point(0, 46);
            this.tabPage3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(1080, 602);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "规范";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.assetsSampleData1);
            this.tabPage4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPage4.Location = new System.Drawing.Point(0, 46);
            this.tabPage4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(1080, 602);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "典型数据";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.assetsManual1);
            this.tabPage5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPage5.Location = new System.Drawing.Point(0, 46);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(1080, 602);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "操作手册";
            // 
            // assetsSampleSoftware1
            // 
            this.assetsSampleSoftware1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.assetsSampleSoftware1.Font = new System.Drawing.Font("HarmonyOS Sans SC", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.assetsSampleSoftware1.ForeColor = System.Drawing.Color.Black;
            this.assetsSampleSoftware1.Location = new System.Drawing.Point(0, 0);
            this.assetsSampleSoftware1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.assetsSampleSoftware1.Name = "assetsSampleSoftware1";
            this.assetsSampleSoftware1.Size = new System.Drawing.Size(1080, 602);
            this.assetsSampleSoftware1.TabIndex = 0;
            // 
            // assetsPlugin1
            // 
            this.assetsPlugin1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.assetsPlugin1.Font = new System.Drawing.Font("HarmonyOS Sans SC", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.assetsPlugin1.Location = new System.Drawing.Point(0, 0);
            this.assetsPlugin1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.assetsPlugin1.Name = "assetsPlugin1";
            this.assetsPlugin1.Size = new System.Drawing.Size(1080, 602);
            this.assetsPlugin1.TabIndex = 1;
            // 
            // assetsStandard1
            // 
            this.assetsStandard1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.assetsStandard1.Font = new System.Drawing.Font("HarmonyOS Sans SC", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.assetsStandard1.Location = new System.Drawing.Point(0, 0);
            this.assetsStandard1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.assetsStandard1.Name = "assetsStandard1";
            this.assetsStandard1.Size = new System.Drawing.Size(1080, 602);
            this.assetsStandard1.TabIndex = 2;
            // 
            // assetsSampleData1
            // 
            this.assetsSampleData1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.assetsSampleData1.Font = new System.Drawing.Font("HarmonyOS Sans SC", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.assetsSampleData1.Location = new System.Drawing.Point(0, 0);
            this.assetsSampleData1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.assetsSampleData1.Name = "assetsSampleData1";
            this.assetsSampleData1.Size = new System.Drawing.Size(1080, 602);
            this.assetsSampleData1.TabIndex = 3;
            // 
            // assetsManual1
            // 
            this.assetsManual1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.assetsManual1.Font = new System.Drawing.Font("HarmonyOS Sans SC", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.assetsManual1.Location = new System.Drawing.Point(0, 0);
            this.assetsManual1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.assetsManual1.Name = "assetsManual1";
            this.assetsManual1.Size = new System.Drawing.Size(1080, 602);
            this.assetsManual1.TabIndex = 0;
            // 
            // panelAssetsDownload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
            this.Controls.Add(this.tabControl);
            this.Font = new System.Drawing.Font("HarmonyOS Sans SC", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "panelAssetsDownload";
            this.Size = new System.Drawing.Size(1080, 648);
            this.SizeChanged += new System.EventHandler(this.panelAssetsDownload_SizeChanged);
            this.VisibleChanged += new System.EventHandler(this.panelAssetsDownload_VisibleChanged);
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

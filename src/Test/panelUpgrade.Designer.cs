namespace IxsaRio.Test
{
    partial class panelUpgrade
    {
        private System.ComponentModel.IContainer components = null;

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
            this.cbSelectAll = new AntdUI.Checkbox();
            this.btnUpgradeAll = new AntdUI.Button();
            this.lbTotal = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panelNoData = new AntdUI.Panel();
            this.label1 = new AntdUI.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.gridPanelHeader = new AntdUI.GridPanel();
            this.panel2 = new AntdUI.Panel();
            this.panel1 = new AntdUI.Panel();
            this.panelNoData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.gridPanelHeader.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbSelectAll
            // 
            this.cbSelectAll.Fill = System.Drawing.Color.FromArgb(233, 88, 23);
            this.cbSelectAll.Font = new System.Drawing.Font("HarmonyOS Sans SC", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbSelectAll.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.cbSelectAll.Location = new System.Drawing.Point(31, 26);
            this.cbSelectAll.Name = "cbSelectAll";
            this.cbSelectAll.Size = new System.Drawing.Size(85, 25);
            this.cbSelectAll.TabIndex = 8;
            this.cbSelectAll.Text = "全选";
            this.cbSelectAll.CheckedChanged += new AntdUI.BoolEventHandler(this.cbSelectAll_CheckedChanged);
            // 
            // btnUpgradeAll
            // 
            this.btnUpgradeAll.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnUpgradeAll.BackHover = System.Drawing.Color.White;
            this.btnUpgradeAll.BorderWidth = 1F;
            this.btnUpgradeAll.DefaultBack = System.Drawing.Color.FromArgb(55, 192, 88);
            this.btnUpgradeAll.DefaultBorderColor = System.Drawing.Color.FromArgb(55, 192, 88);
            this.btnUpgradeAll.Font = new System.Drawing.Font("HarmonyOS Sans SC", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUpgradeAll.ForeColor = System.Drawing.Color.White;
            this.btnUpgradeAll.Location = new System.Drawing.Point(44, 16);
            this.btnUpgradeAll.Name = "btnUpgradeAll";
            this.btnUpgradeAll.Shape = AntdUI.TShape.Round;
            this.btnUpgradeAll.Size = new System.Drawing.Size(138, 44);
            this.btnUpgradeAll.TabIndex = 7;
            this.btnUpgradeAll.Text = "全部更新";
            this.btnUpgradeAll.Toggle = true;
            this.btnUpgradeAll.ToggleBack = System.Drawing.Color.FromArgb(55, 192, 88);
            this.btnUpgradeAll.ToggleBackActive = System.Drawing.Color.FromArgb(44, 154, 70);
            this.btnUpgradeAll.ToggleBackHover = System.Drawing.Color.FromArgb(95, 205, 121);
            this.btnUpgradeAll.ToggleFore = System.Drawing.Color.White;
            this.btnUpgradeAll.ToggleType = AntdUI.TTypeMini.Primary;
            this.btnUpgradeAll.WaveSize = 0;
            this.btnUpgradeAll.Click += new System.EventHandler(this.btnUpgradeAll_Click);
            // 
            // lbTotal
            // 
            this.lbTotal.AutoSize = true;
            this.lbTotal.Font = new System.Drawing.Font("HarmonyOS Sans SC", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbTotal.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lbTotal.Location = new System.Drawing.Point(122, 26);
            this.lbTotal.Name = "lbTotal";
            this.lbTotal.Size = new System.Drawing.Size(153, 26);
            this.lbTotal.TabIndex = 1;
            this.lbTotal.Text = "共有 0 项可更新";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 72);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.flowLayoutPanel1.Size = new System.Drawing.Size(1080, 576);
            this.flowLayoutPanel1.TabIndex = 2;
            this.flowLayoutPanel1.MouseEnter += new System.EventHandler(this.flowLayoutPanel1_MouseEnter);
            // 
            // panelNoData
            // 
            this.panelNoData.Controls.Add(this.label1);
            this.panelNoData.Controls.Add(this.pictureBox1);
            this.panelNoData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelNoData.Location = new System.Drawing.Point(0, 72);
            this.panelNoData.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelNoData.Name = "panelNoData";
            this.panelNoData.Size = new System.Drawing.Size(1080, 576);
            this.panelNoData.TabIndex = 5;
            this.panelNoData.Text = "panel1";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
            this.label1.Font = new System.Drawing.Font("HarmonyOS Sans SC", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(0, 408);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(1080, 38);
            this.label1.TabIndex = 3;
            this.label1.Text = "未找到匹配结果";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
            this.pictureBox1.BackgroundImage = global::IxsaRio.Properties.Resources.icon_noData;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(1080, 576);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // gridPanelHeader
            // 
            this.gridPanelHeader.Controls.Add(this.panel2);
            this.gridPanelHeader.Controls.Add(this.panel1);
            this.gridPanelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridPanelHeader.Location = new System.Drawing.Point(0, 0);
            this.gridPanelHeader.Name = "gridPanelHeader";
            this.gridPanelHeader.Size = new System.Drawing.Size(1080, 72);
            this.gridPanelHeader.Span = "80% 25%;";
            this.gridPanelHeader.TabIndex = 9;
            this.gridPanelHeader.Text = "gridPanel1";
            // 
            // panel2
            // 
            this.panel2.Back = System.Drawing.Color.FromArgb(243, 243, 243);
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.btnUpgradeAll);
            this.panel2.Location = new System.Drawing.Point(864, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(270, 72);
            this.panel2.TabIndex = 1;
            this.panel2.Text = "panel2";
            // 
            // panel1
            // 
            this.panel1.Back = System.Drawing.Color.FromArgb(243, 243, 243);
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.lbTotal);
            this.panel1.Controls.Add(this.cbSelectAll);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(864, 72);
            this.panel1.TabIndex = 0;
            this.panel1.Text = "panel1";
            // 
            // panelUpgrade
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelNoData);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.gridPanelHeader);
            this.Font = new System.Drawing.Font("HarmonyOS Sans SC", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "panelUpgrade";
            this.Size = new System.Drawing.Size(1080, 648);
            this.SizeChanged += new System.EventHandler(this.panelUpgrade_SizeChanged);
            this.panelNoData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.gridPanelHeader.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbTotal;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private AntdUI.Panel panelNoData;
        private System.Windows.Forms.PictureBox pictureBox1;
        private AntdUI.Button btnUpgradeAll;
        private AntdUI.Checkbox cbSelectAll;
        private AntdUI.GridPanel gridPanelHeader;
        private AntdUI.Panel panel2;
        private AntdUI.Panel panel1;
        private AntdUI.Label label1;
    }
}

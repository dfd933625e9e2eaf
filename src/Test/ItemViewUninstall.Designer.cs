namespace IxsaRio.Test
{
    partial class ItemViewUninstall
    {
        private System.ComponentModel.IContainer components;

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
            this.btnAction = new AntdUI.Button();
            this.lbSize = new AntdUI.Label();
            this.lbTime = new AntdUI.Label();
            this.lbVersion = new AntdUI.Label();
            this.lbDescription = new AntdUI.Label();
            this.lbName = new AntdUI.Label();
            this.pbIcon = new AntdUI.Avatar();
            this.gridPanel1 = new AntdUI.GridPanel();
            this.panel4 = new AntdUI.Panel();
            this.panel3 = new AntdUI.Panel();
            this.panel2 = new AntdUI.Panel();
            this.gridPanel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAction
            // 
            this.btnAction.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnAction.BackActive = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnAction.BackHover = System.Drawing.Color.FromArgb(233, 175, 132);
            this.btnAction.BorderWidth = 1F;
            this.btnAction.DefaultBack = System.Drawing.Color.FromArgb(243, 243, 243);
            this.btnAction.DefaultBorderColor = System.Drawing.Color.FromArgb(172, 172, 172);
            this.btnAction.Font = new System.Drawing.Font("HarmonyOS Sans SC", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAction.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnAction.Location = new System.Drawing.Point(18, 29);
            this.btnAction.Name = "btnAction";
            this.btnAction.Shape = AntdUI.TShape.Round;
            this.btnAction.Size = new System.Drawing.Size(108, 40);
            this.btnAction.TabIndex = 24;
            this.btnAction.Text = "卸载";
            this.btnAction.Click += new System.EventHandler(this.btnUninstall_Click);
            // 
            // lbSize
            // 
            this.lbSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbSize.BackColor = System.Drawing.Color.Transparent;
            this.lbSize.Location = new System.Drawing.Point(318, 35);
            this.lbSize.Name = "lbSize";
            this.lbSize.Size = new System.Drawing.Size(139, 23);
            this.lbSize.TabIndex = 21;
            this.lbSize.Text = "大小：0 M";
            this.lbSize.Click += new System.EventHandler(this.lbSize_Click);
            // 
            // lbTime
            // 
            this.lbTime.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbTime.BackColor = System.Drawing.Color.Transparent;
            this.lbTime.Location = new System.Drawing.Point(149, 35);
            this.lbTime.Name = "lbTime";
            this.lbTime.Size = new System.Drawing.Size(162, 23);
            this.lbTime.TabIndex = 20;
            this.lbTime.Text = "更新时间：2025-01-01";
            // 
            // lbVersion
            // 
            this.lbVersion.BackColor = System.Drawing.Color.Transparent;
            this.lbVersion.Location = new System.Drawing.Point(9, 35);
            this.lbVersion.Name = "lbVersion";
            this.lbVersion.Size = new System.Drawing.Size(133, 23);
            this.lbVersion.TabIndex = 19;
            this.lbVersion.Text = "版本号：--";
            // 
            // lbDescription
            // 
            this.lbDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbDescription.AutoEllipsis = true;
            this.lbDescription.BackColor = System.Drawing.Color.Transparent;
            this.lbDescription.Location = new System.Drawing.Point(99, 51);
            this.lbDescription.Name = "lbDescription";
            this.lbDescription.Size = new System.Drawing.Size(318, 34);
            this.lbDescription.TabIndex = 18;
            this.lbDescription.Text = "用于剪切波试验数据分析，生成对应报告。";
            // 
            // lbName
            // 
            this.lbName.BackColor = System.Drawing.Color.Transparent;
            this.lbName.Font = new System.Drawing.Font("HarmonyOS Sans SC", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbName.Location = new System.Drawing.Point(99, 16);
            this.lbName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(318, 33);
            this.lbName.TabIndex = 17;
            this.lbName.Text = "资源文件名资源文件名资源文件名";
            this.lbName.TextMultiLine = false;
            // 
            // pbIcon
            // 
            this.pbIcon.Image = global::IxsaRio.Properties.Resources.icon_type_software;
            this.pbIcon.ImageFit = AntdUI.TFit.Fill;
            this.pbIcon.Location = new System.Drawing.Point(28, 21);
            this.pbIcon.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Radius = 6;
            this.pbIcon.Size = new System.Drawing.Size(56, 56);
            this.pbIcon.TabIndex = 4;
            this.pbIcon.Text = "a";
            // 
            // gridPanel1
            // 
            this.gridPanel1.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
            this.gridPanel1.Controls.Add(this.panel4);
            this.gridPanel1.Controls.Add(this.panel3);
            this.gridPanel1.Controls.Add(this.panel2);
            this.gridPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPanel1.Location = new System.Drawing.Point(0, 0);
            this.gridPanel1.Name = "gridPanel1";
            this.gridPanel1.Size = new System.Drawing.Size(1048, 96);
            this.gridPanel1.Span = "40% 45% 15% ";
            this.gridPanel1.TabIndex = 25;
            this.gridPanel1.Text = "gridPanel1";
            // 
            // panel4
            // 
            this.panel4.Back = System.Drawing.Color.FromArgb(243, 243, 243);
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.Controls.Add(this.btnAction);
            this.panel4.Location = new System.Drawing.Point(891, 0);
            this.panel4.Margin = new System.Windows.Forms.Padding(0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(157, 96);
            this.panel4.TabIndex = 0;
            this.panel4.Text = "panel4";
            // 
            // panel3
            // 
            this.panel3.Back = System.Drawing.Color.FromArgb(243, 243, 243);
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this.lbVersion);
            this.panel3.Controls.Add(this.lbTime);
            this.panel3.Controls.Add(this.lbSize);
            this.panel3.Location = new System.Drawing.Point(419, 0);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(472, 96);
            this.panel3.TabIndex = 1;
            this.panel3.Text = "panel3";
            // 
            // panel2
            // 
            this.panel2.Back = System.Drawing.Color.FromArgb(243, 243, 243);
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.lbDescription);
            this.panel2.Controls.Add(this.lbName);
            this.panel2.Controls.Add(this.pbIcon);
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(419, 96);
            this.panel2.TabIndex = 0;
            this.panel2.Text = "panel2";
            // 
            // ItemViewUninstall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridPanel1);
            this.Font = new System.Drawing.Font("HarmonyOS Sans SC", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ItemViewUninstall";
            this.Size = new System.Drawing.Size(1048, 96);
            this.gridPanel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private AntdUI.Label lbSize;
        private AntdUI.Label lbTime;
        private AntdUI.Label lbVersion;
        private AntdUI.Label lbDescription;
        private AntdUI.Label lbName;
        private AntdUI.Avatar pbIcon;
        private AntdUI.Button btnAction;
        private AntdUI.GridPanel gridPanel1;
        private AntdUI.Panel panel4;
        private AntdUI.Panel panel3;
        private AntdUI.Panel panel2;
    }
}

namespace IxsaRio.Test
{
    partial class ItemViewAnalysisLocal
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
            this.panel1 = new AntdUI.Panel();
            this.btnAction = new AntdUI.Button();
            this.lbDescription = new AntdUI.Label();
            this.lbVersion = new AntdUI.Label();
            this.lbName = new AntdUI.Label();
            this.pbIcon = new AntdUI.Avatar();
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
            this.panel1.Controls.Add(this.lbName);
            this.panel1.Controls.Add(this.pbIcon);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel1.Name = "panel1";
            this.panel1.Radius = 10;
            this.panel1.Size = new System.Drawing.Size(520, 128);
            this.panel1.TabIndex = 5;
            this.panel1.Text = "panel1";
            this.panel1.Click += new System.EventHandler(this.ItemViewAnalysisLocal_Click);
            // 
            // btnAction
            // 
            this.btnAction.BackActive = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnAction.BackHover = System.Drawing.Color.FromArgb(233, 175, 132);
            this.btnAction.BorderWidth = 1F;
            this.btnAction.DefaultBack = System.Drawing.Color.FromArgb(243, 243, 243);
            this.btnAction.DefaultBorderColor = System.Drawing.Color.FromArgb(172, 172, 172);
            this.btnAction.Font = new System.Drawing.Font("HarmonyOS Sans SC", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAction.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnAction.Location = new System.Drawing.Point(395, 45);
            this.btnAction.Name = "btnAction";
            this.btnAction.Shape = AntdUI.TShape.Round;
            this.btnAction.Size = new System.Drawing.Size(108, 40);
            this.btnAction.TabIndex = 6;
            this.btnAction.Text = "运行L";
            this.btnAction.WaveSize = 0;
            this.btnAction.Click += new System.EventHandler(this.btnAction_Click);
            // 
            // lbDescription
            // 
            this.lbDescription.AutoEllipsis = true;
            this.lbDescription.BackColor = System.Drawing.Color.Transparent;
            this.lbDescription.Location = new System.Drawing.Point(87, 77);
            this.lbDescription.Name = "lbDescription";
            this.lbDescription.Size = new System.Drawing.Size(289, 34);
            this.lbDescription.TabIndex = 5;
            this.lbDescription.Text = "用于剪切波试验数据分析，生成对应报告。";
            this.lbDescription.Click += new System.EventHandler(this.ItemViewAnalysisLocal_Click);
            // 
            // lbVersion
            // 
            this.lbVersion.BackColor = System.Drawing.Color.Transparent;
            this.lbVersion.Location = new System.Drawing.Point(87, 54);
            this.lbVersion.Name = "lbVersion";
            this.lbVersion.Size = new System.Drawing.Size(202, 23);
            this.lbVersion.TabIndex = 4;
            this.lbVersion.Text = "2025-01-02  |    1.0.10";
            this.lbVersion.Click += new System.EventHandler(this.ItemViewAnalysisLocal_Click);
            // 
            // lbName
            // 
            this.lbName.AutoEllipsis = true;
            this.lbName.BackColor = System.Drawing.Color.Transparent;
            this.lbName.Font = new System.Drawing.Font("HarmonyOS Sans SC", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbName.Location = new System.Drawing.Point(85, 24);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(287, 25);
            this.lbName.TabIndex = 3;
            this.lbName.Text = "分析软件名称分析软件名称";
            this.lbName.TextMultiLine = false;
            this.lbName.Click += new System.EventHandler(this.ItemViewAnalysisLocal_Click);
            // 
            // pbIcon
            // 
            this.pbIcon.Image = global::IxsaRio.Properties.Resources.icon_type_software;
            this.pbIcon.ImageFit = AntdUI.TFit.Fill;
            this.pbIcon.Location = new System.Drawing.Point(10, 30);
            this.pbIcon.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Radius = 6;
            this.pbIcon.Size = new System.Drawing.Size(64, 64);
            this.pbIcon.TabIndex = 0;
            this.pbIcon.Text = "a";
            this.pbIcon.Click += new System.EventHandler(this.ItemViewAnalysisLocal_Click);
            // 
            // ItemViewAnalysisLocal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("HarmonyOS Sans SC", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ItemViewAnalysisLocal";
            this.Size = new System.Drawing.Size(520, 128);
            this.Click += new System.EventHandler(this.ItemViewAnalysisLocal_Click);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private AntdUI.Panel panel1;
        private AntdUI.Button btnAction;
        private AntdUI.Label lbDescription;
        private AntdUI.Label lbVersion;
        private AntdUI.Label lbName;
        private AntdUI.Avatar pbIcon;
    }
}

namespace IxsaRio.Test
{
    partial class ItemViewDetailDialogAssetsFile
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new AntdUI.Panel();
            this.lbVersion = new AntdUI.Label();
            this.lbName = new AntdUI.Label();
            this.lbSize = new AntdUI.Label();
            this.lbTime = new AntdUI.Label();
            this.lbDescription = new AntdUI.Label();
            this.btnAction = new AntdUI.Button();
            this.pbIcon = new AntdUI.Avatar();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbVersion);
            this.panel1.Controls.Add(this.lbName);
            this.panel1.Controls.Add(this.lbSize);
            this.panel1.Controls.Add(this.lbTime);
            this.panel1.Controls.Add(this.lbDescription);
            this.panel1.Controls.Add(this.btnAction);
            this.panel1.Controls.Add(this.pbIcon);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel1.Name = "panel1";
            this.panel1.Radius = 10;
            this.panel1.Size = new System.Drawing.Size(1048, 96);
            this.panel1.TabIndex = 3;
            this.panel1.Text = "panel1";
            // 
            // lbVersion
            // 
            this.lbVersion.BackColor = System.Drawing.Color.Transparent;
            this.lbVersion.Location = new System.Drawing.Point(427, 37);
            this.lbVersion.Name = "lbVersion";
            this.lbVersion.Size = new System.Drawing.Size(162, 23);
            this.lbVersion.TabIndex = 17;
            this.lbVersion.Text = "版本号：--";
            // 
            // lbName
            // 
            this.lbName.BackColor = System.Drawing.Color.Transparent;
            this.lbName.Font = new System.Drawing.Font("HarmonyOS Sans SC", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbName.Location = new System.Drawing.Point(89, 19);
            this.lbName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(318, 33);
            this.lbName.TabIndex = 16;
            this.lbName.Text = "资源文件名资源文件名资源文件名";
            this.lbName.TextMultiLine = false;
            // 
            // lbSize
            // 
            this.lbSize.BackColor = System.Drawing.Color.Transparent;
            this.lbSize.Location = new System.Drawing.Point(787, 37);
            this.lbSize.Name = "lbSize";
            this.lbSize.Size = new System.Drawing.Size(98, 23);
            this.lbSize.TabIndex = 15;
            this.lbSize.Text = "大小：0 M";
            // 
            // lbTime
            // 
            this.lbTime.BackColor = System.Drawing.Color.Transparent;
            this.lbTime.Location = new System.Drawing.Point(605, 37);
            this.lbTime.Name = "lbTime";
            this.lbTime.Size = new System.Drawing.Size(162, 23);
            this.lbTime.TabIndex = 14;
            this.lbTime.Text = "更新时间：2025-01-01";
            // 
            // lbDescription
            // 
            this.lbDescription.BackColor = System.Drawing.Color.Transparent;
            this.lbDescription.Location = new System.Drawing.Point(93, 57);
            this.lbDescription.Name = "lbDescription";
            this.lbDescription.Size = new System.Drawing.Size(318, 23);
            this.lbDescription.TabIndex = 13;
            this.lbDescription.Text = "用于剪切波试验数据分析，生成对应报告。";
            this.lbDescription.TextMultiLine = false;
            // 
            // btnAction
            // 
            this.btnAction.BorderWidth = 1F;
            this.btnAction.DefaultBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(125)))), ((int)(((byte)(67)))));
            this.btnAction.Font = new System.Drawing.Font("HarmonyOS Sans SC", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAction.LoadingWaveColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(88)))), ((int)(((byte)(23)))));
            this.btnAction.LoadingWaveCount = 2;
            this.btnAction.Location = new System.Drawing.Point(909, 28);
            this.btnAction.Name = "btnAction";
            this.btnAction.Radius = 15;
            this.btnAction.Size = new System.Drawing.Size(108, 40);
            this.btnAction.TabIndex = 12;
            this.btnAction.Text = "下载";
            this.btnAction.Click += new System.EventHandler(this.btnAction_Click);
            // 
            // pbIcon
            // 
            this.pbIcon.Image = global::IxsaRio.Properties.Resources.icon_type_file;
            this.pbIcon.Location = new System.Drawing.Point(17, 16);
            this.pbIcon.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Radius = 6;
            this.pbIcon.Size = new System.Drawing.Size(64, 64);
            this.pbIcon.TabIndex = 9;
            this.pbIcon.Text = "a";
            // 
            // ItemViewAssetsFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("HarmonyOS Sans SC", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ItemViewAssetsFile";
            this.Size = new System.Drawing.Size(1048, 96);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private AntdUI.Panel panel1;
        private AntdUI.Avatar pbIcon;
        private AntdUI.Button btnAction;
        private AntdUI.Label lbDescription;
        private AntdUI.Label lbSize;
        private AntdUI.Label lbTime;
        private AntdUI.Label lbName;
        private AntdUI.Label lbVersion;
    }
}

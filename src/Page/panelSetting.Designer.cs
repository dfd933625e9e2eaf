using AntdUI;
namespace IxsaRio.Page
{
    partial class panelSetting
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(panelSetting));
            label2 = new System.Windows.Forms.Label();
            saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            panelParent = new AntdUI.Panel();
            panel1 = new AntdUI.Panel();
            inputInstall = new AntdUI.Input();
            inputDownload = new AntdUI.Input();
            btnDownLoadDir = new AntdUI.Button();
            buttonInstall = new AntdUI.Button();
            label4 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            panel2 = new AntdUI.Panel();
            label8 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            labelVersion = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            btnCheckUpgrade = new AntdUI.Button();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            panelParent.SuspendLayout();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.BackColor = System.Drawing.Color.Transparent;
            label2.Font = new System.Drawing.Font("HarmonyOS Sans SC", 10F);
            label2.Location = new System.Drawing.Point(87, 123);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(204, 36);
            label2.TabIndex = 0;
            label2.Text = "资源下载路径：";
            // 
            // panelParent
            // 
            panelParent.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
            panelParent.Controls.Add(panel1);
            panelParent.Controls.Add(panel2);
            panelParent.Dock = System.Windows.Forms.DockStyle.Fill;
            panelParent.Location = new System.Drawing.Point(10, 10);
            panelParent.Margin = new System.Windows.Forms.Padding(0);
            panelParent.Name = "panelParent";
            panelParent.Radius = 10;
            panelParent.Size = new System.Drawing.Size(1060, 628);
            panelParent.TabIndex = 2;
            panelParent.Text = "panel1";
            // 
            // panel1
            // 
            panel1.Controls.Add(inputInstall);
            panel1.Controls.Add(inputDownload);
            panel1.Controls.Add(btnDownLoadDir);
            panel1.Controls.Add(buttonInstall);
            panel1.Controls.Add(label4);
            panel1.Controls.Add(label3);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(label2);
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.RadiusAlign = AntdUI.TAlignRound.Top;
            panel1.Size = new System.Drawing.Size(1060, 370);
            panel1.TabIndex = 10;
            panel1.Text = "panel1";
            // 
            // inputInstall
            // 
            inputInstall.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            inputInstall.Location = new System.Drawing.Point(207, 183);
            inputInstall.Name = "inputInstall";
            inputInstall.Size = new System.Drawing.Size(418, 40);
            inputInstall.TabIndex = 7;
            inputInstall.WaveSize = 0;
            // 
            // inputDownload
            // 
            inputDownload.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            inputDownload.Location = new System.Drawing.Point(207, 112);
            inputDownload.Name = "inputDownload";
            inputDownload.Size = new System.Drawing.Size(418, 40);
            inputDownload.TabIndex = 6;
            inputDownload.WaveSize = 0;
            // 
            // btnDownLoadDir
            // 
            btnDownLoadDir.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnDownLoadDir.BackActive = System.Drawing.Color.FromArgb(51, 51, 51);
            btnDownLoadDir.BackHover = System.Drawing.Color.FromArgb(233, 175, 132);
            btnDownLoadDir.BorderWidth = 1F;
            btnDownLoadDir.Font = new System.Drawing.Font("HarmonyOS Sans SC", 12F);
            btnDownLoadDir.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            btnDownLoadDir.Location = new System.Drawing.Point(638, 112);
            btnDownLoadDir.Name = "btnDownLoadDir";
            btnDownLoadDir.Shape = AntdUI.TShape.Round;
            btnDownLoadDir.Size = new System.Drawing.Size(128, 40);
            btnDownLoadDir.TabIndex = 5;
            btnDownLoadDir.Text = "选择目录";
            btnDownLoadDir.WaveSize = 0;
            btnDownLoadDir.Click += btnDownLoadDir_Click;
            // 
            // buttonInstall
            // 
            buttonInstall.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            buttonInstall.BackActive = System.Drawing.Color.FromArgb(51, 51, 51);
            buttonInstall.BackHover = System.Drawing.Color.FromArgb(233, 175, 132);
            buttonInstall.BorderWidth = 1F;
            buttonInstall.Font = new System.Drawing.Font("HarmonyOS Sans SC", 12F);
            buttonInstall.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            buttonInstall.Location = new System.Drawing.Point(638, 183);
            buttonInstall.Name = "buttonInstall";
            buttonInstall.Shape = AntdUI.TShape.Round;
            buttonInstall.Size = new System.Drawing.Size(128, 40);
            buttonInstall.TabIndex = 8;
            buttonInstall.Text = "选择目录";
            buttonInstall.WaveSize = 0;
            buttonInstall.Click += btnChoose_Click;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.BackColor = System.Drawing.Color.Transparent;
            label4.Font = new System.Drawing.Font("HarmonyOS Sans SC", 10F);
            label4.Location = new System.Drawing.Point(87, 194);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(204, 36);
            label4.TabIndex = 2;
            label4.Text = "软件安装路径：";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.BackColor = System.Drawing.Color.Transparent;
            label3.Font = new System.Drawing.Font("HarmonyOS Sans SC", 18F, System.Drawing.FontStyle.Bold);
            label3.Location = new System.Drawing.Point(68, 257);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(224, 64);
            label3.TabIndex = 1;
            label3.Text = "版本信息";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.BackColor = System.Drawing.Color.Transparent;
            label1.Font = new System.Drawing.Font("HarmonyOS Sans SC", 18F, System.Drawing.FontStyle.Bold);
            label1.Location = new System.Drawing.Point(68, 47);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(224, 64);
            label1.TabIndex = 0;
            label1.Text = "下载设置";
            // 
            // panel2
            // 
            panel2.Controls.Add(label8);
            panel2.Controls.Add(label7);
            panel2.Controls.Add(labelVersion);
            panel2.Controls.Add(label5);
            panel2.Controls.Add(btnCheckUpgrade);
            panel2.Controls.Add(pictureBox1);
            panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel2.Location = new System.Drawing.Point(0, 370);
            panel2.Name = "panel2";
            panel2.RadiusAlign = AntdUI.TAlignRound.Bottom;
            panel2.Size = new System.Drawing.Size(1060, 258);
            panel2.TabIndex = 11;
            panel2.Text = "panel2";
            // 
            // label8
            // 
            label8.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            label8.BackColor = System.Drawing.Color.Transparent;
            label8.Font = new System.Drawing.Font("HarmonyOS Sans SC", 9F);
            label8.Location = new System.Drawing.Point(386, 197);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(296, 16);
            label8.TabIndex = 13;
            label8.Text = "软件许可协议 | 开源组件许可 | 服务条款 | 隐私权限声明";
            // 
            // label7
            // 
            label7.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            label7.BackColor = System.Drawing.Color.Transparent;
            label7.Font = new System.Drawing.Font("HarmonyOS Sans SC", 9F);
            label7.Location = new System.Drawing.Point(473, 223);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(122, 16);
            label7.TabIndex = 12;
            label7.Text = "https://www.vendor.example";
            // 
            // labelVersion
            // 
            labelVersion.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            labelVersion.AutoSize = true;
            labelVersion.BackColor = System.Drawing.Color.Transparent;
            labelVersion.Font = new System.Drawing.Font("HarmonyOS Sans SC", 16F);
            labelVersion.Location = new System.Drawing.Point(492, 159);
            labelVersion.Name = "labelVersion";
            labelVersion.Size = new System.Drawing.Size(155, 57);
            labelVersion.TabIndex = 11;
            labelVersion.Text = "0.0.0.0";
            // 
            // label5
            // 
            label5.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            label5.AutoSize = true;
            label5.BackColor = System.Drawing.Color.Transparent;
            label5.Font = new System.Drawing.Font("HarmonyOS Sans SC", 16F);
            label5.Location = new System.Drawing.Point(363, 159);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(240, 57);
            label5.TabIndex = 9;
            label5.Text = "当前版本：";
            // 
            // btnCheckUpgrade
            // 
            btnCheckUpgrade.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            btnCheckUpgrade.BackActive = System.Drawing.Color.FromArgb(51, 51, 51);
            btnCheckUpgrade.BackgroundImageLayout = AntdUI.TFit.ZoomInside;
            btnCheckUpgrade.BackHover = System.Drawing.Color.FromArgb(233, 175, 132);
            btnCheckUpgrade.BorderWidth = 1F;
            btnCheckUpgrade.Font = new System.Drawing.Font("HarmonyOS Sans SC", 12F);
            btnCheckUpgrade.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            btnCheckUpgrade.Location = new System.Drawing.Point(628, 152);
            btnCheckUpgrade.Name = "btnCheckUpgrade";
            btnCheckUpgrade.Shape = AntdUI.TShape.Round;
            btnCheckUpgrade.Size = new System.Drawing.Size(128, 40);
            btnCheckUpgrade.TabIndex = 10;
            btnCheckUpgrade.Text = "检查更新";
            btnCheckUpgrade.WaveSize = 0;
            btnCheckUpgrade.Click += btnCheckUpgrade_Click;
            // 
            // pictureBox1
            // 
            pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            pictureBox1.BackColor = System.Drawing.Color.White;
            pictureBox1.BackgroundImage = (System.Drawing.Image)resources.GetObject("pictureBox1.BackgroundImage");
            pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            pictureBox1.Location = new System.Drawing.Point(480, 31);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(108, 108);
            pictureBox1.TabIndex = 9;
            pictureBox1.TabStop = false;
            // 
            // panelSetting
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(14F, 32F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
            Controls.Add(panelParent);
            Font = new System.Drawing.Font("HarmonyOS Sans SC", 9F);
            ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            Margin = new System.Windows.Forms.Padding(8);
            Name = "panelSetting";
            Padding = new System.Windows.Forms.Padding(10);
            Size = new System.Drawing.Size(1080, 648);
            panelParent.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private Panel panelParent;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private AntdUI.Input inputDownload;
        private AntdUI.Button btnDownLoadDir;
        private AntdUI.Button buttonInstall;
        private AntdUI.Input inputInstall;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Panel panel1;
        private Panel panel2;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label label5;
        private AntdUI.Button btnCheckUpgrade;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
    }
}

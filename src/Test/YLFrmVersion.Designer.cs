namespace IxsaRio.Test
{
    partial class YLFrmVersion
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.lbVersion = new AntdUI.Label();
            this.btnConfirm = new AntdUI.Button();
            this.SuspendLayout();
            // 
            // lbVersion
            // 
            this.lbVersion.BackColor = System.Drawing.Color.Transparent;
            this.lbVersion.Font = new System.Drawing.Font("HarmonyOS Sans SC", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbVersion.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lbVersion.Location = new System.Drawing.Point(20, 20);
            this.lbVersion.Name = "lbVersion";
            this.lbVersion.Size = new System.Drawing.Size(360, 100);
            this.lbVersion.TabIndex = 0;
            this.lbVersion.Text = "发现新版本";
            this.lbVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnConfirm
            // 
            this.btnConfirm.BackHover = System.Drawing.Color.FromArgb(233, 175, 132);
            this.btnConfirm.DefaultBack = System.Drawing.Color.FromArgb(233, 88, 23);
            this.btnConfirm.DefaultBorderColor = System.Drawing.Color.FromArgb(233, 88, 23);
            this.btnConfirm.Font = new System.Drawing.Font("HarmonyOS Sans SC", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnConfirm.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnConfirm.Location = new System.Drawing.Point(140, 135);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Shape = AntdUI.TShape.Round;
            this.btnConfirm.Size = new System.Drawing.Size(120, 40);
            this.btnConfirm.TabIndex = 1;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.WaveSize = 0;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // YLFrmVersion
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(400, 195);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.lbVersion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "YLFrmVersion";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "版本更新";
            this.ResumeLayout(false);
        }

        #endregion

        private AntdUI.Label lbVersion;
        private AntdUI.Button btnConfirm;
    }
}

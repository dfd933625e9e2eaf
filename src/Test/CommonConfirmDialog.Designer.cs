namespace IxsaRio.Test
{
    partial class CommonConfirmDialog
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
            this.lbMessage = new AntdUI.Label();
            this.btnConfirm = new AntdUI.Button();
            this.btnCancel = new AntdUI.Button();
            this.SuspendLayout();
            // 
            // lbMessage
            // 
            this.lbMessage.BackColor = System.Drawing.Color.Transparent;
            this.lbMessage.Font = new System.Drawing.Font("HarmonyOS Sans SC", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbMessage.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lbMessage.Location = new System.Drawing.Point(20, 20);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new System.Drawing.Size(360, 100);
            this.lbMessage.TabIndex = 0;
            this.lbMessage.Text = "提示";
            this.lbMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnConfirm
            // 
            this.btnConfirm.BackHover = System.Drawing.Color.FromArgb(233, 175, 132);
            this.btnConfirm.DefaultBack = System.Drawing.Color.FromArgb(233, 88, 23);
            this.btnConfirm.DefaultBorderColor = System.Drawing.Color.FromArgb(233, 88, 23);
            this.btnConfirm.Font = new System.Drawing.Font("HarmonyOS Sans SC", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnConfirm.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnConfirm.Location = new System.Drawing.Point(70, 135);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Shape = AntdUI.TShape.Round;
            this.btnConfirm.Size = new System.Drawing.Size(120, 40);
            this.btnConfirm.TabIndex = 1;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.WaveSize = 0;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackHover = System.Drawing.Color.FromArgb(233, 175, 132);
            this.btnCancel.BorderWidth = 1F;
            this.btnCancel.DefaultBack = System.Drawing.Color.FromArgb(243, 243, 243);
            this.btnCancel.DefaultBorderColor = System.Drawing.Color.FromArgb(172, 172, 172);
            this.btnCancel.Font = new System.Drawing.Font("HarmonyOS Sans SC", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnCancel.Location = new System.Drawing.Point(210, 135);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Shape = AntdUI.TShape.Round;
            this.btnCancel.Size = new System.Drawing.Size(120, 40);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.WaveSize = 0;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // CommonConfirmDialog
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(400, 195);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.lbMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CommonConfirmDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "提示";
            this.ResumeLayout(false);
        }

        #endregion

        private AntdUI.Label lbMessage;
        protected AntdUI.Button btnConfirm;
        protected AntdUI.Button btnCancel;
    }
}

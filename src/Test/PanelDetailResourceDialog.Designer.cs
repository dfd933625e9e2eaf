namespace IxsaRio.Test
{
    partial class PanelDetailResourceDialog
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.assetsFilePage1 = new IxsaRio.Page.AssetsFilePage();
            this.SuspendLayout();
            // 
            // assetsFilePage1
            // 
            this.assetsFilePage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.assetsFilePage1.Location = new System.Drawing.Point(0, 0);
            this.assetsFilePage1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.assetsFilePage1.Name = "assetsFilePage1";
            this.assetsFilePage1.Size = new System.Drawing.Size(1104, 560);
            this.assetsFilePage1.TabIndex = 0;
            // 
            // PanelDetailResourceDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
            this.ClientSize = new System.Drawing.Size(1104, 560);
            this.Controls.Add(this.assetsFilePage1);
            this.Font = new System.Drawing.Font("HarmonyOS Sans SC", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PanelDetailResourceDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "相关资源";
            this.ResumeLayout(false);

        }

        #endregion

        private IxsaRio.Page.AssetsFilePage assetsFilePage1;
    }
}

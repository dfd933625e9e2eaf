using AntdUI;

namespace IxsaRio.Test
{
    partial class ItemViewAssetsSample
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
            this.btnAction = new AntdUI.Button();
            this.lbDescription = new AntdUI.Label();
            this.lbVersion = new AntdUI.Label();
            this.pbIcon = new AntdUI.Avatar();
            this.lbName = new AntdUI.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Back = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.panel1.BorderWidth = 1F;
            this.panel1.Controls.Add(this.btnAction);
            this.panel1.Controls.Add(this.lbDescription);
            this.panel1.Controls.Add(this.lbVersion);
            this.panel1.Controls.Add(this.pbIcon);
            this.panel1.Controls.Add(this.lbName);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel1.Name = "panel1";
            this.panel1.Radius = 10;
            this.panel1.Size = new System.Drawing.Size(520, 128);
            this.panel1.TabIndex = 5;
            this.panel1.Text = "panel1";
            // 
            // btnAction
            // 
            this.btnAction.BackActive = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.btnAction.BackgroundImageLayout = AntdUI.TFit.None;
            this.btnAction.BackHover = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(175)))), ((int)(((byte)(132)))));
            this.btnAction.BorderWidth = 1F;
            this.btnAction.DefaultBack = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.btnAction.DefaultBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(172)))), ((int)(((byte)(172)))));
            this.btnAction.Font = new System.Drawing.Font("HarmonyOS Sans SC", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAction.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.btnAction.LoadingWaveColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(88)))), ((int)(((byte)(23)))));
            this.btnAction.LoadingWaveCount = 2;
            this.btnAction.LoadingWaveSize = 1;
            this.btnAction.Location = new System.Drawing.Point(395, 45);
            this.btnAction.Name = "btnAction";
            this.btnAction.Radius = 15;
            this.btnAction.Shape = AntdUI.TShape.Round;
            this.btnAction.Size = new System.Drawing.Size(108, 40);
            this.btnAction.TabIndex = 18;
            this.btnAction.Text = "打开";
            this.btnAction.ToggleBack = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(88)))), ((int)(((byte)(23)))));
            this.btnAction.ToggleBackActive = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(70)))), ((int)(((byte)(18)))));
            this.btnAction.ToggleBackHover = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(121)))), ((int)(((byte)(69)))));
            this.btnAction.ToggleFore = System.Drawing.Color.White;
            this.btnAction.ToggleType = AntdUI.TTypeMini.Primary;
            this.btnAction.Click += new System.EventHandler(this.btnAction_Click);
            // 
            // lbDescription
            // 
            this.lbDescription.AutoEllipsis = true;
            this.lbDescription.BackColor = System.Drawing.Color.Transparent;
            this.lbDescription.Location = new System.Drawing.Point(87, 77);
            this.lbDescription.Name = "lbDescription";
            this.lbDescription.Size = new System.Drawing.Size(289, 34);
            this.lbDescription.TabIndex = 10;
            this.lbDescription.Text = "用于剪切波试验数据分析，生成对应报告。";
            // 
            // lbVersion
            // 
            this.lbVersion.BackColor = System.Drawing.Color.Transparent;
            this.lbVersion.Location = new System.Drawing.Point(87, 54);
            this.lbVersion.Name = "lbVersion";
            this.lbVersion.Size = new System.Drawing.Size(202, 23);
            this.lbVersion.TabIndex = 9;
            this.lbVersion.Text = "2025-01-02  |    1.0.10";
            // 
            // pbIcon
            // 
            this.pbIcon.Image = global::IxsaRio.Properties.Resources.icon_type_file;
            this.pbIcon.Location = new System.Drawing.Point(10, 29);
            this.pbIcon.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Radius = 6;
            this.pbIcon.Size = new System.Drawing.Size(64, 64);
            this.pbIcon.TabIndex = 8;
            this.pbIcon.Text = "a";
            // 
            // lbName
            // 
            this.lbName.BackColor = System.Drawing.Color.Transparent;
            this.lbName.Font = new System.Drawing.Font("HarmonyOS Sans SC", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbName.Location = new System.Drawing.Point(85, 24);
            this.lbName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(291, 33);
            this.lbName.TabIndex = 7;
            this.lbName.Text = "分析软件名称分析软件名称";
            this.lbName.TextMultiLine = false;
            // 
            // ItemViewAssetsSample
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("HarmonyOS Sans SC", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ItemViewAssetsSample";
            this.Size = new System.Drawing.Size(520, 128);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private Panel panel1;
        private Label lbName;
        private Avatar pbIcon;
        private Label lbVersion;
        private Label lbDescription;
        private Button btnAction;
    }
}

using System;
using System.Windows.Forms;

namespace IxsaRio.Test
{
    /// <summary>
    /// 检查更新结果框：newVersion 为 false 时提示已是最新版本
    /// </summary>
    public partial class ConfirmUpgradeDialog : Form
    {
        public event Action OnConfirm;

        public ConfirmUpgradeDialog(bool newVersion)
        {
            InitializeComponent();
            lbMessage.Text = newVersion ? "发现新版本，是否立即更新？" : "当前已是最新版本";
            // 无新版本时只保留“确定”
            btnCancel.Visible = newVersion;
            if (!newVersion)
            {
                btnConfirm.Left = (ClientSize.Width - btnConfirm.Width) / 2;
            }
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            OnConfirm?.Invoke();
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

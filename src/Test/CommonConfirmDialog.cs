using System;
using System.Windows.Forms;

namespace IxsaRio.Test
{
    /// <summary>
    /// 通用确认框：“确定”触发 OnConfirm，“取消”直接关闭
    /// </summary>
    public partial class CommonConfirmDialog : Form
    {
        /// <summary>
        /// 仅在点击“确定”时触发
        /// </summary>
        public event Action OnConfirm;

        public CommonConfirmDialog(string message)
        {
            InitializeComponent();
            lbMessage.Text = message;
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

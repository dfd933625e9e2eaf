using System;
using System.Windows.Forms;

namespace IxsaRio.Test
{
    /// <summary>
    /// 通用提示框：显示消息，只有“确定”按钮
    /// </summary>
    public partial class CommonTipsDialog : Form
    {
        /// <summary>
        /// 点击“确定”时触发
        /// </summary>
        public event Action OnConfirm;

        public CommonTipsDialog(string message)
        {
            InitializeComponent();
            lbMessage.Text = message;
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            OnConfirm?.Invoke();
            Close();
        }
    }
}

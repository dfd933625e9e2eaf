using System;
using System.Windows.Forms;

namespace IxsaRio.Test
{
    /// <summary>
    /// 发现新版本时显示服务器上的最新版本号
    /// </summary>
    public partial class YLFrmVersion : Form
    {
        public YLFrmVersion(SoftVersion softVersion)
        {
            InitializeComponent();
            lbVersion.Text = "发现新版本：" + softVersion.Version;
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

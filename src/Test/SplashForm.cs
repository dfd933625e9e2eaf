using System;
using System.Windows.Forms;

namespace IxsaRio.Test
{
    /// <summary>
    /// 启动闪屏：显示片刻后自动关闭，随后打开主窗体
    /// </summary>
    public partial class SplashForm : Form
    {
        public SplashForm()
        {
            InitializeComponent();
        }

        private void timerClose_Tick(object sender, EventArgs e)
        {
            timerClose.Stop();
            Close();
        }
    }
}

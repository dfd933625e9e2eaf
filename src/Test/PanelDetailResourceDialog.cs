using System.Windows.Forms;

namespace IxsaRio.Test
{
    /// <summary>
    /// 详情页的相关资源对话框：列出所属软件为该软件的规范、典型数据或操作手册，可下载和打开
    /// </summary>
    public partial class PanelDetailResourceDialog : Form
    {
        public PanelDetailResourceDialog(FileType type, string softwareName)
        {
            InitializeComponent();
            this.Text = softwareName + " - " + (type == FileType.Standard ? "规范" : type == FileType.TestData ? "典型数据" : "操作手册");
            assetsFilePage1.FileType = type;
            assetsFilePage1.SoftwareName = softwareName;
            assetsFilePage1.ReloadData("");
        }

        public void ReloadData(string keyWord)
        {
            assetsFilePage1.ReloadData(keyWord);
        }

        /// <summary>
        /// 把下载进度交给同名的卡片
        /// </summary>
        public void UpdateProgress(string fileName, double progress)
        {
            assetsFilePage1.UpdateProgress(fileName, progress);
        }
    }
}

/*
 * Main window of a software manager: a left menu picks which of several list panels fills the
 * right-hand area, a detail panel can open on top, and one search box serves every list. The
 * constructor subscribes to singleton download, install and routing events. The download and
 * install handlers post their work to the UI thread with BeginInvoke, then refresh the lists or
 * push progress into whichever panels are visible. Dispose removes those subscriptions.
 * InitializeComponent must run before initData, because ShowPanel reads panel fields that only
 * exist after the designer code has built them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using AntdUI;
using IxsaRio.Page;
using IxsaRio.Properties;
using IxsaRio.ServerFile;
using IxsaRio.Utils;

namespace IxsaRio.Test
{
    public class TORBEVELMain : AntdUI.Window
    {
        private System.ComponentModel.IContainer components;
        private SplitContainer splitContainerMain;
        private System.Windows.Forms.PictureBox pictureBox1;
        private AntdUI.Label label1;
        private AntdUI.PageHeader pageHeader1;
        private AntdUI.Input inputSearch;
        private AntdUI.Button btnSearch;
        private AntdUI.Menu menu1;
        private System.Windows.Forms.Panel panelLeftHeader;
        private panelUninstall panelUninstall1;
        private panelUpgrade panelUpgrade1;
        private panelAssetsDownload panelAssetsDownload1;
        private panelSoftwareDownload panelSoftwareDownload1;
        private panelMySoftware panelMySoftware1;
        private panelSetting panelSetting1;
        private AntdUI.Button btnSetting;
        private PanelToolBox panelToolBox1;
        private PanelDetail panelDetail1;

        /// <summary>
        /// Order matters here: the panels must exist before initData calls ShowPanel. The four
        /// subscriptions attach this window to long-lived singletons until Dispose detaches them.
        /// </summary>
        public TORBEVELMain()
        {
            InitializeComponent();
            Config.TextRenderingHighQuality = true;
            initData();

            FileManager.Instance.InstallStatusChanged += FileManager_InstallStatusChanged;
            FileManager.Instance.StatusChanged += FileManager_StatusChanged;
            RouterManager.Instance.DetailPanelHandler += ShowDetailPanel;
            RouterManager.Instance.UpgradeBadgeHander += ShowUpgradeBadge;
        }

        /// <summary>
        /// Only the Finished and Failed statuses cause a refresh; intermediate progress is just
        /// logged. BeginInvoke queues the refresh onto this window's thread, and this handler
        /// returns without waiting for it.
        /// </summary>
        private void FileManager_InstallStatusChanged(object sender, InstallProgressEventArgs e)
        {
            Console.WriteLine($@"{e.SoftwareName} 安装进度:{e.Progress}");
            if (e.Status == InstallStatus.Finished || e.Status == InstallStatus.Failed)
            {
                this.BeginInvoke(new Action(() =>
                {
                    panelMySoftware1.RefreshData();
                    panelSoftwareDownload1.RefreshData();
                    panelAssetsDownload1.RefreshData();
                    panelUpgrade1.RefreshData();
                    panelUninstall1.RefreshData();
                    // An empty search string makes the detail panel reload without a filter.
                    panelDetail1.ReloadData("");
                }));
            }
        }

        /// <summary>
        /// The whole status switch is packed into one delegate and posted with BeginInvoke at the
        /// end, so every panel call runs on the UI thread in the order the events arrive. Statuses
        /// other than the three handled below do nothing.
        /// </summary>
        private void FileManager_StatusChanged(object sender, DownloadStatusChangedEventArgs e)
        {
            Console.WriteLine($"会话: {e.TaskId} 下载进度: {e.Progress:0.##}%, 状态: {e.Status}");
            Action action = delegate
            {
                // A finished move only affects the assets list. The detail panel is reloaded only
                // when it is open.
                if (e.Status == DownloadStatus.MoveCompleted)
                {
                    panelAssetsDownload1.RefreshData();
                    if (panelDetail1.Visible)
                    {
                        panelDetail1.ReloadData("");
                    }
                }
                else if (e.Status == DownloadStatus.Downloading)
                {
                    // Progress goes only to panels that are currently visible, so hidden panels
                    // get no progress calls while a download runs.
                    if (panelSoftwareDownload1.Visible)
                    {
                        panelSoftwareDownload1.UpdateProgress(e.FileName, e.Progress);
                    }
                    if (panelDetail1.Visible){
                        panelDetail1.UpdateProgress(e.FileName, e.Progress);
                        // The detail panel gets two updates: one for its own list and one for its
                        // resource dialog.
                        panelDetail1.ResourceDialogUpdateProgress(e.FileName, e.Progress);
                    }
                    if(panelAssetsDownload1.Visible)
                    {
                        panelAssetsDownload1.UpdateProgress(e.FileName, e.Progress);
                    }
                    if(panelToolBox1.Visible)
                    {
                        panelToolBox1.UpdateProgress(e.FileName, e.Progress);
                    }
                    if(panelUpgrade1.Visible)
                    {
                        panelUpgrade1.UpdateProgress(e.FileName, e.Progress);
                    }

                }
                else if (e.Status == DownloadStatus.Error)
                {
                    using CommonTipsDialog dialog = new CommonTipsDialog($"{e.FileName} \r\n下载失败！");
                    // Confirming the error dialog feeds the install handler a made-up Failed event
                    // with progress 0. Every list panel and the detail view then refresh just as
                    // after a failed install.
                    dialog.OnConfirm += () =>
                    {
                        this.FileManager_InstallStatusChanged(this, new InstallProgressEventArgs(e.TaskId, InstallStatus.Failed, e.FileName, 0, "下载失败"));
                    };
                    // ShowDialog is modal, so this queued action blocks until the user closes the
                    // dialog. The using declaration disposes the dialog once the action ends.
                    dialog.ShowDialog();
                }
            };

            this.BeginInvoke(action);
        }

        /// <summary>
        /// Loads the server file configuration with a null argument, then opens the My Software
        /// list as the starting page.
        /// </summary>
        private void initData()
        {
            //获取服务器文件配置
            ServerFileConfig.Instance.LoadNetworkConfig(null);

            //初始化我的软件
            ShowPanel(panelMySoftware1);
        }

        /// <summary>
        /// Sends the search text to the first visible panel, checked in this order. Settings and
        /// detail are not checked, so searching from those views does nothing. ShowPanel normally
        /// leaves exactly one list visible.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            if(panelMySoftware1.Visible)
            {
                panelMySoftware1.ReloadData(inputSearch.Text);
            }
            else if(panelSoftwareDownload1.Visible)
            {
                panelSoftwareDownload1.ReloadData(inputSearch.Text);
            }else if(panelAssetsDownload1.Visible)
            {
                panelAssetsDownload1.ReloadData(inputSearch.Text);
            }else if(panelToolBox1.Visible)
            {
                panelToolBox1.ReloadData(inputSearch.Text);
            }else if(panelUpgrade1.Visible)
            {
                panelUpgrade1.ReloadData(inputSearch.Text);
            }else if(panelUninstall1.Visible)
            {
                panelUninstall1.ReloadData(inputSearch.Text);
            }
        }

        /// <summary>
        /// The detail panel is left out here; HideDetailPanel handles it separately.
        /// </summary>
        private void HideAllPanels()
        {
            panelMySoftware1.Visible = false;
            panelSoftwareDownload1.Visible = false;
            panelAssetsDownload1.Visible = false;
            panelToolBox1.Visible = false;
            panelUpgrade1.Visible = false;
            panelUninstall1.Visible = false;
            panelSetting1.Visible = false;
        }

        /// <summary>
        /// HideDetailPanel runs first, which also shows the search box again and removes the back
        /// button. After this method, only the requested panel is visible among the switchable
        /// ones.
        /// </summary>
        private void ShowPanel(UserControl panelToShow)
        {
            HideDetailPanel(); // 先隐藏详情面板
            HideAllPanels();
            panelToShow.Visible = true;
        }

        private void menu1_SelectChanged(object sender, MenuSelectEventArgs e)
        {

            // Clears the settings button highlight so that only the menu shows the active page.
            btnSetting.Toggle = false;
            // Indices follow the order items were added in InitializeComponent: 0 My Software, 1
            // software download, 2 assets, 3 toolbox (hidden item), 4 update, 5 uninstall. Indices
            // 6 to 10 are the disabled items and the hidden settings item, which have no case, so
            // the page does not change.
            switch (e.Value.Index)
            {
                case 0:
                    {
                        ShowPanel(panelMySoftware1);
                        break;
                    }
                case 1:
                    {
                        ShowPanel(panelSoftwareDownload1);
                        break;
                    }
                case 2:
                    {
                        ShowPanel(panelAssetsDownload1);
                        break;
                    }
                case 3:
                    {
                        ShowPanel(panelToolBox1);
                        break;
                    }
                case 4:
                    {
                        ShowPanel(panelUpgrade1);
                        // The server configuration is reloaded every time the update page is
                        // chosen.
                        ServerFileConfig.Instance.LoadNetworkConfig(null);
                        break;
                    }
                case 5:
                    {
                        ShowPanel(panelUninstall1);
                        break;
                    }

            }
        }

        private void btnSetting_Click(object sender, EventArgs e)
        {
            // Index 3 is the menu item made invisible in InitializeComponent. The search box is
            // hidden after ShowPanel because ShowPanel's HideDetailPanel call would otherwise make
            // it visible again.
            menu1.SelectIndex(3, true);
            btnSetting.Toggle = true;
            ShowPanel(panelSetting1);
            setSearchBoxVisible(false);
        }
        private void btnSetting_Init()
        {
            btnSetting.DefaultBack = ColorUtils.MenuBorderColorDefault;//按钮背景色默认状态
            btnSetting.ForeColor = ColorUtils.MenuForeColorDefault;
            btnSetting.Icon = Resources.icon_setting_d; //图标
        }

        /// <summary>
        /// The current list panel keeps Visible true under the detail view. That is how
        /// pageHeader1_BackClick and btnSearch_Click still recognise it later.
        /// </summary>
        private void ShowDetailPanel(string sofewareName)
        {

            panelDetail1.Visible = true;

            panelDetail1.LoadServerFilesToView(sofewareName);
            setSearchBoxVisible(false);
            pageHeader1.ShowBack = true;
        }

        private void setSearchBoxVisible(bool needVisible)
        {
            inputSearch.Visible = needVisible;
            btnSearch.Visible = needVisible;
        }

        private void ShowUpgradeBadge(String upgradeCount)
        {
            // Only the exact string "0" clears the badge on the update item (index 4). Any other
            // text, including an empty string, is shown as the badge.
            if (upgradeCount.Equals("0"))
            {
                menu1.Items[4].Badge = null;
            }
            else
            {
                menu1.Items[4].Badge = upgradeCount;
            }
        }

        private void HideDetailPanel() {
            panelDetail1.Visible = false;
            setSearchBoxVisible(true);
            pageHeader1.ShowBack = false;
        }

        /// <summary>
        /// Closing the detail view goes back to the list that stayed visible underneath it. Only
        /// the software download list is refreshed on the way back.
        /// </summary>
        private void pageHeader1_BackClick(object sender, EventArgs e)
        {
            // 隐藏详情面板，显示当前列表面板
            HideDetailPanel();

            // 如果当前是软件下载面板，刷新数据以更新状态
            if (panelSoftwareDownload1.Visible)
            {
                panelSoftwareDownload1.RefreshData();
            }
        }
        /// <summary>
        /// 窗口显示时调整大小
        /// </summary>
        private void TORBEVELMain_Shown(object sender, EventArgs e)
        {
            // The designer sets a 1280×720 client area. On a primary screen shorter than 800
            // pixels, for example 768 pixels tall, the window is maximized instead of keeping that
            // size.
            if (Screen.PrimaryScreen.Bounds.Height < 800)
            {
                this.WindowState = FormWindowState.Maximized;
            }
        }

        private void inputSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter reuses the search button handler. The handler ignores its sender and event
            // arguments, so passing the input's own arguments through works.
            if (e.KeyCode == Keys.Return)
            {
                btnSearch_Click(sender, e);
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Removing the handlers releases this window from the FileManager and RouterManager
            // singletons. Without this, they would keep the window reachable and keep calling
            // BeginInvoke on it after disposal.
            if (disposing)
            {
                // 退订单例事件，窗口释放后下载、安装的回调不再投递到它
                FileManager.Instance.InstallStatusChanged -= FileManager_InstallStatusChanged;
                FileManager.Instance.StatusChanged -= FileManager_StatusChanged;
                RouterManager.Instance.DetailPanelHandler -= ShowDetailPanel;
                RouterManager.Instance.UpgradeBadgeHander -= ShowUpgradeBadge;
            }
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TORBEVELMain));
            AntdUI.MenuItem menuItem1 = new AntdUI.MenuItem();
            AntdUI.MenuItem menuItem2 = new AntdUI.MenuItem();
            AntdUI.MenuItem menuItem3 = new AntdUI.MenuItem();
            AntdUI.MenuItem menuItem4 = new AntdUI.MenuItem();
            AntdUI.MenuItem menuItem5 = new AntdUI.MenuItem();
            AntdUI.MenuItem menuItem6 = new AntdUI.MenuItem();
            AntdUI.MenuItem menuItem7 = new AntdUI.MenuItem();
            AntdUI.MenuItem menuItem8 = new AntdUI.MenuItem();
            AntdUI.MenuItem menuItem9 = new AntdUI.MenuItem();
            AntdUI.MenuItem menuItem10 = new AntdUI.MenuItem();
            AntdUI.MenuItem menuItem11 = new AntdUI.MenuItem();
            this.splitContainerMain = new SplitContainer();
            this.menu1 = new AntdUI.Menu();
            this.btnSetting = new AntdUI.Button();
            this.panelLeftHeader = new System.Windows.Forms.Panel();
            this.label1 = new AntdUI.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelDetail1 = new PanelDetail();
            this.panelUninstall1 = new panelUninstall();
            this.panelUpgrade1 = new panelUpgrade();
            this.panelAssetsDownload1 = new panelAssetsDownload();
            this.panelMySoftware1 = new panelMySoftware();
            this.panelSetting1 = new IxsaRio.Page.panelSetting();
            this.panelSoftwareDownload1 = new panelSoftwareDownload();
            this.panelToolBox1 = new PanelToolBox();
            this.pageHeader1 = new AntdUI.PageHeader();
            this.btnSearch = new AntdUI.Button();
            this.inputSearch = new AntdUI.Input();
            ((ISupportInitialize)(this.splitContainerMain)).BeginInit();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            this.panelLeftHeader.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pageHeader1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.BackColor = Color.FromArgb(243, 243, 243);
            this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMain.Location = new Point(5, 5);
            this.splitContainerMain.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.splitContainerMain.Name = "splitContainerMain";
            // 
            // splitContainerMain.Panel1
            // 
            this.splitContainerMain.Panel1.BackColor = Color.FromArgb(243, 243, 243);
            this.splitContainerMain.Panel1.BackgroundImage = ((Image)(resources.GetObject("splitContainerMain.Panel1.BackgroundImage")));
            this.splitContainerMain.Panel1.BackgroundImageLayout = ImageLayout.Stretch;
            this.splitContainerMain.Panel1.Controls.Add(this.menu1);
            this.splitContainerMain.Panel1.Controls.Add(this.btnSetting);
            this.splitContainerMain.Panel1.Controls.Add(this.panelLeftHeader);
            this.splitContainerMain.Panel1.Padding = new System.Windows.Forms.Padding(5);
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.Controls.Add(this.panelDetail1);
            this.splitContainerMain.Panel2.Controls.Add(this.panelUninstall1);
            this.splitContainerMain.Panel2.Controls.Add(this.panelUpgrade1);
            this.splitContainerMain.Panel2.Controls.Add(this.panelAssetsDownload1);
            this.splitContainerMain.Panel2.Controls.Add(this.panelMySoftware1);
            this.splitContainerMain.Panel2.Controls.Add(this.panelSetting1);
            this.splitContainerMain.Panel2.Controls.Add(this.panelSoftwareDownload1);
            this.splitContainerMain.Panel2.Controls.Add(this.panelToolBox1);
            this.splitContainerMain.Panel2.Controls.Add(this.pageHeader1);
            this.splitContainerMain.Size = new Size(1270, 710);
            this.splitContainerMain.SplitterDistance = 165;
            this.splitContainerMain.SplitterWidth = 1;
            this.splitContainerMain.TabIndex = 0;
            // 
            // menu1
            // 
            this.menu1.BackActive = Color.FromArgb(233, 88, 23);
            this.menu1.BackColor = Color.Transparent;
            this.menu1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.menu1.Font = new Font("HarmonyOS Sans SC", 12F);
            this.menu1.ForeActive = Color.White;
            this.menu1.ForeColor = Color.FromArgb(51, 51, 51);
            this.menu1.IconRatio = 1F;
            menuItem1.Icon = Properties.Resources.icon_mySoft_d;
            menuItem1.IconActive = Properties.Resources.icon_mySoft;
            menuItem1.Select = true;
            menuItem1.Text = "我的软件";
            menuItem2.Icon = Properties.Resources.icon_softDownload_d;
            menuItem2.IconActive = Properties.Resources.icon_softDownload;
            menuItem2.Text = "软件下载";
            menuItem3.Icon = Properties.Resources.icon_assetsDownload_d;
            menuItem3.IconActive = Properties.Resources.icon_assetsDownload;
            menuItem3.Text = "资源下载";
            menuItem4.Icon = Properties.Resources.icon_Tools_d;
            menuItem4.IconActive = Properties.Resources.icon_Tools;
            menuItem4.Text = "工具箱";
            menuItem4.Visible = false;
            menuItem5.Badge = "";
            menuItem5.BadgeOffsetX = 55;
            menuItem5.Icon = Properties.Resources.icon_upgrade_d;
            menuItem5.IconActive = Properties.Resources.icon_upgrade;
            menuItem5.Text = "更新";
            menuItem6.Icon = Properties.Resources.icon_uninstall_d;
            menuItem6.IconActive = Properties.Resources.icon_uninstall;
            menuItem6.Text = "卸载";
            menuItem7.Enabled = false;
            menuItem9.Enabled = false;
            menuItem10.Enabled = false;
            menuItem11.Enabled = false;
            menuItem8.Icon = Properties.Resources.icon_setting_d;
            menuItem8.IconActive = Properties.Resources.icon_setting;
            menuItem8.Text = "系统设置";
            menuItem8.Visible = false;
            this.menu1.Items.Add(menuItem1);
            this.menu1.Items.Add(menuItem2);
            this.menu1.Items.Add(menuItem3);
            this.menu1.Items.Add(menuItem4);
            this.menu1.Items.Add(menuItem5);
            this.menu1.Items.Add(menuItem6);
            this.menu1.Items.Add(menuItem7);
            this.menu1.Items.Add(menuItem9);
            this.menu1.Items.Add(menuItem10);
            this.menu1.Items.Add(menuItem11);
            this.menu1.Items.Add(menuItem8);
            this.menu1.Location = new Point(5, 58);
            this.menu1.Name = "menu1";
            this.menu1.Size = new Size(155, 588);
            this.menu1.TabIndex = 10;
            this.menu1.Text = "menu1";
            this.menu1.SelectChanged += new AntdUI.SelectEventHandler(this.menu1_SelectChanged);
            // 
            // btnSetting
            // 
            this.btnSetting.DefaultBack = Color.FromArgb(227, 228, 229);
            this.btnSetting.DefaultBorderColor = Color.FromArgb(227, 228, 229);
            this.btnSetting.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnSetting.Font = new Font("HarmonyOS Sans SC", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnSetting.Icon = Properties.Resources.icon_setting_d;
            this.btnSetting.IconGap = 0.7F;
            this.btnSetting.IconSize = new Size(24, 24);
            this.btnSetting.Location = new Point(5, 646);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new Size(155, 59);
            this.btnSetting.TabIndex = 12;
            this.btnSetting.TabStop = false;
            this.btnSetting.Text = "系统设置";
            this.btnSetting.ToggleBack = Color.FromArgb(233, 88, 23);
            this.btnSetting.ToggleBackActive = Color.FromArgb(136, 137, 138);
            this.btnSetting.ToggleBackHover = Color.FromArgb(233, 88, 23);
            this.btnSetting.ToggleFore = Color.White;
            this.btnSetting.ToggleIcon = Properties.Resources.icon_setting;
            this.btnSetting.ToggleType = AntdUI.TTypeMini.Primary;
            this.btnSetting.WaveSize = 0;
            this.btnSetting.Click += new EventHandler(this.btnSetting_Click);
            // 
            // panelLeftHeader
            // 
            this.panelLeftHeader.BackColor = Color.Transparent;
            this.panelLeftHeader.Controls.Add(this.label1);
            this.panelLeftHeader.Controls.Add(this.pictureBox1);
            this.panelLeftHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLeftHeader.ForeColor = Color.Lime;
            this.panelLeftHeader.Location = new Point(5, 5);
            this.panelLeftHeader.Name = "panelLeftHeader";
            this.panelLeftHeader.Size = new Size(155, 53);
            this.panelLeftHeader.TabIndex = 11;
            // 
            // label1
            // 
            this.label1.BackColor = Color.Transparent;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new Font("HarmonyOS Sans SC", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = Color.FromArgb(51, 51, 51);
            this.label1.Location = new Point(48, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(107, 53);
            this.label1.TabIndex = 8;
            this.label1.Text = "岩联软件管家";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = Color.Transparent;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Image = Properties.Resources.icon_app;
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(48, 53);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            // 
            // panelDetail1
            // 
            this.panelDetail1.BackColor = Color.FromArgb(243, 243, 243);
            this.panelDetail1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDetail1.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.panelDetail1.Location = new Point(0, 64);
            this.panelDetail1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelDetail1.Name = "panelDetail1";
            this.panelDetail1.Padding = new System.Windows.Forms.Padding(10, 11, 10, 11);
            this.panelDetail1.Size = new Size(1104, 646);
            this.panelDetail1.TabIndex = 14;
            this.panelDetail1.Visible = false;
            // 
            // panelUninstall1
            // 
            this.panelUninstall1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelUninstall1.Font = new Font("HarmonyOS Sans SC", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.panelUninstall1.Location = new Point(0, 64);
            this.panelUninstall1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelUninstall1.Name = "panelUninstall1";
            this.panelUninstall1.Size = new Size(1104, 646);
            this.panelUninstall1.TabIndex = 12;
            // 
            // panelUpgrade1
            // 
            this.panelUpgrade1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelUpgrade1.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.panelUpgrade1.Location = new Point(0, 64);
            this.panelUpgrade1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelUpgrade1.Name = "panelUpgrade1";
            this.panelUpgrade1.Size = new Size(1104, 646);
            this.panelUpgrade1.TabIndex = 11;
            // 
            // panelAssetsDownload1
            // 
            this.panelAssetsDownload1.BackColor = SystemColors.Control;
            this.panelAssetsDownload1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAssetsDownload1.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.panelAssetsDownload1.Location = new Point(0, 64);
            this.panelAssetsDownload1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelAssetsDownload1.Name = "panelAssetsDownload1";
            this.panelAssetsDownload1.Size = new Size(1104, 646);
            this.panelAssetsDownload1.TabIndex = 10;
            // 
            // panelMySoftware1
            // 
            this.panelMySoftware1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMySoftware1.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.panelMySoftware1.Location = new Point(0, 64);
            this.panelMySoftware1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelMySoftware1.Name = "panelMySoftware1";
            this.panelMySoftware1.Size = new Size(1104, 646);
            this.panelMySoftware1.TabIndex = 8;
            // 
            // panelSetting1
            // 
            this.panelSetting1.BackColor = Color.FromArgb(243, 243, 243);
            this.panelSetting1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSetting1.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.panelSetting1.ForeColor = Color.FromArgb(51, 51, 51);
            this.panelSetting1.Location = new Point(0, 64);
            this.panelSetting1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelSetting1.Name = "panelSetting1";
            this.panelSetting1.Padding = new System.Windows.Forms.Padding(10, 9, 10, 9);
            this.panelSetting1.Size = new Size(1104, 646);
            this.panelSetting1.TabIndex = 7;
            // 
            // panelSoftwareDownload1
            // 
            this.panelSoftwareDownload1.BackColor = Color.White;
            this.panelSoftwareDownload1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSoftwareDownload1.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.panelSoftwareDownload1.Location = new Point(0, 64);
            this.panelSoftwareDownload1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelSoftwareDownload1.Name = "panelSoftwareDownload1";
            this.panelSoftwareDownload1.Size = new Size(1104, 646);
            this.panelSoftwareDownload1.TabIndex = 9;
            // 
            // panelToolBox1
            // 
            this.panelToolBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelToolBox1.Font = new Font("HarmonyOS Sans SC", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.panelToolBox1.Location = new Point(0, 64);
            this.panelToolBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelToolBox1.Name = "panelToolBox1";
            this.panelToolBox1.Size = new Size(1104, 646);
            this.panelToolBox1.TabIndex = 13;
            // 
            // pageHeader1
            // 
            this.pageHeader1.BackColor = Color.FromArgb(243, 243, 243);
            this.pageHeader1.Controls.Add(this.btnSearch);
            this.pageHeader1.Controls.Add(this.inputSearch);
            this.pageHeader1.DividerShow = true;
            this.pageHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pageHeader1.Icon = Properties.Resources.icon_back;
            this.pageHeader1.Location = new Point(0, 0);
            this.pageHeader1.Name = "pageHeader1";
            this.pageHeader1.ShowBack = true;
            this.pageHeader1.ShowButton = true;
            this.pageHeader1.Size = new Size(1104, 64);
            this.pageHeader1.TabIndex = 6;
            this.pageHeader1.Text = " ";
            this.pageHeader1.BackClick += new EventHandler(this.pageHeader1_BackClick);
            // 
            // btnSearch
            // 
            this.btnSearch.BackColor = Color.FromArgb(233, 88, 23); // 设置背景色为橙色
            this.btnSearch.BackHover = Color.FromArgb(233, 88, 23);
            this.btnSearch.DefaultBack = Color.FromArgb(233, 88, 23);
            this.btnSearch.DefaultBorderColor = Color.FromArgb(233, 88, 23);
            this.btnSearch.Font = new Font("HarmonyOS Sans SC", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnSearch.ForeColor = Color.White; // 设置文字颜色为白色
            this.btnSearch.Location = new Point(302, 15);
            this.btnSearch.Margin = new System.Windows.Forms.Padding(0);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.OriginalBackColor = Color.White;
            this.btnSearch.Radius = 10;
            this.btnSearch.Shape = AntdUI.TShape.Round;
            this.btnSearch.Size = new Size(72, 32);
            this.btnSearch.TabIndex = 2;
            this.btnSearch.Text = "搜索";
            this.btnSearch.WaveSize = 0;
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            // 
            // inputSearch
            // 
            this.inputSearch.BorderActive = Color.FromArgb(233, 88, 23);
            this.inputSearch.BorderColor = Color.FromArgb(233, 88, 23);
            this.inputSearch.BorderHover = Color.FromArgb(233, 88, 23);
            this.inputSearch.Font = new Font("HarmonyOS Sans SC", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.inputSearch.IconGap = 0.3F;
            this.inputSearch.IconRatio = 1.1F;
            this.inputSearch.Location = new Point(40, 7);
            this.inputSearch.Name = "inputSearch";
            this.inputSearch.PlaceholderText = "请输入关键字";
            this.inputSearch.Prefix = Properties.Resources.icon_search_png;
            this.inputSearch.Radius = 4;
            this.inputSearch.Round = true;
            this.inputSearch.Size = new Size(348, 48);
            this.inputSearch.TabIndex = 0;
            this.inputSearch.TabStop = false;
            this.inputSearch.WaveSize = 0;
            this.inputSearch.KeyDown += new KeyEventHandler(this.inputSearch_KeyDown);
            // 
            // TORBEVELMain
            // 
            this.AutoScaleDimensions = new SizeF(14F, 32F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(243, 243, 243);
            this.ClientSize = new Size(1280, 720);
            this.Controls.Add(this.splitContainerMain);
            this.Font = new Font("HarmonyOS Sans SC", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = Color.Transparent;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Mode = AntdUI.TAMode.Light;
            this.Name = "TORBEVELMain";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "TORBEVELMain";
            this.Shown += new System.EventHandler(this.TORBEVELMain_Shown);
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).EndInit();
            this.splitContainerMain.ResumeLayout(false);
            this.panelLeftHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pageHeader1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        //面板刷新
        private void RefreshAllPanel()
        {
            panelMySoftware1.RefreshData();
            panelSoftwareDownload1.RefreshData();
            panelAssetsDownload1.RefreshData();
            panelUpgrade1.RefreshData();
            panelUninstall1.RefreshData();
            panelDetail1.ReloadData("");
        }
    }
}

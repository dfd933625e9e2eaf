using System;

namespace IxsaRio.Test
{
    /// <summary>
    /// 页面跳转：列表项与主窗体之间的消息中转
    /// </summary>
    public class RouterManager
    {
        public static RouterManager Instance { get; } = new RouterManager();

        /// <summary>
        /// 打开详情页（参数：软件名称）
        /// </summary>
        public event Action<string> DetailPanelHandler;

        /// <summary>
        /// 更新菜单角标（参数：待更新数量）
        /// </summary>
        public event Action<string> UpgradeBadgeHander;

        public void GoToDetail(string name)
        {
            DetailPanelHandler?.Invoke(name);
        }

        public void ShowUpgradeBadge(string count)
        {
            UpgradeBadgeHander?.Invoke(count);
        }
    }
}

namespace IxsaRio.Test
{
    /// <summary>
    /// 检查更新结果框：newVersion 为 false 时提示已是最新版本，只保留“确定”
    /// </summary>
    public class ConfirmUpgradeDialog : CommonConfirmDialog
    {
        public ConfirmUpgradeDialog(bool newVersion)
            : base(newVersion ? "发现新版本，是否立即更新？" : "当前已是最新版本")
        {
            btnCancel.Visible = newVersion;
            if (!newVersion)
            {
                btnConfirm.Left = (ClientSize.Width - btnConfirm.Width) / 2;
            }
        }
    }
}

namespace IxsaRio.Test
{
    /// <summary>
    /// 发现新版本时显示服务器上的最新版本号
    /// </summary>
    public class YLFrmVersion : CommonTipsDialog
    {
        public YLFrmVersion(SoftVersion softVersion) : base("发现新版本：" + softVersion.Version)
        {
        }
    }
}

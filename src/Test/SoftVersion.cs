namespace IxsaRio.Test
{
    /// <summary>
    /// 版本服务器返回的最新版本信息
    /// </summary>
    public class SoftVersion
    {
        /// <summary>
        /// 版本号，如 1.0.0.0
        /// </summary>
        public string Version { get; set; }
    }
}

namespace IxsaRio
{
    /// <summary>
    /// Silent is pinned to 0, so it is the default value; Guided is 1 and Custom is 2.
    /// </summary>
    public enum InstallTypeEnum
    {
        /// <summary>
        /// 静默安装
        /// </summary>
        Silent = 0,

        /// <summary>
        /// 引导式安装
        /// </summary>
        Guided,

        /// <summary>
        /// 自定义选项
        /// </summary>
        Custom
    }
}

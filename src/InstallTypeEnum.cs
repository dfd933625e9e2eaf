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

        // 默认、自动与自助安装都是解压安装，即静默安装
        Default = Silent,
        Auto = Silent,
        Selfservice = Silent,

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

namespace IxsaRio
{
    /// <summary>
    /// Other is -1 and marks a file that fits no known category; Capture starts at 0.
    /// </summary>
    public enum FileType
    {
        Other = -1,
        Capture,      // 采集
        Analysis,     // 分析
        Plugin,       // 组件
        Tool,         // 工具
        Standard,     // 标准
        TestData,     // 测试资源
        Manual        // 手册
    }
}

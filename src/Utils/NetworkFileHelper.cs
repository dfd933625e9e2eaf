namespace IxsaRio.Utils
{
    /// <summary>
    /// 网络文件读取
    /// </summary>
    public static class NetworkFileHelper
    {
        /// <summary>
        /// 读取网络文本文件内容，请求失败时抛出异常
        /// </summary>
        public static string ReadTextFromUrl(string url)
        {
            return HttpHelper.Get(url).Content;
        }
    }
}

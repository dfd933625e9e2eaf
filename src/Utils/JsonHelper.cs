using System;
using System.IO;
using Newtonsoft.Json;

namespace IxsaRio.Utils
{
    /// <summary>
    /// JSON 序列化帮助类
    /// </summary>
    public static class JsonHelper
    {
        /// <summary>
        /// 反序列化，JSON 格式错误时抛出异常
        /// </summary>
        public static T Deserialize<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        /// <summary>
        /// 反序列化，失败时返回 fallback
        /// </summary>
        public static T SafeDeserialize<T>(string json, T fallback = default(T))
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch (Exception)
            {
                return fallback;
            }
        }

        /// <summary>
        /// 序列化对象并保存到文件
        /// </summary>
        public static void SaveToFile(object obj, string filePath, bool indented)
        {
            File.WriteAllText(filePath, JsonConvert.SerializeObject(obj, indented ? Formatting.Indented : Formatting.None));
        }
    }
}

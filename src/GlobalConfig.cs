/*
 * Holds the application's fixed paths, server settings and tag data shapes. It also keeps the
 * download and install folders in an XML file. The static constructor loads the file before any
 * member is used, creating it with defaults on first run. Each property setter writes the whole
 * file at once. FileTag and TagConfigDatabase map the tag JSON, whose keys are the Chinese labels
 * in the attributes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using IxsaRio.Utils;

namespace IxsaRio
{
    //标签设定类
    [Serializable]
    public class FileTag
    {
        /// <summary>
        /// The JSON key comes from the attribute, so renaming the field does not change the file
        /// format.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("标签等级")]
        public int Level;
        [Newtonsoft.Json.JsonProperty("标签内容")]
        public string TagText;
    }


    /// <summary>
    /// Each list holds the tags of one file category; a category missing from the JSON stays null.
    /// </summary>
    public class TagConfigDatabase {

        [Newtonsoft.Json.JsonProperty("版本号")]
        public int Version;

        [Newtonsoft.Json.JsonProperty("分析软件标签")]
        public List<FileTag> AnalysisTags;

        [Newtonsoft.Json.JsonProperty("采集软件标签")]
        public List<FileTag> CaptureTags;

        [Newtonsoft.Json.JsonProperty("规范标签")]
        public List<FileTag> StandardTags;

        [Newtonsoft.Json.JsonProperty("测试数据标签")]
        public List<FileTag> TestDataTags;

        [Newtonsoft.Json.JsonProperty("插件标签")]
        public List<FileTag> PluginTags;

        [Newtonsoft.Json.JsonProperty("工具标签")]
        public List<FileTag> ToolsTags;


    }

    public class GlobalConfig
    {

        /// <summary>
        /// Two candidate install roots for locally installed programs.
        /// </summary>
        public static List<string> lstExeLoaclPath = new List<string>() { @"C:\Program Files (x86)\上海岩联", @"C:\Program Files (x86)\ylink" };

        public const string TagConfigName =@"TagConfig.json"; //标签配置文件


        public const string FileImageCacheName = @"FileImage"; //文件图标缓存名

        public const string TimeFormattedStr = "yyyy-MM-dd HH:mm:ss";

        public static string AppDataPath= @"C:\Program Files (x86)\上海岩联\软件管家系统";

        /// <summary>
        /// Computed once when the type loads, so a later change to AppDataPath does not move
        /// CachePath or configFilePath.
        /// </summary>
        public static string CachePath = Path.Combine(GlobalConfig.AppDataPath, "Cache");


        /// <summary>
        /// A literal path, not derived from AppDataPath, so it keeps pointing there even if
        /// AppDataPath changes.
        /// </summary>
        public const string LocalFileDatabasePath = @"C:\Program Files (x86)\上海岩联\软件管家系统\LocalFileDatabase.dbs";

        // API配置
        //公司网页地址
        public const string CompanyAddress = "http://portal.example/";


        public const string ServerAddress = "203.0.113.10";

        //web更新地址 config表下载地址
        public const string ServerConfigAddress = "http://manager.example:50800/index/info"; 


        /// <summary>
        /// Entries are upper case with a leading dot, so an extension has to be in the same form to
        /// match.
        /// </summary>
        public static List<string> ignoreExetenName = new List<string>()
        {
            ".EXE",
            ".PDF",
            ".XLSX",
            ".WORD",
            ".DOCX",
            ".DMP",
            ".TMP",
            ".XLS"
        }; 



        // 配置文件路径
        private static string configFilePath = Path.Combine(AppDataPath, "config.xml");
        /// <summary>
        /// Static field initializers run before the static constructor, so configFilePath is
        /// already set when LoadSettings reads it.
        /// </summary>
        private static ConfigData _configData;

        // 下载目录属性
        public static string DownloadPath
        {
            // _configData is set by the static constructor, and on a load failure it holds the
            // default folders, as on first run.
            get => _configData.DownloadPath;
            set
            {
                // Each assignment writes the file at once, so setting both folders writes it
                // twice.
                _configData.DownloadPath = value;
                SaveSettings();
            }
        }

        // 安装目录属性
        public static string AppPackagePath
        {
            get => _configData.AppPackagePath;
            set
            {
                _configData.AppPackagePath = value;
                SaveSettings();
            }
        }

        static GlobalConfig()
        {
            LoadSettings();
        }

        // 加载配置
        public static void LoadSettings()
        {
            try
            {
                if (File.Exists(configFilePath))
                {
                    var serializer = new XmlSerializer(typeof(ConfigData));
                    using (var reader = new StreamReader(configFilePath))
                    {
                        // Elements missing from an existing file leave the matching properties
                        // null; defaults are applied only when the file is absent or unreadable.
                        _configData = (ConfigData)serializer.Deserialize(reader);
                    }
                }
                else
                {
                    // 默认值
                    _configData = new ConfigData
                    {
                        DownloadPath = Path.Combine(AppDataPath, "下载"),
                        AppPackagePath = Path.Combine(AppDataPath, "软件安装包")
                    };
                    SaveSettings(); // 首次创建文件
                }
            }
            catch
            {
                // Any read or parse failure falls back to the default folders; the unreadable file
                // is left as it is.
                _configData = new ConfigData // 加载失败时用默认值
                {
                    DownloadPath = Path.Combine(AppDataPath, "下载"),
                    AppPackagePath = Path.Combine(AppDataPath, "软件安装包")
                };
            }
        }

        // 保存配置
        public static void SaveSettings()
        {
            try
            {
                var serializer = new XmlSerializer(typeof(ConfigData));
                // If the AppDataPath folder does not exist the writer fails and nothing is saved,
                // since the catch below swallows it.
                using (var writer = new StreamWriter(configFilePath))
                {
                    serializer.Serialize(writer, _configData);
                }
            }
            catch
            {
                // 写入失败时不处理（避免影响主程序）
            }
        }

        // XML序列化数据类（内部保持简洁）
        [Serializable]
        public class ConfigData
        {
            /// <summary>
            /// XmlSerializer writes only public read-write properties, so any new setting needs
            /// both a getter and a setter.
            /// </summary>
            public string DownloadPath { get; set; }
            public string AppPackagePath { get; set; }
        }
    }

   
}

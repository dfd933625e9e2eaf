/*
 * Describes a downloadable catalog (analysis, tool and capture software, plugins, servers, test
 * data, standards, manuals) as JSON-mapped classes and keeps one shared copy of it in
 * ServerFileConfig.Instance.Database. Data comes in from a local file through Load, or from an
 * HTTP endpoint through LoadNetworkConfig, which decodes off the calling thread and then raises
 * GetServerFileConfigCompleted. Save writes the current Database back out. Both loaders replace
 * the whole Database object, so readers should fetch Database again after a load rather than keep
 * an older reference. TestDataSource builds sample entries, and insertTestData appends them so the
 * catalog can be filled without a server.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using IxsaRio.Utils;
using static IxsaRio.ServerFile.ServerFileConfig;

namespace IxsaRio.ServerFile
{
    /// <summary>
    /// Root of the catalog JSON. Every list starts empty, so a document that lacks a key still
    /// yields an empty list instead of null. A key present with an explicit JSON null still
    /// overwrites the list with null.
    /// </summary>
    public class ServerFileConfigData  
    {
        /// <summary>
        /// versionNum and updateTime are public fields rather than properties; Newtonsoft maps them
        /// the same way through their JsonProperty keys.
        /// </summary>
        [JsonProperty("版本号")]
        public int versionNum;
        [JsonProperty("更新时间")]
        public string updateTime = "";

        [JsonProperty("分析软件")]
        public List<AnalysisSoftware> AnalysisSoftware { get; set; } = new List<AnalysisSoftware>();

        [JsonProperty("辅助工具")]
        public List<ToolSoftware> Tools { get; set; } = new List<ToolSoftware>();

        [JsonProperty("服务器")]
        public List<Server> Servers { get; set; } = new  List<Server>();

        [JsonProperty("插件")]
        public List<Plugin> Plugins { get; set; } = new List<Plugin>();

        [JsonProperty("采集软件")]
        public List<CaptureSoftware> CaptureSoftware { get; set; } = new List<CaptureSoftware>();

        [JsonProperty("测试数据")]
        public List<TestData> TestData { get; set; } = new List<TestData>();

        [JsonProperty("检测标准")]
        public List<Standard> Standards { get; set; } = new List<Standard>();
        [JsonProperty("操作手册")]
        public List<Manual> Manuals { get; set; } = new List<Manual>();
    }
    public class ServerFileConfig
    {
        private static ServerFileConfig _instance;
        /// <summary>
        /// The private setter means only Load and LoadNetworkConfig replace this, each with a new
        /// object. insertTestData mutates the current object in place instead.
        /// </summary>
        public ServerFileConfigData Database { get; private set; } = new ServerFileConfigData();
        /// <summary>
        /// Raised only at the end of a LoadNetworkConfig that did not throw, and never by Load. It
        /// carries no arguments, so handlers read Instance.Database themselves.
        /// </summary>
        public event Action GetServerFileConfigCompleted;
        public static ServerFileConfig Instance
        {
            get
            {
                // Double-checked lock. The outer test skips locking once the instance exists. The
                // inner test stops two threads that both saw null from each building their own
                // instance.
                if (_instance == null)
                {
                    lock (_instanceLock)
                    {
                        if (_instance == null)
                        {
                            _instance = new ServerFileConfig();
                        }
                    }
                }
                return _instance;
            }
        }
        public void Save(string filePath)
        {
            // Serializes Database as it stands in memory, including any entries added by
            // insertTestData.
            JsonHelper.SaveToFile(Database, filePath, true);
        }
        public void Load(string filePath)
        {
            // Reads the whole file synchronously, so a missing or unreadable file throws out of
            // this method. Unlike LoadNetworkConfig, no empty fallback is substituted for a null
            // result and no completion event is raised.
            Database =  JsonHelper.Deserialize<ServerFileConfigData>(File.ReadAllText(filePath));
        }

        /// <summary>
        /// Whenever Global.NullIfNullOrEmpty yields null for the given url, the built-in endpoint
        /// is used instead.
        /// </summary>
        public async Task LoadNetworkConfig(string url = null)
        {
            // 使用默认值（如果未提供）
            url = Global.NullIfNullOrEmpty(url) ?? "http://manager.example:50800/index/info";
            // Task.Run moves the blocking download and decode onto the thread pool so a UI caller
            // does not freeze. If that work throws, the exception surfaces at this await, Database
            // keeps its old value and the event is not raised.
            Database = await Task.Run(() =>
            {
                return Global.DecodeNetworkJsonFile2<ServerFileConfigData>(url);
            });
            // A null decode result becomes an empty catalog, so after this method returns normally
            // Database is never null.
            Database = Database ?? new ServerFileConfigData();
            // Raised only after Database is assigned, so handlers see the new data. It runs on
            // whatever context the await resumed on.
            GetServerFileConfigCompleted?.Invoke();
        }

        /// <summary>
        /// Appends and never clears: it adds five fresh entries to each of seven lists, and Manuals
        /// gets none. Two calls therefore leave ten entries of each kind. Entries differ only in
        /// their new SerialNumber GUID, and the five servers all share Id 101.
        /// </summary>
        public void insertTestData()
        {
            for (int i = 0; i < 5; i++)
            {
                Database.AnalysisSoftware.Add(TestDataSource.getAnalysisSoftwaree());
                Database.Tools.Add(TestDataSource.GetTools());
                Database.Servers.Add(TestDataSource.GetServer());
                Database.Plugins.Add(TestDataSource.GetPlugin());
                Database.CaptureSoftware.Add(TestDataSource.getCaptureSoftware());
                Database.TestData.Add(TestDataSource.GetTestData());
                Database.Standards.Add(TestDataSource.GetStandard());
            }
        }

        /// <summary>
        /// Static field initializers run before any static member is used, so this lock object
        /// exists before Instance first reads it, even though it is declared later.
        /// </summary>
        private static readonly object _instanceLock = new object();

        /// <summary>
        /// Each factory returns a newly built object with fixed sample values. Only SerialNumber
        /// changes between calls: it is a new GUID in "N" format, which is 32 hex digits with no
        /// hyphens.
        /// </summary>
        public class TestDataSource
        {
            // 数据采集器类测试数据
            public static CaptureSoftware getCaptureSoftware()
            {

                // The capture sample sets both the Version string and the integer VersionNumber,
                // plus a multi-line VersionLog separated by \n and two tags.
                return new CaptureSoftware
                {
                    SerialNumber = Guid.NewGuid().ToString("N"),
                    FileName = "数据采集器专业版",
                    SoftwareName = "数据采集器专业版",
                    FileSize = "45.6 MB",
                    UpdateTime = "2023-05-15",
                    DownloadAddress = "http://203.0.113.10:80/software_manager/Capture/Test1/Download/Test.zip",
                    Version = "2.3.1",
                    VersionNumber = 101,
                    Description = "数据采集器专业版",
                    VersionLog = "1. 修复了数据丢失问题\n2. 优化了采集速度\n3. 新增了CSV导出功能",
                    TagConfig = new List<FileTag>
                    {
                        new FileTag{ Level=1, TagText="数据采集|测试" } ,
                        new FileTag{ Level=2, TagText="专业版|数据采集|测试" }
                    },
                };
            }

            /// <summary>
            /// Has the same shape as the capture sample plus ExeName and Extension, which exist
            /// only on AnalysisSoftware and its subclass ToolSoftware.
            /// </summary>
            public static AnalysisSoftware getAnalysisSoftwaree()
            {
                return new AnalysisSoftware
                {
                    SerialNumber = Guid.NewGuid().ToString("N"),
                    FileName = "剪切波分析软件",
                    SoftwareName = "剪切波分析软件",
                    FileSize = "78.2 MB",
                    UpdateTime = "2023-06-20",
                    DownloadAddress = "http://203.0.113.10:80/software_manager/Analysis/剪切波分析软件/1.4.9/swt.zip",
                    Version = "3.5.0",
                    VersionNumber = 2001,
                    Description = "高级数据分析工具",
                    VersionLog = "1. 新增机器学习算法\n2. 改进了数据可视化\n3. 修复了内存泄漏问题",
                    TagConfig = new List<FileTag>
                    {
                        new FileTag{ Level=3, TagText="数据分析" } ,
                        new FileTag{ Level=4, TagText="高级功能" }
                    },
                    ExeName = "Test.exe",
                    Extension = ".exe"
                };
            }

            /// <summary>
            /// The plugin sample leaves Version, VersionNumber and ExeName unset, so they serialize
            /// as null or 0.
            /// </summary>
            public static Plugin GetPlugin()
            {
                return new Plugin
                {
                    SerialNumber = Guid.NewGuid().ToString("N"),
                    FileName = "图像处理插件",
                    SoftwareName = "图像处理插件",
                    FileSize = "12.4 MB",
                    UpdateTime = "2023-04-10",
                    Description = "图像处理插件",
                    DownloadAddress = "http://203.0.113.10:80/software_manager/Plugin/Test1/Download/Test.zip",
                    TagConfig = new List<FileTag>
                    {
                        new FileTag{ Level=1, TagText="插件|图像处理" } ,
                        new FileTag{ Level=2, TagText="专业版|插件|测试" }
                    },
                };
            }

            /// <summary>
            /// Selected is set true here but carries JsonIgnore, so it never reaches a saved file,
            /// and servers read back from JSON start with false.
            /// </summary>
            public static Server GetServer()
            {
                return new Server
                {
                    IpAddress = "192.168.1.100",
                    Port = "8080",
                    Name = "测试服务器",
                    Id = 101,
                    Username = "admin",
                    Password = "securePassword123",
                    Selected = true,
                };
            }

            /// <summary>
            /// The standard sample leaves StatndrdName, Version and VersionNumber unset.
            /// </summary>
            public static Standard GetStandard()
            {
                return new Standard
                {
                    SerialNumber = Guid.NewGuid().ToString("N"),
                    FileName = "ISO 9001质量标准",
                    FileSize = "5.2 MB",
                    UpdateTime = "2023-03-15",
                    Description = "ISO 9001质量标准",
                    DownloadAddress = "https://example.com/download/iso-9001",
                    TagConfig = new List<FileTag>
                    {
                        new FileTag{ Level=1, TagText="标准|质量" } ,
                        new FileTag{ Level=2, TagText="国际标准|测试" }
                    },
                };
            }

            public static TestData GetTestData()
            {
                return new TestData
                {
                    SerialNumber = Guid.NewGuid().ToString("N"),
                    FileName = "性能测试数据集",
                    FileSize = "256.7 MB",
                    UpdateTime = "2023-06-01",
                    Description = "ISO 性能测试数据集",
                    DownloadAddress = "https://example.com/download/perf-test-data",
                    TagConfig = new List<FileTag>
                    {
                        new FileTag{ Level=1, TagText="测试|数据" } ,
                        new FileTag{ Level=2, TagText="性能测试|数据集" }
                    },
                };
            }

            /// <summary>
            /// Built as ToolSoftware, so it goes into Tools and reports FileType.Tool. It inherits
            /// the analysis-only properties, all left unset here.
            /// </summary>
            public static ToolSoftware GetTools()
            {
                return new ToolSoftware
                {
                    SerialNumber = Guid.NewGuid().ToString("N"),
                    FileName = "数据库迁移工具",
                    FileSize = "32.8 MB",
                    UpdateTime = "2023-05-22",
                    Description = "数据库迁移工具",
                    DownloadAddress = "https://example.com/download/db-migrate-tool",
                    TagConfig = new List<FileTag>
                    {
                        new FileTag{ Level=1, TagText="工具|数据库" } ,
                        new FileTag{ Level=2, TagText="迁移|实用工具" }
                    },

                    Version = "1.2.4"
                };
            }

            /// <summary>
            /// Builds one ServerFileHistory with one entry per string in vers. VersionNumber is the
            /// array index (0, 1, 2), so the array order sets the numbering. insertTestData does
            /// not call this method.
            /// </summary>
            public static ServerFileHistory getPitHistory()
            {
                string[] vers = {
                    "3.2.6.3",
                    "3.2.6.6",
                    "3.2.6.7",
                };

                ServerFileHistory his = new ServerFileHistory();
                his.Name = "低应变分析软件";
                for (int i = 0; i < vers.Length; i++)
                {
                    ServerFileHistoryInfo info = new ServerFileHistoryInfo();
                    info.Name = "eltevex";
                    info.VersionNumber = i;
                    info.Version = vers[i];
                    // Stamps each entry with the local time at that loop pass, in 24-hour
                    // year-month-day hours:minutes:seconds form.
                    info.UpdateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    info.VersionLog = "测试版本";
                    // The version string is interpolated as a path segment, so each entry gets its
                    // own download path; the second entry's path contains 3.2.6.6.
                    info.DownloadAddress = $"http://203.0.113.10:80/software_manager/Analysis/低应变分析软件/{vers[i]}/pit.zip";
                    his.History.Add(info);
                }
                return his;
            }
        }
    }

    /// <summary>
    /// Only ExeName and SoftwareName set their Chinese JSON keys here. The other properties take
    /// theirs from IDownloadableFile.
    /// </summary>
    public class Plugin : IDownloadableFile
    {
        /// <summary>
        /// 执行文件名称
        /// </summary>

        [JsonProperty("执行文件名称")]
        public string ExeName { get; set; } 
        [JsonProperty("软件名称")]
        public string SoftwareName { get; set; }
        public string SerialNumber { get; set; }
        //版本序号
        public int VersionNumber { get; set; }
        //出厂名
        public string FileName { get; set; }
        //文件大小
        public string FileSize { get; set; }
        //描述
        public string Description { get; set; }
        //更新时间
        public string UpdateTime  {get;set;}
        //下载地址
        public string DownloadAddress { get; set; }
        //图片地址
        public string ImageUrl { get; set; }
        //标签配置
        public List<FileTag> TagConfig { get; set; }
        //关系配置
        public List<FileTag> RelationConfig { get; set; }

        public string Version {  get; set; }
        public string VersionLog { get; set; }
        /// <summary>
        /// Expression-bodied with no setter, so it always reports Plugin. Newtonsoft writes it when
        /// saving but cannot set it when reading.
        /// </summary>
        public FileType FileType => FileType.Plugin;
    }
    /// <summary>
    /// [Serializable] concerns runtime serializers; the Newtonsoft keys come from the JsonProperty
    /// attributes below.
    /// </summary>
    [Serializable]
    public class Server 
    {
        /// <summary>
        /// IP地址
        /// </summary>

        [JsonProperty("IP地址")]
        public string IpAddress { get; set; } 
        /// <summary>
        /// 端口号
        /// </summary>
        [JsonProperty("端口号")]
        public string Port { get; set; } 
        /// <summary>
        /// 名称
        /// </summary>
        [JsonProperty("名称")]
        public string Name { get; set; }
        /// <summary>
        /// 编号
        /// </summary>
        [JsonProperty("编号")]
        public int Id { get; set; }  
        /// <summary>
        /// 用户名
        /// </summary>
        [JsonProperty("用户名")]

        public string Username { get; set; } 
        /// <summary>
        /// 密码
        /// </summary>
        [JsonProperty("密码")]
        public string Password { get; set; }
        /// <summary>
        /// 是否选中
        /// </summary>
        [JsonIgnore]

        public bool Selected { get; set; } 
    }

    /// <summary>
    /// Field initializers give empty strings, so a key missing from the JSON leaves "" rather than
    /// null. A key present with null still sets null.
    /// </summary>
    public class ServerFileHistoryInfo
    {
        [JsonProperty("版本序号")]
        public int VersionNumber;
        [JsonProperty("文件名称")]
        public string Name = "";
        [JsonProperty("版本号")]
        public string Version = "";
        [JsonProperty("更新时间")]
        public string UpdateTime = "";
        [JsonProperty("版本日志")]
        public string VersionLog = "";
        [JsonProperty("下载地址")]
        public string DownloadAddress = "";
    }
    /// <summary>
    /// History starts as an empty list so callers can Add straight after construction, as
    /// getPitHistory does.
    /// </summary>
    public class ServerFileHistory
    {
        [JsonProperty("名称")]
        public string Name = "";
        [JsonProperty("历史记录")]
        public List<ServerFileHistoryInfo> History = new List<ServerFileHistoryInfo>();
    }
    /// <summary>
    /// Shared base for AnalysisSoftware and CaptureSoftware, and for ToolSoftware through
    /// AnalysisSoftware; the subclasses only add fields or override FileType. FileType here is a
    /// getter-only auto-property that is never assigned, so a plain Software reports the default
    /// FileType value.
    /// </summary>
    public class Software : IDownloadableFile
    {
        //序列号
        public string SerialNumber { get; set; }
        //出厂名
        public string FileName  { get; set; }
        //文件大小
        public string FileSize  { get; set; }
        //更新时间
        public string  UpdateTime {  get; set; }
        //下载地址
        public string  DownloadAddress {  get; set; }
        //版本号
        public string Version {  get; set; }
        //版本序号
        public int VersionNumber { get; set; }
        //文件日志
        public string VersionLog { get; set; }
        //图片地址
        public string ImageUrl { get; set; }
        //描述
        public string  Description {  get; set; }
        /// <summary>
        /// 文件类型
        /// </summary>
        public virtual FileType FileType { get;}
        /// <summary>
        /// 标签配置
        /// </summary>
        [JsonProperty("应用标签")]
        public List<FileTag> TagConfig { get; set; }
        //关系配置
        public List<FileTag> RelationConfig { get; set; }
        /// <summary>
        /// This, TagConfig and SoftwareName set their Chinese JSON keys here. The rest take theirs
        /// from IDownloadableFile.
        /// </summary>
        [JsonProperty("历史版本")]
        public List<HistoryVersion> HistoryVersionList { get; set; }

        /// <summary>
        /// 产品名称
        /// </summary>
        [JsonProperty("软件名称")]
        public string SoftwareName { get; set; }
    }
    /// <summary>
    /// JSON uses the Chinese keys. The detail page's version table binds its columns to the
    /// lower-case C# names, so those must keep their names.
    /// </summary>
    public class HistoryVersion
    {
        /// <summary>
        /// 版本号
        /// </summary>
        [JsonProperty("版本号")]
        public string version { get; set; }

        /// <summary>
        ///更新时间
        /// </summary>
        [JsonProperty("更新时间")]
        public string date { get; set; }

        /// <summary>
        ///软件功能描述
        /// </summary>
        [JsonProperty("版本日志")]
        public string desc { get; set; }
    }
  
    /// <summary>
    /// 分析软件信息类
    /// </summary>
    public class AnalysisSoftware : Software
    {


        /// <summary>
        /// 执行文件名称
        /// </summary>
        [JsonProperty("执行文件名称")]
        public string ExeName { get; set; }

        /// <summary>
        /// 文件扩展名
        /// </summary>
        [JsonProperty("文件扩展名")]
        public string Extension { get; set; }

        /// <summary>
        /// 安装类型(自动匹配，单文件，安装包，解压即用)
        /// </summary>
        [JsonProperty("安装类型")]
        public string InstallType { get; set; }

        /// <summary>
        /// 检测注册表项目的标志(后期会根据这些关键字匹配)
        /// </summary>
        [JsonProperty("注册表关键字")]
        public string RegeditKeyword { get;  set; }

        /// <summary>
        /// Overrides the base getter, so instances stored in AnalysisSoftware report Analysis
        /// regardless of the JSON content.
        /// </summary>
        public override FileType FileType => FileType.Analysis;

    }
    /// <summary>
    /// 工具类软件信息
    /// </summary>
    public class ToolSoftware : AnalysisSoftware
    {
        /// <summary>
        /// Inherits every AnalysisSoftware field and changes only the reported type, so the Tools
        /// list holds the same shape as AnalysisSoftware.
        /// </summary>
        public override FileType FileType => FileType.Tool;
    }
    /// <summary>
    /// 数据采集器类
    /// </summary>
    public class CaptureSoftware : Software
    {
        /// <summary>
        /// Adds no fields; only the reported type separates it from other Software.
        /// </summary>
        public override FileType FileType => FileType.Capture;
    }
    /// <summary>
    /// 检测标准类
    /// </summary>
    public class Standard : IDownloadableFile
    {
        //序列号
        public string SerialNumber { get; set; }
        //出厂名
        public string FileName { get; set; }
        //版本序号
        public int VersionNumber { get; set; }
        //文件大小
        public string FileSize { get; set; }
        //更新时间
        public string UpdateTime { get; set; }
        //图片地址
        public string ImageUrl { get; set; }
        //描述
        public string Description { get; set; }

        /// <summary>
        /// No JsonProperty here: these take their Chinese keys from IDownloadableFile.
        /// </summary>
        public string Version { get; set; }
        public string VersionLog { get; set; }
        //下载地址
        public string DownloadAddress { get; set; }
        /// <summary>
        /// 标签配置
        /// </summary>
        public List<FileTag> TagConfig { get; set; }
        //关系配置
        public List<FileTag> RelationConfig { get; set; }
        /// <summary>
        /// Always reports Standard and, like the other read-only FileType properties, is not
        /// restored from JSON.
        /// </summary>
        public FileType FileType => FileType.Standard;
        /// <summary>
        /// 产品名称
        /// </summary>
        [JsonProperty("规范名称")]
        public string StatndrdName { get; set; }
    }
    /// <summary>
    /// 测试数据类
    /// </summary>
    public class TestData : IDownloadableFile
    {
        //序列号
        public string SerialNumber { get; set; }
        //出厂名
        public string FileName { get; set; }
        //版本序号
        public int VersionNumber { get; set; }
        //文件大小
        public string FileSize { get; set; }
        //更新时间
        public string UpdateTime { get; set; }
        //下载地址
        public string DownloadAddress { get; set; }
        //图片地址
        public string ImageUrl { get; set; }
        //描述
        public string Description { get; set; }
        //版本号
        public string Version { get; set; }
        //版本日志
        public string VersionLog { get; set; }
        /// <summary>
        /// 标签配置
        /// </summary>
        public List<FileTag> TagConfig { get; set; }
        //关系配置
        public List<FileTag> RelationConfig { get; set; }
        /// <summary>
        /// Always reports TestData; the class adds nothing beyond the common download fields.
        /// </summary>
        public FileType FileType => FileType.TestData;
    }

    /// <summary>
    /// 文档手册类
    /// </summary>
    public class Manual : IDownloadableFile
    {
        //序列号
        public string SerialNumber { get; set; }
        //出厂名
        public string FileName { get; set; }
        //版本序号
        public int VersionNumber { get; set; }
        //文件大小
        public string FileSize { get; set; }
        //更新时间
        public string UpdateTime { get; set; }
        //下载地址
        public string DownloadAddress { get; set; }
        /// <summary>
        /// 标签配置
        /// </summary>
        public List<FileTag> TagConfig { get; set; }
        //关系配置
        public List<FileTag> RelationConfig { get; set; }
        //图片地址
        public string ImageUrl { get; set; }
        //描述
        public string Description { get; set; }


        //版本号
        public string Version { get; set; }
        //版本日志
        public string VersionLog { get; set; }
        /// <summary>
        /// Always reports Manual. No TestDataSource factory builds a Manual, so Manuals stays empty
        /// after insertTestData.
        /// </summary>
        public FileType FileType => FileType.Manual;
    }
}

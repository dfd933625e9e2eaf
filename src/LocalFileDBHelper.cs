/*
 * Keeps an in-memory catalogue of seven kinds of file entries (analysis software, tools, plugins,
 * standards, manuals, test data and capture files), loads it from an XML file and saves it back
 * through XmlHelper. Every public read and write takes the same databaseLock, and because C# locks
 * are re-entrant, methods that already hold it can call one another. Adds are keyed per kind, by
 * name or by name plus version, and either refuse or replace a duplicate. Tag queries use two
 * dictionaries that are rebuilt lazily: writes clear the _indexesBuilt flag, and the next tag
 * query rebuilds the dictionaries from the current lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxsaRio.Utils;
using static System.Net.Mime.MediaTypeNames;
using System.IO;
using IxsaRio;

namespace IxsaRio
{

    /// <summary>
    /// 本地文件DB帮助类
    /// 提供完整的文件管理操作接口，支持增删改查操作
    /// </summary>
    public class LocalFileDBHelper
    {

        // 构造函数和初始化
        private static readonly object _instanceLock = new object();
        /// <summary>
        /// False means _tagTextIndex and _tagLevelIndex may not match the lists; EnsureIndexesBuilt
        /// checks it before every tag query, and MarkIndexesAsDirty clears it.
        /// </summary>
        private bool _indexesBuilt = false;



        /// <summary>
        /// 单例实例
        /// </summary>
        private static LocalFileDBHelper _instance;
        /// <summary>
        /// Shared instance, created on first access through the private constructor, so it loads
        /// the catalogue from the default path.
        /// </summary>
        public static LocalFileDBHelper Instance
        {
            get
            {
                // Double-checked creation: the outer test avoids taking the lock once the instance
                // exists, and the inner test stops two threads that both passed the outer test
                // from each creating an instance.
                if (_instance == null)
                {
                    lock (_instanceLock)
                    {
                        if (_instance == null)
                        {
                            _instance = new LocalFileDBHelper();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// Guards database and both tag dictionaries; every public method takes it, and nested
        /// calls re-enter it on the same thread.
        /// </summary>
        private object databaseLock = new object();
        /// <summary>
        /// Starts empty and is replaced whole by ReLoader, so code should not hold on to this
        /// reference across a reload.
        /// </summary>
        private LocalFileDatabase database = new LocalFileDatabase();

        // 标签索引数据结构
        private Dictionary<string, List<FileItem>> _tagTextIndex = new Dictionary<string, List<FileItem>>();
        /// <summary>
        /// Both dictionaries map a key to every file holding a tag with that text or level; a file
        /// appears once per matching tag, so the lists can contain duplicates.
        /// </summary>
        private Dictionary<int, List<FileItem>> _tagLevelIndex = new Dictionary<int, List<FileItem>>();

        /// <summary>
        /// 默认构造函数，使用默认数据路径
        /// </summary>
        private LocalFileDBHelper()
        {
            // Loads from the same fixed default path that Save and ReLoader fall back to when
            // given an empty path.
            ReLoader("C:\\Program Files (x86)\\lantedor\\软件管家系统\\LocalFileDatabase.dbs");

        }

        /// <summary>
        /// 带参构造函数，从指定路径加载数据
        /// </summary>
        /// <param name="filePath">数据文件路径</param>
        public LocalFileDBHelper(string filePath)
        {
            // Gives a separate instance with its own lock and catalogue; Save without an argument
            // still writes to the default path, not to filePath.
            ReLoader(filePath);
        }

        /// <summary>
        /// 添加文件信息
        /// </summary>
        /// <param name="file">文件信息对象</param>
        /// <param name="replaceIfExists">如果存在相同名称和版本的文件是否替换</param>
        /// <returns>添加是否成功</returns>
        public bool AddFileData(FileItem file, bool replaceIfExists = false)
        {
            // The typed Add methods below take this lock again, which works because the same
            // thread already holds it.
            lock (databaseLock)
            {

                bool rel = false;
                // Dispatch uses the FileType property, not the runtime class; a null file throws
                // here, outside any try block.
                switch (file.FileType)
                {
                    case FileType.Analysis:
                        rel = AddAnalysisFile(file as AnalysisSoftwareFile, replaceIfExists);
                        break;
                    // ToolFile derives from AnalysisSoftwareFile but reports FileType.Tool, so
                    // tools are sent here and never to AddAnalysisFile.
                    case FileType.Tool:
                        rel = AddToolFile(file as ToolFile, replaceIfExists);
                        break;
                    case FileType.Plugin:
                        rel = AddPluginFile(file as PluginFile, replaceIfExists);
                        break;
                    case FileType.Standard:
                        rel = AddStandardFile(file as StandardFile, replaceIfExists);
                        break;
                    case FileType.Manual:
                        rel = AddManualFile(file as ManualFile, replaceIfExists);
                        break;
                    case FileType.TestData:
                        rel = AddTestDataFile(file as TestDataFile, replaceIfExists);
                        break;
                    case FileType.Capture:
                        rel = AddCaptureFile(file as CaptureFile, replaceIfExists);
                        break;
                    // A FileType with no case leaves rel false, so the call reports failure
                    // without changing anything.
                    default:
                        break;
                }

                return rel;
            }
        }

        /// <summary>
        /// 移除文件信息
        /// </summary>
        /// <param name="type">文件类型</param>
        /// <param name="name">文件名称</param>
        /// <param name="versionNum">文件版本号</param>
        /// <returns>移除是否成功</returns>
        public bool RemoveFileData(FileType type, string name, int versionNum)
        {
            lock (databaseLock)
            {
                bool rel = false;
                // Only analysis, plugin and standard entries can be removed through this method;
                // every other type returns false.
                switch (type)
                {
                    case FileType.Analysis:
                        rel = RemoveAnalysisFile(name, versionNum);
                        break;
                    case FileType.Plugin:
                        rel = RemovePluginFile(name, versionNum);
                        break;
                    case FileType.Standard:
                        // Standards are identified by name alone, so versionNum is not used for
                        // them.
                        rel = RemoveStandardFile(name);
                        break;
                    default:
                        break;
                }
                return rel;
            }
        }

        // 文件操作方法
        /// <summary>
        /// 保存数据到文件
        /// </summary>
        /// <param name="filePath">保存路径</param>
        /// <returns>保存是否成功</returns>
        public bool Save(string filePath = "")
        {
            lock (databaseLock)
            {
                bool rel = false;

                

                // An empty or null path falls back to the fixed default location used by the
                // private constructor and ReLoader.
                if (string.IsNullOrEmpty(filePath))
                {
                    filePath = "C:\\Program Files (x86)\\lantedor\\软件管家系统\\LocalFileDatabase.dbs";
                }

                try
                {
                    // The result of EncodeObj is passed through as the return value; the save runs
                    // under the lock, so no write can change the catalogue halfway through.
                    rel =XmlHelper.EncodeObj(database, filePath);

                }
                catch (Exception error)
                {
                    // Any exception is turned into false and logged to the console; nothing is
                    // rethrown.
                    rel = false;
                    Console.WriteLine("数据库文件保存异常：" + error.Message);
                }
                return rel;
            }
        }

        // 查询方法
        /// <summary>
        /// 获取所有分析软件列表
        /// </summary>
        /// <returns>分析软件列表</returns>
        public List<AnalysisSoftwareFile> GetAnalysisList()
        {
            lock (databaseLock)
            {
                // ToList returns a new list, so callers can add or remove items without touching
                // the catalogue, but the entries themselves are the same objects the catalogue
                // holds.
                return database.AlalysisFile.ToList();
            }
        }

        /// <summary>
        /// 获取所有工具列表
        /// </summary>
        /// <returns>工具列表</returns>
        public List<ToolFile> GetToolList()
        {
            lock (databaseLock)
            {
                return database.ToolFile.ToList();
            }
        }

        /// <summary>
        /// 获取所有插件列表
        /// </summary>
        /// <returns>插件列表</returns>
        public List<PluginFile> GetPluginFileList()
        {
            lock (databaseLock)
            {
                return database.PluginFile.ToList();
            }
        }

        /// <summary>
        /// 获取所有标准文件列表
        /// </summary>
        /// <returns>标准文件列表</returns>
        public List<StandardFile> GetStatndrdFileList()
        {
            lock (databaseLock)
            {
                return database.StatndrdFile.ToList();
            }
        }

        /// <summary>
        /// 获取所有手册文件列表
        /// </summary>
        /// <returns>手册文件列表</returns>
        public List<ManualFile> GetManualFileList()
        {
            lock (databaseLock)
            {
                return database.ManualFile.ToList();
            }
        }

        /// <summary>
        /// 获取所有测试数据文件列表
        /// </summary>
        /// <returns>测试数据文件列表</returns>
        public List<TestDataFile> GetTestDataFileList()
        {
            lock (databaseLock)
            {
                return database.TestDataFile.ToList();
            }
        }

        /// <summary>
        /// 获取所有采集软件文件列表
        /// </summary>
        /// <returns>采集软件文件列表</returns>
        public List<CaptureFile> GetCaptureFileList()
        {
            lock (databaseLock)
            {
                return database.CaptureFile.ToList();
            }
        }

        /// <summary>
        /// 返回指定分析软件路径字符串
        /// </summary>
        /// <param name="softwareName">软件名</param>
        /// <returns>存在软件则返回软件路径 不存在则返回空字符</returns>
        public string GetAnalysisExePath(string softwareName)
        {
            lock (databaseLock)
            {
                // Takes the first entry whose SoftwareName matches; later entries with the same
                // name are not considered.
                AnalysisSoftwareFile analysisSoftwareFile = database.AlalysisFile.FirstOrDefault(f => f.SoftwareName == softwareName);
                // A missing entry or one with Installed false gives string.Empty; otherwise
                // InstallPath "D:\Apps\X" and ExeName "x.exe" combine to "D:\Apps\X\x.exe".
                // Path.Combine throws if either part is null.
                return  analysisSoftwareFile is null || !analysisSoftwareFile.Installed  ? string.Empty 
                    : Path.Combine(analysisSoftwareFile.InstallPath, analysisSoftwareFile.ExeName);
            }

        }

        /// <summary>
        /// 从文件重新加载数据库
        /// </summary>
        /// <param name="filePath">数据文件路径</param>
        /// <returns>重新加载是否成功</returns>
        public bool ReLoader(string filePath = "")
        {
            lock (databaseLock)
            {
                // Starts as success; only a failure while reading an existing file turns it to
                // false.
                bool rel = true;
                if (string.IsNullOrEmpty(filePath))
                {
                    filePath ="C:\\Program Files (x86)\\lantedor\\软件管家系统\\LocalFileDatabase.dbs";
                }

                if (!File.Exists(filePath))
                {
                    // A missing file is not an error: the catalogue is reset to an empty one and
                    // true is returned.
                    database = new LocalFileDatabase();
                }
                else
                {
                    try
                    {
                        // If this throws, or DecodeFile gives null for a file it cannot parse, the
                        // assignment never happens, so the catalogue loaded earlier stays in memory and
                        // false is returned.
                        database = XmlHelper.DecodeFile<LocalFileDatabase>(filePath) ?? throw new InvalidDataException("数据库文件无法解析");
                    }
                    catch (Exception error)
                    {
                        // The failure is only logged to the console; callers learn of it only
                        // through the false result.
                        Console.WriteLine("数据库文件加载异常：" + error.Message);
                        rel = false;
                    }
                }
                return rel;
            }
        }

        // 标签索引构建
        /// <summary>
        /// 构建标签索引以提高查询性能
        /// </summary>
        private void BuildTagIndexes()
        {
            // Rebuilds both dictionaries from scratch, so entries removed since the last build
            // disappear from the results.
            lock (databaseLock)
            {
                // Clearing first keeps the references from an earlier build out of the new lists.
                _tagTextIndex.Clear();
                _tagLevelIndex.Clear();

                // 索引分析软件、插件、规范和测试数据文件
                foreach (var file in database.AlalysisFile) IndexFileByTags(file);
                // With the analysis list just above, only these four lists are indexed, so tool,
                // manual and capture entries never appear in tag query results.
                foreach (var file in database.PluginFile) IndexFileByTags(file);
                foreach (var file in database.StatndrdFile) IndexFileByTags(file);
                foreach (var file in database.TestDataFile) IndexFileByTags(file);

                // Set only after all four lists are indexed, so a build that throws partway leaves
                // the flag false and the next query tries again.
                _indexesBuilt = true;
            }
        }

        /// <summary>
        /// 为单个文件构建标签索引
        /// </summary>
        /// <param name="file">文件对象</param>
        private void IndexFileByTags(FileItem file)
        {
            // Files without a tag list are skipped and can only be found through the per-kind
            // lookups.
            if (file.Tags == null) return;
            // Runs only from BuildTagIndexes, which already holds the lock, so it takes no lock of
            // its own.
            foreach (var tag in file.Tags)
            {
                // 按标签文本索引
                if (!_tagTextIndex.ContainsKey(tag.TagText))
                {
                    _tagTextIndex[tag.TagText] = new List<FileItem>();
                }
                // A file with the same tag text twice is added twice; the query methods remove
                // such duplicates with Distinct.
                _tagTextIndex[tag.TagText].Add(file);
                // 按等级索引
                if (!_tagLevelIndex.ContainsKey(tag.Level))
                {
                    _tagLevelIndex[tag.Level] = new List<FileItem>();
                }
                // Tags of different text but the same level each add the file again, for example
                // tags (A,1) and (B,1) put it twice under level 1.
                _tagLevelIndex[tag.Level].Add(file);
            }
        }
        /// <summary>
        /// 标记索引为脏（需要重新构建）
        /// </summary>
        private void MarkIndexesAsDirty()
        {
            // Only clears the flag; the rebuild waits for the next tag query, so several writes in
            // a row cost one rebuild.
            lock (databaseLock)
            {
                _indexesBuilt = false;
            }
        }
        // 标签查询
        /// <summary>
        /// 按标签文本查询文件
        /// </summary>
        /// <param name="tagText">标签文本</param>
        /// <returns>包含该标签的文件列表</returns>
        public List<FileItem> GetFilesByTagText(string tagText)
        {
            // Rebuilds first if a write has cleared the flag since the last build.
            EnsureIndexesBuilt();
            lock (databaseLock)
            {
                if (_tagTextIndex.TryGetValue(tagText, out var files))
                {
                    // Distinct, which uses FileItem's default equality, removes the repeats that
                    // come from a file carrying the same tag twice; the result is a new list, so
                    // the index itself is not exposed.
                    return files.Distinct().ToList();
                }
                return new List<FileItem>();
            }
        }
        /// <summary>
        /// 按标签等级查询文件
        /// </summary>
        /// <param name="level">标签等级</param>
        /// <returns>包含该等级标签的文件列表</returns>
        public List<FileItem> GetFilesByTagLevel(int level)
        {
            // Same pattern as the text lookup, keyed by level instead.
            EnsureIndexesBuilt();
            lock (databaseLock)
            {
                if (_tagLevelIndex.TryGetValue(level, out var files))
                {
                    return files.Distinct().ToList();
                }
                return new List<FileItem>();
            }
        }

        /// <summary>
        /// 综合标签查询
        /// </summary>
        /// <param name="tagText">标签文本（可选）</param>
        /// <param name="level">标签等级（可选）</param>
        /// <returns>匹配的文件列表</returns>
        public List<FileItem> GetFilesByTag(string tagText = null, int? level = null)
        {
            EnsureIndexesBuilt();
            // With neither filter given the result is empty rather than every file; the index
            // build above has still run.
            if (tagText == null && level == null)
            {
                return new List<FileItem>();
            }

            // 索引和其中的列表都在锁内读取，另一个线程重建索引时不会读到一半
            lock (databaseLock)
            {
                // Null means no filter has been applied yet, which the level step below relies on.
                IEnumerable<FileItem> result = null;

                if (tagText != null)
                {
                    if (_tagTextIndex.TryGetValue(tagText, out var taggedFiles))
                    {
                        result = taggedFiles;
                    }
                    else
                    {
                        // An unknown tag text cannot match anything, so the method returns at once
                        // without looking at the level.
                        return new List<FileItem>();
                    }
                }

                if (level != null)
                {
                    if (_tagLevelIndex.TryGetValue(level.Value, out var filesWithLevel))
                    {
                        // With both filters, only files in both lists are kept: text "A" holding
                        // [f1, f2] and level 2 holding [f2, f3] give [f2]. With only a level,
                        // result is still null and the level list is used as is.
                        result = result?.Intersect(filesWithLevel) ?? filesWithLevel;
                    }
                    else
                    {
                        return new List<FileItem>();
                    }
                }

                // At least one filter was non-null and did not return early, so result is never
                // null here.
                return result.Distinct().ToList();
            }
        }
        /// <summary>
        /// 确保索引已构建（延迟加载策略）
        /// </summary>
        private void EnsureIndexesBuilt()
        {
            // Holding the lock across the check and the rebuild stops two queries from rebuilding
            // at the same time.
            lock (databaseLock)
            {
                if (!_indexesBuilt)
                {
                    BuildTagIndexes();
                }
            }
        }
        /// <summary>
        /// 添加分析软件文件信息
        /// </summary>
        /// <param name="file">文件信息对象</param>
        /// <param name="replaceIfExists">如果存在相同名称的文件是否替换</param>
        /// <returns>添加是否成功</returns>
        public bool AddAnalysisFile(AnalysisSoftwareFile file, bool replaceIfExists = false)
        {
            // Analysis entries are unique by SoftwareName alone, so two versions of the same
            // software cannot both be stored through this method.
            lock (databaseLock)
            {
                try
                {
                    var existingFile = database.AlalysisFile.FirstOrDefault(f =>
                        f.SoftwareName == file.SoftwareName);

                    if (existingFile != null)
                    {
                        if (replaceIfExists)
                        {
                            // Replace removes the old entry and appends the new one, so the
                            // replaced entry moves to the end of the list, which changes which
                            // entry name lookups find first.
                            database.AlalysisFile.Remove(existingFile);
                            database.AlalysisFile.Add(file);
                            MarkIndexesAsDirty();
                            return true;
                        }
                        else
                        {
                            // A duplicate without replaceIfExists is refused and the list is left
                            // unchanged.
                            Console.WriteLine("已存在相同名称和版本的分析软件");
                            return false;
                        }
                    }
                    else
                    {
                        database.AlalysisFile.Add(file);
                        MarkIndexesAsDirty();
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions raised while searching or changing the list are logged and
                    // reported as false instead of reaching the caller.
                    Console.WriteLine($"添加分析软件失败: {ex.Message}");
                    return false;
                }
            }
        }

        /// <summary>
        /// 删除分析软件文件信息
        /// </summary>
        /// <param name="softwareName">软件名称</param>
        /// <param name="versionNum">文件版本号</param>
        /// <returns>删除是否成功</returns>
        public bool RemoveAnalysisFile(string softwareName, int versionNum)
        {
            lock (databaseLock)
            {
                try
                {
                    // Unlike the add, removal needs both name and version to match, and only the
                    // first matching entry is removed.
                    var fileToRemove = database.AlalysisFile.FirstOrDefault(f =>
                        f.SoftwareName == softwareName && f.VersionNumber == versionNum);

                    if (fileToRemove != null)
                    {
                        database.AlalysisFile.Remove(fileToRemove);
                        MarkIndexesAsDirty();
                        return true;
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"删除分析软件失败: {ex.Message}");
                    return false;
                }
            }
        }

        /// <summary>
        /// 更新分析软件文件信息
        /// </summary>
        /// <param name="softwareName">软件名称</param>
        /// <param name="version">版本号</param>
        /// <param name="newFile">新的文件信息</param>
        /// <returns>更新是否成功</returns>
        public bool UpdateAnalysisFile(string softwareName, int version, AnalysisSoftwareFile newFile)
        {
            lock (databaseLock)
            {
                try
                {
                    // Matches on SoftwareName alone and overwrites the first hit in place, so the
                    // entry keeps its position in the list.
                    int index = database.AlalysisFile.FindIndex(f =>
                        f.SoftwareName == softwareName);

                    if (index >= 0)
                    {
                        database.AlalysisFile[index] = newFile;
                        MarkIndexesAsDirty();
                        return true;
                    }
                    return false;
                }
                catch (Exception ex)
                {

                    Console.WriteLine($"更新分析软件失败: {ex.Message}");
                    return false;

                }

            }
        }

        /// <summary>
        /// 获取分析软件文件信息
        /// </summary>
        /// <param name="softwareName">软件名称</param>
        /// <param name="version">版本号（可选，为null时返回第一个同名项）</param>
        /// <returns>匹配的文件信息或null</returns>
        public AnalysisSoftwareFile GetAnalysisFile(string softwareName, int? version = null)
        {
            lock (databaseLock)
            {
                // With no version, list order decides which same-named entry is returned.
                if (version == null)
                {
                    return database.AlalysisFile.FirstOrDefault(f =>
                    f.SoftwareName == softwareName);
                }
                else
                {
                    return database.AlalysisFile.FirstOrDefault(f =>
                    f.SoftwareName == softwareName &&
                    f.VersionNumber == version);
                }
                }
            }

        /// <summary>
        /// 添加工具文件信息
        /// </summary>
        /// <param name="file">文件信息对象</param>
        /// <param name="replaceIfExists">如果存在相同名称的文件是否替换</param>
        /// <returns>添加是否成功</returns>
        public bool AddToolFile(ToolFile file, bool replaceIfExists = false)
        {
            lock (databaseLock)
            {
                try
                {
                    // Tools are keyed by SoftwareName alone, the same as analysis entries.
                    var existingFile = database.ToolFile.FirstOrDefault(f =>
                        f.SoftwareName == file.SoftwareName);

                    if (existingFile != null)
                    {
                        if (replaceIfExists)
                        {
                            database.ToolFile.Remove(existingFile);
                            database.ToolFile.Add(file);
                            return true;
                        }
                        else
                        {
                            Console.WriteLine("已存在相同名称和版本的分析软件");
                            return false;
                        }
                    }
                    else
                    {
                        database.ToolFile.Add(file);
                        MarkIndexesAsDirty();
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"添加工具失败: {ex.Message}");
                    return false;
                }
            }
        }

        /// <summary>
        /// 删除工具文件信息
        /// </summary>
        /// <param name="softwareName">软件名称</param>
        /// <param name="versionNum">文件版本号</param>
        /// <returns>删除是否成功</returns>
        public bool RemoveToolFile(string softwareName, int versionNum)
        {
            lock (databaseLock)
            {
                try
                {
                    // Removal needs both name and version to match, and only the first match is
                    // removed.
                    var fileToRemove = database.ToolFile.FirstOrDefault(f =>
                        f.SoftwareName == softwareName && f.VersionNumber == versionNum);

                    if (fileToRemove != null)
                    {
                        database.ToolFile.Remove(fileToRemove);
                        MarkIndexesAsDirty();
                        return true;
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"删除工具失败: {ex.Message}");
                    return false;
                }
            }
        }
        /// <summary>
        /// 更新工具文件信息
        /// </summary>
        /// <param name="softwareName">软件名称</param>
        /// <param name="version">版本号</param>
        /// <param name="newFile">新的文件信息</param>
        /// <returns>更新是否成功</returns>
        public bool UpdateToolFile(string softwareName, int version, ToolFile newFile)
        {
            lock (databaseLock)
            {
                try
                {
                    // Matches on SoftwareName alone and overwrites the first hit in place.
                    int index = database.ToolFile.FindIndex(f =>
                        f.SoftwareName == softwareName);

                    if (index >= 0)
                    {
                        database.ToolFile[index] = newFile;
                        MarkIndexesAsDirty();
                        return true;
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"更新工具失败: {ex.Message}");
                    return false;
                }
            }
        }

        /// <summary>
        /// 获取工具文件信息
        /// </summary>
        /// <param name="softwareName">软件名称</param>
        /// <param name="version">版本号（可选，为null时返回第一个同名项）</param>
        /// <returns>匹配的文件信息或null</returns>
        public ToolFile GetToolFile(string softwareName, int? version = null)
        {
            lock (databaseLock)
            {
                // With no version, the first tool with that name in list order is returned;
                // otherwise name and version must both match.
                if (version == null)
                {
                    return database.ToolFile.FirstOrDefault(f =>
                    f.SoftwareName == softwareName);
                }
                else
                {
                    return database.ToolFile.FirstOrDefault(f =>
                    f.SoftwareName == softwareName &&
                    f.VersionNumber == version);
                }
            }
        }
        /// <summary>
        /// 添加插件文件信息
        /// </summary>
        /// <param name="file">文件信息对象</param>
        /// <param name="replaceIfExists">如果存在相同名称和版本的文件是否替换</param>
        /// <returns>添加是否成功</returns>
        public bool AddPluginFile(PluginFile file, bool replaceIfExists = false)
        {
            lock (databaseLock)
            {
                try
                {
                    // Plugins are keyed by name and version together, so several versions of one
                    // plugin can be stored side by side.
                    var existingFile = database.PluginFile.FirstOrDefault(f =>
                        f.SoftwareName == file.SoftwareName && f.VersionNumber == file.VersionNumber);

                    if (existingFile != null)
                    {
                        if (replaceIfExists)
                        {
                            database.PluginFile.Remove(existingFile);
                            database.PluginFile.Add(file);
                            MarkIndexesAsDirty();
                            return true;
                        }
                        else
                        {
                            Console.WriteLine("已存在相同名称和版本的插件");
                            return false;
                        }
                    }
                    else
                    {
                        database.PluginFile.Add(file);
                        MarkIndexesAsDirty();
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"添加插件失败: {ex.Message}");
                    return false;
                }
            }
        }

        /// <summary>
        /// 删除插件文件信息
        /// </summary>
        /// <param name="softwareName">软件名称</param>
        /// <param name="versionNum">文件版本号</param>
        /// <returns>删除是否成功</returns>
        public bool RemovePluginFile(string softwareName, int versionNum)
        {

            lock (databaseLock)
            {
                try
                {
                    // Removes only the entry with this exact name and version; other versions
                    // stay.
                    var fileToRemove = database.PluginFile.FirstOrDefault(f =>
                        f.SoftwareName == softwareName && f.VersionNumber == versionNum);

                    if (fileToRemove != null)
                    {
                        database.PluginFile.Remove(fileToRemove);
                        MarkIndexesAsDirty();
                        return true;
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"删除插件失败: {ex.Message}");
                    return false;
                }
            }
        }

        /// <summary>
        /// 更新插件文件信息
        /// </summary>
        /// <param name="softwareName">软件名称</param>
        /// <param name="version">版本号</param>
        /// <param name="newFile">新的文件信息</param>
        /// <returns>更新是否成功</returns>
        public bool UpdatePluginFile(string softwareName, int version, PluginFile newFile)
        {
            lock (databaseLock)
            {
                try
                {
                    // The version is part of the match here, so changing the version of a stored
                    // plugin needs the old version as the argument.
                    int index = database.PluginFile.FindIndex(f =>
                        f.SoftwareName == softwareName && f.VersionNumber == version);

                    if (index >= 0)
                    {
                        database.PluginFile[index] = newFile;
                        MarkIndexesAsDirty();
                        return true;
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"更新插件失败: {ex.Message}");
                    return false;
                }
            }
        }

        /// <summary>
        /// 获取插件文件信息
        /// </summary>
        /// <param name="softwareName">软件名称</param>
        /// <param name="version">版本号（可选，为null时返回第一个同名项）</param>
        /// <returns>匹配的文件信息或null</returns>
        public PluginFile GetPluginFile(string softwareName, int? version = null)
        {
            lock (databaseLock)
            {
                // With several stored versions and no version given, the earliest entry in list
                // order wins.
                if (version == null)
                {
                    return database.PluginFile.FirstOrDefault(f =>
                    f.SoftwareName == softwareName);
                }
                else
                {
                    return database.PluginFile.FirstOrDefault(f =>
                    f.SoftwareName == softwareName &&
                    f.VersionNumber == version);
                }
            }
        }

        /// <summary>
        /// 添加标准文件信息
        /// </summary>
        /// <param name="file">文件信息对象</param>
        /// <param name="replaceIfExists">如果存在相同名称的文件是否替换</param>
        /// <returns>添加是否成功</returns>
        public bool AddStandardFile(StandardFile file, bool replaceIfExists = false)
        {
            lock (databaseLock)
            {
                try
                {
                    // Standards are keyed by StatndrdName, the same key Remove, Update and Get
                    // use.
                    var existingFile = database.StatndrdFile.FirstOrDefault(f =>
                        f.StatndrdName == file.StatndrdName);

                    if (existingFile != null)
                    {
                        if (replaceIfExists)
                        {
                            database.StatndrdFile.Remove(existingFile);
                            database.StatndrdFile.Add(file);
                            MarkIndexesAsDirty();
                            return true;
                        }
                        else
                        {
                            Console.WriteLine("已存在相同名称的规范文件");
                            return false;
                        }
                    }
                    else
                    {
                        database.StatndrdFile.Add(file);
                        MarkIndexesAsDirty();
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"添加规范文件失败: {ex.Message}");
                    return false;
                }
            }
        }

        /// <summary>
        /// 删除标准文件信息
        /// </summary>
        /// <param name="statndrdName">标准名称</param>
        /// <returns>删除是否成功</returns>
        public bool RemoveStandardFile(string statndrdName)
        {
            lock (databaseLock)
            {
                try
                {
                    // Name alone identifies a standard, so the first entry with that name is
                    // removed.
                    var fileToRemove = database.StatndrdFile.FirstOrDefault(f =>
                        f.StatndrdName == statndrdName);

                    if (fileToRemove != null)
                    {
                        database.StatndrdFile.Remove(fileToRemove);
                        MarkIndexesAsDirty();
                        return true;
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"删除规范文件失败: {ex.Message}");
                    return false;
                }
            }
        }

        /// <summary>
        /// 更新标准文件信息
        /// </summary>
        /// <param name="statndrdName">标准名称</param>
        /// <param name="newFile">新的文件信息</param>
        /// <returns>更新是否成功</returns>
        public bool UpdateStandardFile(string statndrdName, StandardFile newFile)
        {
            lock (databaseLock)
            {
                try
                {
                    // Overwrites in place; newFile may carry a different StatndrdName, after which
                    // the old name no longer finds it.
                    int index = database.StatndrdFile.FindIndex(f =>
                        f.StatndrdName == statndrdName);

                    if (index >= 0)
                    {
                        database.StatndrdFile[index] = newFile;
                        MarkIndexesAsDirty();
                        return true;
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"更新规范文件失败: {ex.Message}");
                    return false;
                }
            }
        }

        /// <summary>
        /// 获取标准文件信息
        /// </summary>
        /// <param name="statndrdName">标准名称</param>
        /// <returns>匹配的文件信息或null</returns>
        public StandardFile GetStandardFile(string statndrdName)
        {
            lock (databaseLock)
            {
                // Returns null when no standard has that name.
                return database.StatndrdFile.FirstOrDefault(f =>
                f.StatndrdName == statndrdName);
            }
        }

        /// <summary>
        /// 添加手册文件信息
        /// </summary>
        /// <param name="file">文件信息对象</param>
        /// <param name="replaceIfExists">如果存在相同名称的文件是否替换</param>
        /// <returns>添加是否成功</returns>
        public bool AddManualFile(ManualFile file, bool replaceIfExists = false)
        {
            lock (databaseLock)
            {
                try
                {
                    // Manuals are keyed by ManualName.
                    var existingFile = database.ManualFile.FirstOrDefault(f =>
                        f.ManualName == file.ManualName);

                    if (existingFile != null)
                    {
                        if (replaceIfExists)
                        {
                            database.ManualFile.Remove(existingFile);
                            database.ManualFile.Add(file);
                            MarkIndexesAsDirty();
                            return true;
                        }
                        else
                        {
                            Console.WriteLine("已存在相同名称的操作手册");
                            return false;
                        }
                    }
                    else
                    {
                        database.ManualFile.Add(file);
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"添加操作手册失败: {ex.Message}");
                    return false;
                }
            }
        }

        /// <summary>
        /// 删除手册文件信息
        /// </summary>
        /// <param name="manualName">手册名称</param>
        /// <returns>删除是否成功</returns>
        public bool RemoveManualFile(string manualName)
        {
            lock (databaseLock)
            {
                try
                {
                    // The first manual with that name is removed; the result is false when none
                    // matches.
                    var fileToRemove = database.ManualFile.FirstOrDefault(f =>
                        f.ManualName == manualName);

                    if (fileToRemove != null)
                    {
                        database.ManualFile.Remove(fileToRemove);
                        MarkIndexesAsDirty();
                        return true;
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"删除操作手册失败: {ex.Message}");
                    return false;
                }
            }
        }

        /// <summary>
        /// 更新手册文件信息
        /// </summary>
        /// <param name="manualName">手册名称</param>
        /// <param name="newFile">新的文件信息</param>
        /// <returns>更新是否成功</returns>
        public bool UpdateManualFile(string manualName, ManualFile newFile)
        {
            lock (databaseLock)
            {
                try
                {
                    // Overwrites the first manual with that name in place, keeping its position.
                    int index = database.ManualFile.FindIndex(f =>
                        f.ManualName == manualName);

                    if (index >= 0)
                    {
                        database.ManualFile[index] = newFile;
                        MarkIndexesAsDirty();
                        return true;
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"更新操作手册失败: {ex.Message}");
                    return false;
                }
            }
        }

        /// <summary>
        /// 获取手册文件信息
        /// </summary>
        /// <param name="manualName">手册名称</param>
        /// <returns>匹配的文件信息或null</returns>
        public ManualFile GetManualFile(string manualName)
        {
            lock (databaseLock)
            {
                // Returns null when no manual has that name.
                return database.ManualFile.FirstOrDefault(f =>
                f.ManualName == manualName);
            }
        }
        /// <summary>
        /// 添加测试数据文件信息
        /// </summary>
        /// <param name="file">文件信息对象</param>
        /// <param name="replaceIfExists">如果存在相同名称的文件是否替换</param>
        /// <returns>添加是否成功</returns>
        public bool AddTestDataFile(TestDataFile file, bool replaceIfExists = false)
        {
            lock (databaseLock)
            {
                try
                {
                    // Test data entries are keyed by TestDataName.
                    var existingFile = database.TestDataFile.FirstOrDefault(f =>
                        f.TestDataName == file.TestDataName);

                    if (existingFile != null)
                    {
                        if (replaceIfExists)
                        {
                            database.TestDataFile.Remove(existingFile);
                            database.TestDataFile.Add(file);
                            MarkIndexesAsDirty();
                            return true;
                        }
                        else
                        {
                            Console.WriteLine("已存在相同名称的测试数据");
                            return false;
                        }
                    }
                    else
                    {
                        database.TestDataFile.Add(file);
                        MarkIndexesAsDirty();
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"添加测试数据失败: {ex.Message}");
                    return false;
                }
            }
        }

        /// <summary>
        /// 删除测试数据文件信息
        /// </summary>
        /// <param name="TestDataName">测试数据名称</param>
        /// <returns>删除是否成功</returns>
        public bool RemoveTestDataFile(string TestDataName)
        {
            lock (databaseLock)
            {
                try
                {
                    // The first entry with that name is removed; the result is false when none
                    // matches.
                    var fileToRemove = database.TestDataFile.FirstOrDefault(f =>
                        f.TestDataName == TestDataName);

                    if (fileToRemove != null)
                    {
                        database.TestDataFile.Remove(fileToRemove);
                        MarkIndexesAsDirty();
                        return true;
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"删除测试数据失败: {ex.Message}");
                    return false;
                }
            }
        }

        /// <summary>
        /// 更新测试数据文件信息
        /// </summary>
        /// <param name="name">测试数据名称</param>
        /// <param name="newFile">新的文件信息</param>
        /// <returns>更新是否成功</returns>
        public bool UpdateTestDataFile(string name, TestDataFile newFile)
        {
            lock (databaseLock)
            {
                try
                {
                    // Overwrites the first matching entry in place; tag lookups see the new tags
                    // after the next rebuild.
                    int index = database.TestDataFile.FindIndex(f =>
                        f.TestDataName == name);

                    if (index >= 0)
                    {
                        database.TestDataFile[index] = newFile;
                        MarkIndexesAsDirty();
                        return true;
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"更新测试数据失败: {ex.Message}");
                    return false;
                }
            }
        }

        /// <summary>
        /// 获取测试数据文件信息
        /// </summary>
        /// <param name="name">测试数据名称</param>
        /// <returns>匹配的文件信息或null</returns>
        public TestDataFile GetTestDataFile(string name)
        {
            lock (databaseLock)
            {
                // Returns null when no test data entry has that name.
                return database.TestDataFile.FirstOrDefault(f =>
                f.TestDataName == name);
            }
        }

        /// <summary>
        /// 添加采集软件文件信息
        /// </summary>
        /// <param name="file">文件信息对象</param>
        /// <param name="replaceIfExists">如果存在相同名称的文件是否替换</param>
        /// <returns>添加是否成功</returns>
        public bool AddCaptureFile(CaptureFile file, bool replaceIfExists = false)
        {
            lock (databaseLock)
            {
                try
                {
                    // Capture entries are keyed by FileName, the only kind here matched on that
                    // property.
                    var existingFile = database.CaptureFile.FirstOrDefault(f =>
                        f.FileName == file.FileName);

                    if (existingFile != null)
                    {
                        if (replaceIfExists)
                        {
                            database.CaptureFile.Remove(existingFile);
                            database.CaptureFile.Add(file);
                            MarkIndexesAsDirty();
                            return true;
                        }
                        else
                        {
                            Console.WriteLine("已存在相同名称的采集软件文件");
                            return false;
                        }
                    }
                    else
                    {
                        database.CaptureFile.Add(file);
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"添加采集软件文件失败: {ex.Message}");
                    return false;
                }
            }
        }
    }
}

/*
 * Loads and saves objects as XML with XmlSerializer and merges new items into a list stored in a
 * file. DecodeFile waits for the file to be free and returns default when the file is missing or
 * cannot be parsed. EncodeObj writes to a .tmp file beside the target and then swaps it in.
 * AutoSave and AutoSaveList read the stored list, put the new items ahead of it, keep the first
 * item per key, and write the whole list back, refusing to overwrite a file that exists but cannot
 * be read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace IxsaRio.Utils
{
    public static class XmlHelper
    {
        /// <summary>
        /// DecodeFile polls every 100 ms for about 5000 ms, roughly 50 attempts, before throwing
        /// TimeoutException.
        /// </summary>
        private const int FILE_WAIT_TIMEOUT_MS = 5000;
        private const int FILE_WAIT_INTERVAL_MS = 100;

        /// <summary>
        /// 从 XML 文件反序列化加载对象。
        /// </summary>
        /// <typeparam name="T">目标对象类型。</typeparam>
        /// <param name="fullPath">文件路径。</param>
        /// <returns>反序列化后的对象。</returns>
        public static T DecodeFile<T>(string fullPath)
        {
            if (string.IsNullOrWhiteSpace(fullPath))
                throw new ArgumentNullException(nameof(fullPath));

            if (!File.Exists(fullPath))
                return default;

            var startTime = DateTime.Now;
            // Loops until IsFileInUse reports that an exclusive open succeeded, meaning no other
            // handle was open at that moment.
            while (IsFileInUse(fullPath))
            {
                if ((DateTime.Now - startTime).TotalMilliseconds > FILE_WAIT_TIMEOUT_MS)
                {
                    throw new TimeoutException($"等待文件 {fullPath} 超时");
                }

                System.Threading.Thread.Sleep(FILE_WAIT_INTERVAL_MS);
            }

            try
            {
                using (var fs = new FileStream(fullPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    var serializer = new XmlSerializer(typeof(T));
                    // XmlSerializer reports malformed XML as InvalidOperationException, which
                    // IsNonCriticalException accepts, so the caller gets default; only exceptions
                    // with the HResult checked there propagate.
                    return (T)serializer.Deserialize(fs);
                }
            }
            catch (Exception ex) when (IsNonCriticalException(ex))
            {
                // 返回默认值（但保留重要异常）
                return default;
            }
        }


        /// <summary>
        /// 将对象序列化并保存到 XML 文件。
        /// </summary>
        /// <typeparam name="T">目标对象类型。</typeparam>
        /// <param name="obj">要保存的对象。</param>
        /// <param name="fullPath">文件完整路径。</param>
        public static bool EncodeObj<T>(T obj, string fullPath)
        {
            if (obj == null)
                throw new ArgumentNullException(nameof(obj));
            if (string.IsNullOrWhiteSpace(fullPath))
                throw new ArgumentNullException(nameof(fullPath));

            try
            {
                var directory = Path.GetDirectoryName(fullPath);
                if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                // Serializing to a sibling .tmp file first means a failure while writing leaves
                // the existing target untouched.
                string tempPath = fullPath + ".tmp";
                using (var fs = new FileStream(tempPath, FileMode.Create, FileAccess.Write))
                {
                    var serializer = new XmlSerializer(typeof(T));
                    serializer.Serialize(fs, obj);
                }
                
                if (File.Exists(fullPath))
                {
                    // File.Replace swaps in the new content without keeping a backup, and it needs
                    // an existing target, which is why Move handles the first save.
                    File.Replace(tempPath, fullPath, null);
                }
                else
                {
                    File.Move(tempPath, fullPath);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Every failure is logged and rethrown, so the method either returns true or
                // throws, never returning false.
                Console.WriteLine(ex);
                throw;
            }
        }


        /// <summary>
        /// 自动保存对象到指定文件，合并已有列表并按键去重。
        /// </summary>
        /// <typeparam name="T">要操作的对象类型。</typeparam>
        /// <param name="item">要添加的对象。</param>
        /// <param name="fullPath">文件路径。</param>
        /// <param name="keySelector">去重键的选择器（可空）。</param>
        /// <param name="existingList">已有的列表（可用于内存优化）。</param>
        /// <returns>更新后的对象列表。</returns>
        public static List<T> AutoSave<T>(T item, string fullPath, Func<T, object> keySelector,
            List<T> existingList = null)
        {
            // The new item goes first so that, after grouping, it wins over a stored entry with
            // the same key.
            var result = new List<T>();
            if (item != null)
            {
                result.Add(item);
            }

            // A missing file gives null, which is then treated as an empty list.
            var currentList = existingList ?? DecodeFile<List<T>>(fullPath);
            // 文件存在却读不出时不覆盖它，免得丢掉已存的条目
            if (currentList == null && File.Exists(fullPath))
                throw new InvalidDataException($"文件 {fullPath} 无法解析");
            if (currentList != null && currentList.Count > 0)
            {
                result.AddRange(currentList);

                if (keySelector != null)
                {
                    // GroupBy keeps groups in first-seen order and First takes the earliest item.
                    // Stored [A1, B] plus a new A2 becomes [A2, A1, B] and then [A2, B]; with no
                    // keySelector, duplicates are kept.
                    result = result.GroupBy(keySelector).Select(g => g.First()).ToList();
                }
            }

            // Writes even when nothing changed, including an empty list when item is null and
            // nothing was stored.
            EncodeObj(result, fullPath);
            return result;
        }


        /// <summary>
        /// 将多个对象合并到现有文件内容中并根据键去重后保存。
        /// </summary>
        /// <typeparam name="T">目标对象类型。</typeparam>
        /// <param name="items">要保存的对象列表。</param>
        /// <param name="fullPath">文件路径。</param>
        /// <param name="keySelector">用于去重的键选择器。</param>
        /// <returns>最终保存的对象列表。</returns>
        public static List<T> AutoSaveList<T>(List<T> items, string fullPath, Func<T, object> keySelector)
        {
            if (items == null) throw new ArgumentNullException(nameof(items));

            // Copies items so the caller's list is left unchanged; as in AutoSave, new items take
            // priority over stored entries with the same key.
            var result = new List<T>(items);

            // Unlike AutoSave, this always reads the file, and a missing file counts as an empty
            // list.
            var existingList = DecodeFile<List<T>>(fullPath);
            // 文件存在却读不出时不覆盖它，免得丢掉已存的条目
            if (existingList == null && File.Exists(fullPath))
                throw new InvalidDataException($"文件 {fullPath} 无法解析");
            if (existingList != null && existingList.Count > 0)
            {
                result.AddRange(existingList);

                if (keySelector != null)
                {
                    result = result.GroupBy(keySelector).Select(g => g.First()).ToList();
                }
            }

            EncodeObj(result, fullPath);
            return result;
        }

        /// <summary>
        /// 检查文件是否被其他进程占用
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <returns>true=被占用，false=未被占用</returns>
        private static bool IsFileInUse(string fileName)
        {
            // Starts as true so any exception, not only a sharing conflict, reports the file as in
            // use.
            bool inUse = true;
            FileStream fs = null;
            try
            {
                // 尝试以排他模式打开文件
                fs = new FileStream(fileName,
                    FileMode.Open,
                    FileAccess.Read,
                    FileShare.None);
                inUse = false;
            }
            catch
            {
                // 如果抛出异常，说明文件被占用
                inUse = true;
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }

            return inUse;
        }

        // 更精细的异常判断逻辑
        private static bool IsNonCriticalException(Exception ex)
                => !(ex.HResult == unchecked((int)0x80070020)); // 文件共享冲突
    }
}

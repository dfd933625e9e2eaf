/*
 * A server-side file record that Newtonsoft.Json maps from Chinese-named JSON keys through
 * JsonProperty. It covers identity, version, size, update time, download address, icon,
 * description, changelog, tags and owning software. FileType is the one member the interface
 * exposes without a setter.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using IxsaRio.Test;

namespace IxsaRio.ServerFile
{
    public interface IDownloadableFile
    {
        [JsonProperty("文件序列号")]
        string SerialNumber { get; set; }            // 文件序列号
        [JsonProperty("文件名称")]
        string FileName { get; set; }                // 文件名称
        /// <summary>
        /// VersionNumber is an integer, while Version is free text, so only VersionNumber can be
        /// compared numerically.
        /// </summary>
        [JsonProperty("版本序号")]
        int VersionNumber { get; set; }              // 版本序号
        [JsonProperty("文件大小")]
        string FileSize { get; set; }                // 文件大小
        [JsonProperty("更新时间")]
        string UpdateTime { get; set; }              // 更新时间
        [JsonProperty("下载地址")]
        string DownloadAddress { get; set; }         // 下载地址
        [JsonProperty("图标路径")]
        string ImageUrl { get; set; }                // 图标路径
        [JsonProperty("文件描述")]
        string Description { get; set; }             // 文件描述
        [JsonProperty("版本号")]
        string Version { get; set; }                 // 版本号
        [JsonProperty("版本日志")]
        string VersionLog { get; set; }              // 版本日志
        /// <summary>
        /// TagConfig and RelationConfig both hold FileTag lists: one for the file's tags, the other
        /// for the software it belongs to.
        /// </summary>
        [JsonProperty("文件标签")]
        List<FileTag> TagConfig { get; set; }        // 文件标签
        [JsonProperty("所属软件")]
        List<FileTag> RelationConfig { get; set; }   // 所属软件

        // 文件类型
        [JsonProperty("文件类型")]
        FileType FileType { get; }
    }
}

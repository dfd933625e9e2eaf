namespace IxsaRio.Utils
{
    /// <summary>
    /// Unknown is 0, the default. MoveCompleted comes after Completed.
    /// </summary>
    public enum DownloadStatus
    {
        Unknown, //未知
        Queued,//队列中
        Downloading,//下载中
        Paused,//暂停
        Completed,//下载完成

        MoveCompleted,//移动完成

        Error,//错误
    }
}

/*
 * Download states: ERROR is -1, so START, DOWNLOADING and END are 0–2.
 */
namespace IxsaRio.Test
{
    public enum DownloadFileState
    {
        ERROR = -1,
        START,
        DOWNLOADING,
        END
    }
}

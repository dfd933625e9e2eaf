/*
 * Carries the local download details that ByDownloadFile copies into a FileItem; the software
 * variant adds an executable name.
 */
using IxsaRio.ServerFile;
using IxsaRio.Utils;

namespace IxsaRio
{
    public class FileItemConverterArg
    {
        public string IconPath { get; set; }
        public string DownloadPath { get; set; }
        public string DownloadTime { get; set; }
    }
    public class SoftwareConverterArg : FileItemConverterArg
    {
        public string ExeName { get; set; }
    }
}

/*
 * Declares one conversion, which builds a FileItem from a downloadable file plus converter
 * arguments.
 */
using IxsaRio.ServerFile;
using IxsaRio.Test;
using IxsaRio.Utils;

namespace IxsaRio
{
    public interface IFileConverter
    {
        FileItem ByDownloadFile(IDownloadableFile downloadable, FileItemConverterArg arguments);
    }
}

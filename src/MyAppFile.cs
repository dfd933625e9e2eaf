/*
 * Concrete file kinds built from downloaded server records. Each one calls the base ByDownloadFile
 * first, then checks that the record has the matching server type and copies its name into its own
 * property. PluginFile also takes the version and exe name and resets its update and install
 * flags. Each FilePath simply returns DownloadPath.
 */
using IxsaRio.ServerFile;
using IxsaRio.Utils;

namespace IxsaRio
{
    /// <summary>
    /// 分析软件文件
    /// </summary>
    public class PluginFile : SoftwareFile
    {
        public override FileType FileType { get => FileType.Plugin; }

        public PluginFile() { }

        public PluginFile(FileItem fileBase) : base(fileBase) { }

        public override FileItem ByDownloadFile(IDownloadableFile downloadable,FileItemConverterArg arguments)
        {

            // The base fields are filled before the type check, so this object is already partly
            // changed when the ArgumentException is thrown.
            base.ByDownloadFile(downloadable, arguments);

            if (!(downloadable is Plugin plugin)) throw new System.ArgumentException("Invalid file type");

            this.SoftwareVersion = plugin.Version;
            this.SoftwareName = plugin.FileName;
            // A freshly converted plugin always starts as not installed and not needing an update.
            this.NeedUpdate = false;
            this.Installed = false;
            this.ExeName = plugin.ExeName;


            return this;
        }


    }

    /// <summary>
    /// 规范文件
    /// </summary>
    public class StandardFile : FileItem
    {
        public override FileType FileType { get => FileType.Standard; }

        public string StatndrdName { get; set; }


        /// <summary>
        /// Interpolation turns a null DownloadPath into "" rather than null.
        /// </summary>
        public string FilePath => $"{DownloadPath}";

        public StandardFile() { }

        public StandardFile(FileItem baseInfo) : base(baseInfo) { }

        public override FileItem ByDownloadFile(IDownloadableFile downloadable,FileItemConverterArg arguments)
        {
            base.ByDownloadFile(downloadable, arguments);

            if (!(downloadable is ServerFile.Standard standard)) throw new System.ArgumentException("Invalid file type");

            this.StatndrdName = standard.StatndrdName;

            return this;
        }
    }
    /// <summary>
    /// 说明文件
    /// </summary>
    public class ManualFile : FileItem
    {
        public override FileType FileType { get => FileType.Manual; }


        public string ManualName { get; set; }


        public string FilePath => $"{DownloadPath}";

        public ManualFile() { }

        public ManualFile(FileItem baseInfo) : base(baseInfo) { }

        public override FileItem ByDownloadFile(IDownloadableFile downloadable,FileItemConverterArg arguments)
        {
            base.ByDownloadFile(downloadable, arguments);

            if (!(downloadable is ServerFile.Manual manual)) throw new System.ArgumentException("Invalid file type");

            this.ManualName = manual.FileName;

            return this;
        }
    }
    /// <summary>
    /// 数据采集软件
    /// </summary>
    public class CaptureFile : FileItem
    {
        public override FileType FileType { get => FileType.Capture; }

        public string StatndrdName { get; set; }

        public string FilePath => $"{DownloadPath}";

        public CaptureFile() { }

        public CaptureFile(FileItem baseInfo) : base(baseInfo) { }

        public override FileItem ByDownloadFile(IDownloadableFile downloadable,FileItemConverterArg arguments)
        {
            base.ByDownloadFile(downloadable, arguments);

            if (!(downloadable is ServerFile.CaptureSoftware capture)) throw new System.ArgumentException("Invalid file type");

            // The capture record's FileName is stored in StatndrdName.
            this.StatndrdName = capture.FileName;

            return this;
        }
    }


    /// <summary>
    /// 测试数据文件
    /// </summary>
    public class TestDataFile : FileItem
    {
        public override FileType FileType { get => FileType.TestData; }


        public string TestDataName { get; set; }



        public string FilePath => $"{DownloadPath}";

        public TestDataFile() { }

        public TestDataFile(FileItem baseInfo) : base(baseInfo) { }

        public override FileItem ByDownloadFile(IDownloadableFile downloadable,FileItemConverterArg arguments)
        {
            base.ByDownloadFile(downloadable, arguments);

            if (!(downloadable is ServerFile.TestData testData)) throw new System.ArgumentException("Invalid file type");

            this.TestDataName = testData.FileName;

            return this;
        }
    }
}

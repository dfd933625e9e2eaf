/*
 * Read-only description of an installable package: its identity, source package path, target path
 * and install mode.
 */
namespace IxsaRio
{
    public interface IInstallable
    {
        string SerialNumber { get; }
        string SoftwareName { get; }
        string PackagePath { get; }
        string InstallPath { get; }
        InstallTypeEnum InstallType { get; }
    }
}

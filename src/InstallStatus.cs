/*
 * Install stages run from Preparing (0) to Finished, with Failed last at 5.
 */
namespace IxsaRio
{
    public enum InstallStatus
    {
        Preparing,
        Extracting,
        Configuring,
        Completing,
        Finished,
        Failed
    }
}

/*
 * Kinds of update: a new install, a version update, or no update; values 0–2.
 */
namespace IxsaRio
{
    public enum UpdateType
    {
        NewInstall,
        VersionUpdate,
        NoUpdate
    }
}

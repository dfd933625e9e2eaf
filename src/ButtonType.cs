/*
 * Button kinds: Other is -1, so Download, Start and Upgrade are 0–2.
 */
namespace IxsaRio
{
    public enum ButtonType
    {
        Other = -1,
        Download,
        Start,
        Upgrade
    }
}

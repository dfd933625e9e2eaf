namespace IxsaRio.Utils
{
    /// <summary>
    /// Identifies the phase of a decompression operation.
    /// </summary>
    public enum ZipProgressPhase
    {
        /// <summary>
        /// The operation is starting to decompress data for the next file.
        /// </summary>
        FileStart,

        /// <summary>
        /// An ongoing decompression operation has decompressed more data and
        /// written that data to the file system.
        /// </summary>
        DataRead,

        /// <summary>
        /// The operation has completed decompression of a file.
        /// </summary>
        FileComplete,
    }
}

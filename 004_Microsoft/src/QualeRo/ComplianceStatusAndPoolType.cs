using System.IO.Compression;
using System.Security.Cryptography;

namespace QualeRo
{
    /// <summary>
    /// the compliance status
    /// </summary>
    public enum ComplianceStatus
    {
        /// <summary>
        /// Values are listed in order of increasing severity.
        /// </summary>
        OK,
        Validate,
        Limited,
        Call,
        Error
    }

    /// <summary>
    /// the type of pool
    /// </summary>
    public enum PoolType
    {
        None,
        FlexLM
    }
}

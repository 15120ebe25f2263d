using System;
using System.Diagnostics.CodeAnalysis;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Types
{
    /// <summary>
    /// Data structure representing the software license information.
    /// </summary>
    [Serializable]
    public sealed class SoftwareLicenseInfo : LicenseInfoBase
    {
        /// <summary>
        /// Construct a default instance of SoftwareLicenseInfo.
        /// </summary>
        internal SoftwareLicenseInfo(
            string model,
            string serial,
            string name,
            string version)
            : base(
            model,
            serial,
            name,
            version)
        {
        }

        /// <summary>
        /// Serves as a hash function for a particular type. GetHashCode is suitable for use in hashing algorithms and data structures such as a hash table.
        /// </summary>
        public override int GetHashCode()
        {
            // This is the same as the base hash, so the hash cannot tell this type apart from
            // other LicenseInfoBase types that have equal field values.
            return base.GetHashCode();
        }
    }
}

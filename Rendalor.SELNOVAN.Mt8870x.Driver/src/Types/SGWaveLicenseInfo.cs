using System;
using System.Diagnostics.CodeAnalysis;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Types
{
    /// <summary>
    /// Data structure representing the waveform license information.
    /// </summary>
    [Serializable]
    public sealed class SGWaveLicenseInfo : LicenseInfoBase
    {
        /// <summary>
        /// Construct a default instance of SGWaveLicenseInfo.
        /// </summary>
        internal SGWaveLicenseInfo(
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
            // This adds nothing to the base hash, so a waveform license and a software license
            // with the same four strings hash alike.
            return base.GetHashCode();
        }
    }
}

using System;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Types
{
    /// <summary>
    /// Data structure representing the software option information.
    /// </summary>
    [Serializable]
    public sealed class SoftwareOptionInfo : OptionInfoBase
    {
        /// <summary>
        /// Construct a default instance of SoftwareOptionInfo.
        /// </summary>
        internal SoftwareOptionInfo(
            string number,
            string name,
            string status)
            : base(
            number,
            name,
            status)
        {
        }

        /// <summary>
        /// Serves as a hash function for a particular type. GetHashCode is suitable for use in hashing algorithms and data structures such as a hash table.
        /// </summary>
        public override int GetHashCode()
        {
            // This defers wholly to OptionInfoBase, so two options with the same number, name and
            // status always share a hash.
            return base.GetHashCode();
        }
    }
}

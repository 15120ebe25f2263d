using System;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Types
{
    /// <summary>
    /// Contains information about a hardware option installed in the Rendalor instrument.
    /// </summary>
    [Serializable]
    public sealed class HardwareOptionInfo : OptionInfoBase
    {
        /// <summary>
        /// Creates a new instance of the HardwareOptionInfo class.
        /// </summary>
        /// <param name="number">The number of the option.</param>
        /// <param name="name">The name of the option.</param>
        /// <param name="status">The status of the option.  Arbitrary text that provides specific information
        /// about the state of the option.</param>
        internal HardwareOptionInfo(string number, string name, string status)
            : base(number, name, status)
        {
        }

        /// <summary>
        /// Gets the hash code for this instance.
        /// </summary>
        /// <returns>A signed integer that represents the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // Hashing adds nothing beyond the shared number, name and status fields of the base
            // class.
            return base.GetHashCode();
        }
    }
}

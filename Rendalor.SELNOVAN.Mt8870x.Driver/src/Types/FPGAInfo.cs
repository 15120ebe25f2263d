using System;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Types
{
    /// <summary>
    /// Contains information about an FPGA installed in the Rendalor instrument.
    /// </summary>
    [Serializable]
    public sealed class FPGAInfo
    {
        string name;
        string version;
        /// <summary>
        /// Creates a new instance of the FPGAInfo class.
        /// </summary>
        /// <param name="name">The name of the FPGA.</param>
        /// <param name="version">The version of the FPGA.</param>
        internal FPGAInfo(string name, string version)
        {
            // Neither value is checked here, yet GetHashCode throws if either is null.
            this.name = name;
            this.version = version;
        }

        /// <summary>
        /// Gets the name of the FPGA.
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Gets the version of the FPGA.
        /// </summary>
        public string Version
        {
            get { return version; }
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>A signed integer that represents the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // XOR makes the hash order-blind, so swapping name and version gives the same value,
            // and equal strings cancel to zero.
            return name.GetHashCode() ^ version.GetHashCode();
        }
    }
}

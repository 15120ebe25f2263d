using System;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Types
{
    /// <summary>
    /// Contains information about a piece hardware installed in the Rendalor instrument.
    /// </summary>
    [Serializable]
    public sealed class HardwareInfo
    {
        string name;
        string revision;
        /// <summary>
        /// Creates a new instance of the HardwareInfo class.
        /// </summary>
        /// <param name="name">The name or ID of the hardware.</param>
        /// <param name="revision">The revision number of the hardware.</param>
        internal HardwareInfo(string name, string revision)
        {
            // Values are stored exactly as read from the instrument, with no trimming or null
            // check.
            this.name = name;
            this.revision = revision;
        }

        /// <summary>
        /// Gets the name or ID of the hardware.
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Gets the revision number of the hardware.
        /// </summary>
        public string Revision
        {
            get { return revision; }
        }

        /// <summary>
        /// Gets the hash code for this instance.
        /// </summary>
        /// <returns>A signed integer that represents the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // XOR of the two parts; a null name or revision throws NullReferenceException here.
            return name.GetHashCode() ^ revision.GetHashCode();
        }
    }
}

using System;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Types
{
    /// <summary>
    /// Serializable so derived option types can be marshalled along with InstrumentInfoBase.
    /// </summary>
    [Serializable]
    public abstract class OptionInfoBase
    {
        string number;
        string name;
        string status;
        /// <summary>
        /// Creates a new instance of the OptionInfoBase class.
        /// </summary>
        /// <param name="number">The number of the option.</param>
        /// <param name="name">The name of the option.</param>
        /// <param name="status">The status of the option.  Arbitrary text that provides specific information
        /// about the state of the option.</param>
        internal OptionInfoBase(string number, string name, string status)
        {
            this.number = number;
            this.name = name;
            this.status = status;
        }

        /// <summary>
        /// Gets the number of the option.
        /// </summary>
        public string Number
        {
            get { return number; }
        }

        /// <summary>
        /// Gets the name of the option.
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Gets the status of the option.  Arbitrary text that provides specific information
        /// about the state of the option.
        /// </summary>
        public string Status
        {
            get { return status; }
        }

        /// <summary>
        /// Gets the hash code for this instance.
        /// </summary>
        /// <returns>A signed integer that represents the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // All three strings must be non-null here; XOR lets equal fields cancel, e.g.
            // identical number and name leave only the status hash.
            return number.GetHashCode() ^ name.GetHashCode() ^ status.GetHashCode();
        }
    }
}

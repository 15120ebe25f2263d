using System;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Types
{
    /// <summary>
    /// Base class for license classes.
    /// </summary>
    [Serializable]
    public abstract class LicenseInfoBase
    {
        /// <summary>
        /// Model number of the option.
        /// </summary>
        private string model;

        /// <summary>
        /// Serial number of the option.
        /// </summary>
        private string serial;

        /// <summary>
        /// Name of the option.
        /// </summary>
        private string name;

        /// <summary>
        /// The version number of the software license.
        /// </summary>
        private string version;

        /// <summary>
        /// Construct a default instance of LicenseInfoBase.
        /// </summary>
        internal LicenseInfoBase(
            string model,
            string serial,
            string name,
            string version)
        {
            // Arguments are stored as given with no null check, so a null here only fails later,
            // when GetHashCode is called.
            this.model = model;
            this.serial = serial;
            this.name = name;
            this.version = version;
        }

        /// <summary>
        /// Model number of the option.
        /// </summary>
        public string Model
        {
            get
            {
                return this.model;
            }
        }

        /// <summary>
        /// Serial number of the option.
        /// </summary>
        public string Serial
        {
            get
            {
                return this.serial;
            }
        }

        /// <summary>
        /// Name of the option.
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
        }

        /// <summary>
        /// The version number of the software license.
        /// </summary>
        public string Version
        {
            get
            {
                return this.version;
            }
        }


        /// <summary>
        /// Serves as a hash function for a particular type. GetHashCode is suitable for use in hashing algorithms and data structures such as a hash table.
        /// </summary>
        public override int GetHashCode()
        {
            // Every field must be non-null, or this call throws NullReferenceException. XOR makes
            // the fields interchangeable, so swapping the values of two fields, such as model and
            // name, gives the same hash. Two equal fields cancel each other, so those two fields
            // add nothing to the result.
            return this.model.GetHashCode() ^ this.serial.GetHashCode() ^ this.name.GetHashCode() ^ this.version.GetHashCode();
        }
    }
}

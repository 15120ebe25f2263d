using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Types
{
    /// <summary>
    /// Data structure representing the mainframe instrument information.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(MainframeInfoTypeConverter))]
    public sealed class MainframeInfo : InstrumentInfoBase
    {
        /// <summary>
        /// Collection of software license information.
        /// </summary>
        private Collection<SoftwareLicenseInfo> softwareLicenses;

        /// <summary>
        /// Collection of  software option information.
        /// </summary>
        private Collection<SoftwareOptionInfo> softwareOptions;

        /// <summary>
        /// Collection of Signal Generation waveform license information.
        /// </summary>
        private Collection<SGWaveLicenseInfo> sgwaveLicenses;

        /// <summary>
        /// Construct a default instance of the MainframeInfo class.
        /// </summary>
        public MainframeInfo()
            : base(
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty,
                new Collection<HardwareInfo>(),
                new Collection<FPGAInfo>(),
                new Collection<HardwareOptionInfo>())
        {
            // Each collection starts empty rather than null, so the property getters and
            // GetHashCode can enumerate without a null check.
            this.softwareLicenses = new Collection<SoftwareLicenseInfo>();
            this.softwareOptions = new Collection<SoftwareOptionInfo>();
            this.sgwaveLicenses = new Collection<SGWaveLicenseInfo>();
        }

        /// <summary>
        /// Construct an instance of the MainframeInfo class.
        /// </summary>
        internal MainframeInfo(
            string modelName,
            string modelNumber,
            string biosVersion,
            string operatingSystemVersion,
            Collection<HardwareInfo> hardware,
            Collection<FPGAInfo> fpgas,
            Collection<HardwareOptionInfo> hardwareOptions,
            Collection<SoftwareLicenseInfo> softwareLicenses,
            Collection<SoftwareOptionInfo> softwareOptions,
            Collection<SGWaveLicenseInfo> sgwaveLicenses)
            : base(
                modelName,
                modelNumber,
                biosVersion,
                operatingSystemVersion,
                hardware,
                fpgas,
                hardwareOptions)
        {
            // The caller's collections are stored by reference, not copied; later changes the
            // caller makes to them show through the read-only properties and the hash code.
            this.softwareLicenses = softwareLicenses;
            this.softwareOptions = softwareOptions;
            this.sgwaveLicenses = sgwaveLicenses;
        }

        /// <summary>
        /// Collection of software license information.
        /// </summary>
        public ReadOnlyCollection<SoftwareLicenseInfo> SoftwareLicenses
        {
            get
            {
                // A new wrapper is built on every call, so two reads never return the same object,
                // but each wrapper is a live view of the stored collection rather than a snapshot.
                return new ReadOnlyCollection<SoftwareLicenseInfo>(this.softwareLicenses);
            }
        }

        /// <summary>
        /// Collection of software option information.
        /// </summary>
        public ReadOnlyCollection<SoftwareOptionInfo> SoftwareOptions
        {
            get
            {
                return new ReadOnlyCollection<SoftwareOptionInfo>(this.softwareOptions);
            }
        }

        /// <summary>
        /// Collection of SGWave License information.
        /// </summary>
        public ReadOnlyCollection<SGWaveLicenseInfo> SGWaveLicenses
        {
            get
            {
                return new ReadOnlyCollection<SGWaveLicenseInfo>(this.sgwaveLicenses);
            }
        }

        /// <summary>
        /// Serves as a hash function for a particular type. GetHashCode is suitable for use in hashing algorithms and data structures such as a hash table.
        /// </summary>
        public override int GetHashCode()
        {
            // Combining with XOR ignores order, so the same items in any order give the same hash.
            // Two identical items cancel each other: an entry appearing twice hashes the same as
            // one that is absent.
            int hashCode = 0;

            foreach (SoftwareLicenseInfo sli in this.softwareLicenses)
            {
                hashCode ^= sli.GetHashCode();
            }

            foreach (SoftwareOptionInfo soi in this.softwareOptions)
            {
                hashCode ^= soi.GetHashCode();
            }

            foreach (SGWaveLicenseInfo swi in this.sgwaveLicenses)
            {
                hashCode ^= swi.GetHashCode();
            }

            // The base part is folded in last. With all three collections empty, the result equals
            // base.GetHashCode() alone.
            hashCode ^= base.GetHashCode();

            return hashCode;
        }
    }
}

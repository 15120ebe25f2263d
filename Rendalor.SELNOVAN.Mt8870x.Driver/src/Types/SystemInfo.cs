using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Types
{
    /// <summary>
    /// Data structure representing the system instrument information.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(SystemInfoTypeConverter))]
    public sealed class SystemInfo : InstrumentInfoBase
    {
        /// <summary>
        /// Construct a default instance of the SystemInfo class.
        /// </summary>
        public SystemInfo()
            : base(
            string.Empty,
            string.Empty,
            string.Empty,
            string.Empty,
            new System.Collections.ObjectModel.Collection<HardwareInfo>(),
            new System.Collections.ObjectModel.Collection<FPGAInfo>(),
            new System.Collections.ObjectModel.Collection<HardwareOptionInfo>())
        {
        }

        /// <summary>
        /// Construct an instance of the SystemInfo class.
        /// </summary>
        internal SystemInfo(
            string modelName,
            string modelNumber,
            string biosVersion,
            string operatingSystemVersion,
            System.Collections.ObjectModel.Collection<HardwareInfo> hardware,
            System.Collections.ObjectModel.Collection<FPGAInfo> fpgas,
            System.Collections.ObjectModel.Collection<HardwareOptionInfo> hardwareOptions)
            : base(
            modelName,
            modelNumber,
            biosVersion,
            operatingSystemVersion,
            hardware,
            fpgas,
            hardwareOptions)
        {
        }

        /// <summary>
        /// Serves as a hash function for a particular type. GetHashCode is suitable for use in hashing algorithms and data structures such as a hash table.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash covers only the fields held by InstrumentInfoBase, since this type has no
            // state of its own. With equal data it matches the base part of a MainframeInfo whose
            // license and option collections are empty.
            return base.GetHashCode();
        }
    }
}

using System;
using System.Collections.ObjectModel;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Types
{
    /// <summary>
    /// Aggregates information about the Rendalor instrument, such as its model name and installed software.
    /// </summary>
    [Serializable]
    public abstract class InstrumentInfoBase
    {
        string modelName;
        string modelNumber;
        string biosVersion;
        string operatingSystemVersion;
        /// <summary>
        /// The collections are held by reference, so later changes to the ones passed in show
        /// through the read-only properties.
        /// </summary>
        Collection<HardwareInfo> hardware;
        Collection<FPGAInfo> fpgas;
        Collection<HardwareOptionInfo> hardwareOptions;

        /// <summary>
        /// Creates a new instance of the InstrumentInfoBase class.
        /// </summary>
        protected internal InstrumentInfoBase()
            : this(String.Empty, String.Empty, String.Empty, String.Empty,
            new Collection<HardwareInfo>(), new Collection<FPGAInfo>(), new Collection<HardwareOptionInfo>())
        {
        }

        /// <summary>
        /// Creates a new instance of the InstrumentInfoBase class.
        /// </summary>
        /// <param name="modelName">The model name of the instrument.</param>
        /// <param name="modelNumber">The model number of the instrument.</param>
        /// <param name="biosVersion">The BIOS version of the instrument.</param>
        /// <param name="operatingSystemVersion">The operating system version of the instrument.</param>
        /// <param name="hardware">An array of HardwareInfo objects that contain hardware IDs and versions.</param>
        /// <param name="fpgas">An array of FPGAInfo objects that contain FPGA IDs and versions.</param>
        /// <param name="hardwareOptions">An array of HardwareOptionInfo objects that contain hardware option IDs and status.</param>
        protected internal InstrumentInfoBase(string modelName, string modelNumber,
            string biosVersion, string operatingSystemVersion, Collection<HardwareInfo> hardware,
            Collection<FPGAInfo> fpgas, Collection<HardwareOptionInfo> hardwareOptions)
        {
            // No argument is checked; a null string or collection surfaces later in GetHashCode or
            // the collection properties.
            this.modelName = modelName;
            this.modelNumber = modelNumber;
            this.biosVersion = biosVersion;
            this.operatingSystemVersion = operatingSystemVersion;
            this.hardware = hardware;
            this.fpgas = fpgas;
            this.hardwareOptions = hardwareOptions;
        }

        /// <summary>
        /// Gets the model name of the instrument.
        /// </summary>
        public string ModelName
        {
            get { return modelName; }
        }

        /// <summary>
        /// Gets the model number of the instrument.
        /// </summary>
        public string ModelNumber
        {
            get { return modelNumber; }
        }

        /// <summary>
        /// Gets the BIOS version of the instrument.
        /// </summary>
        public string BIOSVersion
        {
            get { return biosVersion; }
        }

        /// <summary>
        /// Gets the operating system version of the instrument.
        /// </summary>
        public string OSVersion
        {
            get { return operatingSystemVersion; }
        }

        /// <summary>
        /// Gets the hardware array of the instrument.
        /// </summary>
        public ReadOnlyCollection<HardwareInfo> Hardware
        {
            // A new read-only wrapper each call; callers cannot add items, but the wrapper
            // reflects the underlying collection.
            get { return new ReadOnlyCollection<HardwareInfo>(hardware); }
        }

        /// <summary>
        /// Gets the FPGA array of the instrument.
        /// </summary>
        public ReadOnlyCollection<FPGAInfo> FPGAs
        {
            get { return new ReadOnlyCollection<FPGAInfo>(fpgas); }
        }

        /// <summary>
        /// Gets the hardware option array in the instrument.
        /// </summary>
        public ReadOnlyCollection<HardwareOptionInfo> HardwareOptions
        {
            get { return new ReadOnlyCollection<HardwareOptionInfo>(hardwareOptions); }
        }

        /// <summary>
        /// Gets the hash code for this instance.
        /// </summary>
        /// <returns>A signed integer that represents the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // XOR across all parts makes the hash independent of item order, and any two identical
            // items cancel each other out, e.g. two equal FPGAs contribute nothing.
            int result = 0;
            result ^= modelName.GetHashCode();
            result ^= modelNumber.GetHashCode();
            result ^= biosVersion.GetHashCode();
            result ^= operatingSystemVersion.GetHashCode();
            // Each element's own hash throws if one of its strings is null.
            foreach (HardwareInfo hw in hardware)
            {
                result ^= hw.GetHashCode();
            }
            foreach (FPGAInfo fpga in fpgas)
            {
                result ^= fpga.GetHashCode();
            }
            foreach (HardwareOptionInfo option in hardwareOptions)
            {
                result ^= option.GetHashCode();
            }
            return result;
        }
    }
}

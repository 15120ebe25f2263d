using System.Windows.Media;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.SRWireless.Common;
using Color = System.Windows.Media.Color;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet.VSG
{
    /// <summary>
    /// success is 0, so an unset field of this type reads as success. Every other member names a
    /// specific failed outcome of a list-mode table save or load.
    /// </summary>
    public enum ListModeTableSaveLoadStatusCode
    {
        success,
        folderDoesNotExist,
        fileDoesNotExist,
        noEntriesFound,
        invalidFile,
        waveformDoesNotExist,
        invalidPattern,
        invalidFrequency,
        invalidPowerLevel,
        invalidNumberOfPackets,
        invalidTxPort,
        invalidEntry
    };

    /// <summary>
    /// Enumerates the VSG master/slave sync modes (none/master/internal slave/external slave).
    /// </summary>
    public enum VsgSyncMode
    {
        /// <summary>
        /// None.
        /// </summary>
        none = 0,
        /// <summary>
        /// Master.
        /// </summary>
        master,
        /// <summary>
        /// Internal slave.
        /// </summary>
        intSlave,
        /// <summary>
        /// External slave.
        /// </summary>
        extSlave
    };

    /// <summary>
    /// once is 0 and is therefore the default for an unset field.
    /// </summary>
    public enum ListTransmissionMode
    {
        once,
        continuously
    };

    /// <summary>
    /// The VSG output port mapping of a test port (Mapping1 for port 1, and so on).
    /// </summary>
    public enum VsgPort
    {
        Mapping1 = 1,
        Mapping2,
        Mapping3,
        Mapping4,
        Mapping5,
        Mapping6,
        Mapping7,
        Mapping8,
        Mapping9,
        Mapping10,
        Mapping11,
        Mapping12,
        Mapping13,
    };

    /// <summary>
    /// The location to which the waveform file should be loaded.
    /// </summary>
    public enum WaveformFileLocation
    {
        /// <summary>
        /// Mass memory.
        /// </summary>
        massMemory,
        /// <summary>
        /// Arb memory. (Applicable to LMR Generation only).
        /// </summary>
        arbMemory
    };

    /// <summary>
    /// The waveform file loading status.
    /// </summary>
    public enum WaveformFileLoadingStatus
    {
        /// <summary>
        /// loaded is 0, so a default-initialized status reads as loaded. The other members name
        /// specific outcomes where the file was not loaded.
        /// </summary>
        loaded,
        licenseRequired,
        differentSamplingRate,
        notLoaded
    };
}

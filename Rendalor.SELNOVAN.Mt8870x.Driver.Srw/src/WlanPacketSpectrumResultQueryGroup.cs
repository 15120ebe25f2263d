using System;
using System.Text;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// Provides query methods for the SPECtrum subgroup.
    /// </summary>
    public class WlanPacketSpectrumResultQueryGroup : RemoteCommandBranch
    {
        #region Construction / Destruction

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="remoteCommandBranchParent">parent commad level</param>
        internal WlanPacketSpectrumResultQueryGroup(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "SPEC")
        {
            // Every query is created here with this branch as parent, so all of them send commands
            // under the SPEC level.
            spectrumResultQuery = new WlanSpectrumResultQuery(this);
            spectrumSpotQuery = new WlanSpectrumSpotPacketQuery(this);
            spectralProfileBinaryQuery = new WlanSpectralProfileBinaryQuery(this);
            spectralProfileAsciiQuery = new WlanSpectralProfileAsciiQuery(this);
            spectralProfileCombinedBinaryQuery = new WlanSpectralProfileCombinedBinaryQuery(this);
            spectralProfileCombinedAsciiQuery = new WlanSpectralProfileCombinedAsciiQuery(this);
            spectralProfileCombinedMaskBinaryQuery = new WlanSpectralProfileCombinedMaskBinaryQuery(this);
            spectralProfileCombinedMaskAsciiQuery = new WlanSpectralProfileCombinedMaskAsciiQuery(this);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the spectrum numeric result
        /// </summary>
        /// <param name="segmentIndex">zero based measurement segment to query</param>
        /// <param name="packetIndex">packet referenced in measurement segment</param>
        /// <param name="extensionCode">0 = No Extension, other values define 
        /// non-legacy bandwidth modes</param>
        /// <returns>Results of the measurement</returns>
        public WlanTransmitSpectrumResult Numeric(Int32 segmentIndex, 
                                                Int32 packetIndex,
                                                Int32 extensionCode = 0)
        {
            // Arguments are passed through unchanged; extensionCode defaults to 0, meaning no
            // extension.
            return spectrumResultQuery.Query(segmentIndex, packetIndex, extensionCode);
        }

        /// <summary>
        /// Gets the spectrum spot result
        /// </summary>
        /// <param name="segmentIndex">zero based measurement segment to query</param>
        /// <param name="packetIndex">packet referenced in measurement segment</param>
        /// <param name="extensionCode">0 = No Extension, other values define 
        /// non-legacy bandwidth modes</param>
        /// <param name="frequency">Frequency around CenterFrequency of the 
        /// Transmit Spectrum Spot. The frequency is specified in 0.1 MHz
        /// units (-1000 to +1000 = -100.0 MHz to +100.0 MHz)</param>
        /// <returns>Results of the measurement</returns>
        public WlanTransmitSpectrumSpotResult Spot(Int32 segmentIndex,
                                                 Int32 packetIndex,
                                                 Int32 extensionCode,
                                                 Int32 frequency)
        {
            // Frequency is in 0.1 MHz steps around the centre frequency, so 25 means +2.5 MHz.
            // Documented range is -1000 to +1000, but nothing checks it here.
            return spectrumSpotQuery.Query(segmentIndex, packetIndex, extensionCode, frequency);
        }

        /// <summary>
        /// Gets the spectral profile binary results (packet index referenced to measurement segment)
        /// </summary>
        /// <param name="segmentIndex">zero based measurement segment to query</param>
        /// <param name="packetIndex">packet referenced in measurement segment</param>
        /// <returns>Binary spectral profile results</returns>
        public WlanSpectralProfileBinary ProfileBinary(Int32 segmentIndex, Int32 packetIndex)
        {
            // Uses the binary transfer path; ProfileAscii returns the same profile through the
            // ASCII path.
            return spectralProfileBinaryQuery.QueryBinary(segmentIndex, packetIndex);
        }

        /// <summary>
        /// Gets the spectral profile ascii results (packet index referenced to measurement 
        /// segment)
        /// </summary>
        /// <param name="segmentIndex">zero based measurement segment to query</param>
        /// <param name="packetIndex">packet referenced in measurement segment</param>
        /// <returns>Spectral profile ascii results </returns>
        public WlanSpectralProfileAscii ProfileAscii(Int32 segmentIndex, Int32 packetIndex)
        {
            return spectralProfileAsciiQuery.Query(segmentIndex, packetIndex);
        }

        /// <summary>
        /// Gets the combined spectral profile binary results
        /// </summary>
        /// <param name="segmentIndex">zero based measurement segment to query</param>
        /// <param name="packetIndex">packet referenced in measurement segment</param>
        /// <param name="extensionCode">0 = No Extension, other values define 
        /// non-legacy bandwidth modes</param>
        /// <returns></returns>
        public WlanSpectralProfileCombined CombinedProfileBinary(Int32 segmentIndex, Int32 packetIndex, Int32 extensionCode)
        {
            // Binary and ASCII combined queries return the same result type, so callers can switch
            // format without changing how they handle the result.
            return spectralProfileCombinedBinaryQuery.QueryBinary(segmentIndex, packetIndex, extensionCode);
        }

        /// <summary>
        /// Gets the combined spectral profile results in Ascii
        /// </summary>
        /// <param name="segmentIndex">zero based measurement segment to query</param>
        /// <param name="packetIndex">packet referenced in measurement segment</param>
        /// <param name="extensionCode">0 = No Extension, other values define 
        /// non-legacy bandwidth modes</param>
        /// <returns>Combined spectral profile results in ascii</returns>
        public WlanSpectralProfileCombined CombinedProfileAscii(Int32 segmentIndex, Int32 packetIndex, Int32 extensionCode)
        {
            return spectralProfileCombinedAsciiQuery.Query(segmentIndex, packetIndex, extensionCode);
        }

        /// <summary>
        /// Gets the combined spectral profile mask results
        /// </summary>
        /// <param name="segmentIndex">zero based measurement segment to query</param>
        /// <param name="packetIndex">packet referenced in measurement segment</param>
        /// <param name="extensionCode">0 = No Extension, other values define 
        /// non-legacy bandwidth modes</param>
        /// <param name="gateNumber">transmit gate number. Number must be
        /// between 1 and TransmitGateNumber specified during configuration</param>
        /// <returns></returns>
        public WlanSpectralProfileCombinedMask CombinedProfileMaskBinary(Int32 segmentIndex, Int32 packetIndex, Int32 extensionCode, Int32 gateNumber)
        {
            // gateNumber is 1-based and must not exceed the configured transmit gate count. It is
            // passed to the instrument without any range check here.
            return spectralProfileCombinedMaskBinaryQuery.QueryBinary(segmentIndex, packetIndex, extensionCode, gateNumber);
        }

        /// <summary>
        /// Gets the combined spectral profile mask query results (ascii)
        /// </summary>
        /// <param name="segmentIndex">zero based measurement segment to query</param>
        /// <param name="packetIndex">packet referenced in measurement segment</param>
        /// <param name="extensionCode">0 = No Extension, other values define 
        /// non-legacy bandwidth modes</param>
        /// <param name="gateNumber">transmit gate number. Number must be
        /// between 1 and TransmitGateNumber specified during configuration</param>
        /// <returns>combined spectral profile mask result (ascii)</returns>
        public WlanSpectralProfileCombinedMask CombinedProfileMaskAscii(Int32 segmentIndex, Int32 packetIndex, Int32 extensionCode, Int32 gateNumber)
        {
            return spectralProfileCombinedMaskAsciiQuery.Query(segmentIndex, packetIndex, extensionCode, gateNumber);
        }

        #endregion

        #region Variables

        private WlanSpectrumResultQuery spectrumResultQuery;
        private WlanSpectrumSpotPacketQuery spectrumSpotQuery;
        private WlanSpectralProfileBinaryQuery spectralProfileBinaryQuery;
        private WlanSpectralProfileAsciiQuery spectralProfileAsciiQuery;
        private WlanSpectralProfileCombinedBinaryQuery spectralProfileCombinedBinaryQuery;
        private WlanSpectralProfileCombinedAsciiQuery spectralProfileCombinedAsciiQuery;
        private WlanSpectralProfileCombinedMaskBinaryQuery spectralProfileCombinedMaskBinaryQuery;
        private WlanSpectralProfileCombinedMaskAsciiQuery spectralProfileCombinedMaskAsciiQuery;

        #endregion
    }

    internal class WlanSpectrumResultQuery : MeasurementResultQuery<WlanTransmitSpectrumResult>
    {
    	internal WlanSpectrumResultQuery(IRemoteCommandBranch remoteParentBranch)
    		: base(remoteParentBranch, "NUM", "Transmit Spectrum") { }
    }

    internal class WlanSpectrumSpotPacketQuery : MeasurementResultQuery<WlanTransmitSpectrumSpotResult>
    {
    	internal WlanSpectrumSpotPacketQuery(IRemoteCommandBranch remoteParentBranch)
    		: base(remoteParentBranch, "SPOT", "Transmit Spectrum Spot") { }
    }

    internal class WlanSpectralProfileBinaryQuery : MeasurementResultQuery<WlanSpectralProfileBinary>
    {
    	internal WlanSpectralProfileBinaryQuery(IRemoteCommandBranch remoteParentBranch)
    		: base(remoteParentBranch, "GRAP:BIN", "Spectral Profile") { }
    }

    internal class WlanSpectralProfileAsciiQuery : MeasurementResultQuery<WlanSpectralProfileAscii>
    {
    	internal WlanSpectralProfileAsciiQuery(IRemoteCommandBranch remoteParentBranch)
    		: base(remoteParentBranch, "GRAP:ASC", "Spectral Profile") { }
    }

    internal class WlanSpectralProfileCombinedBinaryQuery : MeasurementResultQuery<WlanSpectralProfileCombined>
    {
    	internal WlanSpectralProfileCombinedBinaryQuery(IRemoteCommandBranch remoteParentBranch)
    		: base(remoteParentBranch, "GRAP:COMB:BIN", "Combined Spectral Profile") { }
    }

    internal class WlanSpectralProfileCombinedAsciiQuery : MeasurementResultQuery<WlanSpectralProfileCombinedAscii>
    {
    	internal WlanSpectralProfileCombinedAsciiQuery(IRemoteCommandBranch remoteParentBranch)
    		: base(remoteParentBranch, "GRAP:COMB:ASC", "Combined Spectral Profile") { }
    }

    internal class WlanSpectralProfileCombinedMaskBinaryQuery : MeasurementResultQuery<WlanSpectralProfileCombinedMaskBinary>
    {
    	internal WlanSpectralProfileCombinedMaskBinaryQuery(IRemoteCommandBranch remoteParentBranch)
    		: base(remoteParentBranch, "MASK:COMB:BIN", "Combined Spectral Profile Mask") { }
    }
}

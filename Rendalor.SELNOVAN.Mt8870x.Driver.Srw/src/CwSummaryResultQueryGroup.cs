/*
 * Exposes the CW summary results of a segment through three queries built once under a "CW"
 * branch; each public method passes the segment index to its query and returns the result.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// CW summary results
    /// </summary>
    public class CwSummaryResultQueryGroup : RemoteCommandBranch
    {
        private CwPowerResultQuery powerQuery;
        private MeasurementResultQuery<CWFrequencyResult> frequencyQuery;
        private MeasurementResultQuery<CwSpectralProfileBinary> spectralProfileBinaryQuery;

        internal CwSummaryResultQueryGroup(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "CW")
        {
            // Power has its own query class, so its node name is set inside that class.
            this.powerQuery = new CwPowerResultQuery(this);
            this.frequencyQuery = new MeasurementResultQuery<CWFrequencyResult>(this, "FREQ", "CW Frequency");
            // The spectral profile uses the generic query with the two-level node "SPEC:BIN" and
            // is read with QueryBinary, not Query.
            this.spectralProfileBinaryQuery = new MeasurementResultQuery<CwSpectralProfileBinary>(this, "SPEC:BIN", "CW Spectral Profile");
        }

        public CWPowerResult Power(int segmentIndex)
        {
            return this.powerQuery.Query(segmentIndex);
        }

        public CWFrequencyResult Frequency(int segmentIndex)
        {
            return this.frequencyQuery.Query(segmentIndex);
        }

        public CwSpectralProfileBinary SpectralProfileBinary(int segmentIndex)
        {
            return this.spectralProfileBinaryQuery.QueryBinary(segmentIndex);
        }
    }
}

/*
 * Groups the Bluetooth BR/EDR summary result queries under one "BT" branch, so each query's
 * command path is built from this branch's place in the tree. The constructor builds every query
 * once and keeps it in a private field. Each public method passes its arguments to the matching
 * query and returns what that query yields. Text summaries go through Query, with an extension
 * code where the method takes one. Power burst profiles, per-symbol DEVM, eye diagram, frequency
 * deviation and spectral profiles go through QueryBinary. No state is kept between calls apart
 * from the query objects themselves.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// Bluetooth BR/EDR summary results
    /// </summary>
    public class BtSummaryResultQueryGroup : RemoteCommandBranch
    {
        /// <summary>
        /// Generic queries: each gets only its node name and a description at construction, with
        /// the result type as the type argument.
        /// </summary>
        private MeasurementResultQuery<BtTransmitPowerSummaryResult> transmitPowerQuery;
        private MeasurementResultQuery<BtModulationSummaryResult> modulationQuery;
        private MeasurementResultQuery<BtIcftSummaryResult> icftQuery;
        private MeasurementResultQuery<BtCarrierDriftSummaryResult> carrierDriftQuery;
        private MeasurementResultQuery<BtEdrRelativePowerSummaryResult> edrRelativePowerQuery;
        /// <summary>
        /// The EDR modulation, in-band spurious and frequency range queries have their own classes,
        /// which take only the parent branch, so whatever node name they use is fixed inside those
        /// classes.
        /// </summary>
        private BtEdrModulationSummaryResultQuery edrModulationQuery;
        private MeasurementResultQuery<BtEdrDifferentialPhaseEncodingSummaryResult> edrDifferentialPhaseEncodingQuery;
        private MeasurementResultQuery<BtAdjacentChannelPowerSummaryResult> adjacentChannelPowerQuery;
        private BtInBandSpuriousSummaryResultQuery inBandSpuriousQuery;
        private MeasurementResultQuery<BtBr20dBBandwidthSummaryResult> spectrum20dBBandwidthQuery;
        private BtFrequencyRangeSummaryResultQuery frequencyRangeQuery;
        /// <summary>
        /// Binary queries, one class per profile; the methods below read them with QueryBinary
        /// rather than Query.
        /// </summary>
        private BtPowerBurstProfilePeakBinaryQuery peakPowerBurstProfileQuery;
        private BtPowerBurstProfileAverageBinaryQuery averagePowerBurstProfileQuery;
        private BtEdrDevmPerSymbolBinaryQuery edrDevmPerSymbolQuery;
        private BtEyeDiagramBinaryQuery eyeDiagramQuery;
        private BtFrequencyDeviationProfileBinaryQuery frequencyDeviationProfileQuery;
        private BtSpectralProfileBinaryQuery spectralProfileQuery;

        /// <summary>
        /// Internal, so only driver code creates the group and passes the branch it sits under;
        /// "BT" is the node name of this group itself.
        /// </summary>
        internal BtSummaryResultQueryGroup(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "BT")
        {
            // Node names such as "POW" and "MOD" are relative to this group, because each query
            // gets this as its parent.
            this.transmitPowerQuery = new MeasurementResultQuery<BtTransmitPowerSummaryResult>(this, "POW", "BT Transmit Power Summary");
            this.modulationQuery = new MeasurementResultQuery<BtModulationSummaryResult>(this, "MOD", "BT Modulation Summary");
            this.icftQuery = new MeasurementResultQuery<BtIcftSummaryResult>(this, "ICFT", "BT ICFT Summary");
            this.carrierDriftQuery = new MeasurementResultQuery<BtCarrierDriftSummaryResult>(this, "CDR", "BT Carrier Drift Summary");
            this.edrRelativePowerQuery = new MeasurementResultQuery<BtEdrRelativePowerSummaryResult>(this, "ERTP", "EDR Relative Power Summary");
            this.edrModulationQuery = new BtEdrModulationSummaryResultQuery(this);
            this.edrDifferentialPhaseEncodingQuery = new MeasurementResultQuery<BtEdrDifferentialPhaseEncodingSummaryResult>(this, "EDP", "EDR Differential Phase Encoding Summary");
            this.adjacentChannelPowerQuery = new MeasurementResultQuery<BtAdjacentChannelPowerSummaryResult>(this, "ACP", "BT Adjacent Channel Power Summary");
            this.inBandSpuriousQuery = new BtInBandSpuriousSummaryResultQuery(this);
            this.spectrum20dBBandwidthQuery = new MeasurementResultQuery<BtBr20dBBandwidthSummaryResult>(this, "BAND", "BT 20dB Bandwidth Summary");
            this.frequencyRangeQuery = new BtFrequencyRangeSummaryResultQuery(this);
            this.peakPowerBurstProfileQuery = new BtPowerBurstProfilePeakBinaryQuery(this);
            this.averagePowerBurstProfileQuery = new BtPowerBurstProfileAverageBinaryQuery(this);
            this.edrDevmPerSymbolQuery = new BtEdrDevmPerSymbolBinaryQuery(this);
            this.eyeDiagramQuery = new BtEyeDiagramBinaryQuery(this);
            this.frequencyDeviationProfileQuery = new BtFrequencyDeviationProfileBinaryQuery(this);
            this.spectralProfileQuery = new BtSpectralProfileBinaryQuery(this);
        }

        /// <summary>
        /// segmentIndex is passed on unchecked, so any range rule lies with the query.
        /// </summary>
        public BtTransmitPowerSummaryResult TransmitPower(int segmentIndex)
        {
            return this.transmitPowerQuery.Query(segmentIndex);
        }

        /// <summary>
        /// Modulation, EDR modulation, 20 dB bandwidth and frequency range take an extension code,
        /// which goes unchanged into the second argument of Query. The other methods take only the
        /// segment index.
        /// </summary>
        public BtModulationSummaryResult Modulation(int segmentIndex, int extensionCode)
        {
            return this.modulationQuery.Query(segmentIndex, extensionCode);
        }

        public BtIcftSummaryResult Icft(int segmentIndex)
        {
            return this.icftQuery.Query(segmentIndex);
        }

        public BtCarrierDriftSummaryResult CarrierDrift(int segmentIndex)
        {
            return this.carrierDriftQuery.Query(segmentIndex);
        }

        public BtEdrRelativePowerSummaryResult EdrRelativePower(int segmentIndex)
        {
            return this.edrRelativePowerQuery.Query(segmentIndex);
        }

        public BtEdrModulationSummaryResult EdrModulation(int segmentIndex, int extensionCode)
        {
            return this.edrModulationQuery.Query(segmentIndex, extensionCode);
        }

        public BtEdrDifferentialPhaseEncodingSummaryResult EdrDifferentialPhaseEncoding(int segmentIndex)
        {
            return this.edrDifferentialPhaseEncodingQuery.Query(segmentIndex);
        }

        public BtAdjacentChannelPowerSummaryResult AdjacentChannelPower(int segmentIndex)
        {
            return this.adjacentChannelPowerQuery.Query(segmentIndex);
        }

        public BtInBandSpuriousSummaryResult InBandSpurious(int segmentIndex)
        {
            return this.inBandSpuriousQuery.Query(segmentIndex);
        }

        public BtBr20dBBandwidthSummaryResult Spectrum20dBBandwidth(int segmentIndex, int extensionCode)
        {
            return this.spectrum20dBBandwidthQuery.Query(segmentIndex, extensionCode);
        }

        public BtFrequencyRangeSummaryResult FrequencyRange(int segmentIndex, int extensionCode)
        {
            return this.frequencyRangeQuery.Query(segmentIndex, extensionCode);
        }

        /// <summary>
        /// The peak and average power burst profiles share the result type
        /// BtPowerBurstProfileBinary and differ only in the query object that fetches them.
        /// </summary>
        public BtPowerBurstProfileBinary PeakPowerBurstProfile(int segmentIndex)
        {
            return this.peakPowerBurstProfileQuery.QueryBinary(segmentIndex);
        }

        public BtPowerBurstProfileBinary AveragePowerBurstProfile(int segmentIndex)
        {
            return this.averagePowerBurstProfileQuery.QueryBinary(segmentIndex);
        }

        public BtEdrDevmPerSymbolBinary EdrDevmPerSymbol(int segmentIndex)
        {
            return this.edrDevmPerSymbolQuery.QueryBinary(segmentIndex);
        }

        public BtEyeDiagramBinary EyeDiagram(int segmentIndex)
        {
            return this.eyeDiagramQuery.QueryBinary(segmentIndex);
        }

        public BtFrequencyDeviationProfileBinary FrequencyDeviationProfile(int segmentIndex)
        {
            return this.frequencyDeviationProfileQuery.QueryBinary(segmentIndex);
        }

        public BtSpectralProfileBinary SpectralProfile(int segmentIndex)
        {
            return this.spectralProfileQuery.QueryBinary(segmentIndex);
        }
    }
}

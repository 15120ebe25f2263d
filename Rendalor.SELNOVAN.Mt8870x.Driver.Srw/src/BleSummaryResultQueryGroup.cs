/*
 * Gathers the BLE summary result queries under a "BLE" branch. Unlike the packet group, each
 * method takes only a segment index, so a result is chosen by segment alone. Each method forwards
 * to one query object built in the constructor. It uses QueryBinary for the frequency deviation
 * and power burst profiles and Query for the rest.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// BLE summary results
    /// </summary>
    public class BleSummaryResultQueryGroup : RemoteCommandBranch
    {
        private MeasurementResultQuery<BleTransmitPowerSummaryResult> transmitPowerQuery;
        private MeasurementResultQuery<BleModulationSummaryResult> modulationQuery;
        private MeasurementResultQuery<BleCarrierDriftSummaryResult> carrierDriftQuery;
        private MeasurementResultQuery<BleInBandEmissionsSummaryResult> inBandEmissionsQuery;
        private MeasurementResultQuery<BleFrequencyDeviationProfileBinary> frequencyDeviationProfileQuery;
        private BlePowerBurstProfilePeakBinaryQuery peakPowerBurstProfileQuery;
        private MeasurementResultQuery<BlePowerBurstProfileBinary> averagePowerBurstProfileQuery;
        private BleCTEPacketResultQueryGroup cTE;

        internal BleSummaryResultQueryGroup(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "BLE")
        {
            // Here transmit power uses the generic query with the POW keyword, where the packet
            // group uses a dedicated query type.
            this.transmitPowerQuery = new MeasurementResultQuery<BleTransmitPowerSummaryResult>(this, "POW", "BLE Transmit Power Summary");
            this.modulationQuery = new MeasurementResultQuery<BleModulationSummaryResult>(this, "MOD", "BLE Modulation Summary");
            this.carrierDriftQuery = new MeasurementResultQuery<BleCarrierDriftSummaryResult>(this, "CDR", "BLE Carrier Drift Summary");
            this.inBandEmissionsQuery = new MeasurementResultQuery<BleInBandEmissionsSummaryResult>(this, "IBEM", "BLE In-Band Emissions Summary");
            this.frequencyDeviationProfileQuery = new MeasurementResultQuery<BleFrequencyDeviationProfileBinary>(this, "DEV:BIN", "BLE Frequency Deviation Profile");
            this.peakPowerBurstProfileQuery = new BlePowerBurstProfilePeakBinaryQuery(this);
            this.averagePowerBurstProfileQuery = new MeasurementResultQuery<BlePowerBurstProfileBinary>(this, "PPR:AVER:BIN", "BLE Average Power Burst Profile");
            // CTE is the same BleCTEPacketResultQueryGroup type that the packet group uses, built
            // here with this summary branch as its parent.
            this.cTE = new BleCTEPacketResultQueryGroup(this);
        }

        public BleTransmitPowerSummaryResult TransmitPower(int segmentIndex)
        {
            return this.transmitPowerQuery.Query(segmentIndex);
        }

        public BleModulationSummaryResult Modulation(int segmentIndex, int extensionCode)
        {
            // Modulation takes an extension code from the caller and passes it after the segment
            // index; InBandEmissions below does the same.
            return this.modulationQuery.Query(segmentIndex, extensionCode);
        }

        /// <summary>
        /// Asks with extension code 1, which adds the initial frequency offset and drift rate results.
        /// </summary>
        public BleCarrierDriftSummaryResult CarrierDrift(int segmentIndex)
        {
            return this.carrierDriftQuery.Query(segmentIndex, 1);
        }

        public BleInBandEmissionsSummaryResult InBandEmissions(int segmentIndex, int extensionCode)
        {
            return this.inBandEmissionsQuery.Query(segmentIndex, extensionCode);
        }

        public BleFrequencyDeviationProfileBinary FrequencyDeviationProfile(int segmentIndex)
        {
            // The three profile methods use the same keywords and types as the packet group and
            // differ only in passing no packet index.
            return this.frequencyDeviationProfileQuery.QueryBinary(segmentIndex);
        }

        public BlePowerBurstProfileBinary PeakPowerBurstProfile(int segmentIndex)
        {
            return this.peakPowerBurstProfileQuery.QueryBinary(segmentIndex);
        }

        public BlePowerBurstProfileBinary AveragePowerBurstProfile(int segmentIndex)
        {
            return this.averagePowerBurstProfileQuery.QueryBinary(segmentIndex);
        }

        public BleCTEPacketResultQueryGroup CTE
        {
            get { return this.cTE; }
        }
    }
}

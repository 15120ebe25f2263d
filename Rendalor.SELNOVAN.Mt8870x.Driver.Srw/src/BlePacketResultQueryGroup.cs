/*
 * Gathers the per-packet BLE result queries under a "BLE" branch. Each public method takes a
 * segment index and a packet index, forwards them to one query object and returns its parsed
 * result. Most queries are generic MeasurementResultQuery instances keyed by a keyword and a
 * label. Transmit power and the peak power burst profile use dedicated query types, and the CTE
 * results are a child group reached through a property. Profile methods call QueryBinary; the rest
 * call Query.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// BLE packet results
    /// </summary>
    public class BlePacketResultQueryGroup : RemoteCommandBranch
    {
        private BlePowerPacketResultQuery transmitPowerQuery;
        private MeasurementResultQuery<BleModulationPacketResult> modulationQuery;
        private MeasurementResultQuery<BleCarrierDriftPacketResult> carrierDriftQuery;
        private MeasurementResultQuery<BleInBandEmissionsPacketResult> inBandEmissionsQuery;
        private MeasurementResultQuery<BleFrequencyDeviationProfileBinary> frequencyDeviationProfileQuery;
        private BlePowerBurstProfilePeakBinaryQuery peakPowerBurstProfileQuery;
        private MeasurementResultQuery<BlePowerBurstProfileBinary> averagePowerBurstProfileQuery;
        private BleCTEPacketResultQueryGroup cTE;

        internal BlePacketResultQueryGroup(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "BLE")
        {
            this.transmitPowerQuery = new BlePowerPacketResultQuery(this);
            // The second argument is the keyword under the BLE branch and the third a readable
            // label for the result type; keywords such as "DEV:BIN" span more than one level in
            // one string.
            this.modulationQuery = new MeasurementResultQuery<BleModulationPacketResult>(this, "MOD", "BLE Modulation Packet");
            this.carrierDriftQuery = new MeasurementResultQuery<BleCarrierDriftPacketResult>(this, "CDR", "BLE Carrier Drift Packet");
            this.inBandEmissionsQuery = new MeasurementResultQuery<BleInBandEmissionsPacketResult>(this, "IBEM", "BLE In-Band Emissions Packet");
            this.frequencyDeviationProfileQuery = new MeasurementResultQuery<BleFrequencyDeviationProfileBinary>(this, "DEV:BIN", "BLE Frequency Deviation Profile");
            this.peakPowerBurstProfileQuery = new BlePowerBurstProfilePeakBinaryQuery(this);
            this.averagePowerBurstProfileQuery = new MeasurementResultQuery<BlePowerBurstProfileBinary>(this, "PPR:AVER:BIN", "BLE Average Power Burst Profile");
            this.cTE = new BleCTEPacketResultQueryGroup(this);
        }

        public BleTransmitPowerPacketResult TransmitPower(int segmentIndex, int packetIndex)
        {
            // Transmit power goes through BlePowerPacketResultQuery instead of the generic query,
            // taking the same two indices.
            return this.transmitPowerQuery.Query(segmentIndex, packetIndex);
        }

        public BleModulationPacketResult Modulation(int segmentIndex, int packetIndex)
        {
            return this.modulationQuery.Query(segmentIndex, packetIndex);
        }

        /// <summary>
        /// Asks with extension code 1, which adds the initial frequency offset and drift rate results.
        /// </summary>
        public BleCarrierDriftPacketResult CarrierDrift(int segmentIndex, int packetIndex)
        {
            return this.carrierDriftQuery.Query(segmentIndex, packetIndex, 1);
        }

        public BleInBandEmissionsPacketResult InBandEmissions(int segmentIndex, int packetIndex, int extensionCode)
        {
            // Unlike CarrierDrift, the extension code comes from the caller and is passed on
            // unchanged after the two indices.
            return this.inBandEmissionsQuery.Query(segmentIndex, packetIndex, extensionCode);
        }

        public BleFrequencyDeviationProfileBinary FrequencyDeviationProfile(int segmentIndex, int packetIndex)
        {
            return this.frequencyDeviationProfileQuery.QueryBinary(segmentIndex, packetIndex);
        }

        public BlePowerBurstProfileBinary PeakPowerBurstProfile(int segmentIndex, int packetIndex)
        {
            // Peak and average profiles return the same BlePowerBurstProfileBinary type but go
            // through different queries: a dedicated peak query and the generic "PPR:AVER:BIN"
            // one.
            return this.peakPowerBurstProfileQuery.QueryBinary(segmentIndex, packetIndex);
        }

        public BlePowerBurstProfileBinary AveragePowerBurstProfile(int segmentIndex, int packetIndex)
        {
            return this.averagePowerBurstProfileQuery.QueryBinary(segmentIndex, packetIndex);
        }

        public BleCTEPacketResultQueryGroup CTE
        {
            get { return this.cTE; }
        }
    }
}

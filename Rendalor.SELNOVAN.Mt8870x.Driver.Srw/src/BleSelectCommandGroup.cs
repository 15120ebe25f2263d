
/*
 * Exposes four on/off switches under a "BLE" branch that choose which BLE measurements run:
 * transmit power, modulation characteristics, carrier offset and drift, and in-band emissions.
 * Each bool property reads and writes through its own select command, created once in the
 * constructor with this branch as parent.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// Selects the BLE measurements of the active segment
    /// </summary>
    public class BleSelectCommandGroup : RemoteCommandBranch
    {
        /// <summary>
        /// Three of the four commands are shared power and BT select types; only in-band emissions
        /// has a BLE-specific one.
        /// </summary>
        private PowerSelectCommand transmitPowerCommand;
        private BtModulationCharacteristicsSelectCommand modulationCharacteristicsCommand;
        private BtCarrierOffsetAndDriftSelectCommand carrierOffsetAndDriftCommand;
        private BleInBandEmissionsSelectCommand inBandEmissionsCommand;

        internal BleSelectCommandGroup(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "BLE")
        {
            this.transmitPowerCommand = new PowerSelectCommand(this);
            this.modulationCharacteristicsCommand = new BtModulationCharacteristicsSelectCommand(this);
            this.carrierOffsetAndDriftCommand = new BtCarrierOffsetAndDriftSelectCommand(this);
            this.inBandEmissionsCommand = new BleInBandEmissionsSelectCommand(this);
        }

        public bool TransmitPower
        {
            // Nothing is cached: every get calls GetValue and every set calls SetValue on the
            // command.
            get { return this.transmitPowerCommand.GetValue(); }
            set { this.transmitPowerCommand.SetValue(value); }
        }

        public bool ModulationCharacteristics
        {
            get { return this.modulationCharacteristicsCommand.GetValue(); }
            set { this.modulationCharacteristicsCommand.SetValue(value); }
        }

        public bool CarrierOffsetAndDrift
        {
            get { return this.carrierOffsetAndDriftCommand.GetValue(); }
            set { this.carrierOffsetAndDriftCommand.SetValue(value); }
        }

        public bool InBandEmissions
        {
            get { return this.inBandEmissionsCommand.GetValue(); }
            set { this.inBandEmissionsCommand.SetValue(value); }
        }
    }
}

/*
 * Builds the BLE limit branches of the remote command tree: a preset switch under "LIM", the 2
 * Mbps limits under "B2LE", the long range limits under "BLR", and the in-band emissions limits
 * under "IBEM". Each class is a RemoteCommandBranch whose internal constructor takes its parent
 * and a keyword. It then creates its child commands or configs with itself as their parent, so the
 * children hang beneath it. Children are made once in the constructor and handed out by read-only
 * properties. Only Preset and the IBEM Limits property act through a command directly.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// BLE limit presets
    /// </summary>
    public class BleLimitGroup : RemoteCommandBranch
    {
        /// <summary>
        /// Maps the two preset enum values to the keywords STANDARD and STABLE; only Preset uses
        /// this command, so the current preset cannot be read back through this class.
        /// </summary>
        private EnumParamCommand<BleModulationCharacteristicsLimitPreset> presetCommand;

        /// <summary>
        /// Internal, so only code in this assembly that has a parent branch can build the group.
        /// </summary>
        internal BleLimitGroup(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "LIM")
        {
            this.presetCommand = new EnumParamCommand<BleModulationCharacteristicsLimitPreset>(this, "PRES")
                .Map("STANDARD", BleModulationCharacteristicsLimitPreset.Standard)
                .Map("STABLE", BleModulationCharacteristicsLimitPreset.Stable);
        }

        /// <summary>
        /// Sets all modulation characteristics limits to a preset value set.
        /// </summary>
        public void Preset(BleModulationCharacteristicsLimitPreset presetValueSet)
        {
            // The map above turns the enum value into its keyword, so Standard goes out as
            // STANDARD under the PRES command.
            this.presetCommand.SetValue(presetValueSet);
        }
    }

    /// <summary>
    /// BLE 2 Mbps (2LE) limits
    /// </summary>
    public class BleB2leGroup : RemoteCommandBranch
    {
        /// <summary>
        /// The delta F1, delta F2 and ratio configs reuse the BR/EDR limit types; here they sit
        /// under the B2LE branch instead of BT.
        /// </summary>
        private BtDeltaF1AverageLimitConfig deltaF1Average;
        private BtDeltaF2MaximumLimitConfig deltaF2Maximum;
        private BtDeltaF2DeltaF1RatioLimitConfig deltaF2DeltaF1Ratio;
        private Ble2LeInBandEmissionsLimitsConfig inBandEmissions;

        internal BleB2leGroup(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "B2LE")
        {
            // Each child receives this branch as its parent; the fields are never reassigned, so
            // the properties always return the same instances.
            this.deltaF1Average = new BtDeltaF1AverageLimitConfig(this);
            this.deltaF2Maximum = new BtDeltaF2MaximumLimitConfig(this);
            this.deltaF2DeltaF1Ratio = new BtDeltaF2DeltaF1RatioLimitConfig(this);
            this.inBandEmissions = new Ble2LeInBandEmissionsLimitsConfig(this);
        }

        public BtDeltaF1AverageLimitConfig DeltaF1Average
        {
            get { return this.deltaF1Average; }
        }

        public BtDeltaF2MaximumLimitConfig DeltaF2Maximum
        {
            get { return this.deltaF2Maximum; }
        }

        public BtDeltaF2DeltaF1RatioLimitConfig DeltaF2DeltaF1Ratio
        {
            get { return this.deltaF2DeltaF1Ratio; }
        }

        public Ble2LeInBandEmissionsLimitsConfig InBandEmissions
        {
            get { return this.inBandEmissions; }
        }
    }

    /// <summary>
    /// BLE long range (BLR) limits
    /// </summary>
    public class BleBlrGroup : RemoteCommandBranch
    {
        private BtDeltaF1AverageLimitConfig deltaF1Average;
        /// <summary>
        /// Delta F1 maximum has no dedicated type: it is a generic upper/lower limit pair told
        /// apart only by the F1M keyword.
        /// </summary>
        private UpperLowerLimitConfig deltaF1Maximum;
        private BleCarrierOffsetLimitConfig carrierOffset;
        private BleCarrierDriftLimitConfig carrierDrift;
        private BleInitialCarrierFreqDriftLimitConfig initialCarrierFreqDrift;
        private BtCarrierDriftRateLimitConfig carrierDriftRate;

        internal BleBlrGroup(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "BLR")
        {
            this.deltaF1Average = new BtDeltaF1AverageLimitConfig(this);
            this.deltaF1Maximum = new UpperLowerLimitConfig(this, "F1M");
            this.carrierOffset = new BleCarrierOffsetLimitConfig(this);
            this.carrierDrift = new BleCarrierDriftLimitConfig(this);
            this.initialCarrierFreqDrift = new BleInitialCarrierFreqDriftLimitConfig(this);
            this.carrierDriftRate = new BtCarrierDriftRateLimitConfig(this);
        }

        public BtDeltaF1AverageLimitConfig DeltaF1Average
        {
            get { return this.deltaF1Average; }
        }

        public UpperLowerLimitConfig DeltaF1Maximum
        {
            get { return this.deltaF1Maximum; }
        }

        public BleCarrierOffsetLimitConfig CarrierOffset
        {
            get { return this.carrierOffset; }
        }

        public BleCarrierDriftLimitConfig CarrierDrift
        {
            get { return this.carrierDrift; }
        }

        public BleInitialCarrierFreqDriftLimitConfig InitialCarrierFreqDrift
        {
            get { return this.initialCarrierFreqDrift; }
        }

        public BtCarrierDriftRateLimitConfig CarrierDriftRate
        {
            get { return this.carrierDriftRate; }
        }
    }

    /// <summary>
    /// BLE 2 Mbps in-band emissions limits (IBEM:ULIM)
    /// </summary>
    public class Ble2LeInBandEmissionsLimitsConfig : RemoteCommandBranch
    {
        private Ble2LeInBandEmissionsLimitsCommand limitsCommand;

        internal Ble2LeInBandEmissionsLimitsConfig(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "IBEM")
        {
            this.limitsCommand = new Ble2LeInBandEmissionsLimitsCommand(this);
        }

        public Ble2LeInBandEmissionsLimits Limits
        {
            // Each read calls GetValue, so the limits come from the command on every access and no
            // copy is kept here; each write goes straight to SetValue.
            get { return this.limitsCommand.GetValue(); }
            set { this.limitsCommand.SetValue(value); }
        }
    }
}

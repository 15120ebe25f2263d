/*
 * Models the Bluetooth BR/EDR part of the remote command tree under a "BT" branch: the test signal
 * settings and the limit configs for each BR/EDR measurement. The settings are mode, address,
 * packet type, payload type and length. They are properties that read and write through a command
 * on every access. Limits are child config objects created once in the constructor with BtConfig
 * as parent and handed out by read-only properties. Two small branches, carrier frequency
 * stability under "CFST" and frequency range under "FRAN", follow the same pattern with one or two
 * commands each.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// Bluetooth BR/EDR settings and limits
    /// </summary>
    public class BtConfig : RemoteCommandBranch
    {
        private BtModeCommand modeCommand;
        /// <summary>
        /// The address is passed as a plain string under ADDR; this class checks no format.
        /// </summary>
        private ValueParamCommand<string> addressCommand;
        private EnumParamCommand<BluetoothPacketType> packetTypeCommand;
        private BtPayloadTypeCommand payloadTypeCommand;
        private BtPayloadLengthCommand payloadLengthCommand;
        private BtAveragePowerLimitConfig averagePower;
        private UpperLowerLimitConfig peakPower;
        private LimitsTableConfig<BtAdjacentChannelPowerLimits> adjacentChannelPower;
        private LimitsTableConfig<BtFrequencyDriftLimits> carrierDrift;
        /// <summary>
        /// Carrier drift rate, delta F1 average, delta F2 maximum and the F2/F1 ratio use the same
        /// config types that the BLE 2 Mbps and long range groups build, here with BT as their
        /// parent.
        /// </summary>
        private BtCarrierDriftRateLimitConfig carrierDriftRate;
        private BtCarrierFrequencyStabilityConfig carrierFrequencyStability;
        private BtDeltaF1AverageLimitConfig deltaF1Average;
        private BtDeltaF2MaximumLimitConfig deltaF2Maximum;
        private BtDeltaF2DeltaF1RatioLimitConfig deltaF2DeltaF1Ratio;
        private UpperLowerLimitConfig edrRelativeTransmitPower;
        private BtFrequencyRangeConfig frequencyRange;
        private SingleLimitConfig guardInterval;
        private BtIcftLimitConfig icft;
        private LimitsTableConfig<BtInBandSpuriousLimits> inBandSpurious;
        private LimitsTableConfig<BtDevmLimits> rmsDevm;
        private LimitsTableConfig<BtDevmLimits> peakDevm;
        private LimitsTableConfig<BtDevmLimits> peakDevm99PctPass;
        private UpperLowerLimitConfig spectrum20dBBandwidth;
        private BtEdrDifferentialPhaseEncodingPerUpperLimitConfig btEdrDifferentialPhaseEncodingPer;
        private BtFrequencyDeviationProfileConfig frequencyDeviationProfile;

        internal BtConfig(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "BT")
        {
            this.modeCommand = new BtModeCommand(this);
            this.addressCommand = new ValueParamCommand<string>(this, "ADDR");
            // Each Map call pairs a keyword with an enum value and returns the command, so the
            // whole chain ends up in the field. For example, setting PacketType to Edr2dh3 is sent
            // as 2DH3. The map covers the basic rate DH packets, the 2 and 3 Mbps EDR packets, and
            // NULL and POLL.
            this.packetTypeCommand = new EnumParamCommand<BluetoothPacketType>(this, "PACK")
                .Map("DH1", BluetoothPacketType.Dh1)
                .Map("DH3", BluetoothPacketType.Dh3)
                .Map("DH5", BluetoothPacketType.Dh5)
                .Map("2DH1", BluetoothPacketType.Edr2dh1)
                .Map("2DH3", BluetoothPacketType.Edr2dh3)
                .Map("2DH5", BluetoothPacketType.Edr2dh5)
                .Map("3DH1", BluetoothPacketType.Edr3dh1)
                .Map("3DH3", BluetoothPacketType.Edr3dh3)
                .Map("3DH5", BluetoothPacketType.Edr3dh5)
                .Map("NULL", BluetoothPacketType.Null)
                .Map("POLL", BluetoothPacketType.Poll);
            // Mode, payload type and payload length use dedicated command types instead of the
            // generic value or enum commands.
            this.payloadTypeCommand = new BtPayloadTypeCommand(this);
            this.payloadLengthCommand = new BtPayloadLengthCommand(this);
            this.averagePower = new BtAveragePowerLimitConfig(this);
            // UpperLowerLimitConfig is a generic limit pair told apart only by its keyword: PPOW
            // here, ERTP for EDR relative power and BAND for the 20 dB bandwidth.
            this.peakPower = new UpperLowerLimitConfig(this, "PPOW");
            // LimitsTableConfig takes a branch keyword and a sub-keyword; carrier drift uses LIM
            // while the other tables use ULIM, so copying one of these lines means checking the
            // second keyword.
            this.adjacentChannelPower = new LimitsTableConfig<BtAdjacentChannelPowerLimits>(this, "ACP", "ULIM");
            this.carrierDrift = new LimitsTableConfig<BtFrequencyDriftLimits>(this, "CDR", "LIM");
            this.carrierDriftRate = new BtCarrierDriftRateLimitConfig(this);
            this.carrierFrequencyStability = new BtCarrierFrequencyStabilityConfig(this);
            this.deltaF1Average = new BtDeltaF1AverageLimitConfig(this);
            this.deltaF2Maximum = new BtDeltaF2MaximumLimitConfig(this);
            this.deltaF2DeltaF1Ratio = new BtDeltaF2DeltaF1RatioLimitConfig(this);
            this.edrRelativeTransmitPower = new UpperLowerLimitConfig(this, "ERTP");
            this.frequencyRange = new BtFrequencyRangeConfig(this);
            // Guard interval is the only single-value limit, under GUAR.
            this.guardInterval = new SingleLimitConfig(this, "GUAR");
            this.icft = new BtIcftLimitConfig(this);
            this.inBandSpurious = new LimitsTableConfig<BtInBandSpuriousLimits>(this, "IBSP", "ULIM");
            // The three DEVM tables share the BtDevmLimits type and differ only in keyword: RDEV
            // for RMS, PDEV for peak, PCD for the 99 percent pass value.
            this.rmsDevm = new LimitsTableConfig<BtDevmLimits>(this, "RDEV", "ULIM");
            this.peakDevm = new LimitsTableConfig<BtDevmLimits>(this, "PDEV", "ULIM");
            this.peakDevm99PctPass = new LimitsTableConfig<BtDevmLimits>(this, "PCD", "ULIM");
            this.spectrum20dBBandwidth = new UpperLowerLimitConfig(this, "BAND");
            this.btEdrDifferentialPhaseEncodingPer = new BtEdrDifferentialPhaseEncodingPerUpperLimitConfig(this);
            this.frequencyDeviationProfile = new BtFrequencyDeviationProfileConfig(this);
        }

        public BluetoothMode Mode
        {
            // Every get and set of these five settings goes through its command, so the value
            // comes from that command on each access and no stored field.
            get { return this.modeCommand.GetValue(); }
            set { this.modeCommand.SetValue(value); }
        }

        public string Address
        {
            get { return this.addressCommand.GetValue(); }
            set { this.addressCommand.SetValue(value); }
        }

        public BluetoothPacketType PacketType
        {
            get { return this.packetTypeCommand.GetValue(); }
            set { this.packetTypeCommand.SetValue(value); }
        }

        public BluetoothPayloadType PayloadType
        {
            get { return this.payloadTypeCommand.GetValue(); }
            set { this.payloadTypeCommand.SetValue(value); }
        }

        public int PayloadLength
        {
            get { return this.payloadLengthCommand.GetValue(); }
            set { this.payloadLengthCommand.SetValue(value); }
        }

        /// <summary>
        /// The limit properties from here on return the objects built in the constructor; the
        /// fields are never reassigned, so callers may keep a reference.
        /// </summary>
        public BtAveragePowerLimitConfig AveragePower
        {
            get { return this.averagePower; }
        }

        public UpperLowerLimitConfig PeakPower
        {
            get { return this.peakPower; }
        }

        public LimitsTableConfig<BtAdjacentChannelPowerLimits> AdjacentChannelPower
        {
            get { return this.adjacentChannelPower; }
        }

        public LimitsTableConfig<BtFrequencyDriftLimits> CarrierDrift
        {
            get { return this.carrierDrift; }
        }

        public BtCarrierDriftRateLimitConfig CarrierDriftRate
        {
            get { return this.carrierDriftRate; }
        }

        public BtCarrierFrequencyStabilityConfig CarrierFrequencyStability
        {
            get { return this.carrierFrequencyStability; }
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

        public UpperLowerLimitConfig EdrRelativeTransmitPower
        {
            get { return this.edrRelativeTransmitPower; }
        }

        public BtFrequencyRangeConfig FrequencyRange
        {
            get { return this.frequencyRange; }
        }

        public SingleLimitConfig GuardInterval
        {
            get { return this.guardInterval; }
        }

        public BtIcftLimitConfig Icft
        {
            get { return this.icft; }
        }

        public LimitsTableConfig<BtInBandSpuriousLimits> InBandSpurious
        {
            get { return this.inBandSpurious; }
        }

        public LimitsTableConfig<BtDevmLimits> RmsDevm
        {
            get { return this.rmsDevm; }
        }

        public LimitsTableConfig<BtDevmLimits> PeakDevm
        {
            get { return this.peakDevm; }
        }

        public LimitsTableConfig<BtDevmLimits> PeakDevm99PctPass
        {
            get { return this.peakDevm99PctPass; }
        }

        public UpperLowerLimitConfig Spectrum20dBBandwidth
        {
            get { return this.spectrum20dBBandwidth; }
        }

        public BtEdrDifferentialPhaseEncodingPerUpperLimitConfig BtEdrDifferentialPhaseEncodingPer
        {
            get { return this.btEdrDifferentialPhaseEncodingPer; }
        }

        public BtFrequencyDeviationProfileConfig FrequencyDeviationProfile
        {
            get { return this.frequencyDeviationProfile; }
        }
    }

    /// <summary>
    /// EDR carrier frequency stability limits
    /// </summary>
    public class BtCarrierFrequencyStabilityConfig : RemoteCommandBranch
    {
        /// <summary>
        /// The CFST branch holds just this command, which sets and reads all stability limits
        /// together as one BtCarrierStabilityLimits value.
        /// </summary>
        private BtCarrierStabilityLimitCommand limitsCommand;

        internal BtCarrierFrequencyStabilityConfig(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "CFST")
        {
            this.limitsCommand = new BtCarrierStabilityLimitCommand(this);
        }

        public BtCarrierStabilityLimits Limits
        {
            get { return this.limitsCommand.GetValue(); }
            set { this.limitsCommand.SetValue(value); }
        }
    }

    /// <summary>
    /// Frequency range limits and threshold
    /// </summary>
    public class BtFrequencyRangeConfig : RemoteCommandBranch
    {
        private BtFrequencyRangeLimitsCommand limitsCommand;
        /// <summary>
        /// The threshold is a plain double sent under THR, beside the limits command, in the FRAN
        /// branch.
        /// </summary>
        private ValueParamCommand<double> thresholdCommand;

        internal BtFrequencyRangeConfig(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "FRAN")
        {
            this.limitsCommand = new BtFrequencyRangeLimitsCommand(this);
            this.thresholdCommand = new ValueParamCommand<double>(this, "THR");
        }

        public BtFrequencyRangeLimits Limits
        {
            get { return this.limitsCommand.GetValue(); }
            set { this.limitsCommand.SetValue(value); }
        }

        public double Threshold
        {
            // As with Limits, each access calls the command; nothing is stored in this class.
            get { return this.thresholdCommand.GetValue(); }
            set { this.thresholdCommand.SetValue(value); }
        }
    }
}

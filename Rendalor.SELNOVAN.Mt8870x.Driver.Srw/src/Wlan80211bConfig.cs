/*
 * Exposes the 802.11b (DSSS) settings and limit tables as typed properties under the branch named
 * "WLB". The constructor builds one command object per setting, each given this branch as parent
 * and a short name. Every value property forwards its get and set to that command, so the class
 * keeps no copy of any value itself. Grouped settings, the tolerances and carrier suppression, are
 * config objects built once and handed out through get-only properties, so callers change their
 * members rather than replace them.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// 802.11b settings and limits
    /// </summary>
    public class Wlan80211bConfig : RemoteCommandBranch
    {
        private EnumParamCommand<WlanDsssDataRate> dataRateCommand;
        private Wlan80211bEvmLimitsCommand evmLimitsPercentCommand;
        private EnumParamCommand<WlanDsssEvmFilterType> filterTypeCommand;
        private WlanDsssEvmGaussianFilterBtCommand gaussianFilterBtCommand;
        private ValueParamCommand<double> rrcFilterAlphaCommand;
        private EnumParamCommand<WlanDsssSpectralProfileMaskMode> spectralMaskModeCommand;
        private LimitsTableCommand<WlanDsssSpectralMaskLimits> spectralMaskLimitsCommand;
        /// <summary>
        /// These four are config objects, not value commands: each is created once in the
        /// constructor and lives as long as this branch.
        /// </summary>
        private SingleLimitConfig centerFrequencyTolerance;
        private WlanDsssChipClockFrequencyToleranceConfig chipClockFrequencyTolerance;
        private WlanDsssCarrierSuppressionConfig carrierSuppression;
        private UpperLowerLimitConfig carrierSuppressionfromIQOffset;

        /// <summary>
        /// Internal, so only code in this assembly can create it. The base constructor takes the
        /// parent and "WLB" before any command below is built with this as its parent.
        /// </summary>
        internal Wlan80211bConfig(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "WLB")
        {
            // Map pairs each text token with an enum member; the 5.5 Mbit/s rate uses the token
            // "5_5MBPS", with an underscore.
            this.dataRateCommand = new EnumParamCommand<WlanDsssDataRate>(this, "DRAT")
                .Map("1MBPS", WlanDsssDataRate.OneMbps)
                .Map("2MBPS", WlanDsssDataRate.TwoMbps)
                .Map("5_5MBPS", WlanDsssDataRate.FivePointFiveMbps)
                .Map("11MBPS", WlanDsssDataRate.ElevenMbps);
            this.evmLimitsPercentCommand = new Wlan80211bEvmLimitsCommand(this);
            this.filterTypeCommand = new EnumParamCommand<WlanDsssEvmFilterType>(this, "FTYP")
                .Map("NONE", WlanDsssEvmFilterType.None)
                .Map("GAUSSIAN", WlanDsssEvmFilterType.Gaussian)
                .Map("RRC", WlanDsssEvmFilterType.Rrc);
            this.gaussianFilterBtCommand = new WlanDsssEvmGaussianFilterBtCommand(this);
            // The Gaussian BT value has its own command class, but the RRC alpha uses the generic
            // double command with the name "FALP".
            this.rrcFilterAlphaCommand = new ValueParamCommand<double>(this, "FALP");
            // Only the two tokens IEEE and ARIB are mapped, to Ieee and AribStd33.
            this.spectralMaskModeCommand = new EnumParamCommand<WlanDsssSpectralProfileMaskMode>(this, "SMAS")
                .Map("IEEE", WlanDsssSpectralProfileMaskMode.Ieee)
                .Map("ARIB", WlanDsssSpectralProfileMaskMode.AribStd33);
            // Extends the "SMAS" name of the mask mode command above with ":ULIM"; it is a
            // separate command with its own table type.
            this.spectralMaskLimitsCommand = new LimitsTableCommand<WlanDsssSpectralMaskLimits>(this, "SMAS:ULIM");
            this.centerFrequencyTolerance = new SingleLimitConfig(this, "TCFT");
            this.chipClockFrequencyTolerance = new WlanDsssChipClockFrequencyToleranceConfig(this);
            this.carrierSuppression = new WlanDsssCarrierSuppressionConfig(this);
            this.carrierSuppressionfromIQOffset = new UpperLowerLimitConfig(this, "IQCS");
        }

        /// <summary>
        /// Reading returns what the command's GetValue yields and writing hands the enum to
        /// SetValue; nothing is checked or stored here.
        /// </summary>
        public WlanDsssDataRate DataRate
        {
            get { return this.dataRateCommand.GetValue(); }
            set { this.dataRateCommand.SetValue(value); }
        }

        public Wlan80211bEvmLimits EvmLimitsPercent
        {
            get { return this.evmLimitsPercentCommand.GetValue(); }
            set { this.evmLimitsPercentCommand.SetValue(value); }
        }

        public WlanDsssEvmFilterType FilterType
        {
            get { return this.filterTypeCommand.GetValue(); }
            set { this.filterTypeCommand.SetValue(value); }
        }

        public double GaussianFilterBt
        {
            get { return this.gaussianFilterBtCommand.GetValue(); }
            set { this.gaussianFilterBtCommand.SetValue(value); }
        }

        public double RrcFilterAlpha
        {
            get { return this.rrcFilterAlphaCommand.GetValue(); }
            set { this.rrcFilterAlphaCommand.SetValue(value); }
        }

        public WlanDsssSpectralProfileMaskMode SpectralMaskMode
        {
            get { return this.spectralMaskModeCommand.GetValue(); }
            set { this.spectralMaskModeCommand.SetValue(value); }
        }

        public WlanDsssSpectralMaskLimits SpectralMaskLimits
        {
            get { return this.spectralMaskLimitsCommand.GetValue(); }
            set { this.spectralMaskLimitsCommand.SetValue(value); }
        }

        /// <summary>
        /// Returns the same instance on every call, so a setting is changed through this object's
        /// members.
        /// </summary>
        public SingleLimitConfig CenterFrequencyTolerance
        {
            get { return this.centerFrequencyTolerance; }
        }

        public WlanDsssChipClockFrequencyToleranceConfig ChipClockFrequencyTolerance
        {
            get { return this.chipClockFrequencyTolerance; }
        }

        public WlanDsssCarrierSuppressionConfig CarrierSuppression
        {
            get { return this.carrierSuppression; }
        }

        /// <summary>
        /// Built with the name "IQCS" as an upper and lower limit pair, separate from the
        /// CarrierSuppression config above.
        /// </summary>
        public UpperLowerLimitConfig CarrierSuppressionfromIQOffset
        {
            get { return this.carrierSuppressionfromIQOffset; }
        }
    }
}

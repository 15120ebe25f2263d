/*
 * Maps the WLA branch: the 802.11a data rate, three limit tables, and the tolerance and leakage
 * sub-configs. The data rate and the tables are get/set properties that forward to commands. The
 * tolerance and leakage parts are returned as objects that the caller configures further. All
 * children are built in the constructor with this branch as parent, so their headers sit under
 * WLA.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// 802.11a settings and limits
    /// </summary>
    public class Wlan80211aConfig : RemoteCommandBranch
    {
        private EnumParamCommand<WlanOfdmDataRate> dataRateCommand;
        private LimitsTableCommand<Wlan80211aEvmLimits> evmLimitsCommand;
        private WlanOfdmSpectralMaskLimitsCommand spectralMaskLimitsCommand;
        private LimitsTableCommand<WlanOfdmEvmSpectralFlatnessLimits> spectralFlatnessLimitsCommand;
        private SingleLimitConfig centerFrequencyTolerance;
        private SingleLimitConfig symbolClockFrequencyTolerance;
        private WlanCenterFrequencyLeakageConfig centerFrequencyLeakage;

        internal Wlan80211aConfig(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "WLA")
        {
            // Only these eight rates are mapped, one token each, from 6MBPS to 54MBPS.
            this.dataRateCommand = new EnumParamCommand<WlanOfdmDataRate>(this, "DRAT")
                .Map("6MBPS", WlanOfdmDataRate.SixMbps)
                .Map("9MBPS", WlanOfdmDataRate.NineMbps)
                .Map("12MBPS", WlanOfdmDataRate.TwelveMbps)
                .Map("18MBPS", WlanOfdmDataRate.EighteenMbps)
                .Map("24MBPS", WlanOfdmDataRate.TwentyFourMbps)
                .Map("36MBPS", WlanOfdmDataRate.ThirtySixMbps)
                .Map("48MBPS", WlanOfdmDataRate.FortyEightMbps)
                .Map("54MBPS", WlanOfdmDataRate.FiftyFourMbps);
            // The EVM and spectral flatness tables use the generic table command with an explicit
            // header. The spectral mask has its own command type, and no header is given here.
            this.evmLimitsCommand = new LimitsTableCommand<Wlan80211aEvmLimits>(this, "EVM:ULIM");
            this.spectralMaskLimitsCommand = new WlanOfdmSpectralMaskLimitsCommand(this);
            this.spectralFlatnessLimitsCommand = new LimitsTableCommand<WlanOfdmEvmSpectralFlatnessLimits>(this, "SFL:LIM");
            // Both tolerances share the SingleLimitConfig type and differ only by header, TCFT or
            // SCFT.
            this.centerFrequencyTolerance = new SingleLimitConfig(this, "TCFT");
            this.symbolClockFrequencyTolerance = new SingleLimitConfig(this, "SCFT");
            this.centerFrequencyLeakage = new WlanCenterFrequencyLeakageConfig(this);
        }

        public WlanOfdmDataRate DataRate
        {
            get { return this.dataRateCommand.GetValue(); }
            set { this.dataRateCommand.SetValue(value); }
        }

        public Wlan80211aEvmLimits EvmLimits
        {
            get { return this.evmLimitsCommand.GetValue(); }
            set { this.evmLimitsCommand.SetValue(value); }
        }

        /// <summary>
        /// The whole table is read or written in one call through the mask command.
        /// </summary>
        public WlanOfdmSpectralMaskLimits SpectralMaskLimits
        {
            get { return this.spectralMaskLimitsCommand.GetValue(); }
            set { this.spectralMaskLimitsCommand.SetValue(value); }
        }

        public WlanOfdmEvmSpectralFlatnessLimits SpectralFlatnessLimits
        {
            get { return this.spectralFlatnessLimitsCommand.GetValue(); }
            set { this.spectralFlatnessLimitsCommand.SetValue(value); }
        }

        /// <summary>
        /// Returned as an object, not a value, so the limit is read or set on the object itself.
        /// The same instance comes back on every read.
        /// </summary>
        public SingleLimitConfig CenterFrequencyTolerance
        {
            get { return this.centerFrequencyTolerance; }
        }

        public SingleLimitConfig SymbolClockFrequencyTolerance
        {
            get { return this.symbolClockFrequencyTolerance; }
        }

        public WlanCenterFrequencyLeakageConfig CenterFrequencyLeakage
        {
            get { return this.centerFrequencyLeakage; }
        }
    }
}

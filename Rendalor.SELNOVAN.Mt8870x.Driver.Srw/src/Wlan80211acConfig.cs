/*
 * Maps the WLAC branch: guard interval, MCS, PPDU bandwidth, full span offset, 80+80 signal
 * handling, four limit tables and two tolerance sub-configs. Each setting or table is a get/set
 * property that forwards to a command built once in the constructor with this branch as parent.
 * The tolerances are returned as objects for further configuration. Enum-valued settings carry
 * only the tokens mapped here, so the token text and the enum member are tied together in these
 * chains.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// 802.11ac settings and limits
    /// </summary>
    public class Wlan80211acConfig : RemoteCommandBranch
    {
        private EnumParamCommand<Wlan80211acGuardInterval> guardIntervalCommand;
        private EnumParamCommand<Wlan80211acMcsIndex> mcsIndexCommand;
        private EnumParamCommand<Wlan80211acPpduType> ppduTypeCommand;
        private Wlan80211beFullSpanOffsetCommand fullSpanOffsetCommand;
        private EnumParamCommand<Wlan80211ac80_80SignalState> combined80_80SignalStateCommand;
        private LimitsTableCommand<Wlan80211acEvmLimits> evmLimitsCommand;
        private LimitsTableCommand<Wlan80211acTcflLimits> tcflLimitsCommand;
        private LimitsTableCommand<Wlan80211acSpectralMaskLimits> spectralMaskLimitsCommand;
        private LimitsTableCommand<Wlan80211acEvmSpectralFlatnessLimits> spectralFlatnessLimitsCommand;
        private SingleLimitConfig centerFrequencyTolerance;
        private SingleLimitConfig symbolClockFrequencyTolerance;

        internal Wlan80211acConfig(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "WLAC")
        {
            // Only LONG and SHORT are mapped for the guard interval.
            this.guardIntervalCommand = new EnumParamCommand<Wlan80211acGuardInterval>(this, "GINT")
                .Map("LONG", Wlan80211acGuardInterval.Long)
                .Map("SHORT", Wlan80211acGuardInterval.Short);
            // Ten tokens, MCS0 to MCS9, one per member used here. Indices above 9 have no token in
            // this mapping.
            this.mcsIndexCommand = new EnumParamCommand<Wlan80211acMcsIndex>(this, "MCS")
                .Map("MCS0", Wlan80211acMcsIndex.Mcs0)
                .Map("MCS1", Wlan80211acMcsIndex.Mcs1)
                .Map("MCS2", Wlan80211acMcsIndex.Mcs2)
                .Map("MCS3", Wlan80211acMcsIndex.Mcs3)
                .Map("MCS4", Wlan80211acMcsIndex.Mcs4)
                .Map("MCS5", Wlan80211acMcsIndex.Mcs5)
                .Map("MCS6", Wlan80211acMcsIndex.Mcs6)
                .Map("MCS7", Wlan80211acMcsIndex.Mcs7)
                .Map("MCS8", Wlan80211acMcsIndex.Mcs8)
                .Map("MCS9", Wlan80211acMcsIndex.Mcs9);
            // One VHT token per bandwidth member, VHT20 to VHT160. The enum names the bandwidth,
            // while the wire token carries the VHT prefix.
            this.ppduTypeCommand = new EnumParamCommand<Wlan80211acPpduType>(this, "PTYP")
                .Map("VHT20", Wlan80211acPpduType.Ppdu20MHz)
                .Map("VHT40", Wlan80211acPpduType.Ppdu40MHz)
                .Map("VHT80", Wlan80211acPpduType.Ppdu80MHz)
                .Map("VHT160", Wlan80211acPpduType.Ppdu160MHz);
            this.fullSpanOffsetCommand = new Wlan80211beFullSpanOffsetCommand(this);
            // The header spans two levels, SPEC:C80_80, and only SEPARATE and COMBINED are mapped
            // to the two members.
            this.combined80_80SignalStateCommand = new EnumParamCommand<Wlan80211ac80_80SignalState>(this, "SPEC:C80_80")
                .Map("SEPARATE", Wlan80211ac80_80SignalState.Separate)
                .Map("COMBINED", Wlan80211ac80_80SignalState.Combined);
            // The four tables share LimitsTableCommand and differ only in table type and header.
            // Adding a table takes one field, one line here and one property.
            this.evmLimitsCommand = new LimitsTableCommand<Wlan80211acEvmLimits>(this, "EVM:ULIM");
            this.tcflLimitsCommand = new LimitsTableCommand<Wlan80211acTcflLimits>(this, "TCFL:ULIM");
            this.spectralMaskLimitsCommand = new LimitsTableCommand<Wlan80211acSpectralMaskLimits>(this, "SMAS:ULIM");
            this.spectralFlatnessLimitsCommand = new LimitsTableCommand<Wlan80211acEvmSpectralFlatnessLimits>(this, "SFL:LIM");
            // The tolerances use the same TCFT and SCFT headers as under WLA, but they resolve
            // under WLAC because this branch is their parent.
            this.centerFrequencyTolerance = new SingleLimitConfig(this, "TCFT");
            this.symbolClockFrequencyTolerance = new SingleLimitConfig(this, "SCFT");
        }

        public Wlan80211acGuardInterval GuardInterval
        {
            get { return this.guardIntervalCommand.GetValue(); }
            set { this.guardIntervalCommand.SetValue(value); }
        }

        public Wlan80211acMcsIndex McsIndex
        {
            get { return this.mcsIndexCommand.GetValue(); }
            set { this.mcsIndexCommand.SetValue(value); }
        }

        public Wlan80211acPpduType PpduType
        {
            get { return this.ppduTypeCommand.GetValue(); }
            set { this.ppduTypeCommand.SetValue(value); }
        }

        /// <summary>
        /// A plain double passed to and from its command unchanged. No unit or range is applied
        /// here.
        /// </summary>
        public double FullSpanOffset
        {
            get { return this.fullSpanOffsetCommand.GetValue(); }
            set { this.fullSpanOffsetCommand.SetValue(value); }
        }

        /// <summary>
        /// Get and set use the same SPEC:C80_80 token table, so a value read back is always one of
        /// the two mapped members.
        /// </summary>
        public Wlan80211ac80_80SignalState Combined80_80SignalState
        {
            get { return this.combined80_80SignalStateCommand.GetValue(); }
            set { this.combined80_80SignalStateCommand.SetValue(value); }
        }

        /// <summary>
        /// Each limit table is read and written as a whole object in one call, never field by
        /// field.
        /// </summary>
        public Wlan80211acEvmLimits EvmLimits
        {
            get { return this.evmLimitsCommand.GetValue(); }
            set { this.evmLimitsCommand.SetValue(value); }
        }

        public Wlan80211acTcflLimits TcflLimits
        {
            get { return this.tcflLimitsCommand.GetValue(); }
            set { this.tcflLimitsCommand.SetValue(value); }
        }

        public Wlan80211acSpectralMaskLimits SpectralMaskLimits
        {
            get { return this.spectralMaskLimitsCommand.GetValue(); }
            set { this.spectralMaskLimitsCommand.SetValue(value); }
        }

        public Wlan80211acEvmSpectralFlatnessLimits SpectralFlatnessLimits
        {
            get { return this.spectralFlatnessLimitsCommand.GetValue(); }
            set { this.spectralFlatnessLimitsCommand.SetValue(value); }
        }

        /// <summary>
        /// Returned as an object, not a value, so the caller sets the limit on it. Every read gives
        /// the same instance.
        /// </summary>
        public SingleLimitConfig CenterFrequencyTolerance
        {
            get { return this.centerFrequencyTolerance; }
        }

        public SingleLimitConfig SymbolClockFrequencyTolerance
        {
            get { return this.symbolClockFrequencyTolerance; }
        }
    }
}

/*
 * Exposes the 802.11n guard interval, MCS index, PPDU format and type, and six limit tables under
 * the "WLN" branch. Each property forwards get and set to a command object that the constructor
 * builds with this branch as parent, so every read and write goes through that command and the
 * class keeps no copy. Enum settings use EnumParamCommand with Map pairs of text token and member,
 * while the MCS index and PPDU format have their own command classes. Unlike in the g and be
 * configs, the center and symbol clock frequency tolerances here are limit tables, not
 * SingleLimitConfig objects.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// 802.11n settings and limits
    /// </summary>
    public class Wlan80211nConfig : RemoteCommandBranch
    {
        private EnumParamCommand<Wlan80211nGuardInterval> guardIntervalCommand;
        private Wlan80211nMcsIndexCommand mcsIndexCommand;
        /// <summary>
        /// A dedicated class, so the PPDU format tokens are set there and not by Map calls here.
        /// </summary>
        private Wlan80211nPpduFormatCommand ppduFormatCommand;
        private EnumParamCommand<Wlan80211nPpduType> ppduTypeCommand;
        private LimitsTableCommand<Wlan80211nEvmLimits> evmLimitsCommand;
        private LimitsTableCommand<Wlan80211nTcftLimits> tcftLimitsCommand;
        private LimitsTableCommand<Wlan80211nScftLimits> scftLimitsCommand;
        private LimitsTableCommand<Wlan80211nTcflLimits> tcflLimitsCommand;
        private LimitsTableCommand<Wlan80211nSpectralMaskLimits> spectralMaskLimitsCommand;
        private LimitsTableCommand<Wlan80211nEvmSpectralFlatnessLimits> spectralFlatnessLimitsCommand;

        /// <summary>
        /// Internal; the base takes the parent and "WLN" before the commands are built with this as
        /// parent.
        /// </summary>
        internal Wlan80211nConfig(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "WLN")
        {
            // Only LONG and SHORT are mapped.
            this.guardIntervalCommand = new EnumParamCommand<Wlan80211nGuardInterval>(this, "GINT")
                .Map("LONG", Wlan80211nGuardInterval.Long)
                .Map("SHORT", Wlan80211nGuardInterval.Short);
            this.mcsIndexCommand = new Wlan80211nMcsIndexCommand(this);
            this.ppduFormatCommand = new Wlan80211nPpduFormatCommand(this);
            // Five tokens: 20M, 40M, and the three 40 MHz variants UPPER40M, LOWER40M and DUP40M,
            // which pairs with Ppdu40MHzDuplex.
            this.ppduTypeCommand = new EnumParamCommand<Wlan80211nPpduType>(this, "PTYP")
                .Map("20M", Wlan80211nPpduType.Ppdu20MHz)
                .Map("40M", Wlan80211nPpduType.Ppdu40MHz)
                .Map("UPPER40M", Wlan80211nPpduType.Ppdu40MHzUpper)
                .Map("LOWER40M", Wlan80211nPpduType.Ppdu40MHzLower)
                .Map("DUP40M", Wlan80211nPpduType.Ppdu40MHzDuplex);
            this.evmLimitsCommand = new LimitsTableCommand<Wlan80211nEvmLimits>(this, "EVM:ULIM");
            // TCFT and SCFT use the suffix ":LIM", while the EVM, TCFL and SMAS tables use
            // ":ULIM"; keep each suffix as written when a table is added or renamed.
            this.tcftLimitsCommand = new LimitsTableCommand<Wlan80211nTcftLimits>(this, "TCFT:LIM");
            this.scftLimitsCommand = new LimitsTableCommand<Wlan80211nScftLimits>(this, "SCFT:LIM");
            this.tcflLimitsCommand = new LimitsTableCommand<Wlan80211nTcflLimits>(this, "TCFL:ULIM");
            this.spectralMaskLimitsCommand = new LimitsTableCommand<Wlan80211nSpectralMaskLimits>(this, "SMAS:ULIM");
            this.spectralFlatnessLimitsCommand = new LimitsTableCommand<Wlan80211nEvmSpectralFlatnessLimits>(this, "SFL:LIM");
        }

        public Wlan80211nGuardInterval GuardInterval
        {
            get { return this.guardIntervalCommand.GetValue(); }
            set { this.guardIntervalCommand.SetValue(value); }
        }

        /// <summary>
        /// Conversion between the MCS index value and its text lives in Wlan80211nMcsIndexCommand;
        /// this property only forwards.
        /// </summary>
        public Wlan80211nMcsIndex McsIndex
        {
            get { return this.mcsIndexCommand.GetValue(); }
            set { this.mcsIndexCommand.SetValue(value); }
        }

        public Wlan80211nPpduFormat PpduFormat
        {
            get { return this.ppduFormatCommand.GetValue(); }
            set { this.ppduFormatCommand.SetValue(value); }
        }

        public Wlan80211nPpduType PpduType
        {
            get { return this.ppduTypeCommand.GetValue(); }
            set { this.ppduTypeCommand.SetValue(value); }
        }

        public Wlan80211nEvmLimits EvmLimits
        {
            get { return this.evmLimitsCommand.GetValue(); }
            set { this.evmLimitsCommand.SetValue(value); }
        }

        public Wlan80211nTcftLimits TcftLimits
        {
            get { return this.tcftLimitsCommand.GetValue(); }
            set { this.tcftLimitsCommand.SetValue(value); }
        }

        public Wlan80211nScftLimits ScftLimits
        {
            get { return this.scftLimitsCommand.GetValue(); }
            set { this.scftLimitsCommand.SetValue(value); }
        }

        public Wlan80211nTcflLimits TcflLimits
        {
            get { return this.tcflLimitsCommand.GetValue(); }
            set { this.tcflLimitsCommand.SetValue(value); }
        }

        public Wlan80211nSpectralMaskLimits SpectralMaskLimits
        {
            get { return this.spectralMaskLimitsCommand.GetValue(); }
            set { this.spectralMaskLimitsCommand.SetValue(value); }
        }

        /// <summary>
        /// Writes go through the generic LimitsTableCommand, unlike 802.11be, where a custom
        /// command cuts the table to 36 values.
        /// </summary>
        public Wlan80211nEvmSpectralFlatnessLimits SpectralFlatnessLimits
        {
            get { return this.spectralFlatnessLimitsCommand.GetValue(); }
            set { this.spectralFlatnessLimitsCommand.SetValue(value); }
        }
    }
}

/*
 * Holds the OFDM EVM analysis settings under an "OFDM" branch, each property reading and writing
 * through one command object built once in the constructor. Two mode-and-length pairs follow the
 * same pattern: ALM with ALEN for the EVM analysis, and CEAM with CEAL for the clock error
 * analysis. The two pairs are independent of each other. Channel estimation and pilot tracking use
 * their own text-to-enum tables, two switches use BoolParamCommand, and frequency correction and
 * TBEVMLimitMode use dedicated command classes. Nothing is cached, so each get makes a fresh
 * GetValue call.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// WLAN OFDM EVM analysis settings
    /// </summary>
    public class WlanOfdmEvmConfig : RemoteCommandBranch
    {
        private EnumParamCommand<WlanEvmAnalysisLengthMode> analysisLengthModeCommand;
        private ValueParamCommand<int> evmAnalysisLengthCommand;
        private EnumParamCommand<WlanEvmAnalysisLengthMode> clockErrorAnalysisLengthModeCommand;
        private ValueParamCommand<int> clockErrorAnalysisLengthCommand;
        private EnumParamCommand<WlanOfdmEvmChannelEstimationMode> channelEstimationModeCommand;
        private EnumParamCommand<WlanOfdmEvmPilotTrackingMode> pilotTrackingModeCommand;
        private BoolParamCommand symbolClockErrorCorrectionEnableCommand;
        private BoolParamCommand mimoEvmCorrectionCommand;
        private WlanOfdmEvmFreqCorrectionCommand frequencyCorrectionModeCommand;
        private Wlan80211axEvmLimitsModeCommand tBEVMLimitModeCommand;

        internal WlanOfdmEvmConfig(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "OFDM")
        {
            // This is the same USER and FULLPACKET table as in the DSSS settings, so both branches
            // report the mode as the shared WlanEvmAnalysisLengthMode.
            this.analysisLengthModeCommand = new EnumParamCommand<WlanEvmAnalysisLengthMode>(this, "ALM")
                .Map("USER", WlanEvmAnalysisLengthMode.User)
                .Map("FULLPACKET", WlanEvmAnalysisLengthMode.FullPacket);
            this.evmAnalysisLengthCommand = new ValueParamCommand<int>(this, "ALEN");
            // A second copy of that table serves the clock error pair, so changing
            // AnalysisLengthMode leaves ClockErrorAnalysisLengthMode as it was.
            this.clockErrorAnalysisLengthModeCommand = new EnumParamCommand<WlanEvmAnalysisLengthMode>(this, "CEAM")
                .Map("USER", WlanEvmAnalysisLengthMode.User)
                .Map("FULLPACKET", WlanEvmAnalysisLengthMode.FullPacket);
            this.clockErrorAnalysisLengthCommand = new ValueParamCommand<int>(this, "CEAL");
            // FULLPACKET appears here too, but it maps to
            // WlanOfdmEvmChannelEstimationMode.FullPacket, a different enum from the analysis
            // length mode.
            this.channelEstimationModeCommand = new EnumParamCommand<WlanOfdmEvmChannelEstimationMode>(this, "CEST")
                .Map("LTSEQUENCE", WlanOfdmEvmChannelEstimationMode.LtSequence)
                .Map("FULLPACKET", WlanOfdmEvmChannelEstimationMode.FullPacket);
            // Pilot tracking maps PHASE and PHASEAMPLITUDE; the command only knows the texts
            // listed here.
            this.pilotTrackingModeCommand = new EnumParamCommand<WlanOfdmEvmPilotTrackingMode>(this, "PTR")
                .Map("PHASE", WlanOfdmEvmPilotTrackingMode.Phase)
                .Map("PHASEAMPLITUDE", WlanOfdmEvmPilotTrackingMode.PhaseAmplitude);
            this.symbolClockErrorCorrectionEnableCommand = new BoolParamCommand(this, "SCEC");
            // Unlike the one-word names above, this name has three colon-separated parts.
            this.mimoEvmCorrectionCommand = new BoolParamCommand(this, "MIMO:EVM:CORR");
            // These two command classes are built with the parent only, so no name is given here.
            this.frequencyCorrectionModeCommand = new WlanOfdmEvmFreqCorrectionCommand(this);
            this.tBEVMLimitModeCommand = new Wlan80211axEvmLimitsModeCommand(this);
        }

        public WlanEvmAnalysisLengthMode AnalysisLengthMode
        {
            get { return this.analysisLengthModeCommand.GetValue(); }
            set { this.analysisLengthModeCommand.SetValue(value); }
        }

        public int EvmAnalysisLength
        {
            get { return this.evmAnalysisLengthCommand.GetValue(); }
            set { this.evmAnalysisLengthCommand.SetValue(value); }
        }

        public WlanEvmAnalysisLengthMode ClockErrorAnalysisLengthMode
        {
            get { return this.clockErrorAnalysisLengthModeCommand.GetValue(); }
            set { this.clockErrorAnalysisLengthModeCommand.SetValue(value); }
        }

        public int ClockErrorAnalysisLength
        {
            get { return this.clockErrorAnalysisLengthCommand.GetValue(); }
            set { this.clockErrorAnalysisLengthCommand.SetValue(value); }
        }

        public WlanOfdmEvmChannelEstimationMode ChannelEstimationMode
        {
            get { return this.channelEstimationModeCommand.GetValue(); }
            set { this.channelEstimationModeCommand.SetValue(value); }
        }

        public WlanOfdmEvmPilotTrackingMode PilotTrackingMode
        {
            get { return this.pilotTrackingModeCommand.GetValue(); }
            set { this.pilotTrackingModeCommand.SetValue(value); }
        }

        public bool SymbolClockErrorCorrectionEnable
        {
            get { return this.symbolClockErrorCorrectionEnableCommand.GetValue(); }
            set { this.symbolClockErrorCorrectionEnableCommand.SetValue(value); }
        }

        public bool MimoEvmCorrection
        {
            get { return this.mimoEvmCorrectionCommand.GetValue(); }
            set { this.mimoEvmCorrectionCommand.SetValue(value); }
        }

        public WlanOfdmEvmFreqCorrectionMode FrequencyCorrectionMode
        {
            get { return this.frequencyCorrectionModeCommand.GetValue(); }
            set { this.frequencyCorrectionModeCommand.SetValue(value); }
        }

        /// <summary>
        /// This is the one setting in this branch whose enum is named for 802.11ax; it passes
        /// through like the others.
        /// </summary>
        public Wlan80211axEvmLimitsMode TBEVMLimitMode
        {
            get { return this.tBEVMLimitModeCommand.GetValue(); }
            set { this.tBEVMLimitModeCommand.SetValue(value); }
        }
    }
}


/*
 * Exposes the on/off switches of the WLAN measurements as bool properties on a command branch
 * created with the mnemonic "WLAN" under the given parent. The constructor builds one child
 * command per switch and gives each this branch as its parent. Every property get or set then goes
 * straight to that child's GetValue or SetValue, so nothing is stored here and each access is a
 * fresh call on the child. The fields are assigned only in the internal constructor, so every
 * property can rely on its child being present.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// Selects the WLAN measurements of the active segment
    /// </summary>
    public class WlanSelectCommandGroup : RemoteCommandBranch
    {
        /// <summary>
        /// These nine switches all use BoolParamCommand and differ only in the mnemonic passed to
        /// them in the constructor.
        /// </summary>
        private BoolParamCommand ccdfCommand;
        private BoolParamCommand dsssPowerRampCommand;
        private BoolParamCommand evmCommand;
        private BoolParamCommand evmCombinedCommand;
        private BoolParamCommand evmConstellationCommand;
        private BoolParamCommand frequencyErrorVsTimeCommand;
        private BoolParamCommand headerAnalysisCommand;
        private BoolParamCommand powerProfileCommand;
        private BoolParamCommand transmitSpectrumFullMaskCommand;
        /// <summary>
        /// The three spectrum views share SpectrumSelectCommand and are told apart by "FULL",
        /// "GRAPH" and "NUM"; the full mask is a separate BoolParamCommand with "MASK:FULL", so
        /// full span and full mask are distinct switches.
        /// </summary>
        private SpectrumSelectCommand transmitSpectrumFullSpanCommand;
        private SpectrumSelectCommand transmitSpectrumGraphicalCommand;
        private SpectrumSelectCommand transmitSpectrumNumericCommand;
        /// <summary>
        /// These four command types are built with only the parent branch, so their mnemonics are
        /// not set in this class.
        /// </summary>
        private PowerSelectCommand transmitPowerCommand;
        private CrossPowerSelectCommand crossPowerCommand;
        private StreamPowerSelectCommand streamPowerCommand;
        private OfdmPhaseErrorVsSymbolSelectCommand phaseErrorVsSymbolCommand;

        /// <summary>
        /// The base constructor has set up the branch with "WLAN" before the body runs, so every
        /// child can take this branch as its parent; the children do not depend on one another.
        /// </summary>
        internal WlanSelectCommandGroup(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "WLAN")
        {
            this.ccdfCommand = new BoolParamCommand(this, "CCDF");
            this.dsssPowerRampCommand = new BoolParamCommand(this, "DSSS:PRAM");
            this.evmCommand = new BoolParamCommand(this, "EVM:BAS");
            this.evmCombinedCommand = new BoolParamCommand(this, "EVM:COMB");
            this.evmConstellationCommand = new BoolParamCommand(this, "CONS");
            this.frequencyErrorVsTimeCommand = new BoolParamCommand(this, "OFDM:FERR");
            this.headerAnalysisCommand = new BoolParamCommand(this, "HAN");
            this.powerProfileCommand = new BoolParamCommand(this, "PPR");
            this.transmitSpectrumFullMaskCommand = new BoolParamCommand(this, "MASK:FULL");
            this.transmitSpectrumFullSpanCommand = new SpectrumSelectCommand(this, "FULL");
            this.transmitSpectrumGraphicalCommand = new SpectrumSelectCommand(this, "GRAPH");
            this.transmitSpectrumNumericCommand = new SpectrumSelectCommand(this, "NUM");
            this.transmitPowerCommand = new PowerSelectCommand(this);
            this.crossPowerCommand = new CrossPowerSelectCommand(this);
            this.streamPowerCommand = new StreamPowerSelectCommand(this);
            this.phaseErrorVsSymbolCommand = new OfdmPhaseErrorVsSymbolSelectCommand(this);
        }

        /// <summary>
        /// Like every property below, this reads through the child each time, so reading right
        /// after a write returns what the child reports, not a kept copy.
        /// </summary>
        public bool Ccdf
        {
            get { return this.ccdfCommand.GetValue(); }
            set { this.ccdfCommand.SetValue(value); }
        }

        public bool DsssPowerRamp
        {
            get { return this.dsssPowerRampCommand.GetValue(); }
            set { this.dsssPowerRampCommand.SetValue(value); }
        }

        public bool Evm
        {
            get { return this.evmCommand.GetValue(); }
            set { this.evmCommand.SetValue(value); }
        }

        public bool EvmCombined
        {
            get { return this.evmCombinedCommand.GetValue(); }
            set { this.evmCombinedCommand.SetValue(value); }
        }

        public bool EvmConstellation
        {
            get { return this.evmConstellationCommand.GetValue(); }
            set { this.evmConstellationCommand.SetValue(value); }
        }

        public bool FrequencyErrorVsTime
        {
            get { return this.frequencyErrorVsTimeCommand.GetValue(); }
            set { this.frequencyErrorVsTimeCommand.SetValue(value); }
        }

        public bool HeaderAnalysis
        {
            get { return this.headerAnalysisCommand.GetValue(); }
            set { this.headerAnalysisCommand.SetValue(value); }
        }

        public bool PowerProfile
        {
            get { return this.powerProfileCommand.GetValue(); }
            set { this.powerProfileCommand.SetValue(value); }
        }

        public bool TransmitSpectrumFullMask
        {
            get { return this.transmitSpectrumFullMaskCommand.GetValue(); }
            set { this.transmitSpectrumFullMaskCommand.SetValue(value); }
        }

        public bool TransmitSpectrumFullSpan
        {
            get { return this.transmitSpectrumFullSpanCommand.GetValue(); }
            set { this.transmitSpectrumFullSpanCommand.SetValue(value); }
        }

        public bool TransmitSpectrumGraphical
        {
            get { return this.transmitSpectrumGraphicalCommand.GetValue(); }
            set { this.transmitSpectrumGraphicalCommand.SetValue(value); }
        }

        public bool TransmitSpectrumNumeric
        {
            get { return this.transmitSpectrumNumericCommand.GetValue(); }
            set { this.transmitSpectrumNumericCommand.SetValue(value); }
        }

        /// <summary>
        /// TransmitPower, CrossPower, StreamPower and PhaseErrorVsSymbol are plain bools like the
        /// rest, although their child commands have types of their own.
        /// </summary>
        public bool TransmitPower
        {
            get { return this.transmitPowerCommand.GetValue(); }
            set { this.transmitPowerCommand.SetValue(value); }
        }

        public bool CrossPower
        {
            get { return this.crossPowerCommand.GetValue(); }
            set { this.crossPowerCommand.SetValue(value); }
        }

        public bool StreamPower
        {
            get { return this.streamPowerCommand.GetValue(); }
            set { this.streamPowerCommand.SetValue(value); }
        }

        public bool PhaseErrorVsSymbol
        {
            get { return this.phaseErrorVsSymbolCommand.GetValue(); }
            set { this.phaseErrorVsSymbolCommand.SetValue(value); }
        }
    }
}

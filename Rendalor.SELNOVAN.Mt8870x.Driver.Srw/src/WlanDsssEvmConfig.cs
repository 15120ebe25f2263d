/*
 * Holds the DSSS EVM analysis settings under a "DSSS" branch, each property a thin pass-through to
 * a command object built once in the constructor. The analysis length mode and the two lengths are
 * separate commands, so setting a length does not by itself change the mode.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// WLAN DSSS EVM analysis settings
    /// </summary>
    public class WlanDsssEvmConfig : RemoteCommandBranch
    {
        private EnumParamCommand<WlanEvmAnalysisLengthMode> analysisLengthModeCommand;
        private ValueParamCommand<int> evmAnalysisLengthCommand;
        private ValueParamCommand<int> chipClockAnalysisLengthCommand;
        private EnumParamCommand<WlanDsssEvmCalculationMethod> calculationMethodCommand;

        internal WlanDsssEvmConfig(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "DSSS")
        {
            // Maps USER and FULLPACKET to the shared WlanEvmAnalysisLengthMode enum, the same pair
            // the OFDM settings use for ALM and CEAM.
            this.analysisLengthModeCommand = new EnumParamCommand<WlanEvmAnalysisLengthMode>(this, "ALM")
                .Map("USER", WlanEvmAnalysisLengthMode.User)
                .Map("FULLPACKET", WlanEvmAnalysisLengthMode.FullPacket);
            // Both lengths are plain ints sent as given, with no range check in this class.
            this.evmAnalysisLengthCommand = new ValueParamCommand<int>(this, "ALEN");
            this.chipClockAnalysisLengthCommand = new ValueParamCommand<int>(this, "CCTL");
            // The calculation method has its own enum and table, with the texts USER and
            // PREAMBLEHEADER.
            this.calculationMethodCommand = new EnumParamCommand<WlanDsssEvmCalculationMethod>(this, "CMET")
                .Map("USER", WlanDsssEvmCalculationMethod.User)
                .Map("PREAMBLEHEADER", WlanDsssEvmCalculationMethod.PreambleHeader);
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

        public int ChipClockAnalysisLength
        {
            get { return this.chipClockAnalysisLengthCommand.GetValue(); }
            set { this.chipClockAnalysisLengthCommand.SetValue(value); }
        }

        public WlanDsssEvmCalculationMethod CalculationMethod
        {
            get { return this.calculationMethodCommand.GetValue(); }
            set { this.calculationMethodCommand.SetValue(value); }
        }
    }
}
